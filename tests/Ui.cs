using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DoorsEASync.Tests
{
    /// <summary>
    /// Lays out fresh data for each test: the add-in's data folder, a copy of the sample model and
    /// DOORS database, no remembered selections. Answers the add-in's windows as a user would, from a
    /// timer on the test's thread, so that modal windows can be driven.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        protected static readonly string Root = Path.Combine(Path.GetTempPath(), "DoorsEASyncTests");
        protected static readonly string ModelPath = Path.Combine(Root, "model.xml");
        protected static readonly string DatabasePath = Path.Combine(Root, "doors.xml");
        protected readonly EA.Repository Repository = new EA.Repository();
        protected readonly DoorsEAClass AddIn = new DoorsEAClass();
        protected readonly List<string> Messages = new List<string>();
        readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 50 };
        DateTime waitingSince = DateTime.Now;
        Exception failure;
        bool pending;

        static Ui()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("DOORS_DATABASE", DatabasePath);
        }

        protected Ui()
        {
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
            Directory.CreateDirectory(Root);
            string data = Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "data");
            File.Copy(Path.Combine(data, "model.xml"), ModelPath);
            File.Copy(Path.Combine(data, "doors.xml"), DatabasePath);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\DoorsEASync", false);
            DoorsEAClass.createfolders();
            session.sessDoors = null;
            Repository.OpenFile(ModelPath);
            AddIn.EA_Connect(Repository);
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>When a window that matches is open, acts on it; steps run in the order given.</summary>
        protected void On(Func<Form, bool> match, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
        }

        protected void On<T>(Action<T> act) where T : Form
        {
            On(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box with that button and keeps its text in Messages.</summary>
        protected void Answer(string button)
        {
            On(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Click(f, button);
            });
        }

        /// <summary>
        /// Runs each step from the message loop rather than inside the tick, since a timer does not
        /// tick again while its handler runs and a step may open a modal window.
        /// </summary>
        void Tick(object sender, EventArgs e)
        {
            try
            {
                if (failure != null)
                    steps.Clear();
                else if (steps.Count == 0 || pending)
                    waitingSince = DateTime.Now;
                else if (Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && steps.Peek().Key(f)) is Form form)
                {
                    Action<Form> act = steps.Dequeue().Value;
                    pending = true;
                    form.BeginInvoke((Action)(() =>
                    {
                        pending = false;
                        try
                        {
                            act(form);
                        }
                        catch (Exception ex)
                        {
                            failure = failure ?? ex;
                        }
                    }));
                }
                else if ((DateTime.Now - waitingSince).TotalSeconds > 20)
                    throw new TimeoutException("No window came for the next step.");
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            if (failure != null)
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    open.Close();
        }

        /// <summary>Fails with what went wrong in a step, or when a step never found its window.</summary>
        protected void Done()
        {
            if (failure != null)
                throw new Exception("A step failed: " + failure.Message, failure);
            Assert.Empty(steps);
        }

        public void Dispose()
        {
            timer.Dispose();
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
        }

        protected static IEnumerable<Control> All(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        protected static T Get<T>(Control root, string name) where T : Control
        {
            return All(root).OfType<T>().Single(c => c.Name == name);
        }

        /// <summary>Clicks the button of that name or text.</summary>
        protected static void Click(Control root, string button)
        {
            All(root).OfType<Button>().First(b => b.Name == button || b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>Calls a window's own event handler, as the event it is wired to would.</summary>
        protected static void Raise(Form form, string handler, EventArgs e)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
        }

        protected static void WriteModules(params string[] paths)
        {
            new XElement("Modules", paths.Select(p => new XElement("Module",
                new XAttribute("Name", p.Substring(p.LastIndexOf('/') + 1)), new XAttribute("Path", p))))
                .Save(DoorsEAClass.swriteModPath);
        }

        /// <summary>Writes a profile as the mapping window saves it; each row is "DoorsAttr|EAAttr|Tag".</summary>
        protected static void WriteProfile(string file, string module, string element, string stereotype, params string[] rows)
        {
            File.WriteAllText(DoorsEAClass.sSaveProfilesPath + file, "<Profiles><Profile Name=\"" + Path.GetFileNameWithoutExtension(file) + "\" ProfileElement=\"" + element
                + "\" ProfileStereotype=\"" + stereotype + "\" ModulePath=\"" + module + "\"/><Attributes>"
                + string.Concat(rows.Select(r => r.Split('|')).Select(r => "<Attribute DoorsAttr=\"" + r[0] + "\" EAAttr=\"" + r[1] + "\" Tag=\"" + r[2] + "\"/>"))
                + "</Attributes></Profiles>");
        }
    }
}
