/*
 * Drives the add-in's windows through Ui's queued steps. Each test queues what a user would do
 * with On and Answer, then opens the first window through the menu or ShowDialog, which blocks
 * until the steps close it, and finally calls Done. The tests cover the menu the host prints, the
 * module manager, which profiles the action window lists and what it remembers, the create-objects
 * check before an action, the help page and a window's remembered position. Files and registry
 * start fresh for each test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DoorsEASync.Tests
{
    public class WindowTests : Ui
    {
        /// <summary>
        /// Item texts are sorted, so comparisons hold whatever order the window fills the list in.
        /// </summary>
        static string[] Items(ComboBox box)
        {
            return box.Items.Cast<object>().Select(i => i.ToString()).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void HostPrintsTheMenuAndEachItemOpensItsActionWindow()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Main prints to Console.Out, so output is captured and the real writer restored
            // before asserting. Stripping "\r" lets the expected text match on any line ending.
            Console.SetOut(output);
            EAHost.Program.Main(new string[0]);
            Console.SetOut(console);
            Assert.Equal("-&DOORS EA Sync\n  Import from DOORS\n  Export to DOORS\n", output.ToString().Replace("\r", ""));

            // Each array starts with a menu item, which is also the action window's title,
            // followed by the option boxes it should show from left to right.
            foreach (string[] expected in new[] {
                new[] { "Import from DOORS", "Import Links", "Import External Links", "Import Discussions" },
                new[] { "Export to DOORS", "Export Connectors", "Export Files" } })
            {
                On<actionWindow>(w =>
                {
                    Assert.Equal(expected, new[] { w.Text }.Concat(All(w).OfType<CheckBox>().Where(c => c.Visible).OrderBy(c => c.Left).Select(c => c.Text)));
                    // Clicking button1 closes the window, which lets EA_MenuClick return so the
                    // loop can queue the next item's step.
                    Click(w, "button1");
                });
                AddIn.EA_MenuClick(Repository, "TreeView", "-&DOORS EA Sync", expected[0]);
            }
            Done();
        }

        [Fact]
        public void ModuleManagerAddsEditsAndDeletesModulesWithTheirProfiles()
        {
            // No modules are written, and this profile's module is never added; it must survive
            // the deletion at the end.
            WriteProfile("Kept.iprofile", "/Project/Archive", "Requirement", "None");
            On<actionWindow>(w => Click(w, "moduleMang"));
            On<AddTeamFoundationsServer>(m => Click(m, "btnAdd"));
            // MOD_SEL_BTN fills in the module path, and the grid check below expects
            // /Project/SysReq.
            On<AddModulePath>(a => { Click(a, "MOD_SEL_BTN"); Click(a, "moduleSaveBtn"); });
            On<AddTeamFoundationsServer>(m =>
            {
                DataGridViewRow row = Get<DataGridView>(m, "DGServerList").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new object[] { "SysReq", "/Project/SysReq" }, new[] { row.Cells[0].Value, row.Cells[1].Value });
                XElement db = XElement.Load(DatabasePath);
                // Changing Browse before editing makes the re-selected path /Moved/SysReq. The
                // combo then holds only that path, so the edit replaced the row instead of adding
                // one.
                db.SetAttributeValue("Browse", "/Moved/SysReq");
                db.Save(DatabasePath);
                Click(m, "btnView");
            });
            On<AddModulePath>(a => { Click(a, "MOD_SEL_BTN"); Click(a, "moduleSaveBtn"); });
            On<AddTeamFoundationsServer>(m => Click(m, "btnCancel"));
            On<actionWindow>(w =>
            {
                Assert.Equal(new[] { "/Moved/SysReq" }, Items(Get<ComboBox>(w, "ModConne")));
                // Profiles of both kinds for the module about to be removed; only Kept.iprofile
                // should be left afterwards.
                WriteProfile("Gone.iprofile", "/Moved/SysReq", "Requirement", "None");
                WriteProfile("Gone.eprofile", "/Moved/SysReq", "Requirement", "None");
                Click(w, "moduleMang");
            });
            On<AddTeamFoundationsServer>(m => Click(m, "btnRemove"));
            // Removal shows two boxes, answered Yes then OK; both texts go to Messages, hence the
            // count of two.
            Answer("Yes");
            Answer("OK");
            On<AddTeamFoundationsServer>(m =>
            {
                Assert.Equal(0, Get<DataGridView>(m, "DGServerList").RowCount);
                Click(m, "btnCancel");
            });
            On<actionWindow>(w =>
            {
                Assert.Empty(Items(Get<ComboBox>(w, "ModConne")));
                Click(w, "button1");
            });
            // Opened directly rather than through the menu; the queued steps run once it is shown.
            new actionWindow("Import").ShowDialog();
            Done();
            Assert.Equal(new[] { "Kept.iprofile" }, Directory.GetFiles(DoorsEAClass.sSaveProfilesPath).Select(Path.GetFileName));
            Assert.Equal(2, Messages.Count);
        }

        [Fact]
        public void ActionWindowListsTheModulesProfilesOfItsKindAndRemembersTheSelection()
        {
            WriteModules("/Project/SysReq", "/Project/Archive", "/Project/Spare");
            WriteProfile("A.iprofile", "/Project/SysReq", "Requirement", "None");
            WriteProfile("B.iprofile", "/Project/Archive", "Requirement", "None");
            WriteProfile("C.eprofile", "/Project/SysReq", "Requirement", "None");
            WriteProfile("D.iprofile", "/Project/SysReq", "Requirement", "None");
            On<actionWindow>(w =>
            {
                Get<ComboBox>(w, "ModConne").SelectedItem = "/Project/SysReq";
                // Only import profiles of the chosen module are listed: B belongs to Archive and C
                // is an export profile.
                Assert.Equal(new[] { "A", "D" }, Items(Get<ComboBox>(w, "profileList")));
                Get<ComboBox>(w, "profileList").SelectedItem = "D";
                Assert.True(Get<Button>(w, "actionBtn").Enabled);
                // A module without profiles empties the list and disables the action button.
                Get<ComboBox>(w, "ModConne").SelectedItem = "/Project/Spare";
                Assert.Empty(Items(Get<ComboBox>(w, "profileList")));
                Assert.False(Get<Button>(w, "actionBtn").Enabled);
                Get<ComboBox>(w, "ModConne").SelectedItem = "/Project/SysReq";
                Get<ComboBox>(w, "profileList").SelectedItem = "D";
                Click(w, "button1");
            });
            On<actionWindow>(w =>
            {
                // The second window opens with the module and profile chosen in the first.
                Assert.Equal("/Project/SysReq", Get<ComboBox>(w, "ModConne").SelectedItem);
                Assert.Equal("D", Get<ComboBox>(w, "profileList").SelectedItem);
                Click(w, "button1");
            });
            new actionWindow("Import").ShowDialog();
            new actionWindow("Import").ShowDialog();
            Done();
        }

        [Fact]
        public void ActionButtonGoesAheadOnlyWhereTheUserMayCreateObjects()
        {
            WriteModules("/Project/SysReq", "/Project/Archive");
            WriteProfile("A.eprofile", "/Project/SysReq", "Requirement", "None");
            WriteProfile("B.eprofile", "/Project/Archive", "Requirement", "None");
            // Archive is tried first, so the session checks after it show that the refused attempt
            // set nothing before SysReq goes ahead.
            foreach (string module in new[] { "/Project/Archive", "/Project/SysReq" })
            {
                On<actionWindow>(w =>
                {
                    Get<ComboBox>(w, "ModConne").SelectedItem = module;
                    // Each module has one export profile, so index 0 picks it.
                    Get<ComboBox>(w, "profileList").SelectedIndex = 0;
                    Click(w, "actionBtn");
                });
                if (module == "/Project/Archive")
                    Answer("OK");
                new actionWindow("Export").ShowDialog();
                if (module == "/Project/Archive")
                {
                    Assert.Equal("", session.sSessionModulePath);
                    Assert.Null(session.UserExecutedAction);
                    Assert.Equal(new[] { "You may not create objects in this DOORS module." }, Messages);
                }
            }
            Done();
            // The accepted run records the module, the "Export" action and profile A in session.
            Assert.Equal("/Project/SysReq", session.sSessionModulePath);
            Assert.Equal("Export", session.UserExecutedAction);
            Assert.Equal("A", session.choosedProfile);
        }

        [Fact]
        public void HelpOpensThePageForTheWindowsAction()
        {
            string bin = Path.Combine(Root, "bin"), opened = Path.Combine(Root, "opened");
            Directory.CreateDirectory(bin);
            // An xdg-open script placed first on PATH writes the path it is given to a file, so
            // the test can read which page Help opened.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            On<actionWindow>(w => { Click(w, "button2"); Click(w, "button1"); });
            new actionWindow("Export").ShowDialog();
            Done();
            // The script runs as its own process, so the file is polled up to 100 times at 50 ms,
            // about five seconds.
            for (int i = 0; i < 100 && !File.Exists(opened); i++)
                Thread.Sleep(50);
            string page = File.ReadAllText(opened).Trim();
            Assert.EndsWith("/Help/export_to_doors.htm", page);
            Assert.True(File.Exists(page));
        }

        [Fact]
        public void AWindowOpensAgainWhereItWasLeft()
        {
            // The first window is moved and then cancelled; the second instance must open at that
            // same point.
            On<AddTeamFoundationsServer>(m => { m.Location = new Point(123, 87); Click(m, "btnCancel"); });
            On<AddTeamFoundationsServer>(m => { Assert.Equal(new Point(123, 87), m.Location); Click(m, "btnCancel"); });
            new AddTeamFoundationsServer().ShowDialog();
            new AddTeamFoundationsServer().ShowDialog();
            Done();
        }
    }
}
