/*
 * Small fixed-size dialog showing a localized wait message. It opens on top of other windows, and
 * clicking or hovering over the form's surface clears TopMost so it stops covering them. Nothing
 * in this form sets TopMost again afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DoorsEASync
{
    public class EADoorsWaitForm : Form
    {
        private IContainer components;
        private Label label1;

        public EADoorsWaitForm()
        {
            InitializeComponent();
            DefaultLangFile();
            MinimizeBox = false;
            MaximizeBox = false;
            // enforces the focus on the form
            TopMost = true;
        }

        public void DefaultLangFile()
        {
            Text = LanguageUtilities.GetStringValue("WAITFORM");
            label1.Text = LanguageUtilities.GetStringValue("PLEASEWAIT");
        }


        /// <summary>
        /// Only clicks on the form itself reach this handler, not clicks on label1.
        /// </summary>
        private void EADoorsWaitForm_MouseClick(object sender, MouseEventArgs e)
        {
            TopMost = false;
        }

        private void EADoorsWaitForm_MouseHover(object sender, EventArgs e)
        {
            TopMost = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EADoorsWaitForm));
            label1 = new Label();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(50, 28);
            label1.Name = "label1";
            label1.Size = new Size(0, 13);
            label1.TabIndex = 0;
            // EADoorsWaitForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(281, 76);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "EADoorsWaitForm";
            StartPosition = FormStartPosition.CenterParent;
            MouseClick += new MouseEventHandler(EADoorsWaitForm_MouseClick);
            MouseHover += new EventHandler(EADoorsWaitForm_MouseHover);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
