// Stand-in for Outlook itself: loads the add-in, opens one item for reading in an inspector, shows the
// add-in's read-mail ribbons and clicks a button on them, raising the ribbon events as Outlook would.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace Host
{
    public static class Program
    {
        // Outlook.exe <add-in dll> <button> <sender> <subject> <body.html> <selected text> [attachment files...]
        public static void Main(string[] args)
        {
            MailItem mail = new MailItem
            {
                SenderName = args[2],
                Subject = args[3],
                HTMLBody = File.ReadAllText(args[4]),
                CreationTime = DateTime.Now
            };
            foreach (string file in args.Skip(6))
            {
                mail.Attachments.Add(file);
            }
            Click(Open(args[0], mail, args[5]), args[1]);
        }

        public static List<RibbonBase> Open(string addInPath, object item, string selectedText)
        {
            Application application = new Application();
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(Application), application);
            string folder = Path.GetDirectoryName(Path.GetFullPath(addInPath));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Assembly addIn = Assembly.LoadFrom(addInPath);
            Type thisAddIn = addIn.GetTypes().First(t => t.IsSubclassOf(typeof(OutlookAddInBase)));
            ((OutlookAddInBase)Activator.CreateInstance(thisAddIn, new Factory(), services)).Initialize();

            Microsoft.Office.Interop.Word.Document editor = new Microsoft.Office.Interop.Word.Document();
            editor.Application = new Microsoft.Office.Interop.Word.Application();
            editor.Application.Selection = new Microsoft.Office.Interop.Word.Selection { Text = selectedText };
            application.Active = new Inspector { CurrentItem = item, WordEditor = editor };

            List<RibbonBase> ribbons = new List<RibbonBase>();
            foreach (Type type in addIn.GetTypes().Where(t => t.IsSubclassOf(typeof(RibbonBase))))
            {
                RibbonBase ribbon = (RibbonBase)Activator.CreateInstance(type);
                // Only read-mail ribbons are created and loaded here, for a single inspector,
                // whereas Outlook creates ribbons for each ribbon type it opens.
                if (!ribbon.RibbonType.Split(',').Any(r => r.Trim() == "Microsoft.Outlook.Mail.Read"))
                {
                    continue;
                }
                ribbon.Context = application.Active;
                ribbon.OnLoad();
                ribbons.Add(ribbon);
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        Console.WriteLine(ribbon.Name + " / " + tab.Label + " / " + group.Label);
                        foreach (RibbonButton button in group.Items)
                        {
                            Console.WriteLine("  " + button.Name + ": " + button.Label + (button.Visible ? "" : " (hidden)"));
                        }
                    }
                }
            }
            return ribbons;
        }

        public static void Click(List<RibbonBase> ribbons, string buttonName)
        {
            ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items)
                .First(b => b.Name == buttonName).OnClick();
        }
    }
}
