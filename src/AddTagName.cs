/*
 * Dialog that collects one tag name and passes it back through shared session fields rather than a
 * return value. The constructor resets session.toRem. Apply then writes the text box into
 * session.toRem, sets session.tagSNO to "Yes" and closes. Closing by any other route leaves both
 * fields as the constructor and earlier code left them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DoorsEASync
{
    public class AddTagName : Form
    {
        private IContainer components;
        private Label tagNameLbl;
        private TextBox tagName;
        private Button ok_btn;

        public AddTagName()
        {
            InitializeComponent();
            DefaultLangFile();
            MinimizeBox = false;
            MaximizeBox = false;
            TopMost = true;
            // Reset on each construction so a value left by an earlier dialog is not read as this
            // dialog's answer.
            session.toRem = "";
        }

        public void DefaultLangFile()
        {
            Text = LanguageUtilities.GetStringValue("ADDTAGNAME");
            tagNameLbl.Text = LanguageUtilities.GetStringValue("TAGNAME");
            ok_btn.Text = LanguageUtilities.GetStringValue("APPLY");
        }

        private void ok_btn_Click(object sender, EventArgs e)
        {
            // Dropped before closing so the window no longer sits above other windows.
            TopMost = false;
            session.toRem = tagName.Text;
            session.tagSNO = "Yes";
            Close();
            return;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddTagName));
            tagNameLbl = new Label();
            tagName = new TextBox();
            ok_btn = new Button();
            SuspendLayout();
            // tagNameLbl
            tagNameLbl.AutoSize = true;
            tagNameLbl.Location = new Point(33, 28);
            tagNameLbl.Name = "tagNameLbl";
            tagNameLbl.Size = new Size(0, 13);
            tagNameLbl.TabIndex = 0;
            // tagName
            tagName.Location = new Point(108, 25);
            tagName.Name = "tagName";
            tagName.Size = new Size(198, 20);
            tagName.TabIndex = 1;
            // ok_btn
            ok_btn.Location = new Point(345, 24);
            ok_btn.Name = "ok_btn";
            ok_btn.Size = new Size(75, 23);
            ok_btn.TabIndex = 2;
            ok_btn.UseVisualStyleBackColor = true;
            ok_btn.Click += new EventHandler(ok_btn_Click);
            // AddTagName
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(454, 79);
            Controls.Add(ok_btn);
            Controls.Add(tagName);
            Controls.Add(tagNameLbl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "AddTagName";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
