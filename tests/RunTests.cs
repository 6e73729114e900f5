/*
 * Runs the add-in's import and export end to end against the sample model and DOORS database that
 * Ui lays out for each test. Each test writes a module list and a profile, then calls Run, which
 * queues the window steps, fires the menu item and returns the progress lines. The saved files are
 * then reloaded as XML and checked. Running an action twice and comparing the saved text shows
 * that a second run only updates.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DoorsEASync.Tests
{
    public class RunTests : Ui
    {
        /// <summary>
        /// Clicks the menu item with the module and profile remembered from the last run and the
        /// boxes ticked, answers the import's external links in turn, and gives the progress lines.
        /// </summary>
        List<string> Run(string item, string profile, bool tick, params string[] importLinksAs)
        {
            // These preset values make the action window open with this module and profile already
            // chosen, so the step below only has to set boxes and press the action button.
            DoorsEAClass.SetRegistryValue("IFDLastSelectedModule", "/Project/SysReq");
            DoorsEAClass.SetRegistryValue("IFDLastSelectedProfile", profile);
            // Steps are only queued here. Ui's timer runs them in order once EA_MenuClick below
            // has opened the modal windows.
            On<actionWindow>(w =>
            {
                // Only visible boxes are set, so a tick reaches just the options this action's
                // window shows.
                foreach (CheckBox box in All(w).OfType<CheckBox>().Where(c => c.Visible))
                    box.CheckState = tick ? CheckState.Checked : CheckState.Unchecked;
                Click(w, "actionBtn");
            });
            if (importLinksAs.Length > 0)
                On<ImportExternalFiles>(f =>
                {
                    DataGridView grid = Get<DataGridView>(f, "ImportFiledataGridView");
                    // The first Save is made with only the first row answered. With the two links
                    // the first import test passes, the second row is still unset, which raises
                    // the "Invalid Data Found" box checked in that test.
                    grid.Rows[0].Cells["ImportLink"].Value = importLinksAs[0];
                    Click(f, "Save");
                    for (int i = 0; i < importLinksAs.Length; i++)
                        grid.Rows[i].Cells["ImportLink"].Value = importLinksAs[i];
                    // Once every row is answered, Save must leave Continue enabled, which is
                    // asserted before clicking it.
                    Click(f, "Save");
                    Assert.True(Get<Button>(f, "continueBtn").Enabled);
                    Click(f, "continueBtn");
                });
            // This answers the box that the first Save opens. Ui clears its pending flag before a
            // step runs, so the timer can reach this step while the grid step is still blocked
            // inside the modal box.
            if (importLinksAs.Length > 0)
                Answer("OK");
            AddIn.EA_MenuClick(Repository, "TreeView", "-&DOORS EA Sync", item);
            Done();
            // Exactly one progress window must remain. "All done" shows that the action finished,
            // and its list holds one line per object.
            ProgressStatus progress = Application.OpenForms.OfType<ProgressStatus>().Single();
            Assert.Equal("All done", progress.label1.Text);
            progress.Close();
            Repository.CloseFile();
            return progress.listView1.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        /// <summary>
        /// Gives the text of the Value child whose Name equals attribute, or null when there is
        /// none; two matches throw.
        /// </summary>
        static string Value(XElement obj, string attribute)
        {
            return (string)obj.Elements("Value").SingleOrDefault(v => (string)v.Attribute("Name") == attribute);
        }

        [Fact]
        public void ImportCopiesTheModuleIntoTheSelectedPackageAndASecondRunOnlyUpdates()
        {
            WriteModules("/Project/SysReq");
            // Rows read "DoorsAttr|EAAttr|Tag": the heading maps to the element name, the text to
            // its notes and Priority to a tagged value; "Last Modified By" has a blank EA
            // attribute.
            WriteProfile("Imp.iprofile", "/Project/SysReq", "Requirement", "Functional", "Object Heading|Name|", "Object Text|Notes|", "Priority|Tagged Value|", "Last Modified By| |");
            Assert.Equal(new[] { "REQ-1", "REQ-2", "REQ-3" }.Select(id => "Added element with Object Identifier: " + id), Run("Import from DOORS", "Imp", true, "Artifact", "Link"));
            Assert.Equal("Invalid Data Found, Set Link or Artifact in the dropdown list", Messages.Single());
            // The model text after the first import is the reference. The second run must report
            // an update for every object yet leave this text unchanged.
            string model = XElement.Load(ModelPath).ToString();

            Assert.Equal(new[] { "REQ-1", "REQ-2", "REQ-3" }.Select(id => "Updated element with Object Identifier: " + id), Run("Import from DOORS", "Imp", true, "Artifact", "Link"));
            Assert.Equal(model, XElement.Load(ModelPath).ToString());

            XElement package = XElement.Load(ModelPath).Elements("Package").Single(p => (string)p.Attribute("Selected") == "true");
            Dictionary<string, XElement> elements = package.Elements("Element").ToDictionary(e => (string)e.Attribute("Name"));
            // Maps each DOORS object's heading to the EAGUID stored on it, so every imported
            // element can be checked against its object.
            Dictionary<string, string> objects = XElement.Load(DatabasePath).Element("Module").Elements("Object").ToDictionary(o => Value(o, "Object Heading"), o => Value(o, "EAGUID"));
            foreach (string name in new[] { "Brake response", "Brake sensor", "Brake light" })
            {
                Assert.Equal(new[] { "Requirement", "Functional", objects[name] }, new[] { "Type", "Stereotype", "GUID" }.Select(a => (string)elements[name].Attribute(a)));
                Assert.NotEqual("", (string)elements[name].Attribute("Notes"));
            }
            Assert.Equal("The brake responds within 100 ms.", (string)elements["Brake response"].Attribute("Notes"));
            Assert.Equal(new[] { "Priority=High", "Discussion=Is 100 ms measured at the pedal?" },
                elements["Brake response"].Elements("TaggedValue").Select(t => (string)t.Attribute("Name") + "=" + (string)t.Attribute("Value")));
            // The link answered "Artifact" became an element of its own named after the file; the
            // one answered "Link" became a File on its object's element.
            Assert.Equal("/specs/brake-timing.xlsx", (string)elements["brake-timing.xlsx"].Element("File").Attribute("Name"));
            Assert.Equal("/specs/brake-light.pdf", (string)elements["Brake light"].Element("File").Attribute("Name"));
            string ID(string name) => (string)elements[name].Attribute("ID");
            // Skip(1) passes over the sample model's own connector; the bare import below leaves
            // exactly that one.
            Assert.Equal(new[] { ID("Brake response") + ">" + ID("Brake sensor"), ID("Brake response") + ">" + ID("brake-timing.xlsx") },
                XElement.Load(ModelPath).Elements("Connector").Skip(1).Select(c => (string)c.Attribute("ClientID") + ">" + (string)c.Attribute("SupplierID")));
        }

        [Fact]
        public void ImportWithNoRowMappedNamesEachNewElementByItsObject()
        {
            WriteModules("/Project/SysReq");
            // Stereotype "None" with no row mapped to Name: each element is named by its Object
            // Identifier and gets an empty stereotype.
            WriteProfile("Bare.iprofile", "/Project/SysReq", "Issue", "None", "Object Text| |", "Priority||");
            // With every box cleared, no links, files or discussions come in, so the elements have
            // no children.
            Run("Import from DOORS", "Bare", false);
            XElement[] added = XElement.Load(ModelPath).Descendants("Element").Where(e => (string)e.Attribute("Type") == "Issue").ToArray();
            Assert.Equal(new[] { "REQ-1", "REQ-2", "REQ-3" }, added.Select(e => (string)e.Attribute("Name")));
            Assert.All(added, e => Assert.Equal("", (string)e.Attribute("Stereotype")));
            Assert.Empty(added.SelectMany(e => e.Elements()));
            Assert.Single(XElement.Load(ModelPath).Elements("Connector"));
        }

        [Fact]
        public void ExportCopiesThePackagesElementsOfTheProfilesTypeIntoTheModuleAndASecondRunOnlyUpdates()
        {
            WriteModules("/Project/SysReq");
            WriteProfile("Exp.eprofile", "/Project/SysReq", "Requirement", "", "Object Heading|Name|", "Object Text|Notes|", "|Alias|", "Priority|Priority|Yes");
            // The database already holds three objects, so the exports get REQ-4 to REQ-6 and the
            // module ends with six.
            Assert.Equal(new[] { "REQ-4", "REQ-5", "REQ-6" }.Select(id => "Added element with Object Identifier: " + id), Run("Export to DOORS", "Exp", true));
            string database = XElement.Load(DatabasePath).ToString();
            Assert.Equal(new[] { "REQ-4", "REQ-5", "REQ-6" }.Select(id => "Updated element with Object Identifier: " + id), Run("Export to DOORS", "Exp", true));
            Assert.Equal(database, XElement.Load(DatabasePath).ToString());

            Dictionary<string, XElement> objects = XElement.Load(DatabasePath).Element("Module").Elements("Object").ToDictionary(o => Value(o, "Object Heading"));
            Assert.Equal(6, objects.Count);
            XElement start = objects["Start within two seconds"], log = objects["Log every fault"], count = objects["Show the fault count"];
            Assert.Equal(new[] { "The system starts within two seconds of power on.", "High", "{6A3D1C20-1B7E-4F0B-9C55-0E1D7A2B3C02}" },
                new[] { "Object Text", "Priority", "EAGUID" }.Select(a => Value(start, a)));
            // This element has no priority, so no Priority value is written for it.
            Assert.Null(Value(log, "Priority"));
            Assert.Equal("REQ-5", (string)count.Element("Link").Attribute("To"));
            Assert.Equal("/specs/startup.pdf", (string)start.Element("ExternalLink").Attribute("Path"));
            Assert.Empty(log.Elements("Link").Concat(log.Elements("ExternalLink")));
        }

        [Fact]
        public void ExportOfTypeAllTakesEveryElementOfThePackage()
        {
            WriteModules("/Project/SysReq");
            // Type "All" takes every element of the package, so four are exported, including
            // "Fault logger".
            WriteProfile("Every.eprofile", "/Project/SysReq", "All", "", "Object Heading|Name|");
            Assert.Equal(4, Run("Export to DOORS", "Every", false).Count);
            Assert.Contains("Fault logger", XElement.Load(DatabasePath).Descendants("Value").Select(v => v.Value));
            // Skip(3) passes over the database's original objects; with the boxes cleared, the
            // exported ones gain no links.
            Assert.Empty(XElement.Load(DatabasePath).Element("Module").Elements("Object").Skip(3).SelectMany(o => o.Elements("Link")));
        }
    }
}
