namespace DoorsEASync
{
    partial class ImportExternalFiles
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoorsEASync.ImportExternalFiles));
            this.ImportFilegroupBox = new System.Windows.Forms.GroupBox();
            this.ImportFiledataGridView = new System.Windows.Forms.DataGridView();
            this.continueBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.ImportFilegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImportFiledataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ImportFilegroupBox
            // 
            this.ImportFilegroupBox.Controls.Add(this.ImportFiledataGridView);
            this.ImportFilegroupBox.Location = new System.Drawing.Point(13, 13);
            this.ImportFilegroupBox.Name = "ImportFilegroupBox";
            this.ImportFilegroupBox.Size = new System.Drawing.Size(396, 289);
            this.ImportFilegroupBox.TabIndex = 0;
            this.ImportFilegroupBox.TabStop = false;
            // 
            // ImportFiledataGridView
            // 
            this.ImportFiledataGridView.AllowUserToAddRows = false;
            this.ImportFiledataGridView.AllowUserToDeleteRows = false;
            this.ImportFiledataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.ImportFiledataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ImportFiledataGridView.GridColor = System.Drawing.SystemColors.ControlLightLight;
            this.ImportFiledataGridView.Location = new System.Drawing.Point(6, 19);
            this.ImportFiledataGridView.Name = "ImportFiledataGridView";
            this.ImportFiledataGridView.RowHeadersVisible = false;
            this.ImportFiledataGridView.Size = new System.Drawing.Size(384, 264);
            this.ImportFiledataGridView.TabIndex = 1;
            // 
            // continueBtn
            // 
            this.continueBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.continueBtn.Location = new System.Drawing.Point(226, 318);
            this.continueBtn.Name = "continueBtn";
            this.continueBtn.Size = new System.Drawing.Size(75, 23);
            this.continueBtn.TabIndex = 3;
            this.continueBtn.UseVisualStyleBackColor = true;
            this.continueBtn.Click += new System.EventHandler(this.continueBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(328, 318);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // Save
            // 
            this.Save.Location = new System.Drawing.Point(124, 318);
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(75, 23);
            this.Save.TabIndex = 2;
            this.Save.UseVisualStyleBackColor = true;
            this.Save.Click += new System.EventHandler(this.Save_Click);
            // 
            // ImportExternalFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 353);
            this.Controls.Add(this.Save);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.continueBtn);
            this.Controls.Add(this.ImportFilegroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportExternalFiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.ImportFilegroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImportFiledataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox ImportFilegroupBox;
        private System.Windows.Forms.DataGridView ImportFiledataGridView;
        private System.Windows.Forms.Button continueBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button Save;
    }
}
