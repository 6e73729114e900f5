/*
 * Lets the user define or edit a mapping profile that pairs DOORS attributes with Enterprise
 * Architect properties and saves it as an XML file. The mappings are shown in a grid with three
 * columns: Doors, EA and a hidden Tag. The constructor builds the columns and fills the element
 * and requirement type lists. For a new profile it selects the action so that
 * actionTypeComBox_SelectedIndexChanged loads the grid; for an edited profile it loads the grid
 * from the named profile itself. Double-clicking the editable column, or pressing Add, opens a
 * modal dialog, and the choice comes back through session.toRem and session.tagSNO, which are read
 * right after the dialog closes. _isFormDirty and _Initializing decide when Save is enabled and
 * whether closing asks to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing.Imaging;
using System.IO;
using System.Security;

namespace DoorsEASync
{
    public partial class MappingWindowOption : Form
    {
        /// <summary>
        /// Set when enableSaveBtn accepts a change or a dialog returns a different value, and
        /// cleared after a successful save. While it is true, closing the form asks whether to
        /// save.
        /// </summary>
        private bool _isFormDirty;
        /// <summary>
        /// True while the constructor sets up the controls. The SelectedIndexChanged and
        /// TextChanged handlers raised by that setup then neither enable Save nor mark the form
        /// dirty.
        /// </summary>
        private bool _Initializing;

        /// <summary>
        /// Requirement types read once in the constructor and bound again whenever the stereotype
        /// list is shown. It is null if the repository query returned null.
        /// </summary>
        List<String> lRequireTypes;

        /// <summary>
        /// Adds WS_EX_COMPOSITED to the window's extended style, so Windows paints the form and its
        /// child controls double-buffered and the grid redraws with less flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// METHOD is compared with the language strings NEW_PROFILE and EDIT_PROFILE. It decides
        /// between starting an empty profile and loading the existing one named ProfileName.
        /// </summary>
        public MappingWindowOption(string sAction, string ProfileName,string METHOD)
        {
            InitializeComponent();
            // The designer sets no Text on the labels and buttons, so all visible captions come
            // from the language file here.
            DefaultLangFile();
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.TopMost = true;
            CancelButton = cancel_mapping;
            // Clears any existing columns and turns off AutoGenerateColumns, so a bound DataTable
            // shows only the three columns below, matched by DataPropertyName. With
            // AllowUserToAddRows off there is no placeholder row with null cells for saveProfile
            // to read.
            dGridMapDoorsEAAttr.DataSource = null;
            dGridMapDoorsEAAttr.Columns.Clear();
            dGridMapDoorsEAAttr.AutoGenerateColumns = false;
            dGridMapDoorsEAAttr.AllowUserToAddRows = false;

            //Columns
            DataGridViewTextBoxColumn doorsProperties = new DataGridViewTextBoxColumn();
            doorsProperties.Name = "Doors";
            doorsProperties.DataPropertyName = "Doors";
            doorsProperties.MinimumWidth = 150;
            // Read-only, so mapped names change only through the dialogs and the Add and Remove
            // buttons.
            doorsProperties.ReadOnly = true;

            DataGridViewTextBoxColumn EAProperties = new DataGridViewTextBoxColumn();
            EAProperties.Name = "EA";
            EAProperties.DataPropertyName = "EA";
            EAProperties.MinimumWidth = 150;
            EAProperties.ReadOnly = true;

            DataGridViewTextBoxColumn TagName = new DataGridViewTextBoxColumn();
            TagName.Name = "Tag";
            TagName.DataPropertyName = "Tag";
            TagName.MinimumWidth = 20;
            // Hidden but bound, so each row carries its tag and saveProfile can write it.
            TagName.Visible = false;
            TagName.ReadOnly = true;

            dGridMapDoorsEAAttr.Columns.Add(doorsProperties);
            dGridMapDoorsEAAttr.Columns.Add(EAProperties);
            dGridMapDoorsEAAttr.Columns.Add(TagName);

            dGridMapDoorsEAAttr.Columns["Doors"].HeaderText = "DOORS";
            dGridMapDoorsEAAttr.Columns["EA"].HeaderText = "Enterprise Architect";
            dGridMapDoorsEAAttr.Columns["Tag"].HeaderText = "Tag";


            //Load Properties In GridView
            changeColumnsLeftRight(sAction);
            // Keeps Tag in last place after changeColumnsLeftRight has reordered the other two
            // columns.
            dGridMapDoorsEAAttr.Columns["Tag"].DisplayIndex = 2;

            //Initializations

            session.sesPROFILEDefinitionMETHOD = METHOD;
            // Shows only the last path segment: "/Proj/Reqs/SysReq" gives "SysReq". A path with no
            // '/' makes LastIndexOf return -1, and Substring(0) then keeps the whole path.
            int lastSlash = session.sSessionModulePath.LastIndexOf('/');
            ModuleName.Text = session.sSessionModulePath.Substring(lastSlash+1);
            // Until this flag is cleared at the end of the constructor, handlers raised by filling
            // lists and setting selections skip enableSaveBtn.
            _Initializing = true;
            string[] a_ElemTypes ={ "Activity", "Action",  "Actor",
            "Artifact", "Class", "Collaboration", "Component", "Decision", "MergeNode", "DeploymentSpecification",
            "Entity", "Event", "GUIElement", "Interface", "Node","Device","ExecutionEnvironment","Object","Screen",
            "State","StateNode","UseCase","Requirement","Change", "Issue", "Feature","Signal","Risk","Task","Test", "Defect", "DataType", "Enumeration"};
            
            elemTypeDropDown.Items.AddRange(a_ElemTypes);

            // If GetRequireTypes returns null, the data source is null and the stereotype list
            // stays empty.
            lRequireTypes = GetRequireTypes();
            RequirementTypeDropDown.DataSource = lRequireTypes;
            // Export profiles have no requirement type, and only export puts "All" at the top of
            // the element list.
            if (sAction == "Export")
            {
                label5.Visible = false;
                RequirementTypeDropDown.Visible = false;
                elemTypeDropDown.Items.Insert(0, "All");
            }

            // Selecting the action raises actionTypeComBox_SelectedIndexChanged, which loads the
            // grid because session.sesPROFILEDefinitionMETHOD already holds NEW_PROFILE. The
            // element type is chosen after the action so that its handler sees the action and
            // shows or hides the stereotype list.
            if (METHOD == LanguageUtilities.GetStringValue("NEW_PROFILE"))
            {
                saveSettingsBtn.Enabled = false;
                actionTypeComBox.SelectedItem = sAction;
                elemTypeDropDown.SelectedItem = "Requirement";
            }
            else if (METHOD == LanguageUtilities.GetStringValue("EDIT_PROFILE"))
            {
                // Editing keeps the module, profile name and action fixed. The grid is loaded
                // before the action is selected, and the selection handler reloads only for new
                // profiles, so the loaded values stay.
                ModuleName.Enabled = false;
                profileName.Enabled = false;
                actionTypeComBox.Enabled = false;
                changeColumnsLeftRight(sAction);
                LoadGridValues(sAction, ProfileName, session.sesPROFILEDefinitionMETHOD);
                TVbtnVisiblity(sAction);
                // The name, element and stereotype come from session members and are read after
                // LoadGridValues has run.
                profileName.Text = session.sesFromXMLProfileName;
                actionTypeComBox.SelectedItem = sAction;
                actionTypeComBox.Enabled = false;
                string a_Element = session.sesFromXMLProfileElement;
                // With the DropDownList style, setting Text selects the matching item, which
                // raises elemTypeDropDown_SelectedIndexChanged.
                elemTypeDropDown.Text = a_Element;
                // Only Requirement elements show the stereotype list; for any other element the
                // list and its label are hidden.
                if (a_Element == "Requirement")
                {
                    RequirementTypeDropDown.Text = session.sesFromXMLProfileElementStereotype;
                    RequirementTypeDropDown.Visible = true;
                }
                else
                {
                    RequirementTypeDropDown.Visible = false;
                    label5.Visible = false;
                }
            }
            // From here on, user changes can enable Save.
            _Initializing = false;
        }

        /// <summary>
        /// Puts the column the user picks values for on the right: Import shows DOORS then EA,
        /// Export shows EA then DOORS. Only the display order changes; the collection indexes stay
        /// Doors 0, EA 1 and Tag 2. An action that matches neither string leaves the order as it
        /// was.
        /// </summary>
        public void changeColumnsLeftRight(string sAction)
        {
            if (sAction == LanguageUtilities.GetStringValue("IMPORT"))
            {
                dGridMapDoorsEAAttr.Columns["Doors"].DisplayIndex = 0;
                dGridMapDoorsEAAttr.Columns["EA"].DisplayIndex = 1;
            }
            else if (sAction == LanguageUtilities.GetStringValue("EXPORT"))
            {
                dGridMapDoorsEAAttr.Columns["Doors"].DisplayIndex = 1;
                dGridMapDoorsEAAttr.Columns["EA"].DisplayIndex = 0;
            }
            
        }

        /// <summary>
        /// Sets every caption from the language resources by key.
        /// </summary>
        public void DefaultLangFile()
        {
            Text = LanguageUtilities.GetStringValue("MAPPINGOPTIONS");
            profileNameLbl.Text = LanguageUtilities.GetStringValue("PROFILENAMELBL");
            label3.Text = LanguageUtilities.GetStringValue("CHOOSEANACTION");
            label4.Text = LanguageUtilities.GetStringValue("ELEMENTTYPE");
            label5.Text = LanguageUtilities.GetStringValue("REQUIREMENTTYPE");
            addTVButton.Text = LanguageUtilities.GetStringValue("ADDTV");
            removeMapValBtn.Text = LanguageUtilities.GetStringValue("REMOVE");
            saveSettingsBtn.Text = LanguageUtilities.GetStringValue("SAVEPROFILE");
            cancel_mapping.Text = LanguageUtilities.GetStringValue("CLOSE");
            moduleNameLbl.Text = LanguageUtilities.GetStringValue("MOD_CONC_NAME");
        }



        /// <summary>
        /// e.ColumnIndex is the collection index, not the display position, so 1 is EA for import
        /// and 0 is Doors for export whatever the display order. RowIndex -1 is the header row.
        /// TopMost is cleared after every double-click, whether or not a dialog opened.
        /// </summary>
        private void dGridMapDoorsEAAttr_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (actionTypeComBox.Text == LanguageUtilities.GetStringValue("IMPORT")) //Import
            {
                if (e.ColumnIndex == 1 && e.RowIndex > -1)
                {
                    openPropertiesListWindow(e);
                }
            }
            else if (actionTypeComBox.Text == LanguageUtilities.GetStringValue("EXPORT")) //Export
            {
                if (e.ColumnIndex == 0 && e.RowIndex > -1)
                {
                    openPropertiesListWindow(e);
                }
            }
            this.TopMost = false;
        }

        /// <summary>
        /// Routes to the list builder for the current action; an action that matches neither string
        /// opens nothing.
        /// </summary>
        public void openPropertiesListWindow(DataGridViewCellEventArgs e)
        {
            if (actionTypeComBox.Text == LanguageUtilities.GetStringValue("IMPORT")) //Import
            {
                EApropertiesListforImport(e);
            }
            else if (actionTypeComBox.Text == LanguageUtilities.GetStringValue("EXPORT")) //Export
            {
                DoorsPropertiesListExport(e);
            }

        }

        /// <summary>
        /// Offers the DOORS attributes that no grid row maps yet, counting the row being edited, so
        /// its current value is not on the list. After the dialog, the row's Doors and Tag cells
        /// take the session values, and a changed Doors value marks the form dirty.
        /// </summary>
        public void DoorsPropertiesListExport(DataGridViewCellEventArgs e)
        {
            try
            {
                session.toRem = null;
                session.tagSNO = null;
                session.toRem = dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["Doors"].Value.ToString();
                session.tagSNO = dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["Tag"].Value.ToString();
                session.curChoosenActioninMapWindow = actionTypeComBox.Text;
                // A copy of the current value, compared with the result after the dialog to detect
                // a change.
                var existingAttributesCopy = session.toRem;
                // With no bound grid table, nothing is filtered and no dialog opens on this path.
                if (session.DTtoShowInGridofMapngWindow != null)
                {
                    // Names in the full DOORS list minus the names already in the grid; Except
                    // also drops duplicates. Example: a list of {A,B,C} with a grid holding {B}
                    // gives {A,C}.
                    var attributeNames = from r in session.sesDTListDoorsProp.AsEnumerable() select r.Field<string>("Doors");

                    var unusedAttributeNames = attributeNames.Except(from r in session.DTtoShowInGridofMapngWindow.AsEnumerable() select r.Field<string>("Doors"));

                    // Joins back to get the full rows for the remaining names.
                    DataTable subtable = (from row in session.sesDTListDoorsProp.AsEnumerable()
                                          join unusedName in unusedAttributeNames
                                              on row.Field<string>("Doors")
                                              equals unusedName
                                          select row).CopyToDataTable();
                    try
                    {
                        // Keeps rows whose UserAccess is 'false' and drops EAGUID. CopyToDataTable
                        // throws when no row is left, and the inner catch then reports that no
                        // further properties exist.
                        DataTable dtDoorsProperties = (from data in subtable.Select("UserAccess = 'false' AND Doors <> 'EAGUID'")
                                                       select data).CopyToDataTable();

                        // Drops the extra columns and renames Doors to EAProperties, the column
                        // name the import path also leaves in session.sesDTFilterEAProp.
                        dtDoorsProperties.Columns.Remove("DoorsAlias");
                        dtDoorsProperties.Columns.Remove("UserAccess");
                        dtDoorsProperties.Columns["Doors"].ColumnName = "EAProperties";
                        session.sesDTFilterEAProp = dtDoorsProperties;
                        configAttrMapping attrConfig = new configAttrMapping();
                        attrConfig.ShowDialog();

                        // ShowDialog blocks until the dialog closes, so the session fields read
                        // here hold its result.
                        dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["Doors"].Value = session.toRem;
                        dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["Tag"].Value = session.tagSNO;
                        if (existingAttributesCopy != session.toRem)
                        {
                            _isFormDirty = true;
                            enableSaveBtn();
                        }
                    }
                    catch
                    {
                        ErrorLogs.LogException("No Additional Doors Properties Exist in this module");
                        MessageBox.Show("No Additional Properties Exist");
                    }

                }
            }
            catch (Exception Ex) 
            {
                // Any other failure is only logged and no dialog opens. This includes an empty
                // join, since CopyToDataTable throws when it has no rows.
                ErrorLogs.LogException(Ex, "DoorsPropertiesListExport || MappingWindowsOption");
            }
        }

        /// <summary>
        /// Offers the EA properties that no grid row maps yet, and always offers "Tagged Value" as
        /// well. With no grid table the whole property list is offered.
        /// </summary>
        public void EApropertiesListforImport(DataGridViewCellEventArgs e)
        {
            session.toRem = null;
            session.tagSNO = null;
            session.toRem = dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["EA"].Value.ToString();
            session.tagSNO = dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["Tag"].Value.ToString();

            var existingAttributesCopy = session.toRem;
            session.curChoosenActioninMapWindow = actionTypeComBox.Text;
            if (session.DTtoShowInGridofMapngWindow != null)
            {
                // Example: properties {Name, Notes, Tagged Value} with a grid EA column of {Notes,
                // Tagged Value} leave {Name}, and Tagged Value is then added back below.
                var propertyNames = from r in session.sesDTListEAProp.AsEnumerable() select r.Field<string>("EAProperties");

                var unusedPropertyNames = propertyNames.Except(from r in session.DTtoShowInGridofMapngWindow.AsEnumerable() select r.Field<string>("EA"));

                // Copies into a clone of the list, so that no row left, every property mapped,
                // gives an empty table rather than an exception.
                DataTable subtable = session.sesDTListEAProp.Clone();
                (from row in session.sesDTListEAProp.AsEnumerable()
                                      join unusedName in unusedPropertyNames
                                          on row.Field<string>("EAProperties")
                                          equals unusedName
                                      select row).CopyToDataTable(subtable, LoadOption.OverwriteChanges);

                DataRow taggedValueRow = subtable.Select("EAProperties = 'Tagged Value'").FirstOrDefault();

                // Adds Tagged Value back when Except removed it because a row already maps it, so
                // several rows can map tagged values.
                if (taggedValueRow == null)
                {
                    DataRow dr = subtable.NewRow();
                    dr["EAProperties"] = "Tagged Value";
                    subtable.Rows.Add(dr);
                }

                session.sesDTFilterEAProp = subtable;
            }
            else
            {
                // Assigns the session's full list table itself, not a filtered copy.
                session.sesDTFilterEAProp = session.sesDTListEAProp;
            }

            // Modal, so the lines below run only after the dialog has closed and set the session
            // fields.
            configAttrMapping attrConfig = new configAttrMapping();
            attrConfig.ShowDialog();


            dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["EA"].Value = session.toRem;
            dGridMapDoorsEAAttr.Rows[e.RowIndex].Cells["Tag"].Value = session.tagSNO;
            // Only a changed value marks the form dirty, and enableSaveBtn still requires a
            // profile name and an element type.
            if (existingAttributesCopy != session.toRem)
            {
                _isFormDirty = true;
                enableSaveBtn();
            }

            
        }

         /// <summary>
         /// Routes by action; the chosen method acts on the selected cell.
         /// </summary>
         private void removeMapValBtn_Click(object sender, EventArgs e)
        {
            if (actionTypeComBox.Text == LanguageUtilities.GetStringValue("IMPORT"))
            {
                removeFieldmappingForImport(e);
            }
            else if (actionTypeComBox.Text == LanguageUtilities.GetStringValue("EXPORT"))
            {
                removeFieldmappingForExport(e);
            }
        }

        /// <summary>
        /// Clears the Doors and Tag cells of the selected row, but only when the selected cell is
        /// in column 0 (Doors). With MultiSelect off, SelectedCells holds at most one cell. Writing
        /// "" instead of null keeps saveProfile's ToString calls working, and the writes raise
        /// CellValueChanged.
        /// </summary>
        public void removeFieldmappingForExport(EventArgs e)
        {
            if (dGridMapDoorsEAAttr.SelectedCells.Count > 0)
            {
                int selectedrowindex = dGridMapDoorsEAAttr.SelectedCells[0].RowIndex;
                if (dGridMapDoorsEAAttr.SelectedCells[0].ColumnIndex == 0 && selectedrowindex > -1)
                {
                    dGridMapDoorsEAAttr.Rows[selectedrowindex].Cells["Doors"].Value = "";
                    dGridMapDoorsEAAttr.Rows[selectedrowindex].Cells["Tag"].Value = "";
                }
            }
        }

        /// <summary>
        /// The import version: acts on column 1 (EA) and clears the EA and Tag cells.
        /// </summary>
        public void removeFieldmappingForImport(EventArgs e)
        {
            if (dGridMapDoorsEAAttr.SelectedCells.Count > 0)
            {
                int selectedrowindex = dGridMapDoorsEAAttr.SelectedCells[0].RowIndex;
                if (dGridMapDoorsEAAttr.SelectedCells[0].ColumnIndex == 1 && selectedrowindex > -1)
                {
                    dGridMapDoorsEAAttr.Rows[selectedrowindex].Cells["EA"].Value = "";
                    dGridMapDoorsEAAttr.Rows[selectedrowindex].Cells["Tag"].Value = "";
                }
            }
        }


        /// <summary>
        /// With no action selected, an empty sAction still goes to saveProfile.
        /// </summary>
        private void saveSettingsBtn_Click(object sender, EventArgs e)
        {
            string sAction = "";
            if (actionTypeComBox.SelectedItem != null)
            {
                sAction = actionTypeComBox.SelectedItem.ToString();
            }
                // saveProfile catches its own exceptions and returns false where the file was not
                // written; Save then stays enabled and the form dirty.
                if (saveProfile(sAction))
                {
                    saveSettingsBtn.Enabled = false;
                    _isFormDirty = false;
                }
        }
        /// <summary>
        /// Runs a SQL query on the EA repository and reads the result XML as Dataset_0/Data, with
        /// one Row per type whose Requirement element holds the name. "None" goes first: rows
        /// Functional and Performance give [None, Functional, Performance]. Returns null when the
        /// query returns null.
        /// </summary>
        private List<string> GetRequireTypes()
        {
            string resultXML = DoorsEAClass.EArep.SQLQuery("select t_requiretypes.Requirement from t_requiretypes");
            if (resultXML != null)
            {
                XElement xRoot = XElement.Parse(resultXML);
                XElement xElementsData = xRoot.Element("Dataset_0").Element("Data");
                List<String> lRequireTypes = new List<string>();
                lRequireTypes.Add("None");
                foreach (XElement xTypes in xElementsData.Elements("Row"))
                {
                    String sRequireType = xTypes.Element("Requirement").Value;
                    lRequireTypes.Add(sRequireType);
                }
                return lRequireTypes;
            }
            return null;
        }

        /// <summary>
        /// For Import, only Requirement shows the stereotype list and binds it again. Choosing an
        /// element for Import removes "All", which only export inserts. Any other action hides the
        /// list.
        /// </summary>
        private void elemTypeDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (actionTypeComBox.SelectedItem != null && actionTypeComBox.SelectedItem.ToString() == "Import")
            {
                if (elemTypeDropDown.SelectedItem.ToString() == "Requirement")
                {
                    label5.Visible = true;
                    RequirementTypeDropDown.Visible = true;
                    RequirementTypeDropDown.DataSource = lRequireTypes;
                }
                else
                {
                    label5.Visible = false;
                    RequirementTypeDropDown.Visible = false;
                }
                elemTypeDropDown.Items.Remove("All");
            }
            else
            {
                label5.Visible = false;
                RequirementTypeDropDown.Visible = false;
            }
            if (!_Initializing)
            {
                enableSaveBtn();
            }
        }

        private void RequirementTypeDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_Initializing)
            {
                enableSaveBtn();
            }
        }

        /// <summary>
        /// Runs on every change of selection, including the one the constructor makes. For Import
        /// with Requirement selected, it shows the stereotype list and binds it again. For any
        /// other action it hides the list and clears its DataSource.
        /// </summary>
        private void actionTypeComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sAction = actionTypeComBox.SelectedItem.ToString();
            if (sAction == "Import")
            {
                if (elemTypeDropDown.SelectedItem != null && elemTypeDropDown.SelectedItem.ToString()== "Requirement")
                {
                    label5.Visible = true;
                    RequirementTypeDropDown.DataSource = lRequireTypes;
                    RequirementTypeDropDown.Visible = true;
                }
            }
            else
            {
                label5.Visible = false;
                RequirementTypeDropDown.Visible = false;
                RequirementTypeDropDown.DataSource = null;
            }
            // Only a new profile reloads the grid for the chosen action, with no profile name. In
            // edit mode the action box is disabled, and the grid loaded in the constructor is
            // kept.
            if (session.sesPROFILEDefinitionMETHOD == LanguageUtilities.GetStringValue("NEW_PROFILE"))
            {
                changeColumnsLeftRight(sAction);
                LoadGridValues(sAction, null, session.sesPROFILEDefinitionMETHOD);
                TVbtnVisiblity(sAction);
            }
        }

        /// <summary>
        /// Tagged-value rows can be added to export profiles only; an action that matches neither
        /// string leaves the button as it is.
        /// </summary>
        private void TVbtnVisiblity(string sSelectedAction)
        {
            if (sSelectedAction == LanguageUtilities.GetStringValue("IMPORT"))
            {
                addTVButton.Visible = false;
            }
            else if (sSelectedAction == LanguageUtilities.GetStringValue("EXPORT"))
            {
                addTVButton.Visible = true;
            }
        }

        /// <summary>
        /// Builds the profile XML as text: a Profiles root holding one Profile element with the
        /// name, type, element, stereotype and module path, then an Attributes element with one
        /// Attribute per kept row. It writes this to the profiles folder and returns true only when
        /// the file was written.
        /// </summary>
        public bool saveProfile(string sAction)
        {
            try
            {
                

                StringBuilder sbSaveSettingsFile = new StringBuilder();
                sbSaveSettingsFile.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbSaveSettingsFile.Append("<Profiles>");

                string sEleType = elemTypeDropDown.Text;
                // Removes spaces, so "Use Case" becomes "UseCase".
                sEleType = sEleType.Replace(" ", "");
                String RequireType = RequirementTypeDropDown.Text;

                // SecurityElement.Escape replaces <, >, &, " and ' with entities so user text
                // cannot break the attribute quoting; sAction is written unescaped.
                sbSaveSettingsFile.Append("<Profile  Name=\"" + SecurityElement.Escape(profileName.Text) + "\" Type=\"" + sAction + "\" ProfileElement=\"" + SecurityElement.Escape(sEleType) + "\" ProfileStereotype=\"" + SecurityElement.Escape(RequireType) + "\"  ModulePath=\"" + SecurityElement.Escape(session.sSessionModulePath) + "\" />");

                sbSaveSettingsFile.Append("<Attributes>");

                foreach (DataGridViewRow row in dGridMapDoorsEAAttr.Rows)
                {
                    string DoorsAttrName = row.Cells["Doors"].Value.ToString();
                    // Defaults that stay when the EA or Tag cell is null and ToString throws. EA
                    // stays a single space, so the export check below does not count the row as
                    // empty, and Tag stays "".
                    string EAAttrName = " ";
                    string Tag = "";

                    try
                    {
                        EAAttrName = row.Cells["EA"].Value.ToString();
                        Tag = row.Cells["Tag"].Value.ToString();
                    }
                    catch (Exception Ex)
                    {
                        ErrorLogs.LogException(Ex, "saveProfile || ex");
                    }

                    // Import keeps rows that have a DOORS name and export keeps rows that have an
                    // EA name. A Remove writes "", and DBNull gives "" from ToString. Tagged-value
                    // rows have no Doors value but are kept for export because their EA name is
                    // set.
                    if (sAction == LanguageUtilities.GetStringValue("IMPORT")) //Import
                    {
                        if (DoorsAttrName != "")
                        {
                            sbSaveSettingsFile.Append("<Attribute  DoorsAttr=\"" + SecurityElement.Escape(DoorsAttrName) + "\" EAAttr=\"" + SecurityElement.Escape(EAAttrName) + "\" Tag=\"" + SecurityElement.Escape(Tag) + "\"/>");
                        }
                    }
                    else if (sAction == LanguageUtilities.GetStringValue("EXPORT")) //Export
                    {
                        if (EAAttrName != "")
                        {
                            sbSaveSettingsFile.Append("<Attribute  DoorsAttr=\"" + SecurityElement.Escape(DoorsAttrName) + "\" EAAttr=\"" + SecurityElement.Escape(EAAttrName) + "\" Tag=\"" + SecurityElement.Escape(Tag) + "\"/>");
                        }
                    }
                }
                sbSaveSettingsFile.Append("</Attributes>");

                sbSaveSettingsFile.Append("</Profiles>");

                string data = sbSaveSettingsFile.ToString();
                string sPath = null;

                //Saving in Selected sAction view profile
                if (sAction == LanguageUtilities.GetStringValue("IMPORT"))
                {
                    // Example: profile name "P1" gives sSaveProfilesPath + "P1" + ImportExtension;
                    // the action decides the extension.
                    sPath = DoorsEAClass.sSaveProfilesPath + profileName.Text + DoorsEAClass.ImportExtension;
                }
                else if (sAction == LanguageUtilities.GetStringValue("EXPORT"))
                {
                    sPath = DoorsEAClass.sSaveProfilesPath + profileName.Text + DoorsEAClass.ExportFileExtension;
                }
                // Passing false overwrites an existing file of the same name. StreamWriter writes
                // UTF-8 by default, matching the declaration above. If sPath is still null because
                // the action is neither Import nor Export, the constructor throws and the catch
                // logs and reports it.
                using (StreamWriter write = new StreamWriter(sPath,false))
                {
                    write.Write(data);
                };
                _isFormDirty = false;
                return true;
            }
            catch (Exception Ex)
            {
                // The failure is logged and shown, and false tells the caller to keep the form
                // dirty or open.
                ErrorLogs.LogException(Ex, "save Profile || Error Save Settings file");
                MessageBox.Show("The profile could not be saved: " + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Delegates to DoorsEAClass.loadtoDefineProfile, then binds the grid to whatever
        /// session.DTtoShowInGridofMapngWindow holds afterwards. The columns pick their cells by
        /// DataPropertyName.
        /// </summary>
        public void LoadGridValues(string sAction, string ProfileName, string METHOD)
        {
            DoorsEAClass.loadtoDefineProfile(sAction, ProfileName, METHOD);
            dGridMapDoorsEAAttr.DataSource = session.DTtoShowInGridofMapngWindow;
        }

        /// <summary>
        /// Opens AddTagName, then appends a row whose EA and Tag come from session.toRem and
        /// session.tagSNO after the dialog closes, with Doors left empty. The grid must already be
        /// bound to a DataTable, as LoadGridValues does.
        /// </summary>
        private void addTVButton_Click(object sender, EventArgs e)
        {
            AddTagName objAddTag = new AddTagName();
            objAddTag.ShowDialog();

            DataTable dt = (DataTable)dGridMapDoorsEAAttr.DataSource;
            DataRow dr = dt.NewRow();
            dr["EA"] = session.toRem;
            dr["Tag"] = session.tagSNO;
            dt.Rows.Add(dr);
            // AcceptChanges marks the table's rows as unchanged.
            dt.AcceptChanges();

            dGridMapDoorsEAAttr.DataSource = dt;
            // The added row raises no CellValueChanged, so Save and the dirty flag are set here.
            enableSaveBtn();
        }

       

        /// <summary>
        /// Enables Save only outside initialization, with an element type selected and a profile
        /// name typed, and enabling also marks the form dirty. In any other case, or on an
        /// exception, Save is disabled and the dirty flag is left as it is.
        /// </summary>
        private void enableSaveBtn()
        {
            try
            {
                if (!_Initializing && elemTypeDropDown.SelectedItem != null && elemTypeDropDown.SelectedItem.ToString() != "" && profileName.Text != "")
                {
                    saveSettingsBtn.Enabled = true;
                    _isFormDirty = true;
                }
                else
                {
                    saveSettingsBtn.Enabled = false;
                }
            }
            catch
            {
                saveSettingsBtn.Enabled = false;
            }
        }

        /// <summary>
        /// For a new profile, whose Save starts disabled, typing a name is what can first enable
        /// it.
        /// </summary>
        private void profileName_TextChanged(object sender, EventArgs e)
        {
            if (!_Initializing)
            {
                enableSaveBtn();
            }
        }

        /// <summary>
        /// Restores the window placement that FormClosing stored in the settings.
        /// </summary>
        private void MappingWindowOption_Load(object sender, EventArgs e)
        {
            WindowPlacement.SetPlacement(this.Handle, Properties.Settings.Default.MappingWindowPlacement);
        }

        /// <summary>
        /// The placement is saved first, on every close attempt, even one that the prompt later
        /// cancels. Yes saves and closes only if the write succeeded; No closes without saving;
        /// Cancel keeps the form open.
        /// </summary>
        private void MappingWindowOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.MappingWindowPlacement = WindowPlacement.GetPlacement(this.Handle);
            Properties.Settings.Default.Save();

            if (_isFormDirty)
            {
                DialogResult saveChoice = MessageBox.Show("Would you like to save changes before closing?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch(saveChoice)
                {
                    case DialogResult.Yes:
                        string sAction = "";
                        if (actionTypeComBox.SelectedItem != null)
                        {
                            sAction = actionTypeComBox.SelectedItem.ToString();
                        }
                        // A profile that could not be written keeps the form open.
                        if (saveProfile(sAction))
                            _isFormDirty = false;
                        else
                            e.Cancel = true;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }

            }
        }

        /// <summary>
        /// Raised when code writes a cell, as the dialog results and Remove do. enableSaveBtn
        /// decides whether this enables Save and marks the form dirty.
        /// </summary>
        private void dGridMapDoorsEAAttr_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            enableSaveBtn();
        }
    }
}
