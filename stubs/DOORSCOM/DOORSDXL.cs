// Stand-in for DOORS' automation object. DOORS can't be had here, and this does not read DXL: it
// takes the function name and the arguments from the script's last line and does that function on a
// DOORS database kept in the XML file that the environment variable DOORS_DATABASE names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DOORSCOM
{
    public class DOORSDXL
    {
        const string Literal = "\"((?:[^\"\\\\]|\\\\.)*)\"";
        readonly string path;

        public DOORSDXL()
        {
            path = Environment.GetEnvironmentVariable("DOORS_DATABASE");
            // DOORS is reached through COM, while here construction throws a COMException unless
            // DOORS_DATABASE names an existing file.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new COMException("DOORS is not running");
        }

        /// <summary>What the last script handed back with oleSetResult.</summary>
        public string result { get; private set; }

        /// <summary>
        /// Unlike DOORS, which runs the whole DXL program, this does only the call on the script's
        /// last non-empty line, and a bare-word argument takes the first string literal assigned to
        /// that name anywhere in the script, so no other statement has any effect.
        /// </summary>
        public void runStr(string dxl)
        {
            string call = dxl.Split('\n').Select(l => l.Trim()).Last(l => l != "");
            Match m = Regex.Match(call, @"^(\w+)\s*\((.*)\)\s*;?$");
            List<string> args = Regex.Matches(m.Groups[2].Value, Literal + @"|(\w+)").Cast<Match>()
                .Select(a => a.Groups[1].Success ? Unescape(a.Groups[1].Value) : Variable(dxl, a.Groups[2].Value)).ToList();
            XElement db = XElement.Load(path);
            XElement module = args.Count == 0 ? null : db.Elements("Module").FirstOrDefault(e => (string)e.Attribute("Path") == args[0]);
            string function = m.Groups[1].Value;
            if (function == "mainFunction")
            {
                result = (string)db.Attribute("Browse") ?? "";
                return;
            }
            if (module == null)
                throw new COMException("DXL error: no module " + (args.Count == 0 ? "" : args[0]));
            XElement obj = args.Count < 2 ? null : module.Elements("Object").FirstOrDefault(o => (string)o.Attribute("Id") == args[1]);
            result = "";
            switch (function)
            {
                case "canCreate":
                    result = (bool)module.Attribute("CanCreate") ? "true" : "false";
                    return;
                case "listAttributes":
                    result = new XElement("Attributes", module.Elements("Attribute")).ToString();
                    return;
                case "readModule":
                    result = new XElement("Objects", module.Elements("Object")).ToString();
                    return;
                case "createObject":
                    int next = module.Elements("Object").Select(o => int.Parse(Regex.Match((string)o.Attribute("Id"), @"\d+$").Value)).DefaultIfEmpty(0).Max() + 1;
                    result = (string)module.Attribute("Prefix") + next;
                    module.Add(new XElement("Object", new XAttribute("Id", result)));
                    break;
                case "setAttribute":
                    if (!module.Elements("Attribute").Any(a => (string)a.Attribute("Name") == args[2]))
                        module.AddFirst(new XElement("Attribute", new XAttribute("Name", args[2]), new XAttribute("Description", ""), new XAttribute("System", false)));
                    XElement value = Object(obj, args).Elements("Value").FirstOrDefault(v => (string)v.Attribute("Name") == args[2]);
                    if (value == null)
                        obj.AddFirst(value = new XElement("Value", new XAttribute("Name", args[2])));
                    value.Value = args[3];
                    break;
                case "addLink":
                    Object(obj, args).Add(new XElement("Link", new XAttribute("To", args[2])));
                    break;
                case "addExternalLink":
                    Object(obj, args).Add(new XElement("ExternalLink", new XAttribute("Path", args[2])));
                    break;
                default:
                    throw new COMException("DXL error: unknown function " + function);
            }
            db.Save(path);
        }

        static XElement Object(XElement obj, List<string> args)
        {
            if (obj == null)
                throw new COMException("DXL error: no object " + args[1]);
            return obj;
        }

        /// <summary>The string literal that the script assigned to the variable.</summary>
        static string Variable(string dxl, string name)
        {
            Match m = Regex.Match(dxl, @"\b" + name + @"\s*=\s*" + Literal);
            if (!m.Success)
                throw new COMException("DXL error: " + name + " has no value");
            return Unescape(m.Groups[1].Value);
        }

        static string Unescape(string literal)
        {
            return Regex.Replace(literal, @"\\(.)", e => e.Groups[1].Value == "n" ? "\n" : e.Groups[1].Value);
        }
    }
}
