using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DoorsEASync
{
    /// <summary>
    /// The texts of the windows, read once from Language.xml beside the add-in's assembly.
    /// </summary>
    public static class LanguageUtilities
    {
        static readonly XElement strings = XElement.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Language.xml"));

        /// <summary>A key that the file lacks gives the key itself, so the gap shows in the window.</summary>
        public static string GetStringValue(string key)
        {
            XElement text = strings.Elements("String").FirstOrDefault(s => (string)s.Attribute("Key") == key);
            return text == null ? key : text.Value;
        }
    }
}
