/*
 * Runs as an Enterprise Architect add-in that copies data both ways between a package in EA and a
 * DOORS module. The menu handlers open the action window and, once an action is chosen, run
 * ImportFromDoors or ExportToDoors. Both runs load a saved profile XML that maps DOORS attributes
 * to EA properties or tagged values. They read the module through the DXL library and pair DOORS
 * objects with EA elements by an EAGUID attribute kept in DOORS. Every DOORS call goes through
 * RunDxl, which reuses the connection held in session.sessDoors. The static fields hold the paths,
 * module list and repository that the windows share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using DOORSCOM;

namespace DoorsEASync
{
    /// <summary>
    /// The class that EA loads. Its menu opens the action window, and the action chosen there runs
    /// the import or the export. Its static members are what the windows share.
    /// </summary>
    public class DoorsEAClass
    {
        /// <summary>
        /// EA passes this exact string back as MenuName when it asks for the submenu's items, so
        /// EA_GetMenuItems compares against it unchanged; in EA a leading '-' marks the entry as a
        /// submenu.
        /// </summary>
        const string MENU_HEADER = "-&DOORS EA Sync";
        /// <summary>
        /// The key sits under HKEY_CURRENT_USER; GetRegistryValue opens it read-only and
        /// SetRegistryValue creates it when needed.
        /// </summary>
        const string REGISTRY_KEY = @"Software\DoorsEASync";

        /// <summary>
        /// Import and export profiles share one folder and are told apart only by these extensions;
        /// ProfileExtension picks one from the localized action text.
        /// </summary>
        public const string ImportExtension = ".iprofile";
        public const string ExportFileExtension = ".eprofile";

        /// <summary>
        /// Set by EA_Connect; the runs use it for GetTreeSelectedPackage and GetElementByGuid.
        /// </summary>
        public static EA.Repository EArep;
        /// <summary>
        /// Assigned by startDoors, which stores the same value in session.sessDoors; RunDxl reads
        /// the session copy, not this field.
        /// </summary>
        public static DOORSDXL doors;

        /// <summary>
        /// Per-user data folder; the paths below are built from it once, when the type is first
        /// used.
        /// </summary>
        public static string sAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DoorsEASync");
        public static string swriteModPath = Path.Combine(sAppDataPath, "Modules.xml");
        /// <summary>
        /// Ends with a separator so that ProfilePath can join a name and an extension by plain
        /// concatenation.
        /// </summary>
        public static string sSaveProfilesPath = Path.Combine(sAppDataPath, "Profiles") + Path.DirectorySeparatorChar;
        public static string sErrorLogPath = Path.Combine(sAppDataPath, "ErrorLog.txt");

        /// <summary>
        /// ReadXMLAllModulesPath replaces this with a new list on each read, so a reference kept
        /// from before won't see later entries.
        /// </summary>
        public static List<string> ModulePathList = new List<string>();
        /// <summary>
        /// Null until ReadXMLAllModulesPath first runs; after that it always has the ModuleName and
        /// ModulePath columns.
        /// </summary>
        public static DataTable ModuleManager;
        public static List<string> ProfileNamesList = new List<string>();

        /// <summary>The EA side of a mapping; " " stands for no property.</summary>
        static readonly string[] EAProperties = { " ", "Name", "Alias", "Notes", "Status", "Author", "Version", "Phase", "Stereotype", "Tagged Value" };

        #region DXL library: function definitions, each followed by one call line when run

        /// <summary>
        /// Prepended to each function text below that calls these helpers. xmlText escapes &amp;,
        /// &lt;, &gt; and the apostrophe so that values fit inside the single-quoted XML attributes
        /// those functions build. objectById walks every object in the module, so each lookup costs
        /// a pass over the module.
        /// </summary>
        const string sDXLhelpers = @"
string xmlText(string s) {
    Buffer b = create
    int i
    for (i = 0; i < length s; i++) {
        char c = s[i]
        if (c == '&') b += ""&amp;""
        else if (c == '<') b += ""&lt;""
        else if (c == '>') b += ""&gt;""
        else if (c == '\'') b += ""&apos;""
        else b += c
    }
    string r = stringOf b
    delete b
    return r
}
Object objectById(Module m, string sId) {
    Object o
    for o in entire m do {
        if (identifier o == sId) return o
    }
    return null
}
";

        // mainFunction(type): the full name of the module of that type that the user picks
        public static string sDXLretunModulepath = @"
Skip modulePaths = create
int moduleCount = 0
string sPicked = """"
DBE moduleChoice = null
void collectModules(Folder f, string sType) {
    Item i
    for i in f do {
        if (type i == ""Folder"" || type i == ""Project"") collectModules(folder fullName i, sType)
        else if (type i == sType) { put(modulePaths, moduleCount, fullName i); moduleCount++ }
    }
}
void pickModule(DB d) {
    sPicked = get moduleChoice
    release d
}
void mainFunction(string sType) {
    collectModules(folder ""/"", sType)
    string names[moduleCount]
    int n
    for (n = 0; n < moduleCount; n++) find(modulePaths, n, names[n])
    DB picker = create(""Select Module"")
    moduleChoice = list(picker, sType, 400, 15, names)
    ok(picker, ""OK"", pickModule)
    block picker
    destroy picker
    oleSetResult(sPicked)
}
";

        /// <summary>
        /// Returns the text "true" only when the item exists and DOORS allows creating in it;
        /// bCheckModulePermission compares against that exact text.
        /// </summary>
        const string sDXLcanCreate = @"
void canCreate(string sModule) {
    Item i = item sModule
    oleSetResult((!null i && canCreate i) ? ""true"" : ""false"")
}
";

        /// <summary>
        /// Returns an &lt;Attributes&gt; document listing object attributes only, skipping module
        /// attributes, each with name, description and a "true"/"false" system flag;
        /// loadtoDefineProfile parses it.
        /// </summary>
        const string sDXLlistAttributes = sDXLhelpers + @"
void listAttributes(string sModule) {
    Module m = read(sModule, false)
    Buffer b = create
    b += ""<Attributes>""
    AttrDef ad
    for ad in m do {
        if (!ad.object) continue
        b += ""<Attribute Name='"" xmlText(ad.name) ""' Description='"" xmlText(ad.description) ""' System='"" (ad.system ? ""true"" : ""false"") ""'/>""
    }
    b += ""</Attributes>""
    oleSetResult(stringOf b)
    delete b
}
";

        /// <summary>
        /// Returns one &lt;Objects&gt; document for the whole module: an &lt;Object Id&gt; for each
        /// object not marked deleted, a &lt;Value&gt; for every object attribute read as text, a
        /// &lt;Link To&gt; for each outgoing link whose target is non-null, an &lt;ExternalLink
        /// Path&gt; for each external link, and a &lt;Discussion&gt; for each comment in every
        /// discussion.
        /// </summary>
        const string sDXLreadModule = sDXLhelpers + @"
void readModule(string sModule) {
    Module m = read(sModule, false)
    Buffer b = create
    b += ""<Objects>""
    Object o
    for o in entire m do {
        if (isDeleted o) continue
        b += ""<Object Id='"" xmlText(identifier o) ""'>""
        AttrDef ad
        for ad in m do {
            if (ad.object) b += ""<Value Name='"" xmlText(ad.name) ""'>"" xmlText(o.(ad.name) """") ""</Value>""
        }
        Link l
        for l in o -> ""*"" do {
            Object t = target l
            if (!null t) b += ""<Link To='"" xmlText(identifier t) ""'/>""
        }
        ExternalLink x
        for x in o -> ""*"" do b += ""<ExternalLink Path='"" xmlText(x.body) ""'/>""
        Discussion d
        for d in o do {
            Comment c
            for c in d do b += ""<Discussion>"" xmlText(c.text) ""</Discussion>""
        }
        b += ""</Object>""
    }
    b += ""</Objects>""
    oleSetResult(stringOf b)
    delete b
}
";

        /// <summary>
        /// Creates the first object of an empty module, or one after the last object otherwise,
        /// saves, and returns the new identifier; ExportToDoors uses that as the object's Id.
        /// </summary>
        const string sDXLcreateObject = @"
void createObject(string sModule) {
    Module m = edit(sModule, false)
    Object o = last m
    Object n = null o ? create m : create after o
    save m
    oleSetResult(identifier n)
}
";

        /// <summary>
        /// Sets current because exists attribute and create attribute act on the current module. A
        /// missing attribute is created as a String object attribute, so the first EAGUID write, or
        /// a mapping to a new attribute, still works. Every call saves the module.
        /// </summary>
        const string sDXLsetAttribute = sDXLhelpers + @"
void setAttribute(string sModule, string sId, string sAttribute, string sValue) {
    Module m = edit(sModule, false)
    current = m
    if (!exists attribute sAttribute) create object type ""String"" attribute sAttribute
    Object o = objectById(m, sId)
    o.sAttribute = sValue
    save m
    oleSetResult("""")
}
";

        /// <summary>
        /// Both ends are looked up in the same module; ExportToDoors passes only Ids it created or
        /// matched there.
        /// </summary>
        const string sDXLaddLink = sDXLhelpers + @"
void addLink(string sModule, string sFrom, string sTo) {
    Module m = edit(sModule, false)
    Object a = objectById(m, sFrom)
    Object b = objectById(m, sTo)
    a -> b
    save m
    oleSetResult("""")
}
";

        /// <summary>
        /// The path serves as both name and body; readModule reports the body, which ExportToDoors
        /// compares with EA file names to skip links already present.
        /// </summary>
        const string sDXLaddExternalLink = sDXLhelpers + @"
void addExternalLink(string sModule, string sId, string sPath) {
    Module m = edit(sModule, false)
    ExternalLink x
    create(objectById(m, sId), sPath, sPath, """", outward, x)
    save m
    oleSetResult("""")
}
";

        #endregion

        #region EA add-in events

        /// <summary>
        /// Keeps the repository in EArep for the static run code.
        /// </summary>
        public string EA_Connect(EA.Repository Repository)
        {
            EArep = Repository;
            return "";
        }

        /// <summary>
        /// EA first asks with an empty MenuName for the top entry, then with that entry's name for
        /// the submenu; any other menu gets an empty string.
        /// </summary>
        public object EA_GetMenuItems(EA.Repository Repository, string Location, string MenuName)
        {
            if (MenuName == "")
                return MENU_HEADER;
            if (MenuName == MENU_HEADER)
                return new string[] { LanguageUtilities.GetStringValue("IMPORT_FROMDOORS"), LanguageUtilities.GetStringValue("EXPORT_TODOORS") };
            return "";
        }

        /// <summary>
        /// Opens the action window for the item; when it closes with an action chosen, runs it.
        /// </summary>
        public void EA_MenuClick(EA.Repository Repository, string Location, string MenuName, string ItemName)
        {
            // Both labels come from LanguageUtilities, so the match follows whichever language
            // file is loaded; a missing key yields the key itself on both sides and still matches.
            bool bImport = ItemName == LanguageUtilities.GetStringValue("IMPORT_FROMDOORS");
            if (!bImport && ItemName != LanguageUtilities.GetStringValue("EXPORT_TODOORS"))
                return;
            // Modal, so the run starts only after the window closes; a null
            // session.UserExecutedAction is taken as no action chosen.
            new actionWindow(LanguageUtilities.GetStringValue(bImport ? "IMPORT" : "EXPORT")).ShowDialog();
            if (session.UserExecutedAction == null)
                return;
            // An exception from either run is logged under the action name and shown. EA elements
            // already updated and DOORS modules already saved before the failure keep their
            // changes.
            try
            {
                if (bImport)
                    ImportFromDoors();
                else
                    ExportToDoors();
            }
            catch (Exception ex)
            {
                ErrorLogs.LogException(ex, session.UserExecutedAction);
                MessageBox.Show(ex.Message, session.UserExecutedAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region data folder, modules, registry and help

        /// <summary>
        /// CreateDirectory also creates any missing parent, so the data folder itself is made here
        /// too.
        /// </summary>
        public static void createfolders()
        {
            Directory.CreateDirectory(sSaveProfilesPath);
        }

        /// <summary>
        /// Reads the module file into ModulePathList and ModuleManager, both made anew; a missing
        /// file gives empty lists.
        /// </summary>
        public static void ReadXMLAllModulesPath(string sFilePath, string sUnused)
        {
            ModulePathList = new List<string>();
            ModuleManager = new DataTable();
            ModuleManager.Columns.Add("ModuleName");
            ModuleManager.Columns.Add("ModulePath");
            // The columns are added before this check, so a missing file still leaves an empty
            // table with its schema.
            if (!File.Exists(sFilePath))
                return;
            // Expects <Module> children with Name and Path attributes; a missing attribute adds a
            // null entry.
            foreach (XElement module in XElement.Load(sFilePath).Elements("Module"))
            {
                ModulePathList.Add((string)module.Attribute("Path"));
                ModuleManager.Rows.Add((string)module.Attribute("Name"), (string)module.Attribute("Path"));
            }
        }

        /// <summary>
        /// Adds, repoints or removes the module entry of that name as session.moduleConcAction says,
        /// writes the file and reads it again.
        /// </summary>
        public static void updateModuleConnectionFile(string sModuleName, string sModulePath)
        {
            // When there is no file yet, a new <Modules> root is started, so the first ADD_MOD
            // creates the file.
            XElement modules = File.Exists(swriteModPath) ? XElement.Load(swriteModPath) : new XElement("Modules");
            // Matches by name; if names repeat, only the first entry is edited or removed.
            XElement entry = modules.Elements("Module").FirstOrDefault(m => (string)m.Attribute("Name") == sModuleName);
            // ADD_MOD appends even when an entry of that name exists. EDIT_MOD and DEL_MOD change
            // nothing when no entry matches, yet the file is still saved.
            if (session.moduleConcAction == "ADD_MOD")
                modules.Add(new XElement("Module", new XAttribute("Name", sModuleName), new XAttribute("Path", sModulePath)));
            else if (session.moduleConcAction == "EDIT_MOD" && entry != null)
                entry.SetAttributeValue("Path", sModulePath);
            else if (session.moduleConcAction == "DEL_MOD" && entry != null)
                entry.Remove();
            modules.Save(swriteModPath);
            // Reread so that ModulePathList and ModuleManager match the saved file.
            ReadXMLAllModulesPath(swriteModPath, null);
        }

        /// <summary>A value missing from HKEY_CURRENT_USER\Software\DoorsEASync reads as null.</summary>
        public static string GetRegistryValue(string sName, bool bFlag)
        {
            // OpenSubKey returns null for a missing key, and the as cast turns a value that isn't
            // a string into null.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY))
                return key == null ? null : key.GetValue(sName) as string;
        }

        public static void SetRegistryValue(string sName, string sValue)
        {
            // CreateSubKey opens the key writable and creates it first if it is missing.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
                key.SetValue(sName, sValue);
        }

        /// <summary>
        /// Opens the help page shipped beside the add-in with the system's viewer; Mono opens no
        /// documents itself, so there xdg-open does.
        /// </summary>
        public static void OpenHelp(EA.Repository repository, string sPage)
        {
            // The page is found under Help in the folder of the add-in's own assembly. For
            // xdg-open the path is quoted because it travels inside one argument string, where
            // spaces would split it.
            string sPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Help", sPage);
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + sPath + "\"");
            else
                Process.Start(sPath);
        }

        #endregion

        #region DOORS

        /// <summary>Connects to DOORS; null where it can't be reached.</summary>
        public DOORSDXL startDoors()
        {
            // Only COMException is caught; it is logged, and doors and session.sessDoors both end
            // up null. Any other exception goes to the caller.
            try
            {
                doors = new DOORSDXL();
            }
            catch (COMException ex)
            {
                ErrorLogs.LogException(ex, "startDoors");
                doors = null;
            }
            // Stored in session so that RunDxl reuses this connection instead of connecting on
            // every call.
            session.sessDoors = doors;
            return doors;
        }

        /// <summary>Runs one function of the DXL library with string arguments and gives its result.</summary>
        static string RunDxl(string sFunctions, string sFunction, params string[] args)
        {
            // Connects on first use; a failed connect leaves sessDoors null, so the next call
            // tries again.
            DOORSDXL dxl = session.sessDoors ?? new DoorsEAClass().startDoors();
            if (dxl == null)
                throw new COMException("DOORS can't be reached.");
            // The function text and a single call run as one script. Each argument becomes a DXL
            // string literal: backslashes and quotes are escaped, carriage returns dropped and
            // newlines written as \n. For example, a value Say "hi" is passed as "Say \"hi\"", and
            // a two-line note stays one literal.
            dxl.runStr(sFunctions + "\n" + sFunction + "(" + string.Join(", ", args.Select(a =>
                "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"")) + ")");
            // Holds whatever the function passed to oleSetResult.
            return dxl.result;
        }

        /// <summary>True when the user may create objects in session.sSessionModulePath.</summary>
        public static bool bCheckModulePermission()
        {
            try
            {
                // Anything other than exactly "true", including a failed connection after it is
                // logged, counts as no permission.
                return RunDxl(sDXLcanCreate, "canCreate", session.sSessionModulePath) == "true";
            }
            catch (COMException ex)
            {
                ErrorLogs.LogException(ex, "bCheckModulePermission");
                return false;
            }
        }

        /// <summary>Reads the module's objects while the wait notice shows.</summary>
        static XElement ReadModule(string sModule)
        {
            // DoEvents lets the notice paint before runStr blocks this thread for the read.
            EADoorsWaitForm wait = new EADoorsWaitForm();
            wait.Show();
            Application.DoEvents();
            try
            {
                // The finally block closes the notice even when DOORS or the XML parse throws.
                return XElement.Parse(RunDxl(sDXLreadModule, "readModule", sModule));
            }
            finally
            {
                wait.Close();
            }
        }

        /// <summary>
        /// A missing value reads as empty text, which both runs treat as an object with no EAGUID.
        /// </summary>
        static string DoorsValue(XElement obj, string sAttribute)
        {
            return (string)obj.Elements("Value").FirstOrDefault(v => (string)v.Attribute("Name") == sAttribute) ?? "";
        }

        #endregion

        #region profiles

        public static string ProfileExtension(string sAction)
        {
            // Any text other than the localized IMPORT gets the export extension.
            return sAction == LanguageUtilities.GetStringValue("IMPORT") ? ImportExtension : ExportFileExtension;
        }

        public static string ProfilePath(string sAction, string sProfileName)
        {
            // For example, import profile Req becomes the profiles folder path followed by
            // Req.iprofile.
            return sSaveProfilesPath + sProfileName + ProfileExtension(sAction);
        }

        static DataTable NewTable(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column);
            return table;
        }

        /// <summary>
        /// Fills the lists of EA properties and DOORS attributes and the mapping grid's table: the
        /// profile's rows when editing, else a row per DOORS attribute (import) or EA property
        /// (export).
        /// </summary>
        public static void loadtoDefineProfile(string sAction, string sProfileName, string sMethod)
        {
            // Rebuilt on every call; the first entry, a single space, is the no-property choice.
            session.sesDTListEAProp = NewTable("EAProperties");
            foreach (string property in EAProperties)
                session.sesDTListEAProp.Rows.Add(property);
            // The columns take the attribute name, its description and the system flag text.
            session.sesDTListDoorsProp = NewTable("Doors", "DoorsAlias", "UserAccess");
            // When DOORS can't be reached, the error is logged and the attribute list stays empty;
            // the grid is still filled below.
            try
            {
                foreach (XElement a in XElement.Parse(RunDxl(sDXLlistAttributes, "listAttributes", session.sSessionModulePath)).Elements("Attribute"))
                    session.sesDTListDoorsProp.Rows.Add((string)a.Attribute("Name"), (string)a.Attribute("Description"), (string)a.Attribute("System"));
            }
            catch (COMException ex)
            {
                ErrorLogs.LogException(ex, "loadtoDefineProfile");
            }

            DataTable grid = NewTable("Doors", "EA", "Tag");
            // Editing loads the saved profile whatever the action. The file must hold one
            // <Profile> with Name, ProfileElement and ProfileStereotype, and an <Attributes> list
            // of mapping rows.
            if (sMethod == LanguageUtilities.GetStringValue("EDIT_PROFILE"))
            {
                XElement profiles = XElement.Load(ProfilePath(sAction, sProfileName));
                XElement profile = profiles.Element("Profile");
                session.sesFromXMLProfileName = (string)profile.Attribute("Name");
                session.sesFromXMLProfileElement = (string)profile.Attribute("ProfileElement");
                session.sesFromXMLProfileElementStereotype = (string)profile.Attribute("ProfileStereotype");
                foreach (XElement a in profiles.Element("Attributes").Elements("Attribute"))
                    grid.Rows.Add((string)a.Attribute("DoorsAttr"), (string)a.Attribute("EAAttr"), (string)a.Attribute("Tag"));
            }
            else if (sAction == LanguageUtilities.GetStringValue("IMPORT"))
            {
                // EAGUID is left out because both runs read and write it themselves for pairing.
                foreach (DataRow row in session.sesDTListDoorsProp.Rows)
                    if ((string)row["Doors"] != "EAGUID")
                        grid.Rows.Add(row["Doors"], "", "");
            }
            else if (sAction == LanguageUtilities.GetStringValue("EXPORT"))
            {
                // The blank and Tagged Value choices are skipped, so ten properties give eight
                // rows, Name through Stereotype, each with the DOORS side empty.
                foreach (string property in EAProperties.Where(p => p != " " && p != "Tagged Value"))
                    grid.Rows.Add("", property, "");
            }
            // Assigned in every case; with an action that matches neither branch the grid is
            // empty.
            session.DTtoShowInGridofMapngWindow = grid;
        }

        #endregion

        #region import and export runs

        static EA.TaggedValue FindTaggedValue(EA.Element element, string sName, string sValue = null)
        {
            // With no sValue only the name must match; with one, the value must match too, which
            // the discussion import uses to skip text it already holds. The first match wins.
            return element.TaggedValues.Cast<EA.TaggedValue>().FirstOrDefault(t => t.Name == sName && (sValue == null || t.Value == sValue));
        }

        static void AddDependency(EA.Element client, EA.Element supplier)
        {
            // A Dependency between the same client and supplier is looked for first, so reruns add
            // no duplicates.
            if (client.Connectors.Cast<EA.Connector>().Any(c => c.Type == "Dependency" && c.ClientID == client.ElementID && c.SupplierID == supplier.ElementID))
                return;
            // Added through the client's own collection, so only SupplierID is set before Update
            // saves it.
            EA.Connector connector = (EA.Connector)client.Connectors.AddNew("", "Dependency");
            connector.SupplierID = supplier.ElementID;
            connector.Update();
        }

        static void AddFile(EA.Element element, string sPath)
        {
            // Files are matched by name, which holds the path; Update stores the new entry.
            if (!element.Files.Cast<EA.File>().Any(f => f.Name == sPath))
                ((EA.File)element.Files.AddNew(sPath, "Local File")).Update();
        }

        /// <summary>
        /// Copies the module's objects into the package selected in EA, pairing them by EAGUID, as
        /// the chosen import profile maps their attributes.
        /// </summary>
        void ImportFromDoors()
        {
            string sModule = session.sSessionModulePath;
            XElement profiles = XElement.Load(ProfilePath(LanguageUtilities.GetStringValue("IMPORT"), session.choosedProfile));
            // ProfileElement and ProfileStereotype are used only for elements created here.
            string sElementType = (string)profiles.Element("Profile").Attribute("ProfileElement");
            string sStereotype = (string)profiles.Element("Profile").Attribute("ProfileStereotype");
            // Rows mapped to nothing, either empty or the single-space choice, are dropped.
            List<XElement> mappings = profiles.Element("Attributes").Elements("Attribute")
                .Where(a => (string)a.Attribute("EAAttr") != "" && (string)a.Attribute("EAAttr") != " ").ToList();
            // The whole module is read in one DXL call before anything in EA changes.
            XElement objects = ReadModule(sModule);
            // New elements go into the package selected in EA's tree; an element found by GUID
            // stays where it is, even in another package.
            EA.Package package = EArep.GetTreeSelectedPackage();
            // Keyed by DOORS object Id; the second pass uses it to turn link targets into EA
            // elements.
            Dictionary<string, EA.Element> elements = new Dictionary<string, EA.Element>();

            ProgressStatus progress = new ProgressStatus();
            progress.Start(LanguageUtilities.GetStringValue("IMPORT"));
            foreach (XElement obj in objects.Elements("Object"))
            {
                string sId = (string)obj.Attribute("Id");
                string sGuid = DoorsValue(obj, "EAGUID");
                // An object with no EAGUID, or whose GUID no longer finds an element, gets a new
                // element.
                EA.Element element = sGuid == "" ? null : EArep.GetElementByGuid(sGuid);
                string sStatus = "Updated";
                if (element == null)
                {
                    // The object Id is the new element's first name; a mapping to Name overwrites
                    // it below.
                    element = (EA.Element)package.Elements.AddNew(sId, sElementType);
                    // Both "None" and an empty stereotype leave the element's default.
                    if (sStereotype != "None" && !string.IsNullOrEmpty(sStereotype))
                        element.Stereotype = sStereotype;
                    // Saved before the GUID is written into the object's EAGUID, which pairs the
                    // two on later runs.
                    element.Update();
                    RunDxl(sDXLsetAttribute, "setAttribute", sModule, sId, "EAGUID", element.ElementGUID);
                    sStatus = "Added";
                }
                foreach (XElement mapping in mappings)
                {
                    string sDoorsAttr = (string)mapping.Attribute("DoorsAttr");
                    string sEAAttr = (string)mapping.Attribute("EAAttr");
                    // A Tagged Value row uses the DOORS attribute name as the tag name and reuses
                    // the tag if it already exists. Any other row sets the EA.Element property
                    // whose name is exactly the EAAttr text, found by reflection, so that text
                    // must be a property name such as Notes.
                    if (sEAAttr == "Tagged Value")
                    {
                        EA.TaggedValue tag = FindTaggedValue(element, sDoorsAttr) ?? (EA.TaggedValue)element.TaggedValues.AddNew(sDoorsAttr, "");
                        tag.Value = DoorsValue(obj, sDoorsAttr);
                        tag.Update();
                    }
                    else
                        typeof(EA.Element).GetProperty(sEAAttr).SetValue(element, DoorsValue(obj, sDoorsAttr));
                }
                // A single Update saves every property set for this object.
                element.Update();
                elements[sId] = element;
                progress.Display(sStatus, sId);
            }

            // Rows for the external-file window; the ImportLink column is left unset here.
            DataTable externalLinks = NewTable("LinkID", "ElementName", "ExternalFilePath", "ImportLink");
            // A second pass, run once every object has an element, so a link can point to an
            // object that comes later in the module.
            foreach (XElement obj in objects.Elements("Object"))
            {
                EA.Element element = elements[(string)obj.Attribute("Id")];
                EA.Element supplier;
                // Link targets with no element from this import are skipped.
                if (session.importlinks)
                    foreach (XElement link in obj.Elements("Link"))
                        if (elements.TryGetValue((string)link.Attribute("To"), out supplier))
                            AddDependency(element, supplier);
                if (session.importDiscussions)
                    foreach (XElement discussion in obj.Elements("Discussion"))
                        if (FindTaggedValue(element, "Discussion", discussion.Value) == null)
                            ((EA.TaggedValue)element.TaggedValues.AddNew("Discussion", discussion.Value)).Update();
                // External links are only collected here; what happens to them is decided in the
                // window below.
                if (session.importExternallinks)
                    foreach (XElement link in obj.Elements("ExternalLink"))
                        externalLinks.Rows.Add((string)obj.Attribute("Id"), element.Name, (string)link.Attribute("Path"));
            }

            // The choices come back in session.sesDTSpecialExternalLinks, which is read only on
            // OK. Rows whose ImportLink is neither Link nor Artifact change nothing.
            if (externalLinks.Rows.Count > 0 && new ImportExternalFiles(externalLinks).ShowDialog() == DialogResult.OK)
            {
                foreach (DataRow row in session.sesDTSpecialExternalLinks.Rows)
                {
                    // LinkID holds the DOORS object Id, the key of the elements map.
                    EA.Element element = elements[(string)row["LinkID"]];
                    string sPath = (string)row["ExternalFilePath"];
                    if ((string)row["ImportLink"] == "Link")
                        AddFile(element, sPath);
                    else if ((string)row["ImportLink"] == "Artifact")
                    {
                        // An Artifact in the package that already holds this path is reused, so
                        // objects pointing at one file share one artifact.
                        EA.Element artifact = package.Elements.Cast<EA.Element>().FirstOrDefault(e => e.Type == "Artifact" && e.Files.Cast<EA.File>().Any(f => f.Name == sPath));
                        if (artifact == null)
                        {
                            // The name is the text after the last slash or backslash:
                            // C:\docs\spec.pdf gives spec.pdf. A path with neither gives -1 + 1 =
                            // 0, so the whole path is used.
                            artifact = (EA.Element)package.Elements.AddNew(sPath.Substring(sPath.LastIndexOfAny(new[] { '/', '\\' }) + 1), "Artifact");
                            artifact.Update();
                            AddFile(artifact, sPath);
                        }
                        AddDependency(element, artifact);
                    }
                }
            }
            progress.Finish();
        }

        /// <summary>
        /// Copies the selected package's elements of the profile's type into the module, pairing
        /// them by EAGUID, as the chosen export profile maps their properties and tagged values.
        /// </summary>
        void ExportToDoors()
        {
            string sModule = session.sSessionModulePath;
            XElement profiles = XElement.Load(ProfilePath(LanguageUtilities.GetStringValue("EXPORT"), session.choosedProfile));
            string sElementType = (string)profiles.Element("Profile").Attribute("ProfileElement");
            // Only rows with a DOORS attribute are kept; EAAttr names the EA side, and Tag set to
            // "Yes" marks it as a tagged value.
            List<XElement> mappings = profiles.Element("Attributes").Elements("Attribute").Where(a => (string)a.Attribute("DoorsAttr") != "").ToList();
            XElement objects = ReadModule(sModule);
            // Objects are keyed by EAGUID; when several share one, the first in module order is
            // used and the others are left alone.
            Dictionary<string, XElement> objectsByGuid = objects.Elements("Object").Where(o => DoorsValue(o, "EAGUID") != "")
                .GroupBy(o => DoorsValue(o, "EAGUID")).ToDictionary(g => g.Key, g => g.First());
            // Only the selected package's direct elements are taken; "All" accepts every type.
            List<EA.Element> elements = EArep.GetTreeSelectedPackage().Elements.Cast<EA.Element>()
                .Where(e => sElementType == "All" || e.Type == sElementType).ToList();
            // Maps each EA ElementID to a DOORS object Id; filled by the first loop and read by
            // the second for link targets.
            Dictionary<int, string> objectIds = new Dictionary<int, string>();

            ProgressStatus progress = new ProgressStatus();
            progress.Start(LanguageUtilities.GetStringValue("EXPORT"));
            foreach (EA.Element element in elements)
            {
                XElement obj;
                string sStatus = "Updated";
                string sId;
                // A paired object is updated in place. Otherwise a new object is created and
                // tagged with the element's GUID. Each DXL call opens, edits and saves the module,
                // so every mapped value is its own round trip.
                if (objectsByGuid.TryGetValue(element.ElementGUID, out obj))
                    sId = (string)obj.Attribute("Id");
                else
                {
                    sId = RunDxl(sDXLcreateObject, "createObject", sModule);
                    RunDxl(sDXLsetAttribute, "setAttribute", sModule, sId, "EAGUID", element.ElementGUID);
                    sStatus = "Added";
                }
                foreach (XElement mapping in mappings)
                {
                    string sEAAttr = (string)mapping.Attribute("EAAttr");
                    string sValue;
                    // A missing tagged value leaves the DOORS attribute untouched, while a
                    // property that reads as null writes empty text.
                    if ((string)mapping.Attribute("Tag") == "Yes")
                    {
                        EA.TaggedValue tag = FindTaggedValue(element, sEAAttr);
                        if (tag == null)
                            continue;
                        sValue = tag.Value;
                    }
                    else
                        sValue = (string)typeof(EA.Element).GetProperty(sEAAttr).GetValue(element);
                    RunDxl(sDXLsetAttribute, "setAttribute", sModule, sId, (string)mapping.Attribute("DoorsAttr"), sValue ?? "");
                }
                objectIds[element.ElementID] = sId;
                progress.Display(sStatus, sId);
            }

            // A second pass, run once every element has an object Id, so a connector can point to
            // any exported element.
            foreach (EA.Element element in elements)
            {
                string sId = objectIds[element.ElementID];
                XElement obj;
                // A new object had no links in the read, so this empty element makes every
                // duplicate check below find nothing.
                if (!objectsByGuid.TryGetValue(element.ElementGUID, out obj))
                    obj = new XElement("Object");
                string sTo;
                // Only connectors where this element is the client and the supplier was exported
                // in this run become links; the connector type isn't checked.
                if (session.exportConnector)
                    foreach (EA.Connector connector in element.Connectors)
                        if (connector.ClientID == element.ElementID && objectIds.TryGetValue(connector.SupplierID, out sTo)
                            && !obj.Elements("Link").Any(l => (string)l.Attribute("To") == sTo))
                            RunDxl(sDXLaddLink, "addLink", sModule, sId, sTo);
                // A file becomes an external link unless the read already showed one with the same
                // path.
                if (session.exportFiles)
                    foreach (EA.File file in element.Files)
                        if (!obj.Elements("ExternalLink").Any(l => (string)l.Attribute("Path") == file.Name))
                            RunDxl(sDXLaddExternalLink, "addExternalLink", sModule, sId, file.Name);
            }
            progress.Finish();
        }

        #endregion
    }
}
