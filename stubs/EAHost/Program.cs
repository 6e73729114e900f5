// The short example that does EA's part here, and so the start of the add-in. It creates the add-in
// class as EA does and shows its menu; given a menu item, it opens the model named by EA_MODEL, clicks
// the item, keeps the message loop going while the add-in's windows are open, then saves the model
// and prints the selected package.
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DoorsEASync;

namespace EAHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            EA.Repository repository = new EA.Repository();
            DoorsEAClass addIn = new DoorsEAClass();
            addIn.EA_Connect(repository);
            string header = (string)addIn.EA_GetMenuItems(repository, "TreeView", "");
            string[] items = (string[])addIn.EA_GetMenuItems(repository, "TreeView", header);
            if (args.Length == 0)
            {
                Console.WriteLine(header);
                foreach (string item in items)
                    Console.WriteLine("  " + item);
                return 0;
            }
            if (!items.Contains(args[0]))
            {
                Console.Error.WriteLine("No menu item \"" + args[0] + "\"; run without arguments for the menu.");
                return 1;
            }

            repository.OpenFile(Environment.GetEnvironmentVariable("EA_MODEL"));
            addIn.EA_MenuClick(repository, "TreeView", header, args[0]);
            while (Application.OpenForms.Count > 0)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            repository.CloseFile();

            EA.Package package = repository.GetTreeSelectedPackage();
            Console.WriteLine("Package " + package.Name);
            foreach (EA.Element element in package.Elements)
            {
                Console.WriteLine("  " + element.Type + " \"" + element.Name + "\" " + element.ElementGUID + " stereotype=" + element.Stereotype + " notes=" + element.Notes);
                foreach (EA.TaggedValue tag in element.TaggedValues)
                    Console.WriteLine("    tagged value " + tag.Name + " = " + tag.Value);
                foreach (EA.File file in element.Files)
                    Console.WriteLine("    file " + file.Name);
                foreach (EA.Connector connector in element.Connectors)
                    if (connector.ClientID == element.ElementID)
                        Console.WriteLine("    " + connector.Type + " to " + package.Elements.Cast<EA.Element>().Where(e => e.ElementID == connector.SupplierID).Select(e => e.Name).FirstOrDefault());
            }
            return 0;
        }
    }
}
