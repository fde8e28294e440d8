// Stand-in for Microsoft Office: the Office core types (Microsoft.Office.Core) and plain classes
// for the Word, Excel, PowerPoint and Outlook object models, with the members that renraVo and
// the host example call. Documents hold their text and custom properties; Save writes the file;
// PrintOut sends the text to the default printer of the spooler stand-in. Not Microsoft's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse = 0, msoTrue = -1 }
    public enum MsoDocProperties { msoPropertyTypeString = 4 }
    public enum MsoAppLanguageID { msoLanguageIDUI = 2 }
    public enum MsoControlType { msoControlButton = 1 }

    public class DocumentProperty
    {
        internal DocumentProperties owner;
        public string Name { get; internal set; }
        public object Value { get; set; }
        public void Delete() { owner.items.Remove(this); }
    }

    public class DocumentProperties : IEnumerable
    {
        internal readonly List<DocumentProperty> items = new List<DocumentProperty>();
        /// <summary>A property that is not there throws, as Office does.</summary>
        public DocumentProperty this[object index]
        {
            get
            {
                DocumentProperty p = items.Find(i => i.Name == (string)index);
                if (p == null)
                    throw new ArgumentException("Invalid procedure call or argument", "index");
                return p;
            }
        }

        public DocumentProperty Add(string Name, bool LinkToContent, object Type, object Value, object LinkSource)
        {
            if (items.Exists(i => i.Name == Name))
                throw new ArgumentException("A property of this name exists already.", "Name");
            var p = new DocumentProperty { owner = this, Name = Name, Value = Value };
            items.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Built-in controls found by their Id; Execute runs what the host registered for it.</summary>
    public class CommandBars
    {
        internal readonly Dictionary<string, Action> builtIn = new Dictionary<string, Action>();

        public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible)
        {
            Action action;
            return builtIn.TryGetValue(Convert.ToString(Id), out action) ? new CommandBarControl(action) : null;
        }
    }

    public class CommandBarControl
    {
        private readonly Action action;
        internal CommandBarControl(Action action) { this.action = action; }
        public void Execute() { action(); }
    }

    public class LanguageSettings
    {
        /// <summary>The language of the user interface; the stand-in's Office is German.</summary>
        public int UILanguage { get; set; } = 1031;
        public int get_LanguageID(MsoAppLanguageID id) { return UILanguage; }
    }
}

namespace OfficeStandIn
{
    /// <summary>What a Word document, an Excel workbook and a PowerPoint presentation share here.</summary>
    public abstract class OfficeFile
    {
        protected bool saved = true;
        public string Text { get; set; } = "";
        public string Name { get; set; }
        public string Path { get; set; } = "";
        public string FullName { get { return Path == "" ? Name : System.IO.Path.Combine(Path, Name); } }
        public object CustomDocumentProperties { get; } = new DocumentProperties();
        /// <summary>Tells the host example that a file was written.</summary>
        public static event Action<OfficeFile> FileSaved;

        public void Open(string file)
        {
            Text = File.ReadAllText(file);
            Name = System.IO.Path.GetFileName(file);
            Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
        }

        public void Type(string text) { Text += text + Environment.NewLine; saved = false; }

        public void Save()
        {
            if (Path == "")
                throw new InvalidOperationException("Das Dokument hat noch keinen Dateinamen.");
            File.WriteAllText(FullName, Text);
            saved = true;
            FileSaved?.Invoke(this);
        }

        public void PrintOut() { Spooler.Print(Spooler.DefaultPrinter, Name, Encoding.UTF8.GetBytes(Text)); }
    }
}

namespace Microsoft.Office.Interop.Word
{
    public class Document : OfficeStandIn.OfficeFile
    {
        public bool Saved { get { return saved; } set { saved = value; } }
        /// <summary>The object that holds an embedded document; null for a document of its own.</summary>
        public object Container { get; set; }
    }

    public class _Application
    {
        public List<Document> Documents { get; } = new List<Document>();
        public Document ActiveDocument
        {
            get
            {
                if (Documents.Count == 0)
                    throw new InvalidOperationException("Dieser Befehl ist nicht verfügbar, weil kein Dokument geöffnet ist.");
                return Documents[Documents.Count - 1];
            }
        }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook : OfficeStandIn.OfficeFile
    {
        public bool Saved { get { return saved; } set { saved = value; } }
        /// <summary>True while the workbook is edited in place inside another document.</summary>
        public bool IsInplace { get; set; }
    }

    public class _Application
    {
        public _Application() { CommandBars.builtIn["3"] = () => ActiveWorkbook.Save(); }
        public List<Workbook> Workbooks { get; } = new List<Workbook>();
        public Workbook ActiveWorkbook { get { return Workbooks.LastOrDefault(); } }
        public CommandBars CommandBars { get; } = new CommandBars();
        public LanguageSettings LanguageSettings { get; } = new LanguageSettings();
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Presentation : OfficeStandIn.OfficeFile
    {
        public MsoTriState Saved { get { return saved ? MsoTriState.msoTrue : MsoTriState.msoFalse; } set { saved = value == MsoTriState.msoTrue; } }
    }

    public class _Application
    {
        public List<Presentation> Presentations { get; } = new List<Presentation>();
        public Presentation ActivePresentation
        {
            get
            {
                if (Presentations.Count == 0)
                    throw new InvalidOperationException("Keine Präsentation geöffnet.");
                return Presentations[Presentations.Count - 1];
            }
        }
    }
}

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlSaveAsType { olMSG = 3 }

    public class _Application
    {
        public _Application(string profile) { Session = new NameSpace { CurrentProfileName = profile }; }
        public NameSpace Session { get; private set; }
        public Explorer Explorer { get; } = new Explorer();
        /// <summary>The opened item's window; null while only the explorer is shown.</summary>
        public Inspector Inspector { get; set; }
        public Explorer ActiveExplorer() { return Explorer; }
        public Inspector ActiveInspector() { return Inspector; }
        public event Action<MailItem> ItemSend;
        internal void Send(MailItem item) { ItemSend?.Invoke(item); }
    }

    public class NameSpace
    {
        public string CurrentProfileName { get; set; }
    }

    public class Explorer
    {
        public Selection Selection { get; } = new Selection();
    }

    /// <summary>The selected items, 1-based as in Outlook.</summary>
    public class Selection
    {
        public List<object> Items { get; } = new List<object>();
        public int Count { get { return Items.Count; } }
        public object this[int index] { get { return Items[index - 1]; } }
    }

    public class Inspector
    {
        public object CurrentItem { get; set; }
    }

    public class Attachment
    {
        private readonly string source;
        internal Attachment(string source) { this.source = source; FileName = System.IO.Path.GetFileName(source); }
        public string FileName { get; private set; }
        public void SaveAsFile(string path) { File.Copy(source, path, true); }
    }

    /// <summary>The attachments of an item, 1-based as in Outlook.</summary>
    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> items = new List<Attachment>();
        public int Count { get { return items.Count; } }
        public Attachment this[int index] { get { return items[index - 1]; } }
        public Attachment Add(string source) { var a = new Attachment(source); items.Add(a); return a; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>What mails, meetings, reports and document items share here.</summary>
    public abstract class OutlookItem
    {
        public string Subject { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>Writes the item as a file: its subject and the attachments' names.</summary>
        public void SaveAs(string path, object type)
        {
            var names = Attachments.Cast<Attachment>().Select(a => a.FileName);
            File.WriteAllText(path, "Betreff: " + Subject + "\r\nAnhänge: " + string.Join(", ", names));
        }
    }

    public class MailItem : OutlookItem
    {
        public MailItem(_Application application) { Application = application; }
        public _Application Application { get; private set; }
        public List<string> Recipients { get; } = new List<string>();
        public bool Sent { get; set; }
        public void Send() { Sent = true; Application.Send(this); }
    }

    public class MeetingItem : OutlookItem { }
    public class ReportItem : OutlookItem { }
    public class DocumentItem : OutlookItem { }
}
