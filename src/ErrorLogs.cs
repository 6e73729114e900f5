using System;
using System.IO;

namespace DoorsEASync
{
    /// <summary>
    /// Appends dated lines to the error log in the add-in's data folder.
    /// </summary>
    public static class ErrorLogs
    {
        public static void LogException(Exception ex, string sWhere)
        {
            LogException(sWhere + ": " + ex);
        }

        public static void LogException(string sMessage)
        {
            Directory.CreateDirectory(DoorsEAClass.sAppDataPath);
            File.AppendAllText(DoorsEAClass.sErrorLogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sMessage + Environment.NewLine);
        }
    }
}
