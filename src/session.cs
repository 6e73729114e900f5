using System.Data;
using DOORSCOM;

namespace DoorsEASync
{
    /// <summary>
    /// What the windows and the runs hand on to each other while the add-in is loaded.
    /// </summary>
    public static class session
    {
        // DOORS connection and the module that the action window chose
        public static DOORSDXL sessDoors;
        public static string sSessionModulePath = string.Empty;
        public static string moduleConcAction;

        // action window
        public static string schoosedActioninActionWindow;
        public static string UserExecutedAction;
        public static string choosedProfile;
        public static bool importlinks;
        public static bool importExternallinks;
        public static bool importDiscussions;
        public static bool exportConnector;
        public static bool exportFiles;
        public static bool exportDiscussions;

        // mapping window and its pickers
        public static string sesPROFILEDefinitionMETHOD;
        public static string curChoosenActioninMapWindow;
        public static string toRem;
        public static string tagSNO;
        public static DataTable sesDTListEAProp;
        public static DataTable sesDTListDoorsProp;
        public static DataTable sesDTFilterEAProp;
        public static DataTable DTtoShowInGridofMapngWindow;
        public static string sesFromXMLProfileName;
        public static string sesFromXMLProfileElement;
        public static string sesFromXMLProfileElementStereotype;

        // import of external links
        public static DataTable sesDTSpecialExternalLinks;
    }
}
