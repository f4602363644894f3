// Stand-in for Outlook's and Word's object models (Microsoft.Office.Interop.*): only what the add-in calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        internal Inspector Active;

        public Inspector ActiveInspector()
        {
            return Active;
        }
    }

    public class Explorer
    {
    }

    public class Inspector
    {
        public object CurrentItem { get; internal set; }
        public object WordEditor { get; internal set; }
    }

    public class MailItem
    {
        public string SenderName { get; set; }
        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public DateTime CreationTime { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>
        /// This stub ignores type and writes the headers as plain text followed by the HTML body,
        /// unlike Outlook, which saves in the format that type names, such as a .msg file.
        /// </summary>
        public void SaveAs(string path, object type)
        {
            File.WriteAllText(path, "From: " + SenderName + "\r\nSubject: " + Subject + "\r\nDate: " + CreationTime + "\r\n\r\n" + HTMLBody);
        }
    }

    public class Attachments
    {
        private readonly List<Attachment> items = new List<Attachment>();

        public int Count
        {
            get { return items.Count; }
        }

        public Attachment this[int index]
        {
            get { return items[index - 1]; }
        }

        public void Add(string source)
        {
            items.Add(new Attachment { Source = source });
        }
    }

    public class Attachment
    {
        internal string Source;

        public string FileName
        {
            get { return Path.GetFileName(Source); }
        }

        public void SaveAsFile(string path)
        {
            File.Copy(Source, path, true);
        }
    }
}

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        public Application Application { get; internal set; }
    }

    public class Application
    {
        public Selection Selection { get; internal set; }
    }

    public class Selection
    {
        public string Text { get; internal set; }
    }
}
