using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DoorsEASync
{
    /// <summary>
    /// A window's placement as it is kept in the settings: its state and its normal bounds.
    /// </summary>
    [Serializable]
    public struct WINDOWPLACEMENT
    {
        public int showCmd;
        public RECT normalPosition;
    }

    /// <summary>
    /// Keeps a window's placement as XML text and puts the window back there. It works in managed
    /// code on the form that owns the handle, since there may be no user32.dll to call.
    /// </summary>
    public static class WindowPlacement
    {
        const int SW_SHOWNORMAL = 1;
        const int SW_SHOWMAXIMIZED = 3;
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(WINDOWPLACEMENT));

        /// <summary>An empty text, as before the first close, leaves the window where it opens.</summary>
        public static void SetPlacement(IntPtr windowHandle, string placementXml)
        {
            if (string.IsNullOrEmpty(placementXml))
                return;
            WINDOWPLACEMENT placement;
            using (StringReader reader = new StringReader(placementXml))
                placement = (WINDOWPLACEMENT)serializer.Deserialize(reader);
            Form form = (Form)Control.FromHandle(windowHandle);
            RECT r = placement.normalPosition;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top);
            if (placement.showCmd == SW_SHOWMAXIMIZED)
                form.WindowState = FormWindowState.Maximized;
        }

        public static string GetPlacement(IntPtr windowHandle)
        {
            Form form = (Form)Control.FromHandle(windowHandle);
            Rectangle b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            WINDOWPLACEMENT placement = new WINDOWPLACEMENT
            {
                showCmd = form.WindowState == FormWindowState.Maximized ? SW_SHOWMAXIMIZED : SW_SHOWNORMAL,
                normalPosition = new RECT(b.Left, b.Top, b.Right, b.Bottom)
            };
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, placement);
                return writer.ToString();
            }
        }
    }
}
