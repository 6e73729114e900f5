namespace DoorsEASync
{
    partial class MappingWindowOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingWindowOption));
            this.dGridMapDoorsEAAttr = new System.Windows.Forms.DataGridView();
            this.saveSettingsBtn = new System.Windows.Forms.Button();
            this.cancel_mapping = new System.Windows.Forms.Button();
            this.removeMapValBtn = new System.Windows.Forms.Button();
            this.elemTypeDropDown = new System.Windows.Forms.ComboBox();
            this.RequirementTypeDropDown = new System.Windows.Forms.ComboBox();
            this.actionTypeComBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.profileNameLbl = new System.Windows.Forms.Label();
            this.profileName = new System.Windows.Forms.TextBox();
            this.addTVButton = new System.Windows.Forms.Button();
            this.ModuleName = new System.Windows.Forms.TextBox();
            this.moduleNameLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dGridMapDoorsEAAttr)).BeginInit();
            this.SuspendLayout();
            // 
            // dGridMapDoorsEAAttr
            // 
            this.dGridMapDoorsEAAttr.AllowUserToResizeRows = false;
            this.dGridMapDoorsEAAttr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dGridMapDoorsEAAttr.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridMapDoorsEAAttr.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dGridMapDoorsEAAttr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridMapDoorsEAAttr.Location = new System.Drawing.Point(13, 151);
            this.dGridMapDoorsEAAttr.MultiSelect = false;
            this.dGridMapDoorsEAAttr.Name = "dGridMapDoorsEAAttr";
            this.dGridMapDoorsEAAttr.RowHeadersVisible = false;
            this.dGridMapDoorsEAAttr.Size = new System.Drawing.Size(306, 287);
            this.dGridMapDoorsEAAttr.StandardTab = true;
            this.dGridMapDoorsEAAttr.TabIndex = 8;
            this.dGridMapDoorsEAAttr.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridMapDoorsEAAttr_CellDoubleClick);
            this.dGridMapDoorsEAAttr.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridMapDoorsEAAttr_CellValueChanged);
            // 
            // saveSettingsBtn
            // 
            this.saveSettingsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveSettingsBtn.Location = new System.Drawing.Point(12, 460);
            this.saveSettingsBtn.Name = "saveSettingsBtn";
            this.saveSettingsBtn.Size = new System.Drawing.Size(104, 23);
            this.saveSettingsBtn.TabIndex = 9;
            this.saveSettingsBtn.UseVisualStyleBackColor = true;
            this.saveSettingsBtn.Click += new System.EventHandler(this.saveSettingsBtn_Click);
            // 
            // cancel_mapping
            // 
            this.cancel_mapping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel_mapping.Location = new System.Drawing.Point(331, 460);
            this.cancel_mapping.Name = "cancel_mapping";
            this.cancel_mapping.Size = new System.Drawing.Size(104, 23);
            this.cancel_mapping.TabIndex = 11;
            this.cancel_mapping.UseVisualStyleBackColor = true;
            // 
            // removeMapValBtn
            // 
            this.removeMapValBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeMapValBtn.Location = new System.Drawing.Point(331, 234);
            this.removeMapValBtn.Name = "removeMapValBtn";
            this.removeMapValBtn.Size = new System.Drawing.Size(104, 23);
            this.removeMapValBtn.TabIndex = 10;
            this.removeMapValBtn.UseVisualStyleBackColor = true;
            this.removeMapValBtn.Click += new System.EventHandler(this.removeMapValBtn_Click);
            // 
            // elemTypeDropDown
            // 
            this.elemTypeDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.elemTypeDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.elemTypeDropDown.FormattingEnabled = true;
            this.elemTypeDropDown.Location = new System.Drawing.Point(107, 89);
            this.elemTypeDropDown.Name = "elemTypeDropDown";
            this.elemTypeDropDown.Size = new System.Drawing.Size(212, 21);
            this.elemTypeDropDown.TabIndex = 5;
            this.elemTypeDropDown.SelectedIndexChanged += new System.EventHandler(this.elemTypeDropDown_SelectedIndexChanged);
            // 
            // RequirementTypeDropDown
            // 
            this.RequirementTypeDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RequirementTypeDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RequirementTypeDropDown.FormattingEnabled = true;
            this.RequirementTypeDropDown.Location = new System.Drawing.Point(107, 115);
            this.RequirementTypeDropDown.Name = "RequirementTypeDropDown";
            this.RequirementTypeDropDown.Size = new System.Drawing.Size(212, 21);
            this.RequirementTypeDropDown.TabIndex = 7;
            this.RequirementTypeDropDown.SelectedIndexChanged += new System.EventHandler(this.RequirementTypeDropDown_SelectedIndexChanged);
            // 
            // actionTypeComBox
            // 
            this.actionTypeComBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.actionTypeComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.actionTypeComBox.FormattingEnabled = true;
            this.actionTypeComBox.Items.AddRange(new object[] {
            "Export",
            "Import"});
            this.actionTypeComBox.Location = new System.Drawing.Point(107, 62);
            this.actionTypeComBox.Name = "actionTypeComBox";
            this.actionTypeComBox.Size = new System.Drawing.Size(212, 21);
            this.actionTypeComBox.TabIndex = 3;
            this.actionTypeComBox.SelectedIndexChanged += new System.EventHandler(this.actionTypeComBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 13);
            this.label4.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 13);
            this.label5.TabIndex = 6;
            // 
            // profileNameLbl
            // 
            this.profileNameLbl.AutoSize = true;
            this.profileNameLbl.Location = new System.Drawing.Point(10, 37);
            this.profileNameLbl.Name = "profileNameLbl";
            this.profileNameLbl.Size = new System.Drawing.Size(0, 13);
            this.profileNameLbl.TabIndex = 0;
            // 
            // profileName
            // 
            this.profileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.profileName.Location = new System.Drawing.Point(107, 36);
            this.profileName.Name = "profileName";
            this.profileName.Size = new System.Drawing.Size(212, 20);
            this.profileName.TabIndex = 1;
            this.profileName.TextChanged += new System.EventHandler(this.profileName_TextChanged);
            // 
            // addTVButton
            // 
            this.addTVButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addTVButton.Location = new System.Drawing.Point(331, 193);
            this.addTVButton.Name = "addTVButton";
            this.addTVButton.Size = new System.Drawing.Size(104, 23);
            this.addTVButton.TabIndex = 12;
            this.addTVButton.UseVisualStyleBackColor = true;
            this.addTVButton.Click += new System.EventHandler(this.addTVButton_Click);
            // 
            // ModuleName
            // 
            this.ModuleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ModuleName.Location = new System.Drawing.Point(107, 10);
            this.ModuleName.Name = "ModuleName";
            this.ModuleName.ReadOnly = true;
            this.ModuleName.Size = new System.Drawing.Size(212, 20);
            this.ModuleName.TabIndex = 13;
            // 
            // moduleNameLbl
            // 
            this.moduleNameLbl.AutoSize = true;
            this.moduleNameLbl.Location = new System.Drawing.Point(10, 11);
            this.moduleNameLbl.Name = "moduleNameLbl";
            this.moduleNameLbl.Size = new System.Drawing.Size(0, 13);
            this.moduleNameLbl.TabIndex = 0;
            // 
            // MappingWindowOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 497);
            this.Controls.Add(this.ModuleName);
            this.Controls.Add(this.addTVButton);
            this.Controls.Add(this.profileName);
            this.Controls.Add(this.profileNameLbl);
            this.Controls.Add(this.moduleNameLbl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.actionTypeComBox);
            this.Controls.Add(this.RequirementTypeDropDown);
            this.Controls.Add(this.elemTypeDropDown);
            this.Controls.Add(this.removeMapValBtn);
            this.Controls.Add(this.cancel_mapping);
            this.Controls.Add(this.saveSettingsBtn);
            this.Controls.Add(this.dGridMapDoorsEAAttr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(463, 535);
            this.Name = "MappingWindowOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MappingWindowOption_FormClosing);
            this.Load += new System.EventHandler(this.MappingWindowOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGridMapDoorsEAAttr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.DataGridView dGridMapDoorsEAAttr;
        private System.Windows.Forms.Button saveSettingsBtn;
        private System.Windows.Forms.Button cancel_mapping;
        private System.Windows.Forms.Button removeMapValBtn;
        private System.Windows.Forms.ComboBox elemTypeDropDown;
        private System.Windows.Forms.ComboBox RequirementTypeDropDown;
        private System.Windows.Forms.ComboBox actionTypeComBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label profileNameLbl;
        private System.Windows.Forms.TextBox profileName;
        private System.Windows.Forms.Button addTVButton;
        private System.Windows.Forms.Label moduleNameLbl;
        private System.Windows.Forms.TextBox ModuleName;

    }
}
