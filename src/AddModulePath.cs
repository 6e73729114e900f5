/*
 * Dialog for adding or editing a module connection, which pairs a connection name with a module
 * path. The constructor records the mode in session.moduleConcAction and, for "EDIT_MOD", locks
 * the name and pre-fills both boxes. Both boxes are read-only, so the path can only come from
 * MOD_SEL_BTN. That button runs a script through session.sessDoors and takes the name from the
 * returned path. Save stays disabled until the path box has text, then passes name and path to
 * DoorsEAClass.updateModuleConnectionFile and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DoorsEASync
{
    public class AddModulePath : Form
    {
        /// <summary>
        /// sModConcSTATUS selects the mode. Any value other than "EDIT_MOD" leaves both boxes
        /// empty.
        /// </summary>
        public AddModulePath(string sModConcSTATUS,string ModuleName,string ModulePath)
        {
            InitializeComponent();
            DefaultLangFile();
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.CancelButton = moduleCancelBtn;
            session.moduleConcAction = sModConcSTATUS;
            if (sModConcSTATUS == "EDIT_MOD")
            {
                MOD_CONC_NAME_VAL.Enabled = false;
                MOD_CONC_NAME_VAL.Text = ModuleName;
                modulePathTextBox.Text = ModulePath;
            }
            // Runs after the edit-mode fill, so Save starts disabled whatever the path box holds.
            // Only a later text change can enable it.
            moduleSaveBtn.Enabled = false;
        }
        public void DefaultLangFile()
        {
            this.Text = LanguageUtilities.GetStringValue("ADD_NEW_MODULE");
            MOD_CONC_Name.Text = LanguageUtilities.GetStringValue("MOD_CONC_NAME");
            modulepathAddLbl.Text = LanguageUtilities.GetStringValue("MODULE_PATH");
            MOD_SEL_BTN.Text = LanguageUtilities.GetStringValue("SELECT_MODULE");
            moduleSaveBtn.Text = LanguageUtilities.GetStringValue("SAVE");
            moduleCancelBtn.Text = LanguageUtilities.GetStringValue("CANCEL");
        }
        private void moduleSaveBtn_Click(object sender, EventArgs e)
        {   
            try 
            {
                // Any exception is logged and the dialog stays open, so the user can retry or
                // cancel.
                DoorsEAClass.updateModuleConnectionFile(MOD_CONC_NAME_VAL.Text, modulePathTextBox.Text);
                this.Close();
            }
            catch (Exception ex) { ErrorLogs.LogException(ex, "Save Button Click Event || moduleSaveBtn_Click"); }
        }
        private void modulePathTextBox_TextChanged(object sender, EventArgs e)
        {
            // The path box is read-only and disabled, so this runs only when code assigns its
            // text.
            if (modulePathTextBox.Text == "" || modulePathTextBox.Text == null)
            {
                moduleSaveBtn.Enabled = false;
            }
            else
            {
                moduleSaveBtn.Enabled = true;
                // Moving focus to Save lets Enter trigger it through moduleSaveBtn_KeyDown.
                moduleSaveBtn.Focus();
            }
        }
        private void MOD_SEL_BTN_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            DoorsEAClass eaObj = new DoorsEAClass();
            if (eaObj.startDoors() != null)
            {
                session.sessDoors.runStr(DoorsEAClass.sDXLretunModulepath + "\n string sModulesType =\"Formal Module\" \n mainFunction(sModulesType)");
                string sModule = DoorsEAClass.doors.result;                
                modulePathTextBox.Text = sModule;
                // The name is the text after the last '/'. For example, "/Proj/Reqs/System" gives
                // "System". With no slash, the index is -1 and Substring(0) keeps the whole
                // string.
                int index = sModule.LastIndexOf('/');
                sModule = sModule.Substring(index + 1);
                MOD_CONC_NAME_VAL.Text = sModule;
            }
            this.TopMost = true;
            this.Activate();
        }
        private void MOD_SEL_BTN_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip is created on first hover and reused on later hovers.
            objToolTip = objToolTip ?? new ToolTip();
            objToolTip.SetToolTip(MOD_SEL_BTN, LanguageUtilities.GetStringValue("GOTO_DOORS"));
        }
        private void moduleSaveBtn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                moduleSaveBtn.PerformClick();
            }   
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label modulepathAddLbl;
        private System.Windows.Forms.TextBox modulePathTextBox;
        private System.Windows.Forms.Button moduleSaveBtn;
        private System.Windows.Forms.Button moduleCancelBtn;
        private System.Windows.Forms.Label MOD_CONC_Name;
        private System.Windows.Forms.TextBox MOD_CONC_NAME_VAL;
        private System.Windows.Forms.Button MOD_SEL_BTN;
        private System.Windows.Forms.ToolTip objToolTip;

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
            // objToolTip is created in code and not added to components, so it has to be disposed
            // here separately.
            if (disposing && (objToolTip != null))
                objToolTip.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddModulePath));
            this.modulepathAddLbl = new System.Windows.Forms.Label();
            this.modulePathTextBox = new System.Windows.Forms.TextBox();
            this.moduleSaveBtn = new System.Windows.Forms.Button();
            this.moduleCancelBtn = new System.Windows.Forms.Button();
            this.MOD_CONC_Name = new System.Windows.Forms.Label();
            this.MOD_CONC_NAME_VAL = new System.Windows.Forms.TextBox();
            this.MOD_SEL_BTN = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // modulepathAddLbl
            // 
            this.modulepathAddLbl.AutoSize = true;
            this.modulepathAddLbl.Location = new System.Drawing.Point(7, 52);
            this.modulepathAddLbl.Name = "modulepathAddLbl";
            this.modulepathAddLbl.Size = new System.Drawing.Size(0, 13);
            this.modulepathAddLbl.TabIndex = 0;
            // 
            // modulePathTextBox
            // 
            this.modulePathTextBox.Enabled = false;
            this.modulePathTextBox.Location = new System.Drawing.Point(103, 49);
            this.modulePathTextBox.Name = "modulePathTextBox";
            this.modulePathTextBox.ReadOnly = true;
            this.modulePathTextBox.Size = new System.Drawing.Size(228, 20);
            this.modulePathTextBox.TabIndex = 0;
            this.modulePathTextBox.TextChanged += new System.EventHandler(this.modulePathTextBox_TextChanged);
            // 
            // moduleSaveBtn
            // 
            this.moduleSaveBtn.Location = new System.Drawing.Point(128, 86);
            this.moduleSaveBtn.Name = "moduleSaveBtn";
            this.moduleSaveBtn.Size = new System.Drawing.Size(75, 23);
            this.moduleSaveBtn.TabIndex = 2;
            this.moduleSaveBtn.UseVisualStyleBackColor = true;
            this.moduleSaveBtn.Click += new System.EventHandler(this.moduleSaveBtn_Click);
            this.moduleSaveBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.moduleSaveBtn_KeyDown);
            // 
            // moduleCancelBtn
            // 
            this.moduleCancelBtn.Location = new System.Drawing.Point(252, 86);
            this.moduleCancelBtn.Name = "moduleCancelBtn";
            this.moduleCancelBtn.Size = new System.Drawing.Size(75, 23);
            this.moduleCancelBtn.TabIndex = 3;
            this.moduleCancelBtn.UseVisualStyleBackColor = true;
            // 
            // MOD_CONC_Name
            // 
            this.MOD_CONC_Name.AutoSize = true;
            this.MOD_CONC_Name.Location = new System.Drawing.Point(7, 13);
            this.MOD_CONC_Name.Name = "MOD_CONC_Name";
            this.MOD_CONC_Name.Size = new System.Drawing.Size(0, 13);
            this.MOD_CONC_Name.TabIndex = 4;
            // 
            // MOD_CONC_NAME_VAL
            // 
            this.MOD_CONC_NAME_VAL.Enabled = false;
            this.MOD_CONC_NAME_VAL.Location = new System.Drawing.Point(103, 10);
            this.MOD_CONC_NAME_VAL.Name = "MOD_CONC_NAME_VAL";
            this.MOD_CONC_NAME_VAL.ReadOnly = true;
            this.MOD_CONC_NAME_VAL.Size = new System.Drawing.Size(228, 20);
            this.MOD_CONC_NAME_VAL.TabIndex = 0;
            // 
            // MOD_SEL_BTN
            // 
            this.MOD_SEL_BTN.Location = new System.Drawing.Point(351, 47);
            this.MOD_SEL_BTN.Name = "MOD_SEL_BTN";
            this.MOD_SEL_BTN.Size = new System.Drawing.Size(86, 23);
            this.MOD_SEL_BTN.TabIndex = 1;
            this.MOD_SEL_BTN.UseVisualStyleBackColor = true;
            this.MOD_SEL_BTN.Click += new System.EventHandler(this.MOD_SEL_BTN_Click);
            this.MOD_SEL_BTN.MouseEnter += new System.EventHandler(this.MOD_SEL_BTN_MouseEnter);
            // 
            // AddModulePath
            // 
            this.AcceptButton = this.moduleSaveBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 118);
            this.Controls.Add(this.MOD_SEL_BTN);
            this.Controls.Add(this.MOD_CONC_NAME_VAL);
            this.Controls.Add(this.MOD_CONC_Name);
            this.Controls.Add(this.moduleCancelBtn);
            this.Controls.Add(this.moduleSaveBtn);
            this.Controls.Add(this.modulePathTextBox);
            this.Controls.Add(this.modulepathAddLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddModulePath";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddModulePath";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
