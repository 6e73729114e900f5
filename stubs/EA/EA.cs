// Stand-in for Enterprise Architect's interop assembly. EA itself can't be had here, so this keeps
// only the members that DoorsEASync and the host example call, over a model kept in an XML file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace EA
{
    public class Repository
    {
        string path;
        XElement tables;
        int lastId;
        internal readonly List<Package> packages = new List<Package>();
        internal readonly List<Connector> connectors = new List<Connector>();

        public bool OpenFile(string FilePath)
        {
            path = FilePath;
            XElement root = XElement.Load(FilePath);
            tables = root.Element("Tables") ?? new XElement("Tables");
            foreach (XElement p in root.Elements("Package"))
            {
                Package package = new Package(this) { Name = (string)p.Attribute("Name"), Selected = (bool?)p.Attribute("Selected") ?? false };
                foreach (XElement e in p.Elements("Element"))
                {
                    Element element = new Element(this, package.elements) { ElementID = (int)e.Attribute("ID"), ElementGUID = (string)e.Attribute("GUID") };
                    foreach (string field in Element.Fields)
                        typeof(Element).GetProperty(field).SetValue(element, (string)e.Attribute(field) ?? "");
                    foreach (XElement t in e.Elements("TaggedValue"))
                        element.tags.Add(new TaggedValue(element.tags) { Name = (string)t.Attribute("Name"), Value = (string)t.Attribute("Value") });
                    foreach (XElement f in e.Elements("File"))
                        element.files.Add(new File(element.files) { Name = (string)f.Attribute("Name"), Type = (string)f.Attribute("Type") });
                    package.elements.Add(element);
                    lastId = Math.Max(lastId, element.ElementID);
                }
                packages.Add(package);
            }
            foreach (XElement c in root.Elements("Connector"))
                connectors.Add(new Connector(connectors) { Type = (string)c.Attribute("Type"), ClientID = (int)c.Attribute("ClientID"), SupplierID = (int)c.Attribute("SupplierID") });
            return true;
        }

        /// <summary>Writes the model back to the file it was opened from.</summary>
        public void CloseFile()
        {
            // EA stores each item when its Update is called, and CloseFile only closes the model.
            // This stub writes nothing until here and then writes every loaded item, so edits to
            // the fields of existing elements are kept even without Update.
            new XElement("Model", tables,
                packages.Select(p => new XElement("Package", new XAttribute("Name", p.Name), p.Selected ? new XAttribute("Selected", true) : null,
                    p.elements.Select(e => new XElement("Element", new XAttribute("ID", e.ElementID), new XAttribute("GUID", e.ElementGUID),
                        Element.Fields.Select(f => new XAttribute(f, typeof(Element).GetProperty(f).GetValue(e) ?? "")),
                        e.tags.Select(t => new XElement("TaggedValue", new XAttribute("Name", t.Name), new XAttribute("Value", t.Value ?? ""))),
                        e.files.Select(f => new XElement("File", new XAttribute("Name", f.Name), new XAttribute("Type", f.Type ?? ""))))))),
                connectors.Select(c => new XElement("Connector", new XAttribute("Type", c.Type ?? ""), new XAttribute("ClientID", c.ClientID), new XAttribute("SupplierID", c.SupplierID))))
                .Save(path);
        }

        public Package GetTreeSelectedPackage()
        {
            return packages.FirstOrDefault(p => p.Selected);
        }

        public Element GetElementByGuid(string GUID)
        {
            return packages.SelectMany(p => p.elements).FirstOrDefault(e => e.ElementGUID == GUID);
        }

        /// <summary>Answers "select table.column from table" on the tables that the model file holds.</summary>
        public string SQLQuery(string SQL)
        {
            // EA runs any SQL on its database. Here only a single-column select whose qualifier
            // names the same table is understood, answered from the Tables element of the model
            // file; any other query gives null.
            Match m = Regex.Match(SQL, @"^\s*select\s+(\w+)\.(\w+)\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            XElement table = m.Success && m.Groups[1].Value == m.Groups[3].Value ? tables.Element(m.Groups[3].Value) : null;
            if (table == null)
                return null;
            string column = m.Groups[2].Value;
            return new XElement("EADATA", new XElement("Dataset_0", new XElement("Data",
                table.Elements("Row").Select(r => new XElement("Row", new XElement(column, (string)r.Element(column))))))).ToString();
        }

        internal Element NewElement(List<Element> owner, string name, string type)
        {
            return new Element(this, owner) { ElementID = ++lastId, ElementGUID = "{" + Guid.NewGuid().ToString().ToUpper() + "}", Name = name, Type = type };
        }
    }

    /// <summary>Something that joins its owner's list when Update is called, as EA saves it then.</summary>
    public abstract class Item
    {
        readonly IList owner;

        internal Item(IList owner)
        {
            this.owner = owner;
        }

        public bool Update()
        {
            if (!owner.Contains(this))
                owner.Add(this);
            return true;
        }
    }

    public class Collection : IEnumerable
    {
        readonly IList items;
        readonly Func<string, string, object> create;

        internal Collection(IList items, Func<string, string, object> create)
        {
            this.items = items;
            this.create = create;
        }

        public short Count { get { return (short)items.Count; } }

        public object GetAt(short index)
        {
            return items[index];
        }

        /// <summary>The new item is part of the collection once its Update is called.</summary>
        public object AddNew(string Name, string Type)
        {
            return create(Name, Type);
        }

        public IEnumerator GetEnumerator()
        {
            return new ArrayList(items).GetEnumerator();
        }
    }

    public class Package
    {
        readonly Repository repository;
        internal readonly List<Element> elements = new List<Element>();
        internal bool Selected;

        internal Package(Repository repository)
        {
            this.repository = repository;
        }

        public string Name { get; set; }

        public Collection Elements
        {
            get { return new Collection(elements, (name, type) => repository.NewElement(elements, name, type)); }
        }
    }

    public class Element : Item
    {
        internal static readonly string[] Fields = { "Name", "Type", "Alias", "Notes", "Status", "Author", "Version", "Phase", "Stereotype" };
        readonly Repository repository;
        internal readonly List<TaggedValue> tags = new List<TaggedValue>();
        internal readonly List<File> files = new List<File>();

        internal Element(Repository repository, IList owner) : base(owner)
        {
            this.repository = repository;
        }

        public int ElementID { get; internal set; }
        public string ElementGUID { get; internal set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Alias { get; set; }
        public string Notes { get; set; }
        public string Status { get; set; }
        public string Author { get; set; }
        public string Version { get; set; }
        public string Phase { get; set; }
        public string Stereotype { get; set; }

        public Collection TaggedValues
        {
            get { return new Collection(tags, (name, value) => new TaggedValue(tags) { Name = name, Value = value }); }
        }

        public Collection Files
        {
            get { return new Collection(files, (name, type) => new File(files) { Name = name, Type = type }); }
        }

        /// <summary>Every connector that has this element at either end; a new one starts here.</summary>
        public Collection Connectors
        {
            get
            {
                // The name passed to AddNew is dropped here, whereas EA gives it to the new
                // connector. SupplierID stays zero until the caller sets it.
                return new Collection(repository.connectors.Where(c => c.ClientID == ElementID || c.SupplierID == ElementID).ToList(),
                    (name, type) => new Connector(repository.connectors) { Type = type, ClientID = ElementID });
            }
        }
    }

    public class TaggedValue : Item
    {
        internal TaggedValue(IList owner) : base(owner) { }

        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class File : Item
    {
        internal File(IList owner) : base(owner) { }

        public string Name { get; set; }
        public string Type { get; set; }
    }

    public class Connector : Item
    {
        internal Connector(IList owner) : base(owner) { }

        public string Type { get; set; }
        public int ClientID { get; set; }
        public int SupplierID { get; set; }
    }
}
