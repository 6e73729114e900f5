/*
 * Three xUnit tests drive the profile manager and the mapping, picker and tag-name windows it
 * opens. Every window step and message-box answer is declared in order before
 * ProfileManager.ShowDialog opens the first window, and afterwards the tests check the prompts
 * shown and the profile files in DoorsEAClass.sSaveProfilesPath. The action set in session decides
 * the grid: Import lists DOORS attributes to be mapped in column 1, and Export lists EA properties
 * to be mapped in column 0.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DoorsEASync.Tests
{
    public class ProfileTests : Ui
    {
        static string[] Column(MappingWindowOption m, string column)
        {
            // Unmapped cells are compared as empty strings; a cell holding null would make
            // ToString throw here.
            return m.dGridMapDoorsEAAttr.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        /// <summary>Double-clicks the row's mapping side, picks the item in the picker and checks it landed.</summary>
        void Map(int column, int row, string choice)
        {
            On<MappingWindowOption>(m => Raise(m, "dGridMapDoorsEAAttr_CellDoubleClick", new DataGridViewCellEventArgs(column, row)));
            On<configAttrMapping>(c =>
            {
                ListBox list = Get<ListBox>(c, "eaProptiesList");
                // Single fails the test unless the choice is offered exactly once, so each Map
                // also checks the picker's contents.
                list.SelectedIndex = Enumerable.Range(0, list.Items.Count).Single(i => list.GetItemText(list.Items[i]) == choice);
                Click(c, "selectBtn");
            });
            On<MappingWindowOption>(m => Assert.Equal(choice, m.dGridMapDoorsEAAttr.Rows[row].Cells[column].Value));
        }

        [Fact]
        public void ImportProfileIsMadeSavedEditedAndDeletedThroughTheProfileManager()
        {
            session.schoosedActioninActionWindow = "Import";
            session.sSessionModulePath = "/Project/SysReq";
            On<ProfileManager>(p => Click(p, "newBtn"));
            On<MappingWindowOption>(m =>
            {
                // Import shows the module's four DOORS attributes as rows 0 to 3, the indexes Map
                // uses below.
                Assert.Equal(new[] { "Object Heading", "Object Text", "Priority", "Last Modified By" }, Column(m, "Doors"));
                // The ampersand checks that the name comes back unchanged in the list and on edit.
                Get<TextBox>(m, "profileName").Text = "R&D";
            });
            Map(1, 1, "Notes");
            Map(1, 2, "Tagged Value");
            Map(1, 0, "Name");
            On<MappingWindowOption>(m =>
            {
                // Remove clears only the current cell: row 0 returns to empty while the other
                // mappings stay.
                m.dGridMapDoorsEAAttr.CurrentCell = m.dGridMapDoorsEAAttr.Rows[0].Cells["EA"];
                Click(m, "removeMapValBtn");
                Assert.Equal(new[] { "", "Notes", "Tagged Value", "" }, Column(m, "EA"));
                Click(m, "saveSettingsBtn");
            });
            // Mapping row 0 again after saving leaves an unsaved change, so each cancel below asks
            // to save.
            Map(1, 0, "Name");
            On<MappingWindowOption>(m => Click(m, "cancel_mapping"));
            // Cancel keeps the window open, so it is cancelled again, and No then closes it
            // without saving, which is why row 0 is empty on edit.
            Answer("Cancel");
            On<MappingWindowOption>(m => Click(m, "cancel_mapping"));
            Answer("No");
            On<ProfileManager>(p =>
            {
                Assert.Equal(new object[] { "R&D" }, Get<ListBox>(p, "profilesList").Items.Cast<object>());
                Click(p, "editBtn");
            });
            On<MappingWindowOption>(m =>
            {
                Assert.Equal("R&D", Get<TextBox>(m, "profileName").Text);
                Assert.Equal(new[] { "", "Notes", "Tagged Value", "" }, Column(m, "EA"));
                // An unchanged profile closes with no prompt, so only two save prompts and the
                // delete prompt are expected.
                Click(m, "cancel_mapping");
            });
            On<ProfileManager>(p => Click(p, "deleteBtn"));
            Answer("Yes");
            On<ProfileManager>(p =>
            {
                Assert.Empty(Get<ListBox>(p, "profilesList").Items);
                Click(p, "closeBtn");
            });
            new ProfileManager("/Project/SysReq").ShowDialog();
            Done();
            Assert.Equal(new[] { "Would you like to save changes before closing?", "Would you like to save changes before closing?", "Do you want to delete the selected entry?" }, Messages);
            // Deleting the entry also removes its profile file.
            Assert.Empty(Directory.GetFiles(DoorsEAClass.sSaveProfilesPath));
        }

        [Fact]
        public void ExportProfileMapsEAPropertiesAndAddedTaggedValuesToDoorsAttributes()
        {
            session.schoosedActioninActionWindow = "Export";
            session.sSessionModulePath = "/Project/SysReq";
            On<ProfileManager>(p => Click(p, "newBtn"));
            On<MappingWindowOption>(m =>
            {
                // Export lists the eight EA properties as rows 0 to 7, so the first added tagged
                // value becomes row 8.
                Assert.Equal(new[] { "Name", "Alias", "Notes", "Status", "Author", "Version", "Phase", "Stereotype" }, Column(m, "EA"));
                Get<TextBox>(m, "profileName").Text = "Exp";
                Click(m, "addTVButton");
            });
            On<AddTagName>(t => { Get<TextBox>(t, "tagName").Text = "Priority"; Click(t, "ok_btn"); });
            On<MappingWindowOption>(m =>
            {
                Assert.Equal(new[] { "", "Priority", "Yes" }, new[] { "Doors", "EA", "Tag" }.Select(c => m.dGridMapDoorsEAAttr.Rows[8].Cells[c].Value.ToString()));
                Raise(m, "dGridMapDoorsEAAttr_CellDoubleClick", new DataGridViewCellEventArgs(0, 8));
            });
            On<configAttrMapping>(c =>
            {
                ListBox list = Get<ListBox>(c, "eaProptiesList");
                // Last Modified By, listed in the import grid, is not offered here.
                Assert.Equal(new[] { "Object Heading", "Object Text", "Priority" }, list.Items.Cast<object>().Select(list.GetItemText));
                list.SelectedIndex = 2;
                Click(c, "selectBtn");
            });
            Map(0, 0, "Object Heading");
            // The cancel right after a save raises no prompt.
            On<MappingWindowOption>(m => { Click(m, "saveSettingsBtn"); Click(m, "cancel_mapping"); });
            On<ProfileManager>(p =>
            {
                Assert.Equal(new object[] { "Exp" }, Get<ListBox>(p, "profilesList").Items.Cast<object>());
                Click(p, "editBtn");
            });
            On<MappingWindowOption>(m => Click(m, "addTVButton"));
            On<AddTagName>(t => { Get<TextBox>(t, "tagName").Text = "Owner"; Click(t, "ok_btn"); });
            string file = DoorsEAClass.sSaveProfilesPath + "Exp.eprofile", aside = Path.Combine(Root, "aside");
            On<MappingWindowOption>(m =>
            {
                File.Move(file, aside);
                // A folder under the profile's file name makes the next save fail, while the real
                // file waits aside.
                Directory.CreateDirectory(file);
                Click(m, "cancel_mapping");
            });
            // Yes tries to save, the failure is answered OK, and the window stays open for the
            // next step.
            Answer("Yes");
            Answer("OK");
            On<MappingWindowOption>(m =>
            {
                Directory.Delete(file);
                File.Move(aside, file);
                Click(m, "cancel_mapping");
            });
            Answer("Yes");
            On<ProfileManager>(p => Click(p, "closeBtn"));
            new ProfileManager("/Project/SysReq").ShowDialog();
            Done();
            // Only the text before the first colon is compared, so whatever the failure message
            // adds after it is ignored.
            Assert.Equal(new[] { "Would you like to save changes before closing?", "The profile could not be saved", "Would you like to save changes before closing?" },
                Messages.Select(m => m.Split(':')[0]));
            XElement profiles = XElement.Load(DoorsEAClass.sSaveProfilesPath + "Exp.eprofile");
            Assert.Equal("Requirement", (string)profiles.Element("Profile").Attribute("ProfileElement"));
            string[] rows = profiles.Element("Attributes").Elements()
                .Select(a => (string)a.Attribute("DoorsAttr") + "=" + (string)a.Attribute("EAAttr") + ":" + (string)a.Attribute("Tag")).ToArray();
            // The ten rows are the eight properties, Priority and Owner. Owner has no DOORS
            // attribute, and Yes marks both as tagged values.
            Assert.Equal(10, rows.Length);
            Assert.Equal("Object Heading=Name:", rows[0]);
            Assert.Equal("Priority=Priority:Yes", rows[8]);
            Assert.Equal("=Owner:Yes", rows[9]);
        }

        [Fact]
        public void ImportPickerStillOffersTaggedValueWhenEveryPropertyIsMapped()
        {
            session.schoosedActioninActionWindow = "Import";
            session.sSessionModulePath = "/Project/SysReq";
            // One attribute per entry, Attr 0 to Attr 9, so every EA property including Tagged
            // Value is already mapped.
            string[] properties = { " ", "Name", "Alias", "Notes", "Status", "Author", "Version", "Phase", "Stereotype", "Tagged Value" };
            WriteProfile("Full.iprofile", "/Project/SysReq", "Requirement", "None", properties.Select((p, i) => "Attr " + i + "|" + p + "|").ToArray());
            On<ProfileManager>(p => Click(p, "editBtn"));
            // Tagged Value must still be offered exactly once, though another row already uses it.
            Map(1, 1, "Tagged Value");
            On<MappingWindowOption>(m => Click(m, "cancel_mapping"));
            Answer("No");
            On<ProfileManager>(p => Click(p, "closeBtn"));
            new ProfileManager("/Project/SysReq").ShowDialog();
            Done();
        }
    }
}
