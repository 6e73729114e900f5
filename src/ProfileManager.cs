/*
 * Lists the saved profiles for the action chosen in the action window, showing only files whose
 * <Profile> element records this window's module path. New and Edit open the mapping window for
 * that action and reload the list once it closes. Delete removes the profile file after the user
 * answers Yes. session.schoosedActioninActionWindow picks both the file extension and the action
 * passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DoorsEASync
{
    /// <summary>
    /// Lists the profiles of the action window's action that belong to one module, with New, Edit
    /// and Delete. The list is read again after each.
    /// </summary>
    public class ProfileManager : Form
    {
        private IContainer components;
        private ListBox profilesList;
        private Button newBtn;
        private Button editBtn;
        private Button deleteBtn;
        private Button closeBtn;
        private readonly string modulePath;

        public ProfileManager(string modulePath)
        {
            InitializeComponent();
            DefaultLangFile();
            MinimizeBox = false;
            MaximizeBox = false;
            TopMost = true;
            // Escape closes the window through the Close button.
            CancelButton = closeBtn;
            this.modulePath = modulePath;
            LoadProfiles();
        }

        public void DefaultLangFile()
        {
            Text = LanguageUtilities.GetStringValue("PROFILE_MANAGER");
            newBtn.Text = LanguageUtilities.GetStringValue("NEW");
            editBtn.Text = LanguageUtilities.GetStringValue("EDIT");
            deleteBtn.Text = LanguageUtilities.GetStringValue("DELETE");
            closeBtn.Text = LanguageUtilities.GetStringValue("CLOSE");
        }

        private void LoadProfiles()
        {
            // Every file with the action's extension is loaded and its ModulePath compared. The
            // names shown are file names without extension, which ProfilePath turns back into full
            // paths.
            profilesList.DataSource = Directory.EnumerateFiles(DoorsEAClass.sSaveProfilesPath, "*" + DoorsEAClass.ProfileExtension(session.schoosedActioninActionWindow))
                .Where(file => (string)XElement.Load(file).Element("Profile").Attribute("ModulePath") == modulePath)
                .Select(file => Path.GetFileNameWithoutExtension(file)).ToList();
            // Edit and Delete are disabled while the list is empty.
            editBtn.Enabled = profilesList.Items.Count > 0;
            deleteBtn.Enabled = profilesList.Items.Count > 0;
        }

        private void OpenMappingWindow(string sProfileName, string sMethodKey)
        {
            // TopMost is turned off while the mapping window is open so that it isn't hidden
            // behind this one, then restored; the reload picks up any profile saved there.
            TopMost = false;
            new MappingWindowOption(session.schoosedActioninActionWindow, sProfileName, LanguageUtilities.GetStringValue(sMethodKey)).ShowDialog();
            TopMost = true;
            LoadProfiles();
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            OpenMappingWindow(null, "NEW_PROFILE");
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            OpenMappingWindow((string)profilesList.SelectedItem, "EDIT_PROFILE");
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(LanguageUtilities.GetStringValue("WARN_DELETE"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The file is found again from the selected name and the current action's
                // extension.
                File.Delete(DoorsEAClass.ProfilePath(session.schoosedActioninActionWindow, (string)profilesList.SelectedItem));
                LoadProfiles();
            }
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfileManager));
            profilesList = new ListBox();
            newBtn = new Button();
            editBtn = new Button();
            deleteBtn = new Button();
            closeBtn = new Button();
            SuspendLayout();
            // profilesList
            profilesList.FormattingEnabled = true;
            profilesList.HorizontalScrollbar = true;
            profilesList.Location = new Point(12, 12);
            profilesList.Name = "profilesList";
            profilesList.Size = new Size(279, 251);
            profilesList.TabIndex = 0;
            // newBtn
            newBtn.Location = new Point(310, 12);
            newBtn.Name = "newBtn";
            newBtn.Size = new Size(75, 23);
            newBtn.TabIndex = 1;
            newBtn.UseVisualStyleBackColor = true;
            newBtn.Click += new EventHandler(newBtn_Click);
            // editBtn
            editBtn.Location = new Point(310, 41);
            editBtn.Name = "editBtn";
            editBtn.Size = new Size(75, 23);
            editBtn.TabIndex = 2;
            editBtn.UseVisualStyleBackColor = true;
            editBtn.Click += new EventHandler(editBtn_Click);
            // deleteBtn
            deleteBtn.Location = new Point(310, 70);
            deleteBtn.Name = "deleteBtn";
            deleteBtn.Size = new Size(75, 23);
            deleteBtn.TabIndex = 3;
            deleteBtn.UseVisualStyleBackColor = true;
            deleteBtn.Click += new EventHandler(deleteBtn_Click);
            // closeBtn
            closeBtn.Location = new Point(310, 240);
            closeBtn.Name = "closeBtn";
            closeBtn.Size = new Size(75, 23);
            closeBtn.TabIndex = 4;
            closeBtn.UseVisualStyleBackColor = true;
            closeBtn.Click += new EventHandler(closeBtn_Click);
            // ProfileManager
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(400, 277);
            Controls.Add(closeBtn);
            Controls.Add(deleteBtn);
            Controls.Add(editBtn);
            Controls.Add(newBtn);
            Controls.Add(profilesList);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ProfileManager";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
