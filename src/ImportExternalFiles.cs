/*
 * Shows the rows of a supplied DataTable in a grid where the user picks, for each element's
 * external file path, whether to import it as "Artifact" or "Link". The constructor builds four
 * columns by hand and binds them to the table's columns by name. Import starts disabled, so the
 * user must first press Save, which checks that every row has a choice and only then enables
 * Import. Import copies all grid rows into a new string table, assigns it to
 * session.sesDTSpecialExternalLinks and closes the dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DoorsEASync
{
    public partial class ImportExternalFiles : Form
    {
        public ImportExternalFiles(DataTable DTDisplayAvailable)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets the text of controls that only
            // exist after that call.
            DefaultLangFile();
            MinimizeBox = false;
            MaximizeBox = false;

            ImportFiledataGridView.DataSource = null;
            ImportFiledataGridView.Columns.Clear();
            // With auto-generation off, only the four columns defined below appear, and each is
            // filled through its DataPropertyName, which must match a column name in the supplied
            // table.
            ImportFiledataGridView.AutoGenerateColumns = false;
            ImportFiledataGridView.AllowUserToAddRows = false;

            DataGridViewTextBoxColumn LinkIDcolumn = new DataGridViewTextBoxColumn();
            LinkIDcolumn.Name = "LinkID";
            LinkIDcolumn.DataPropertyName = "LinkID";
            LinkIDcolumn.MinimumWidth = 25;
            LinkIDcolumn.Visible = false;
            LinkIDcolumn.ReadOnly = true;

            DataGridViewTextBoxColumn ElementNamecolumn = new DataGridViewTextBoxColumn();
            ElementNamecolumn.Name = "ElementName";
            ElementNamecolumn.DataPropertyName = "ElementName";
            ElementNamecolumn.MinimumWidth = 145;
            ElementNamecolumn.ReadOnly = true;

            DataGridViewTextBoxColumn ExternalFilePathcolumn = new DataGridViewTextBoxColumn();
            ExternalFilePathcolumn.Name = "ExternalFilePath";
            ExternalFilePathcolumn.DataPropertyName = "ExternalFilePath";
            ExternalFilePathcolumn.MinimumWidth = 141;
            ExternalFilePathcolumn.ReadOnly = true;

            // Values bound from the table must be one of the two items added here for the combo
            // cell to show them.
            DataGridViewComboBoxColumn ImportLinkcolumn = new DataGridViewComboBoxColumn();
            ImportLinkcolumn.Name = "ImportLink";
            ImportLinkcolumn.DataPropertyName = "ImportLink";
            ImportLinkcolumn.MaxDropDownItems = 3;
            ImportLinkcolumn.MinimumWidth = 140;
            ImportLinkcolumn.Items.Add("Artifact");
            ImportLinkcolumn.Items.Add("Link");
            ImportLinkcolumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            // Adding Columns
            ImportFiledataGridView.Columns.Add(LinkIDcolumn);
            ImportFiledataGridView.Columns.Add(ElementNamecolumn);
            ImportFiledataGridView.Columns.Add(ExternalFilePathcolumn);
            ImportFiledataGridView.Columns.Add(ImportLinkcolumn);

            ImportFiledataGridView.Columns["LinkID"].HeaderText = "LinkID";
            ImportFiledataGridView.Columns["ElementName"].HeaderText = "Element Name";
            ImportFiledataGridView.Columns["ExternalFilePath"].HeaderText = "External File Path";
            ImportFiledataGridView.Columns["ImportLink"].HeaderText = "Import Link As";

            ImportFiledataGridView.Columns["LinkID"].DisplayIndex = 0;
            ImportFiledataGridView.Columns["ElementName"].DisplayIndex = 1;
            ImportFiledataGridView.Columns["ExternalFilePath"].DisplayIndex = 2;
            ImportFiledataGridView.Columns["ImportLink"].DisplayIndex = 3;
            
            // Bound only after the columns exist, so the grid maps the table onto these columns
            // instead of generating its own.
            ImportFiledataGridView.DataSource = DTDisplayAvailable;

            // Only EnableContBtn turns this back on.
            continueBtn.Enabled = false;
        }

        #region Set Default language

        public void DefaultLangFile()
        {
            this.Text = LanguageUtilities.GetStringValue("IMPEXTFILES");
            ImportFilegroupBox.Text = LanguageUtilities.GetStringValue("IMPEXTFILEGRPBOX");
            Save.Text = LanguageUtilities.GetStringValue("SAVE");
            continueBtn.Text = LanguageUtilities.GetStringValue("IMPORT");
            cancelBtn.Text = LanguageUtilities.GetStringValue("CANCEL");
        }
        #endregion

        private void continueBtn_Click(object sender, EventArgs e)
        {
            DataTable Table = new DataTable();
            Table.Columns.Add("LinkID");
            Table.Columns.Add("ElementName");
            Table.Columns.Add("ExternalFilePath");
            Table.Columns.Add("ImportLink");

            // Every row is copied as strings, including the hidden LinkID, so the receiver gets
            // all four columns.
            foreach (DataGridViewRow row in ImportFiledataGridView.Rows)
            {
                DataRow dr = Table.NewRow();
                dr["LinkID"] = row.Cells["LinkID"].Value.ToString();
                dr["ElementName"] = row.Cells["ElementName"].Value.ToString();
                dr["ExternalFilePath"] = row.Cells["ExternalFilePath"].Value.ToString();
                dr["ImportLink"] = row.Cells["ImportLink"].Value.ToString();
                Table.Rows.Add(dr);
            }
            // The result goes to the session field rather than being returned; the button's
            // DialogResult of OK is what the caller of ShowDialog sees.
            session.sesDTSpecialExternalLinks = Table;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stops at the first row whose ImportLink is null, DBNull or blank, disabling Import,
        /// re-enabling Save and warning the user. Each valid row sets the opposite state. With
        /// three rows and a blank second one, row one enables Import, then row two disables it and
        /// returns. On an empty grid the loop never runs, so Import stays disabled.
        /// </summary>
        private void EnableContBtn()
        {
            foreach (DataGridViewRow row in ImportFiledataGridView.Rows)
            {
                if (row.Cells["ImportLink"].Value == null || row.Cells["ImportLink"].Value == DBNull.Value ||
                    string.IsNullOrWhiteSpace(row.Cells["ImportLink"].Value.ToString()))
                {
                    continueBtn.Enabled = false;
                    Save.Enabled = true;
                    MessageBox.Show("Invalid Data Found, Set Link or Artifact in the dropdown list");
                    return;
                }
                else
                {
                    continueBtn.Enabled = true;
                    Save.Enabled = false;
                }
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {            
            EnableContBtn();
        }
    }
}
