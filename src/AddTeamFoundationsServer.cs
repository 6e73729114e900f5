/*
 * Lets the user list, add, edit and delete module entries. Data flows from a file on disk into a
 * grid: DoorsEAClass.ReadXMLAllModulesPath rereads the module list from
 * DoorsEAClass.swriteModPath, and the grid is bound to DoorsEAClass.ModuleManager. Add and Edit
 * open an AddModulePath dialog in "ADD_MOD" or "EDIT_MOD" mode, then reread and rebind. Delete
 * first removes any profile files that point at the module's path, and only then records "DEL_MOD"
 * in session.moduleConcAction and updates the module connection file. The window's position is
 * saved in Settings on closing and restored on load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DoorsEASync.Properties;

namespace DoorsEASync
{
    public class AddTeamFoundationsServer : Form
    {
        private IContainer components;
        private Label label1;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnCancel;
        private DataGridView DGServerList;
        private Button btnView;

        public AddTeamFoundationsServer()
        {
            InitializeComponent();
            DefaultLangFile();
            MinimizeBox = false;
            MaximizeBox = false;
            TopMost = true;
            // Pressing Esc clicks btnCancel, which closes the form.
            CancelButton = btnCancel;

            // Assign DataSource
            DGServerList.DataSource = null;
            // Existing columns are cleared and auto-generation is turned off, so only the two
            // columns defined below appear.
            DGServerList.Columns.Clear();
            DGServerList.AutoGenerateColumns = false;
            // With no blank new-row line, RowCount equals the number of modules, which
            // EnableDeleteEditBtn and the handlers rely on.
            DGServerList.AllowUserToAddRows = false;

            // DataPropertyName binds this column by name to the ModuleName property of each
            // ModuleManager item.
            var moduleNameColumn = new DataGridViewTextBoxColumn
                       {
                           Name = "ModuleName",
                           DataPropertyName = "ModuleName",
                           MinimumWidth = 188,
                           ReadOnly = true,
                       };
            var modulePathColumn = new DataGridViewTextBoxColumn
                       {
                           Name = "ModulePath",
                           DataPropertyName = "ModulePath",
                           MinimumWidth = 192,
                           ReadOnly = true,
                       };
            // The order of these adds makes Cells[0] the name and Cells[1] the path, and
            // btnRemove_Click and btnView_Click read the cells by those indexes.
            DGServerList.Columns.Add(moduleNameColumn);
            DGServerList.Columns.Add(modulePathColumn);

            DGServerList.Columns["ModuleName"].HeaderText = "Module Name";
            DGServerList.Columns["ModulePath"].HeaderText = "Module Path";

            // The module list is reread from disk before binding, so the grid shows the file's
            // current contents and not stale in-memory data.
            DoorsEAClass.ReadXMLAllModulesPath(DoorsEAClass.swriteModPath, null);
            DGServerList.DataSource = DoorsEAClass.ModuleManager;
            EnableDeleteEditBtn();

        }

        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_COMPOSITED makes Windows paint this window and its children together with
                // double buffering, which cuts flicker when the anchored grid and buttons resize.
                const int WS_EX_COMPOSITED = 0x02000000;
                CreateParams myCp = base.CreateParams;
                myCp.ExStyle = myCp.ExStyle | WS_EX_COMPOSITED;
                return myCp;
            }
        }

        public void DefaultLangFile()
        {
            Text = LanguageUtilities.GetStringValue("MODULES_MANAGER");
            label1.Text = LanguageUtilities.GetStringValue("SERVER_LIST");
            btnAdd.Text = LanguageUtilities.GetStringValue("ADD");
            btnRemove.Text = LanguageUtilities.GetStringValue("DELETE");
            btnView.Text = LanguageUtilities.GetStringValue("EDIT");
            btnCancel.Text = LanguageUtilities.GetStringValue("CLOSE");
        }

        /// <summary>
        /// Delete and Edit are enabled only while the grid has at least one row. Every rebind calls
        /// this method, so the buttons follow the list; for example, removing the last module gives
        /// RowCount 0 and disables both.
        /// </summary>
        public void EnableDeleteEditBtn()
        {
            if (DGServerList.RowCount > 0)
            {
                btnRemove.Enabled = true;
                btnView.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
                btnView.Enabled = false;
            }
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            //Disable session focus
            TopMost = false;

            try
            {
                var winform = new AddModulePath("ADD_MOD", null, null);
                winform.ShowDialog();

                // DataSource is cleared before it is reassigned, because assigning the same object
                // again would not make the grid rebind.
                DGServerList.DataSource = null;
                DoorsEAClass.ReadXMLAllModulesPath(DoorsEAClass.swriteModPath, null);
                DGServerList.DataSource = DoorsEAClass.ModuleManager;
                EnableDeleteEditBtn();
                
            }
            catch (Exception ex)
            {
                ErrorLogs.LogException(ex, ex.Message);
            }
        }

        void btnRemove_Click(object sender, EventArgs e)
        {
            string moduleName;
            try
            {
                // With FullRowSelect on and MultiSelect off, SelectedRows holds at most one row,
                // so [0] is the single selected module.
                if (DGServerList.RowCount > 0)
                {
                    moduleName = DGServerList.SelectedRows[0].Cells[0].Value.ToString();
                    string modulePath = DGServerList.SelectedRows[0].Cells[1].Value.ToString();

                    if (MessageBox.Show(LanguageUtilities.GetStringValue("WARN_DELETE"), "MDG Link for Doors"
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Profiles go first; if the user declines to delete them,
                        // DeleteModuleProfiles returns false and the module entry is kept.
                        if (DeleteModuleProfiles(modulePath))
                        {
                            // The action code is set before updateModuleConnectionFile is called
                            // with the selected name and path.
                            session.moduleConcAction = "DEL_MOD";
                            DoorsEAClass.updateModuleConnectionFile(moduleName, modulePath);
                            // refresh datagrid
                            DGServerList.DataSource = DoorsEAClass.ModuleManager;
                            EnableDeleteEditBtn();
                          
                        }
                    }
                }
            }
            catch { }
        }

        // will delete profiles associated with that module
        static bool DeleteModuleProfiles(string sModule)
        {
            // Returns true when no profile references sModule, or after the user confirms and the
            // matching files are deleted. Returns false only when the user cancels. If an
            // exception is logged, it still returns true. The pattern "*.?profile" takes any one
            // character before "profile" in the extension, for example "a.xprofile".
            try
            {

                string filePattern = "*.?profile";

                // The first pass only looks for a match. It stops at the first profile whose
                // ModulePath equals sModule, so the user is asked once however many profiles
                // match.
                foreach (string file in Directory.EnumerateFiles(DoorsEAClass.sSaveProfilesPath, filePattern))
                {
                    string sContents = File.ReadAllText(file);
                    string sAttribute = "ModulePath";
                    // Reads the ModulePath attribute of the root's Profile child. A file with no
                    // Profile child makes Element return null, and the Attribute call then throws
                    // into the catch below.
                    var xAtrValue = System.Xml.Linq.XElement.Parse(sContents)
                       .Element("Profile")
                       .Attribute(sAttribute);

                    if (xAtrValue != null)
                    {
                        // An exact, case-sensitive string comparison with the module path.
                        if (xAtrValue.Value == sModule)
                        {
                            if (MessageBox.Show("Import and Export profiles which are associated with this module will be deleted as well.\nPlease confirm.",
                                    "MDG Link for Doors", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                // A fresh enumeration over every file deletes each profile whose
                                // ModulePath matches, including any found after the first hit.
                                foreach (string fileInDir in Directory.EnumerateFiles(DoorsEAClass.sSaveProfilesPath, filePattern))
                                {
                                    string sConts = File.ReadAllText(fileInDir);
                                    var xValue = System.Xml.Linq.XElement.Parse(sConts)
                                       .Element("Profile")
                                       .Attribute(sAttribute);

                                    if (xValue != null)
                                    {
                                        if (xValue.Value == sModule)
                                        {
                                            File.Delete(fileInDir);
                                        }
                                    }
                                }
                                return true;

                            }
                            else return false;
                        }
                    }
                }
                // will arrive here if no profiles using that module
                return true;
            }
            catch (Exception e)
            {
                // After logging, control falls through to return true, so the caller goes on to
                // remove the module.
                ErrorLogs.LogException(e, "ModuleContainsProfiles()");
            }
            return true;
        }

        void btnView_Click(object sender, EventArgs e)
        {
            string moduleName;
            try
            {
                if (DGServerList.RowCount > 0)
                {
                    // TopMost is dropped so the edit dialog can appear above this form. The
                    // selected name and path are then handed to the dialog in "EDIT_MOD" mode.
                    TopMost = false;
                    moduleName = DGServerList.SelectedRows[0].Cells[0].Value.ToString();
                    string modulePath = DGServerList.SelectedRows[0].Cells[1].Value.ToString();
                    var winform = new AddModulePath("EDIT_MOD", moduleName, modulePath);
                    winform.ShowDialog();
                    DGServerList.DataSource = null;
                    DoorsEAClass.ReadXMLAllModulesPath(DoorsEAClass.swriteModPath, null);
                    DGServerList.DataSource = DoorsEAClass.ModuleManager;
                    EnableDeleteEditBtn();
                }

            }
            catch { }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AddTeamFoundationsServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Placement is read while the window handle still exists and stored under
            // ManageModulesWindowPlacement, which the Load handler reads back.
            Settings.Default.ManageModulesWindowPlacement = WindowPlacement.GetPlacement(Handle);
            Settings.Default.Save();
        }

        private void AddTeamFoundationsServer_Load(object sender, EventArgs e)
        {
            // Restores the size and position saved by the FormClosing handler.
            WindowPlacement.SetPlacement(Handle, Settings.Default.ManageModulesWindowPlacement);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddTeamFoundationsServer));
            label1 = new Label();
            btnAdd = new Button();
            btnRemove = new Button();
            btnCancel = new Button();
            DGServerList = new DataGridView();
            btnView = new Button();
            ((ISupportInitialize)DGServerList).BeginInit();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 20);
            label1.Name = "label1";
            label1.Size = new Size(0, 13);
            label1.TabIndex = 5;
            // btnAdd
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.Location = new Point(403, 36);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 0;
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // btnRemove
            btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemove.Location = new Point(403, 65);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(75, 23);
            btnRemove.TabIndex = 1;
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // btnCancel
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Location = new Point(403, 123);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // DGServerList
            DGServerList.AllowUserToResizeRows = false;
            DGServerList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DGServerList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            DGServerList.BackgroundColor = SystemColors.Window;
            DGServerList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DGServerList.Location = new Point(12, 36);
            DGServerList.MultiSelect = false;
            DGServerList.Name = "DGServerList";
            DGServerList.ReadOnly = true;
            DGServerList.RowHeadersVisible = false;
            DGServerList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DGServerList.Size = new Size(385, 272);
            DGServerList.StandardTab = true;
            DGServerList.TabIndex = 5;
            // btnView
            btnView.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnView.Location = new Point(403, 94);
            btnView.Name = "btnView";
            btnView.Size = new Size(75, 23);
            btnView.TabIndex = 2;
            btnView.UseVisualStyleBackColor = true;
            btnView.Click += new EventHandler(btnView_Click);
            // AddTeamFoundationsServer
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(489, 317);
            Controls.Add(DGServerList);
            Controls.Add(btnView);
            Controls.Add(btnCancel);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(label1);
            DoubleBuffered = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(505, 355);
            Name = "AddTeamFoundationsServer";
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += new FormClosingEventHandler(AddTeamFoundationsServer_FormClosing);
            Load += new EventHandler(AddTeamFoundationsServer_Load);
            ((ISupportInitialize)DGServerList).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
