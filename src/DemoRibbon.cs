/*
 * Exports the mail item open in the current window to a temporary folder and launches an external
 * executable, whose folder comes from a per-user registry value, with a semicolon-separated
 * argument list naming the exported files. buttonDemo_Click drives the flow. It gets the user id
 * from GetUserId, which converts a registry value through XorOutStr, and the program folder from
 * GetWorkDllDorraraDirFromRegistry, then hands the built arguments to StartProcess. Each step is
 * traced in a log file in the temp directory, which the click handler truncates at its start. The
 * second handler shows the text currently selected in the mail's Word editor.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Text;
using System.Diagnostics;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;


namespace GettingStartedOutlookAddIn
{
    public partial class DemoRibbon
    {
        /// <summary>
        /// Refreshed from the registry on every click; when the value is missing or unreadable it
        /// is empty, and the executable path built from it becomes relative to the current
        /// directory.
        /// </summary>
        private string Work_Dll_DORRARA_Dir;
        /// <summary>
        /// Trace log shared by the click handler: overwritten with a start marker, then appended
        /// to, and replaced entirely by the exception text if anything throws.
        /// </summary>
        private static readonly string OutputFile = Path.Combine(Path.GetTempPath(), "output.txt");

        private void DemoRibbon_Load(object sender, RibbonUIEventArgs e)
        {

        }

        /// <summary>
        /// The argument string ends up as the user id after a fixed token, then the .msg path, then
        /// each saved attachment path, then the temp folder with a trailing separator, joined by
        /// ';' with none after the folder. For example: "DontShowFrm7
        /// abc;C:\T\OL_TikimTmp\TmpEmail.msg;C:\T\OL_TikimTmp\1_0_a.pdf;C:\T\OL_TikimTmp\".
        /// </summary>
        private void buttonDemo_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                int iCounter = 1;
                int iAttachCount = 0;

                File.WriteAllText(OutputFile, "START");

                Outlook.Application outlookApp = Globals.ThisAddIn.Application;
                string arguments = "DontShowFrm7 " + GetUserId() + ";";

                string tmppath = Path.Combine(Path.GetTempPath(), "OL_TikimTmp");
                File.AppendAllText(OutputFile,
                    "DIRECTORY " + tmppath + Environment.NewLine);

                // CreateDirectory does nothing if the folder exists; the loop then deletes its
                // files, not subfolders, so files from an earlier export are not left beside the
                // new ones.
                Directory.CreateDirectory(tmppath);

                DirectoryInfo di = new DirectoryInfo(tmppath);

                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }

                string tmpemailpath = Path.Combine(tmppath, "TmpEmail.msg");
                File.AppendAllText(OutputFile,
                    "TmpEmail.msg " + tmpemailpath + Environment.NewLine);

                arguments += tmpemailpath + ";";


                Outlook.Inspector inspector;
                inspector = outlookApp.ActiveInspector();
                File.AppendAllText(OutputFile,
                    "Checking if this is MailItem... " + Environment.NewLine);

                // Any item that is not a MailItem ends the handler quietly, after the log was
                // started and the folder emptied.
                if (!(inspector.CurrentItem is Outlook.MailItem mailItem)) return;

                File.AppendAllText(OutputFile,
                    "Checking Work_Dll_DORRARA_Dir " + Environment.NewLine);

                Work_Dll_DORRARA_Dir = GetWorkDllDorraraDirFromRegistry();
                File.AppendAllText(OutputFile,
                    "Checking Work_Dll_DORRARA_Dir = " + Work_Dll_DORRARA_Dir + Environment.NewLine);

                File.AppendAllText(OutputFile,
                "Checking fullpath..." + Environment.NewLine);
                string fullpath = Path.Combine(
                    Work_Dll_DORRARA_Dir,
                    "Tikim2000",
                    "TikimSecure.exe");

                File.AppendAllText(OutputFile,
                    "Checking fullpath = " + fullpath + Environment.NewLine);

                File.AppendAllText(OutputFile,
                    "Checking Attachments for " + mailItem.Subject + Environment.NewLine);

                string strBody = mailItem.HTMLBody;

                // iCounter stays 1, so the body is always saved as "1.html".
                File.WriteAllText(
                    Path.Combine(tmppath, iCounter + ".html"),
                    strBody,
                    Encoding.UTF8);


                if (mailItem.Attachments.Count > 0)
                {
                    // Outlook's attachment collection is 1-based, hence indexes 1 through Count.
                    for (int i = 1; i <= mailItem.Attachments.Count; i++)
                    {
                        // GetFileName drops any directory part from the attachment name; a null
                        // name becomes empty.
                        string attachName = Path.GetFileName(mailItem.Attachments[i].FileName ?? "");
                        string attachPath = Path.Combine(tmppath, iCounter + "_" + iAttachCount + "_" + attachName);

                        // Only a path whose parent folder equals the temp folder, compared
                        // case-insensitively, is saved. Skipped attachments do not advance
                        // iAttachCount, so saved names stay consecutive, e.g. "1_0_report.pdf"
                        // then "1_1_notes.docx".
                        if (!string.Equals(
                                Path.GetDirectoryName(Path.GetFullPath(attachPath)),
                                Path.GetFullPath(tmppath).TrimEnd(Path.DirectorySeparatorChar),
                                StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        mailItem.Attachments[i].SaveAsFile(attachPath);
                        iAttachCount++;

                        arguments += attachPath + ";";

                        File.AppendAllText(OutputFile,
                            "Attachments fullpath = " + Path.Combine(tmppath, attachName) + Environment.NewLine);

                    }
                }

                File.AppendAllText(OutputFile,
                    "Saving " + tmpemailpath + Environment.NewLine);

                // The format argument is left to Outlook's default for SaveAs.
                mailItem.SaveAs(tmpemailpath, Type.Missing);

                File.AppendAllText(OutputFile,
                    tmpemailpath + " was saved." + Environment.NewLine);

                // The folder goes last and gets no trailing ';'.
                arguments += tmppath.Trim() + Path.DirectorySeparatorChar;

                File.AppendAllText(OutputFile,
                    fullpath + " " + arguments + Environment.NewLine);

                string ItemDetails = "START ITEM: " + iCounter + Environment.NewLine;
                ItemDetails += "FROM: " + mailItem.SenderName + Environment.NewLine;
                ItemDetails += "SUBJECT: " + mailItem.Subject + Environment.NewLine;
                ItemDetails += "DATE: " + mailItem.CreationTime + Environment.NewLine;
                ItemDetails += "END ITEM: " + iCounter + Environment.NewLine;

                // The item summary is written in Windows code page 1255, unlike the UTF-8 HTML
                // body.
                File.WriteAllText(
                    Path.Combine(tmppath, "ADDINS_ITEM_OUTLK.txt"),
                    ItemDetails,
                    Encoding.GetEncoding(1255));

                StartProcess(fullpath, arguments);

            }
            catch (Exception ex)
            {
                File.WriteAllText(OutputFile, ex.ToString());
            }
        }

        /// <summary>
        /// Registry.GetValue gives null when the key is absent and the default when only the value
        /// is absent; both end as "", as does any exception, such as a non-string value failing the
        /// cast.
        /// </summary>
        private static string GetWorkDllDorraraDirFromRegistry()
        {
            try
            {
                return (string)Registry.GetValue(
                     "HKEY_CURRENT_USER\\Software\\VB and VBA Program Settings\\DorraRa\\Path",
                     "Work_Dll_DORRARA_Dir",
                     string.Empty) ?? "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// A non-empty UID is converted by XorOutStr with step 3 and lower-cased; an empty value
        /// gives "", and any failure, such as a non-numeric chunk, also returns "".
        /// </summary>
        private static string GetUserId()
        {
            try
            { 
                string userId = string.Empty;
                string encryptedUID = (string)Registry.GetValue(
                     "HKEY_CURRENT_USER\\Software\\VB and VBA Program Settings\\DorraRa\\Secure\\Login",
                     "UID",
                     string.Empty) ?? "";

                if (encryptedUID.Length > 0)
                {
                    userId = XorOutStr(
                        encryptedUID,
                        3);
                }

                return userId.ToLower();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Starts the program with redirected input and output and no window, and returns without
        /// waiting for it to exit.
        /// </summary>
        private void StartProcess(
            string fullpath,
            string args = "",
            string plant102 = "",
            bool withcnn = false)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Process process = new Process();
                process.StartInfo = new ProcessStartInfo(fullpath);
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;     //don't want to create a window
                                                             //only needs when we are NOT using UseShellExecute - true

                if (Environment.OSVersion.Version.Major >= 6)
                {
                    // Set only when the OS major version is 6 or higher.
                    process.StartInfo.Verb = "runas";
                }
                process.StartInfo.Arguments = args;

                // The existence check runs after StartInfo is built; a missing file shows its path
                // in a message box and nothing is started.
                if (!File.Exists(fullpath))
                {
                    MessageBox.Show(fullpath, "לא נמצא");
                    return;
                }
                System.Threading.Thread.Sleep(500);                //just wait .5 second(s) to make sure ..


                process.Start();
                // Begins asynchronous reading of the redirected standard output; the method then
                // returns while the process keeps running.
                process.BeginOutputReadLine();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.ToString());
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads three-digit decimal chunks, stepping by iPlus, and turns each chunk minus iPlus
        /// into a character. With iPlus 3, "068071" gives 65 and 68, i.e. "AD". A trailing chunk
        /// shorter than three characters makes Substring throw, which GetUserId catches.
        /// </summary>
        private static string XorOutStr(string input, int iPlus)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < input.Length; i += iPlus)
            {
                int charCode = int.Parse(input.Substring(i, 3)) - iPlus;
                char zChar = Convert.ToChar(charCode);
                sb.Append(zChar);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The inspector's WordEditor exposes the message body as a Word document, whose current
        /// selection text is shown; the designer sets this button to hidden.
        /// </summary>
        private void button2Demo_Click(object sender, RibbonControlEventArgs e)
        {
            Outlook.Application outlookApp = Globals.ThisAddIn.Application;

            Outlook.Inspector inspector;
            inspector = outlookApp.ActiveInspector();
            Outlook.MailItem mailItem = inspector.CurrentItem as Outlook.MailItem;
            if (mailItem != null)
            {
                Word.Document wordDoc = (Word.Document)inspector.WordEditor;
                string strSelection = wordDoc.Application.Selection.Text;
                MessageBox.Show(strSelection);
            }
        }
    }
}
