// Stand-in for the document system's program, Tikim2000/TikimSecure.exe. "login <user>" plays its sign-in:
// it writes the two registry values that the add-in reads. Any other start records the request it got
// in request.log beside itself: the arguments, then each file they name with its size, "folder" or "missing".
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace TikimSecure
{
    public static class Program
    {
        private const string Settings = "HKEY_CURRENT_USER\\Software\\VB and VBA Program Settings\\DorraRa\\";

        public static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            if (args[0] == "login")
            {
                Registry.SetValue(Settings + "Path", "Work_Dll_DORRARA_Dir", Path.GetDirectoryName(folder));
                Registry.SetValue(Settings + "Secure\\Login", "UID", string.Concat(args[1].Select(c => (c + 3).ToString("000"))));
                return;
            }
            string request = string.Join(" ", args);
            StringBuilder log = new StringBuilder(request + Environment.NewLine);
            foreach (string file in request.Substring(args[0].Length + 1).Split(';').Skip(1))
            {
                log.AppendLine(file + ": " + (File.Exists(file) ? new FileInfo(file).Length.ToString() : Directory.Exists(file) ? "folder" : "missing"));
            }
            File.WriteAllText(Path.Combine(folder, "request.log"), log.ToString());
        }
    }
}
