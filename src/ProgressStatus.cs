/*
 * Modeless log window for a batch of element updates. The caller calls Start, which sets the title
 * and shows the form. The caller then calls Display once per element to append a line, and finally
 * calls Finish. Finish shows the Save Log and Close buttons and brings the form forward.
 * KeyPreview sends Esc, Tab and Enter to the form's KeyDown handler first. Save Log writes every
 * logged line to a text file of the user's choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace DoorsEASync
{
    public class ProgressStatus : Form
    {
        private IContainer components;
        public ListView listView1;
        public Label label1;
        public Button button1;
        public Button button2;

        public ProgressStatus()
        {
            InitializeComponent();

            // this needs to be done because it's the first time messes up the columns
            ColumnHeader col = new ColumnHeader();
            col.Text = "";
            col.Name = "col1";
            // Width is the list's client width minus a vertical scrollbar, so the single
            // headerless column fills the list without a horizontal scrollbar once lines overflow.
            col.Width = listView1.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            listView1.Columns.Add(col);

            MinimizeBox = false;
            MaximizeBox = false;
            // enforces the focus on the form
            TopMost = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_COMPOSITED = 0x02000000;
                CreateParams myCp = base.CreateParams;
                myCp.ExStyle = myCp.ExStyle | WS_EX_COMPOSITED;
                return myCp;
            }
        }

        public void Display(string sStatus, string sObjectIdentifier)
        {
            // Display("Added", "42") logs "Added element with Object Identifier: 42".
            string sState = sStatus + " element with Object Identifier: " + sObjectIdentifier;
            listView1.Items.Add(new ListViewItem(sState));
            // Repaints now, without waiting for the message loop to handle paint messages.
            listView1.Update();
            // After the Add, Count-1 is always the new line, and scrolling to it keeps the newest
            // entry in view.
            listView1.Items[listView1.Items.Count-1].EnsureVisible();
        }

        public void Start(string sAction)
        {
            Text = sAction + " Progress Status";
            label1.Text = LanguageUtilities.GetStringValue("ADDUPDATING_ELEMENTS");
            // Show is modeless and returns at once, so the caller keeps running and reports
            // through Display.
            Show();
            label1.Update();
        }

        public void Finish()
        {
            label1.Text = LanguageUtilities.GetStringValue("ALL_DONE");
            button1.Visible = true;
            button2.Visible = true;
            button1.TabStop = true;
            button2.TabStop = true;
            button1.TabIndex = 0;
            button2.TabIndex = 1;
            // Toggling TopMost on and off raises the window to the front once without leaving it
            // always on top. Activate and Select then put focus on Save Log.
            TopMost = true;
            TopMost = false;
            Activate();
            button1.Select();
        }

        void button1_Click(object sender, EventArgs e)
        {
            string fileName = "";
            SaveFileDialog saveFile1 = new SaveFileDialog();

            saveFile1.Title = "SaveFileDialog Export2File";
            saveFile1.Filter = "Text File (.txt) | *.txt";

            if (saveFile1.ShowDialog() == DialogResult.OK)
            {
                fileName = saveFile1.FileName;
                // Writes one line per list item, using the item's first subitem text.
                if (fileName != "")
                {
                    using (StreamWriter outputFile = new StreamWriter(fileName))
                    {
                        foreach (ListViewItem item in listView1.Items)
                            outputFile.WriteLine("{0}", item.SubItems[0].Text);
                    }
                }
            }
        }

        void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        void ProgressStatus_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the form, the same as button2, which is also the CancelButton.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                ((Control)sender).SelectNextControl(this.ActiveControl,
                  true, true, true, true);
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter clicks whichever button has focus and is ignored on other controls.
                if (this.ActiveControl is Button)
                ((Button)(this.ActiveControl)).PerformClick();
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressStatus));
            listView1 = new ListView();
            label1 = new Label();
            button1 = new Button();
            button2 = new Button();
            SuspendLayout();
            // listView1
            listView1.BorderStyle = BorderStyle.FixedSingle;
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HeaderStyle = ColumnHeaderStyle.None;
            listView1.HideSelection = false;
            listView1.LabelWrap = false;
            listView1.Location = new Point(12, 15);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.Size = new Size(405, 248);
            listView1.TabIndex = 3;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 288);
            label1.Name = "label1";
            label1.Size = new Size(35, 13);
            label1.TabIndex = 2;
            label1.Text = "label1";
            // button1
            button1.FlatStyle = FlatStyle.Flat;
            button1.Location = new Point(12, 330);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 0;
            button1.Text = "Save Log";
            button1.UseVisualStyleBackColor = true;
            button1.Visible = false;
            button1.Click += new EventHandler(button1_Click);
            // button2
            button2.DialogResult = DialogResult.Cancel;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Location = new Point(121, 330);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 1;
            button2.Text = "Close";
            button2.UseVisualStyleBackColor = true;
            button2.Visible = false;
            button2.Click += new EventHandler(button2_Click);
            // ProgressStatus
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button2;
            ClientSize = new Size(431, 365);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(label1);
            Controls.Add(listView1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "ProgressStatus";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Progress Status";
            KeyDown += new KeyEventHandler(ProgressStatus_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
