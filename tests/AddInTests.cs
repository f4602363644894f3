/*
 * Drives the add-in through Host.Program, which loads it, opens an item and clicks a ribbon
 * button, then checks the ribbon state, the files left in TmpPath, the request.log written by
 * TikimSecure.exe and any message boxes shown. SignIn, or deleting the registry key, decides
 * whether the document system counts as signed in before a click. ClickClosingBoxes lets tests
 * whose buttons open modal boxes run unattended.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GettingStartedOutlookAddIn;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    public class AddInTests
    {
        private static readonly string AddIn = typeof(ThisAddIn).Assembly.Location;
        /// <summary>
        /// Four folders above the test output folder; Request is the log that TikimSecure.exe
        /// writes beside itself.
        /// </summary>
        private static readonly string Tikim = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../bin/Tikim2000/TikimSecure.exe"));
        private static readonly string Request = Path.Combine(Path.GetDirectoryName(Tikim), "request.log");
        private static readonly string TmpPath = Path.Combine(Path.GetTempPath(), "OL_TikimTmp");

        [Fact]
        public void HostShowsDemoRibbonOnReadMail()
        {
            // Single fails unless exactly one ribbon declares the read-mail type, and IsType
            // requires that ribbon to be DemoRibbon.
            DemoRibbon ribbon = Assert.IsType<DemoRibbon>(Assert.Single(Host.Program.Open(AddIn, Mail(), "")));

            // Looked up by the inspector that Host set as Context, the ribbon collection must
            // return the very instance Host created.
            Assert.Same(ribbon, Globals.Ribbons[(Outlook.Inspector)ribbon.Context].DemoRibbon);
            Assert.True(ribbon.buttonDemo.Visible);
            Assert.NotNull(ribbon.buttonDemo.Image);
            Assert.False(ribbon.button2Demo.Visible);
        }

        [Fact]
        public void CatalogueSavesTheMailAndStartsTheDocumentSystem()
        {
            SignIn();
            // Deleting the old log makes the wait below see only the file this click produces.
            File.Delete(Request);

            string folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = "/proc"; // a working folder that the add-in can't write to
            try
            {
                // Both attachments are named a.txt but hold 3 and 5 bytes, so 1_0_a.txt and
                // 1_1_a.txt, and the sizes logged for them, show that each was saved separately.
                Host.Program.Click(Host.Program.Open(AddIn, Mail(Attach("a", "one"), Attach("b", "three")), ""), "buttonDemo");
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }

            Assert.Equal(new[] { "1.html", "1_0_a.txt", "1_1_a.txt", "ADDINS_ITEM_OUTLK.txt", "TmpEmail.msg" },
                Directory.GetFiles(TmpPath).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            Assert.Equal("<p>שלום</p>", File.ReadAllText(Path.Combine(TmpPath, "1.html")));
            // Code page 1255 is the Windows Hebrew code page, needed for the Hebrew sender and
            // subject to compare equal.
            string item = File.ReadAllText(Path.Combine(TmpPath, "ADDINS_ITEM_OUTLK.txt"), Encoding.GetEncoding(1255));
            Assert.Contains("FROM: דנה כהן" + Environment.NewLine + "SUBJECT: הזמנה", item);
            // Polls up to 100 times at 100 ms, about 10 seconds, for the started program, then
            // waits 200 ms more so the log is fully written before it is read.
            for (int i = 0; i < 100 && !File.Exists(Request); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(200);
            string request = File.ReadAllText(Request);
            Assert.StartsWith("DontShowFrm7 dana;", request);
            Assert.Contains(Path.Combine(TmpPath, "1_0_a.txt") + ": 3", request);
            Assert.Contains(Path.Combine(TmpPath, "1_1_a.txt") + ": 5", request);
            // TikimSecure logs missing for a path that is neither a file nor a folder.
            Assert.DoesNotContain("missing", request);
        }

        [Fact]
        public void CatalogueStopsWithoutSignInOrMail()
        {
            // false lets the delete pass when the key is already absent.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\VB and VBA Program Settings\\DorraRa", false);
            Assert.Equal(new[] { "לא נמצא: Tikim2000/TikimSecure.exe" }, ClickClosingBoxes(Mail(), "", "buttonDemo"));

            SignIn();
            File.Delete(Request);
            // A plain object is an item that is not a MailItem: no box, no saved files and, two
            // seconds later, still no request.log.
            Assert.Empty(ClickClosingBoxes(new object(), "", "buttonDemo"));
            Assert.Empty(Directory.GetFiles(TmpPath));
            Thread.Sleep(2000);
            Assert.False(File.Exists(Request));
        }

        [Fact]
        public void SelectedTextIsShownForMailOnly()
        {
            Assert.Equal(new[] { ": מחיר" }, ClickClosingBoxes(Mail(), "מחיר", "button2Demo"));
            Assert.Empty(ClickClosingBoxes(new object(), "מחיר", "button2Demo"));
        }

        private static void SignIn()
        {
            Process.Start(Tikim, "login Dana").WaitForExit();
        }

        private static string Attach(string folder, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "OL_Test", folder, "a.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        private static Outlook.MailItem Mail(params string[] attachments)
        {
            Outlook.MailItem mail = new Outlook.MailItem { SenderName = "דנה כהן", Subject = "הזמנה", HTMLBody = "<p>שלום</p>" };
            foreach (string file in attachments)
            {
                mail.Attachments.Add(file);
            }
            return mail;
        }

        // Clicks the button and closes each message box it shows; returns them as "caption: text".
        private static List<string> ClickClosingBoxes(object item, string selectedText, string button)
        {
            List<string> boxes = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // A WinForms timer ticks only while a message loop runs, and a modal box's own
                    // loop provides one, so each box gets caught; ToList copies OpenForms because
                    // Close changes it during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Form.Text gives only the caption, so the message comes from the box's
                        // non-public msgbox_text field.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        boxes.Add(box.Text + ": " + text.GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                Host.Program.Click(Host.Program.Open(AddIn, item, selectedText), button);
            }
            return boxes;
        }
    }
}
