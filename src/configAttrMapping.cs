/*
 * Selection dialog for one entry of session.sesDTFilterEAProp. Title and button captions come from
 * LanguageUtilities. Select writes the chosen entry's text and closes. Cancel closes without
 * writing anything, so whatever session.toRem held before the dialog opened stays there. Both
 * buttons drop TopMost before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DoorsEASync
{
    // Delete EA Attribute from the column name table
    public class configAttrMapping : Form
    {
        private IContainer components;
        private ListBox eaProptiesList;
        private Button selectBtn;
        private Button cancelBtn;

        /// <summary>
        /// Lists session.sesDTFilterEAProp by its EAProperties member. The chosen text comes back
        /// in session.toRem.
        /// </summary>
        public configAttrMapping()
        {
            InitializeComponent();
            DefaultLangFile();
            MinimizeBox = false;
            MaximizeBox = false;
            TopMost = true;
            // DataSource is assigned first. DisplayMember then names the EAProperties member of
            // each item as the text shown in the list.
            eaProptiesList.DataSource = session.sesDTFilterEAProp;
            eaProptiesList.DisplayMember = "EAProperties";
        }

        public void DefaultLangFile()
        {
            Text = LanguageUtilities.GetStringValue("CONFIGATTRMAP");
            selectBtn.Text = LanguageUtilities.GetStringValue("SELECT");
            cancelBtn.Text = LanguageUtilities.GetStringValue("CANCEL");
        }

        void selectBtn_Click(object sender, EventArgs e)
        {
            TopMost = false;
            // GetItemText applies DisplayMember, so the stored text is the selected item's
            // EAProperties value and not the item object's ToString.
            session.toRem = eaProptiesList.GetItemText(eaProptiesList.SelectedItem);
            Close();
            return;
        }

        void cancelBtn_Click(object sender, EventArgs e)
        {
            // session.toRem is not touched here.
            TopMost = false;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(configAttrMapping));
            eaProptiesList = new ListBox();
            selectBtn = new Button();
            cancelBtn = new Button();
            SuspendLayout();
            // eaProptiesList
            eaProptiesList.FormattingEnabled = true;
            eaProptiesList.HorizontalScrollbar = true;
            eaProptiesList.Location = new Point(52, 22);
            eaProptiesList.Name = "eaProptiesList";
            eaProptiesList.Size = new Size(239, 251);
            eaProptiesList.TabIndex = 0;
            // selectBtn
            selectBtn.Location = new Point(326, 53);
            selectBtn.Name = "selectBtn";
            selectBtn.Size = new Size(75, 23);
            selectBtn.TabIndex = 1;
            selectBtn.UseVisualStyleBackColor = true;
            selectBtn.Click += new EventHandler(selectBtn_Click);
            // cancelBtn
            cancelBtn.Location = new Point(326, 109);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new Size(75, 23);
            cancelBtn.TabIndex = 2;
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += new EventHandler(cancelBtn_Click);
            // configAttrMapping
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(422, 303);
            Controls.Add(cancelBtn);
            Controls.Add(selectBtn);
            Controls.Add(eaProptiesList);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "configAttrMapping";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
