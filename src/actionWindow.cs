/*
 * Window where the user picks a module path and a profile, then confirms an import or export
 * chosen by the sAction caption. The caption sets the labels, the profile file extension and the
 * help page. Choices go out through static session fields: the module path, the three option
 * flags, UserExecutedAction and choosedProfile. UserExecutedAction and choosedProfile are set only
 * after a successful permission check. The profile list is rebuilt by reading each saved profile
 * file and keeping those whose ModulePath attribute equals the selected module. The last module
 * and profile are kept in the registry, and the window placement is kept in application settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;

namespace DoorsEASync
{
    public class actionWindow : Form
    {
        public actionWindow(String sAction)
        {
            InitializeComponent();
            // Together these limits fix the height at 200. The width can range from 500 up to the
            // primary screen width.
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, 200);
            
            this.DefaultLangFile(sAction);

            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.CancelButton = button1;
            // Cleared so that a path left from an earlier window can't carry over. It is set again
            // only by the action, profile or module-manager buttons.
            session.sSessionModulePath = string.Empty;

            // Every option flag starts false and is set only by the checkbox handlers. The export
            // case also hides the discussion box, so exportDiscussions stays false there.
            if (sAction == LanguageUtilities.GetStringValue("IMPORT"))
            {
                session.importlinks = false;
                session.importExternallinks = false;
                session.importDiscussions = false;
            }
            else if (sAction == LanguageUtilities.GetStringValue("EXPORT"))
            {
                discussionChkBox.Visible = false;
                session.exportFiles = false;
                session.exportConnector = false;
                session.exportDiscussions = false;
            }

            // The module list is reloaded from the module path file before it is bound. Setting
            // DataSource can raise ModConne_SelectedIndexChanged, which calls LoadProfiles.
            DoorsEAClass.createfolders();
            DoorsEAClass.ReadXMLAllModulesPath(DoorsEAClass.swriteModPath, null);
            ModConne.DataSource = DoorsEAClass.ModulePathList;
            ExpandModulesComboListView();
            ExpandProfilesComboListView();

            actionBtn.Text = sAction;
            actionBtn.Enabled = false;
            // Restores the module and profile last saved by the action or close button. If the
            // saved name is not in the list, this assignment does not select it.
            ModConne.SelectedItem = DoorsEAClass.GetRegistryValue("IFDLastSelectedModule", false);
            ModConne.SelectAll();
            profileList.DataSource = LoadProfiles(sAction);
            profileList.SelectedItem = DoorsEAClass.GetRegistryValue("IFDLastSelectedProfile", false);
            // Cleared here so they read null whenever the window closes without a successful
            // action.
            session.UserExecutedAction = null;
            session.choosedProfile = null;
        }        
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                handleParam.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return handleParam;
            }
        }
        
        public void DefaultLangFile(String sAction)
        {
            this.Text = LanguageUtilities.GetStringValue("ACTION_WINDOW");
            sDoorsModPath.Text = LanguageUtilities.GetStringValue("DOORS_MODULE");
            moduleMang.Text = LanguageUtilities.GetStringValue("MODULE_MANAGER");
            ProfileLabel.Text = LanguageUtilities.GetStringValue("PROFILE_NAME");
            AddNewProfileBtn.Text = LanguageUtilities.GetStringValue("ADD_PROFILE");
            connectorsChkBox.Text = LanguageUtilities.GetStringValue("CONNECTORS");
            filesChkBox.Text = LanguageUtilities.GetStringValue("FILES");
            discussionChkBox.Text = LanguageUtilities.GetStringValue("DISCUSSION");
            actionBtn.Text = LanguageUtilities.GetStringValue("ACTION");
            button1.Text = LanguageUtilities.GetStringValue("CLOSE");
            button2.Text = LanguageUtilities.GetStringValue("HELP");

            if (sAction == LanguageUtilities.GetStringValue("IMPORT"))
            {
                this.Text = LanguageUtilities.GetStringValue("IMPORT_FROMDOORS");
                connectorsChkBox.Text = LanguageUtilities.GetStringValue("IMPORT_LINKS");
                filesChkBox.Text = LanguageUtilities.GetStringValue("IMPORT_EXFILES");
                discussionChkBox.Text = LanguageUtilities.GetStringValue("IMPORT_DISCUSSIONS");
            }
            else if (sAction == LanguageUtilities.GetStringValue("EXPORT"))
            {
                this.Text = LanguageUtilities.GetStringValue("EXPORT_TODOORS");
                connectorsChkBox.Text = LanguageUtilities.GetStringValue("EXPORT_LINKS");
                filesChkBox.Text = LanguageUtilities.GetStringValue("EXPORT_EXFILES");
                discussionChkBox.Text = LanguageUtilities.GetStringValue("EXPORT_DISCUSSIONS");
            }
        }

        private void ModConne_KeyDown(object sender, KeyEventArgs e)
        {
            // ModConne has no DropDownList style, so its text could be typed into. This handler
            // lets Ctrl+C copy the selected text and drops every other key except plain arrow,
            // Home and End. KeyData includes modifiers, so Shift+Arrow is dropped too.
            if (e.KeyData == (Keys.C | Keys.Control)) // Key = C 
            {
                Clipboard.SetData(DataFormats.Text, ModConne.SelectedText);
                return;
            }
            //For disable Key Events except Arrow and Home, end Key Events
            if (e.KeyData != Keys.Left && e.KeyData != Keys.Right && e.KeyData != Keys.Up && e.KeyData != Keys.Down && e.KeyData != Keys.Home && e.KeyData != Keys.End)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// ProfileManager reads the current module and action from session. The current selections
        /// are saved first, because rebinding the profile list resets them.
        /// </summary>
        private void AddNewProfileBtn_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            session.sSessionModulePath = ModConne.Text;
            session.schoosedActioninActionWindow = actionBtn.Text;
            string strSelectedModuleItem = "";
            if (ModConne.SelectedItem != null)
                strSelectedModuleItem = ModConne.SelectedItem.ToString();

            string strSelectedProfileItem = "";
            if (profileList.SelectedItem != null)
                strSelectedProfileItem = profileList.SelectedItem.ToString();

            new ProfileManager(strSelectedModuleItem).ShowDialog();

            // If the rebuilt list is empty, the profile combo is cleared and the action button
            // disabled. profileList_SelectedIndexChanged only ever enables that button.
            List<String> NewProfileItems = LoadProfiles(actionBtn.Text);
            if (NewProfileItems.Count > 0)
            {
                profileList.DataSource = NewProfileItems;
                ExpandProfilesComboListView();
            }
            else
            {
                profileList.DataSource = null;
                profileList.Text = "";
                strSelectedProfileItem = "";
                actionBtn.Enabled = false;
            }
            // Restores the earlier selections. The saved profile is blanked when no profiles
            // remain.
            ModConne.SelectedItem = strSelectedModuleItem;
            profileList.SelectedItem = strSelectedProfileItem;
        }

        /// <summary>
        /// The module path is stored in session before the permission check. On success, the
        /// action, profile and selections are recorded and the window closes.
        /// </summary>
        private void actionBtn_Click(object sender, EventArgs e)
        {
            session.sSessionModulePath = ModConne.Text;
            bool bCheckpermission = DoorsEAClass.bCheckModulePermission();
            if (bCheckpermission == true)
            {
                session.sSessionModulePath = ModConne.Text;
                session.UserExecutedAction = actionBtn.Text;
                session.choosedProfile = profileList.Text;                
                string strSelectedModuleItem = "";
                if (ModConne.SelectedItem != null)
                    strSelectedModuleItem = ModConne.SelectedItem.ToString();

                string strSelectedProfileItem = "";
                if (profileList.SelectedItem != null)
                    strSelectedProfileItem = profileList.SelectedItem.ToString();

                DoorsEAClass.SetRegistryValue("IFDLastSelectedModule", strSelectedModuleItem);
                DoorsEAClass.SetRegistryValue("IFDLastSelectedProfile", strSelectedProfileItem);
                Close();
            }
            else
            {
                // On failure, the path is cleared and the window closes before the message is
                // shown. UserExecutedAction stays null.
                session.sSessionModulePath = string.Empty;
                Close();
                MessageBox.Show(LanguageUtilities.GetStringValue("NOTIFY_NO_CREATE_PERM"));
            }
        }

        // using Read for Check File Content Data with some string
        public List<string> LoadProfiles(string sAction)
        {
            // Each call replaces DoorsEAClass.ProfileNamesList, which ExpandProfilesComboListView
            // also reads. Any exception, including one from a malformed file or no selected
            // module, is logged, and the names gathered so far are returned.
            string strActionExtension = "";
            
            try
            {
                //initialise of path
                if (actionBtn.Text == LanguageUtilities.GetStringValue("IMPORT"))
                {
                    strActionExtension = "*" + DoorsEAClass.ImportExtension;
                }
                else if (actionBtn.Text == LanguageUtilities.GetStringValue("EXPORT"))
                {
                    strActionExtension = "*" + DoorsEAClass.ExportFileExtension;
                }

               
                DoorsEAClass.ProfileNamesList = new List<string>();

                //returns list of files in saved profiles folder
                foreach (string file in Directory.EnumerateFiles(DoorsEAClass.sSaveProfilesPath, strActionExtension))
                {

                    // Each file must parse as XML with a Profile child. A missing ModulePath
                    // attribute leaves profilestring empty, so that profile can't match a named
                    // module.
                    string contents = File.ReadAllText(file);
                    string profilestring = "";
                    
                    string attributeName = "ModulePath";
                    XAttribute modulePathAttribute = XElement.Parse(contents).Element("Profile").Attribute(attributeName);
                    if (modulePathAttribute != null) profilestring = modulePathAttribute.Value;

                    string selectedmodule = ModConne.SelectedItem.ToString();
                    // The comparison is exact and case-sensitive. For example, a file "Sys" plus
                    // the extension is listed only when its ModulePath equals the selected module
                    // text, and it is listed as "Sys".
                    if (profilestring == selectedmodule)
                    {
                        string profilename = Path.GetFileNameWithoutExtension(file);
                        DoorsEAClass.ProfileNamesList.Add(profilename);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogs.LogException(ex, "LoadProfiles");
            }
            return DoorsEAClass.ProfileNamesList;
        }

        /// <summary>
        /// Enables the action button once a profile is shown. Disabling is left to the module and
        /// manager handlers.
        /// </summary>
        private void profileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((profileList.Text != null) && (!profileList.Text.Equals("")))
                actionBtn.Enabled = true;
        }
        
        /// <summary>
        /// Changing the module rebuilds the profile list. With no matching profiles, the action is
        /// disabled.
        /// </summary>
        private void ModConne_SelectedIndexChanged(object sender, EventArgs e)
        {
            profileList.DataSource = LoadProfiles(actionBtn.Text);
            if (profileList.Items.Count == 0)
                actionBtn.Enabled = false;
        }

        /// <summary>
        /// Close button, also the form's CancelButton, so Esc runs it too. It saves the current
        /// selections like a successful action, but drops session.sessDoors and leaves
        /// UserExecutedAction null.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string strSelectedModuleItem = "";
            if (ModConne.SelectedItem != null)
                strSelectedModuleItem = ModConne.SelectedItem.ToString();

            string strSelectedProfileItem = "";
            if (profileList.SelectedItem != null)
                strSelectedProfileItem = profileList.SelectedItem.ToString();

            DoorsEAClass.SetRegistryValue("IFDLastSelectedModule", strSelectedModuleItem);
            DoorsEAClass.SetRegistryValue("IFDLastSelectedProfile", strSelectedProfileItem);
            session.sessDoors = null;
            Close();
        }

        /// <summary>
        /// Only the two known captions map to a help page. Any other caption passes an empty page
        /// name. TopMost is turned off so the help window is not covered.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            string helppath = string.Empty;
            if (actionBtn.Text == LanguageUtilities.GetStringValue("IMPORT"))
                helppath = "import_from_doors.htm";
            else if (actionBtn.Text == LanguageUtilities.GetStringValue("EXPORT"))
                helppath = "export_to_doors.htm";

            DoorsEAClass.OpenHelp(DoorsEAClass.EArep, helppath);
        }

        /// <summary>
        /// Each checkbox sets its import flag and its export flag together. Only the flags matching
        /// the window's action are reset in the constructor.
        /// </summary>
        private void connectorsChkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (connectorsChkBox.Checked == true)
            {
                // TopMost is set only in the checked branch.
                this.TopMost = true;
                session.importlinks = true;
                session.exportConnector = true;
            }
            else
            {
                session.importlinks = false;
                session.exportConnector = false;
            }
        }
        
        private void filesChkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (filesChkBox.Checked == true)
            {
                session.importExternallinks = true;
                session.exportFiles = true;
            }
            else
            {
                session.importExternallinks = false;
                session.exportFiles = false;
            }
        }

        private void discussionChkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (discussionChkBox.Checked == true)
            {
                session.importDiscussions = true;
                session.exportDiscussions = true;
            }

            else
            {
                session.importDiscussions = false;
                session.exportDiscussions = false;
            }
        }

        /// <summary>
        /// After the modal manager closes, the module list is reread from the file and rebound, and
        /// the earlier module selection is restored.
        /// </summary>
        private void moduleMang_Click(object sender, EventArgs e)
        {
            session.schoosedActioninActionWindow = actionBtn.Text;
            this.TopMost = false;
            new AddTeamFoundationsServer().ShowDialog();
            string strSelectedModuleItem = "";
            if (ModConne.SelectedItem != null)
                strSelectedModuleItem = ModConne.SelectedItem.ToString();
            DoorsEAClass.ReadXMLAllModulesPath(DoorsEAClass.swriteModPath, null);
            ModConne.DataSource = DoorsEAClass.ModulePathList;
            if (DoorsEAClass.ModulePathList.Count > 0)
            {
                ModConne.SelectedItem = strSelectedModuleItem;
                ExpandModulesComboListView();
            }
            else 
            {
                // With no modules left, the text is cleared, the drop-down shrinks back to the
                // combo width and the action is disabled.
                ModConne.Text = "";
                ModConne.DropDownWidth = ModConne.Width;
                actionBtn.Enabled = false;
            }
            string strSelectedProfileItem = "";
            if (profileList.SelectedItem != null)
                strSelectedProfileItem = profileList.SelectedItem.ToString();
            profileList.SelectedItem = strSelectedProfileItem;
        }

        /// <summary>
        /// Widens the drop-down to fit the widest module path in the current font. It never shrinks
        /// below the current DropDownWidth. For example, a width of 229 with items measuring 180
        /// and 310 becomes 310.
        /// </summary>
        private void ExpandModulesComboListView()
        {
            Graphics objGraphics = ModConne.CreateGraphics();
            System.Drawing.Font objFont = ModConne.Font;
            int width = ModConne.DropDownWidth;
            int itemWidth = 0;
            foreach (string comboVal in DoorsEAClass.ModulePathList)
            {
                itemWidth = (int)objGraphics.MeasureString(comboVal, objFont).Width;
                if (width < itemWidth)
                {
                    width = itemWidth;
                } 
            }
            objGraphics.Dispose();
            ModConne.DropDownWidth = width;
        }

        /// <summary>
        /// Works the same way for the profile names from the last LoadProfiles call.
        /// </summary>
        private void ExpandProfilesComboListView()
        {
            Graphics objGraphics = profileList.CreateGraphics();
            System.Drawing.Font objFont = profileList.Font;
            int width = profileList.DropDownWidth;
            int itemWidth = 0;
            foreach (string comboVal in DoorsEAClass.ProfileNamesList)
            {
                itemWidth = (int)objGraphics.MeasureString(comboVal, objFont).Width;
                if (width < itemWidth)
                {
                    width = itemWidth;
                }
            }
            objGraphics.Dispose();
            profileList.DropDownWidth = width;
        }

        /// <summary>
        /// Restores the saved window placement from the ProfileManagerWindowPlacement setting. It
        /// uses the handle, so it runs on Load rather than in the constructor.
        /// </summary>
        private void actionWindow_Load(object sender, EventArgs e)
        {
            WindowPlacement.SetPlacement(this.Handle, Properties.Settings.Default.ProfileManagerWindowPlacement);
        }

        private void actionWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the placement under the same setting that Load reads, then persists all
            // settings.
            Properties.Settings.Default.ProfileManagerWindowPlacement = WindowPlacement.GetPlacement(this.Handle);
            Properties.Settings.Default.Save();
        }
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label sDoorsModPath;
        private System.Windows.Forms.Label ProfileLabel;
        private System.Windows.Forms.ComboBox profileList;
        private System.Windows.Forms.Button AddNewProfileBtn;
        private System.Windows.Forms.Button actionBtn;
        /// <summary>
        /// button1 is the Close button and button2 is the Help button.
        /// </summary>
        private Button button1;
        private Button button2;
        private CheckBox connectorsChkBox;
        private CheckBox filesChkBox;
        private CheckBox discussionChkBox;
        private ComboBox ModConne;
        private Button moduleMang;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(actionWindow));
            this.sDoorsModPath = new System.Windows.Forms.Label();
            this.ProfileLabel = new System.Windows.Forms.Label();
            this.profileList = new System.Windows.Forms.ComboBox();
            this.AddNewProfileBtn = new System.Windows.Forms.Button();
            this.actionBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.connectorsChkBox = new System.Windows.Forms.CheckBox();
            this.filesChkBox = new System.Windows.Forms.CheckBox();
            this.discussionChkBox = new System.Windows.Forms.CheckBox();
            this.ModConne = new System.Windows.Forms.ComboBox();
            this.moduleMang = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // sDoorsModPath
            // 
            this.sDoorsModPath.AutoSize = true;
            this.sDoorsModPath.Location = new System.Drawing.Point(18, 29);
            this.sDoorsModPath.Name = "sDoorsModPath";
            this.sDoorsModPath.Size = new System.Drawing.Size(0, 13);
            this.sDoorsModPath.TabIndex = 10;
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.AutoSize = true;
            this.ProfileLabel.Location = new System.Drawing.Point(18, 63);
            this.ProfileLabel.Name = "ProfileLabel";
            this.ProfileLabel.Size = new System.Drawing.Size(0, 13);
            this.ProfileLabel.TabIndex = 11;
            // 
            // profileList
            // 
            this.profileList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.profileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.profileList.FormattingEnabled = true;
            this.profileList.Location = new System.Drawing.Point(109, 60);
            this.profileList.Name = "profileList";
            this.profileList.Size = new System.Drawing.Size(229, 21);
            this.profileList.TabIndex = 2;
            this.profileList.SelectedIndexChanged += new System.EventHandler(this.profileList_SelectedIndexChanged);
            // 
            // AddNewProfileBtn
            // 
            this.AddNewProfileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddNewProfileBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddNewProfileBtn.Location = new System.Drawing.Point(359, 61);
            this.AddNewProfileBtn.Name = "AddNewProfileBtn";
            this.AddNewProfileBtn.Size = new System.Drawing.Size(113, 23);
            this.AddNewProfileBtn.TabIndex = 3;
            this.AddNewProfileBtn.UseVisualStyleBackColor = true;
            this.AddNewProfileBtn.Click += new System.EventHandler(this.AddNewProfileBtn_Click);
            // 
            // actionBtn
            // 
            this.actionBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.actionBtn.Location = new System.Drawing.Point(21, 126);
            this.actionBtn.Name = "actionBtn";
            this.actionBtn.Size = new System.Drawing.Size(75, 23);
            this.actionBtn.TabIndex = 7;
            this.actionBtn.UseVisualStyleBackColor = true;
            this.actionBtn.Click += new System.EventHandler(this.actionBtn_Click);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(185, 126);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(373, 126);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // connectorsChkBox
            // 
            this.connectorsChkBox.AutoSize = true;
            this.connectorsChkBox.Location = new System.Drawing.Point(21, 94);
            this.connectorsChkBox.Name = "connectorsChkBox";
            this.connectorsChkBox.Size = new System.Drawing.Size(15, 14);
            this.connectorsChkBox.TabIndex = 4;
            this.connectorsChkBox.UseVisualStyleBackColor = true;
            this.connectorsChkBox.CheckStateChanged += new System.EventHandler(this.connectorsChkBox_CheckStateChanged);
            // 
            // filesChkBox
            // 
            this.filesChkBox.AutoSize = true;
            this.filesChkBox.Location = new System.Drawing.Point(167, 94);
            this.filesChkBox.Name = "filesChkBox";
            this.filesChkBox.Size = new System.Drawing.Size(15, 14);
            this.filesChkBox.TabIndex = 5;
            this.filesChkBox.UseVisualStyleBackColor = true;
            this.filesChkBox.CheckStateChanged += new System.EventHandler(this.filesChkBox_CheckStateChanged);
            // 
            // discussionChkBox
            // 
            this.discussionChkBox.AutoSize = true;
            this.discussionChkBox.Location = new System.Drawing.Point(323, 94);
            this.discussionChkBox.Name = "discussionChkBox";
            this.discussionChkBox.Size = new System.Drawing.Size(15, 14);
            this.discussionChkBox.TabIndex = 6;
            this.discussionChkBox.UseVisualStyleBackColor = true;
            this.discussionChkBox.CheckStateChanged += new System.EventHandler(this.discussionChkBox_CheckStateChanged);
            // 
            // ModConne
            // 
            this.ModConne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ModConne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ModConne.FormattingEnabled = true;
            this.ModConne.Location = new System.Drawing.Point(109, 25);
            this.ModConne.Name = "ModConne";
            this.ModConne.Size = new System.Drawing.Size(229, 21);
            this.ModConne.TabIndex = 0;
            this.ModConne.SelectedIndexChanged += new System.EventHandler(this.ModConne_SelectedIndexChanged);
            this.ModConne.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModConne_KeyDown);
            // 
            // moduleMang
            // 
            this.moduleMang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleMang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moduleMang.Location = new System.Drawing.Point(359, 25);
            this.moduleMang.Name = "moduleMang";
            this.moduleMang.Size = new System.Drawing.Size(113, 23);
            this.moduleMang.TabIndex = 1;
            this.moduleMang.UseVisualStyleBackColor = true;
            this.moduleMang.Click += new System.EventHandler(this.moduleMang_Click);
            // 
            // actionWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 162);
            this.Controls.Add(this.moduleMang);
            this.Controls.Add(this.ModConne);
            this.Controls.Add(this.discussionChkBox);
            this.Controls.Add(this.filesChkBox);
            this.Controls.Add(this.connectorsChkBox);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.actionBtn);
            this.Controls.Add(this.AddNewProfileBtn);
            this.Controls.Add(this.profileList);
            this.Controls.Add(this.ProfileLabel);
            this.Controls.Add(this.sDoorsModPath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "actionWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "actionWindow";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.actionWindow_FormClosing);
            this.Load += new System.EventHandler(this.actionWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
