// The host example (office.exe): stands in for Word, Excel, PowerPoint and Outlook loading the
// add-in through COM, and for regasm registering it. `register|unregister <renraVo.dll>`;
// `<word|excel|powerpoint|outlook> [profile]` loads the add-ins registered for that host,
// connects them and reads typed commands (see `help`). Dialogs that the add-in shows are real
// WinForms windows; the host prints them and presses the button that is typed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OfficeStandIn
{
    /// <summary>
    /// Plays Office for the add-in from typed commands: each command becomes the event, ribbon or
    /// command bar call that the matching host would make. The host's own work is cut down to
    /// messages, so no Save As dialog or save prompt is ever shown, and regasm's registration is
    /// reduced to a few keys.
    /// </summary>
    public class Host
    {
        private static readonly Dictionary<string, string> appNames = new Dictionary<string, string>
        { { "word", "Word" }, { "excel", "Excel" }, { "powerpoint", "PowerPoint" }, { "outlook", "Outlook" } };

        private readonly string kind;
        private readonly TextReader input;
        private readonly TextWriter output;
        private readonly List<ADXAddinModule> modules = new List<ADXAddinModule>();
        private readonly List<Outlook.OutlookItem> inbox = new List<Outlook.OutlookItem>();
        private readonly HashSet<Form> described = new HashSet<Form>(), answered = new HashSet<Form>();
        private readonly Timer dialogTimer = new Timer { Interval = 50 };
        private Word._Application word;
        private Excel._Application excel;
        private PowerPoint._Application powerPoint;
        private Outlook._Application outlook;
        private int newCount;
        private Action<OfficeFile> fileSaved;

        public object Application { get; private set; }

        public Host(string kind, string profile, TextReader input, TextWriter output)
        {
            this.kind = kind;
            this.input = input;
            this.output = output;
            switch (kind)
            {
                case "word": Application = word = new Word._Application(); break;
                case "excel": Application = excel = new Excel._Application(); break;
                case "powerpoint": Application = powerPoint = new PowerPoint._Application(); break;
                case "outlook":
                    Application = outlook = new Outlook._Application(profile);
                    outlook.ItemSend += m =>
                    {
                        output.WriteLine("Outlook: Mail gesendet: \"" + m.Subject + "\" an " + string.Join(", ", m.Recipients));
                        if (outlook.Inspector != null && outlook.Inspector.CurrentItem == m)
                            outlook.Inspector = null;
                    };
                    break;
                default: throw new ArgumentException("Unbekannter Host: " + kind);
            }
            fileSaved = f => output.WriteLine(appNames[kind] + ": gespeichert: " + f.FullName);
            OfficeFile.FileSaved += fileSaved;
            dialogTimer.Tick += (s, e) => AnswerDialog();
            dialogTimer.Start();
        }

        public void Load(ADXAddinModule module)
        {
            modules.Add(module);
            // Every host reports major version 16 here, whatever version a real Office host would
            // report.
            module.Connect(Application, 16);
        }

        /// <summary>Reads commands until `quit` or the end of the input, then unloads the add-ins.</summary>
        public void Run()
        {
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                try { Execute(Split(line)); }
                catch (Exception e) { output.WriteLine("Fehler: " + (e.InnerException ?? e).Message); }
            }
            foreach (ADXAddinModule module in modules)
                module.Disconnect();
            dialogTimer.Stop();
            OfficeFile.FileSaved -= fileSaved;
        }

        private static List<string> Split(string line)
        {
            var words = new List<string>();
            foreach (string part in line.Trim().Split('"').Select((p, i) => i % 2 == 1 ? "\"" + p : p))
            {
                if (part.StartsWith("\""))
                    words.Add(part.Substring(1));
                else
                    words.AddRange(part.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return words;
        }

        private IEnumerable<T> All<T>() { return modules.SelectMany(m => m.Components<T>()); }

        private void Execute(List<string> words)
        {
            if (words.Count == 0)
                return;
            string command = words[0];
            List<string> args = words.Skip(1).ToList();
            if (command == "controls")
            {
                int n = 0;
                foreach (var c in VisibleControls())
                    output.WriteLine(++n + ": " + c.Item2 + " > " + c.Item1.Caption + (c.Item1.Enabled ? "" : " (deaktiviert)"));
            }
            else if (command == "click")
            {
                ADXComponent control = VisibleControls().ElementAtOrDefault(int.Parse(args[0]) - 1)?.Item1;
                if (control == null)
                    output.WriteLine("Kein solches Steuerelement.");
                else if (!control.Enabled)
                    output.WriteLine("\"" + control.Caption + "\" ist deaktiviert.");
                else if (control is ADXRibbonButton)
                    ((ADXRibbonButton)control).DoClick();
                else
                    ((ADXCommandBarButton)control).DoClick();
            }
            else if (outlook != null)
                ExecuteOutlook(command, args);
            else if (command == "open" || command == "new")
                OpenDocument(command == "open" ? args[0] : null, args.Contains("embedded"));
            else if (Active() == null && (command == "type" || command == "props" || command == "save" || command == "close"))
                output.WriteLine("Kein Dokument geöffnet.");
            else if (command == "type")
                Active().Type(string.Join(" ", args));
            else if (command == "props")
            {
                foreach (Microsoft.Office.Core.DocumentProperty p in (Microsoft.Office.Core.DocumentProperties)Active().CustomDocumentProperties)
                    output.WriteLine(p.Name + " = " + p.Value);
            }
            else if (command == "save")
                Save(args.FirstOrDefault());
            else if (command == "close")
                Close();
            else
                output.WriteLine("Befehle: controls, click <n>, open <datei>, new" + (excel != null ? " [embedded]" : "") + ", type <text>, props, save [datei], close, quit");
        }

        private OfficeFile Active()
        {
            if (word != null) return word.Documents.LastOrDefault();
            if (excel != null) return excel.ActiveWorkbook;
            return powerPoint.Presentations.LastOrDefault();
        }

        private void OpenDocument(string file, bool embedded)
        {
            if (word != null)
            {
                var document = new Word.Document { Name = "Dokument" + ++newCount };
                if (file != null) document.Open(file);
                word.Documents.Add(document);
                if (file != null) All<ADXWordAppEvents>().ToList().ForEach(e => e.RaiseDocumentOpen(document));
                All<ADXWordAppEvents>().ToList().ForEach(e => e.RaiseDocumentChange());
            }
            else if (excel != null)
            {
                var workbook = new Excel.Workbook { Name = "Mappe" + ++newCount, IsInplace = embedded, Path = embedded ? "Object" : "" };
                if (file != null) workbook.Open(file);
                excel.Workbooks.Add(workbook);
                foreach (var e in All<ADXExcelAppEvents>().ToList())
                {
                    if (file != null) e.RaiseWorkbookOpen(workbook); else e.RaiseNewWorkbook(workbook);
                    e.RaiseWorkbookActivate(workbook);
                }
            }
            else
            {
                var presentation = new PowerPoint.Presentation { Name = "Präsentation" + ++newCount };
                if (file != null) presentation.Open(file);
                powerPoint.Presentations.Add(presentation);
                foreach (var e in All<ADXPowerPointAppEvents>().ToList())
                    if (file != null) e.RaisePresentationOpen(presentation); else e.RaiseNewPresentation(presentation);
            }
            output.WriteLine(appNames[kind] + ": geöffnet: " + Active().FullName);
        }

        /// <summary>Word runs its built-in Save control (Id 3), PowerPoint the FileSave command, Excel
        /// the Ctrl+S shortcut; the host saves unless the add-in took the action over.</summary>
        private void Save(string file)
        {
            OfficeFile document = Active();
            if (file != null && document.Path == "")
            {
                document.Name = Path.GetFileName(file);
                document.Path = Path.GetDirectoryName(Path.GetFullPath(file));
            }
            bool cancel = false;
            if (word != null)
                cancel = All<ADXBuiltInControl>().Where(c => c.Id == 3).ToList().Aggregate(false, (done, c) => c.DoAction() || done);
            else if (powerPoint != null)
            {
                var commands = All<ADXRibbonCommand>().Where(c => c.IdMso == "FileSave" && (c.Ribbons & ADXRibbons.msoRibbonPowerPointPresentation) != 0).ToList();
                if (commands.Any(c => !c.Enabled))
                {
                    output.WriteLine("\"Speichern\" ist deaktiviert.");
                    return;
                }
                cancel = commands.Aggregate(false, (done, c) => c.DoAction() || done);
            }
            else
            {
                var shortcuts = modules.Where(m => m.HandleShortcuts).SelectMany(m => m.Components<ADXKeyboardShortcut>())
                    .Where(s => s.ShortcutText == "Ctrl+S" && (s.SupportedApps & ADXOfficeHostApp.ohaExcel) != 0).ToList();
                shortcuts.ForEach(s => s.DoAction());
                cancel = shortcuts.Count > 0;
            }
            if (!cancel)
            {
                // Office would open its Save As dialog for a document without a path; this host
                // only prints a hint and saves nothing.
                if (document.Path == "")
                    output.WriteLine(appNames[kind] + ": Speichern unter: bitte mit \"save <datei>\" einen Dateinamen angeben.");
                else
                    document.Save();
            }
        }

        private void Close()
        {
            OfficeFile document = Active();
            if (word != null)
            {
                var e = new ADXHostBeforeActionEventArgs();
                All<ADXWordAppEvents>().ToList().ForEach(w => w.RaiseDocumentBeforeClose(e));
                if (e.Cancel) return;
                // Unsaved changes are dropped with a message, here and in the Excel and PowerPoint
                // branches below, where the real host would ask whether to save them.
                if (!((Word.Document)document).Saved) output.WriteLine("Word: Änderungen verworfen.");
                word.Documents.Remove((Word.Document)document);
                All<ADXWordAppEvents>().ToList().ForEach(w => w.RaiseDocumentChange());
            }
            else if (excel != null)
            {
                var e = new ADXHostBeforeActionEventArgs();
                All<ADXExcelAppEvents>().ToList().ForEach(x => x.RaiseWorkbookBeforeClose(e));
                if (e.Cancel) return;
                if (!((Excel.Workbook)document).Saved) output.WriteLine("Excel: Änderungen verworfen.");
                excel.Workbooks.Remove((Excel.Workbook)document);
                if (excel.ActiveWorkbook != null)
                    All<ADXExcelAppEvents>().ToList().ForEach(x => x.RaiseWorkbookActivate(excel.ActiveWorkbook));
            }
            else
            {
                var e = new ADXPowerPointPresentationBeforeCloseEventArgs();
                All<ADXPowerPointAppEvents>().ToList().ForEach(p => p.RaisePresentationBeforeClose(e));
                if (e.Cancel) return;
                if (((PowerPoint.Presentation)document).Saved != Microsoft.Office.Core.MsoTriState.msoTrue) output.WriteLine("PowerPoint: Änderungen verworfen.");
                powerPoint.Presentations.Remove((PowerPoint.Presentation)document);
                All<ADXPowerPointAppEvents>().ToList().ForEach(p => p.RaisePresentationCloseFinal(document));
            }
            output.WriteLine(appNames[kind] + ": geschlossen: " + document.FullName);
        }

        private void ExecuteOutlook(string command, List<string> args)
        {
            Outlook.OutlookItem item = null;
            if (command == "mail" || command == "compose")
                item = new Outlook.MailItem(outlook) { Sent = command == "mail" };
            else if (command == "meeting")
                item = new Outlook.MeetingItem();
            else if (command == "report")
                item = new Outlook.ReportItem();
            else if (command == "document")
                item = new Outlook.DocumentItem();
            if (item != null)
            {
                item.Subject = command == "document" ? Path.GetFileName(args.FirstOrDefault() ?? "") : args.FirstOrDefault();
                foreach (string arg in command == "document" ? args : args.Skip(1))
                {
                    if (arg.Contains("@") && item is Outlook.MailItem)
                        ((Outlook.MailItem)item).Recipients.Add(arg);
                    else
                        item.Attachments.Add(Path.GetFullPath(arg));
                }
                if (command == "compose")
                    Inspect(item, "Entwürfe");
                else
                {
                    inbox.Add(item);
                    output.WriteLine("Posteingang " + inbox.Count + ": " + item.GetType().Name + " \"" + item.Subject + "\", " + item.Attachments.Count + " Anhänge");
                }
            }
            else if (command == "select")
            {
                outlook.Explorer.Selection.Items.Clear();
                outlook.Explorer.Selection.Items.AddRange(args.Select(a => inbox[int.Parse(a) - 1]));
                All<ADXOutlookAppEvents>().ToList().ForEach(e => e.RaiseExplorerSelectionChange(outlook.Explorer));
            }
            else if (command == "open")
                Inspect(inbox[int.Parse(args[0]) - 1], "Posteingang");
            else if (command == "close")
                outlook.Inspector = null;
            else
                output.WriteLine("Befehle: controls, click <n>, mail <betreff> [dateien], meeting <betreff> [dateien], report <betreff>, document <dateien>, compose <betreff> [empfänger@...] [dateien], select <n..>, open <n>, close, quit");
        }

        private void Inspect(object item, string folder)
        {
            outlook.Inspector = new Outlook.Inspector { CurrentItem = item };
            All<ADXOutlookAppEvents>().ToList().ForEach(e => e.RaiseInspectorActivate(outlook.Inspector, folder));
        }

        /// <summary>The add-in's buttons that this host shows now, with the place they are shown at.</summary>
        private List<Tuple<ADXComponent, string>> VisibleControls()
        {
            ADXRibbons ribbon;
            ADXOfficeHostApp app = (ADXOfficeHostApp)Enum.Parse(typeof(ADXOfficeHostApp), "oha" + appNames[kind]);
            object item = outlook?.Inspector?.CurrentItem;
            if (word != null) ribbon = ADXRibbons.msoRibbonWordDocument;
            else if (excel != null) ribbon = ADXRibbons.msoRibbonExcelWorkbook;
            else if (powerPoint != null) ribbon = ADXRibbons.msoRibbonPowerPointPresentation;
            else if (item == null) ribbon = ADXRibbons.msoRibbonOutlookExplorer;
            else if (item is Outlook.MailItem) ribbon = ((Outlook.MailItem)item).Sent ? ADXRibbons.msoRibbonOutlookMailRead : ADXRibbons.msoRibbonOutlookMailCompose;
            else ribbon = item is Outlook.MeetingItem ? ADXRibbons.msoRibbonOutlookMeetingRequestRead : 0;

            var found = new List<Tuple<ADXComponent, string>>();
            Action<ADXComponent, string> walk = null;
            walk = (parent, place) =>
            {
                foreach (ADXComponent c in parent.Controls)
                {
                    if (c is ADXRibbonComponent && (((ADXRibbonComponent)c).Ribbons & ribbon) == 0)
                        continue;
                    if (c is ADXRibbonButton || c is ADXCommandBarButton)
                        found.Add(Tuple.Create(c, place));
                    else
                        walk(c, place + " > " + c.Caption);
                }
            };
            foreach (var tab in All<ADXRibbonTab>().Where(t => (t.Ribbons & ribbon) != 0))
                walk(tab, "Menüband " + tab.Caption);
            foreach (var menu in All<ADXRibbonOfficeMenu>().Where(t => (t.Ribbons & ribbon) != 0))
                walk(menu, "Datei-Menü");
            foreach (var bar in All<ADXCommandBar>())
            {
                bool shown = bar is ADXMainMenu ? bar.SupportedApp == app
                    : outlook != null && bar.UseForRibbon && (bar is ADXOlInspectorCommandBar) == (item != null);
                if (shown)
                    walk(bar, "Symbolleiste " + bar.CommandBarName);
            }
            return found;
        }

        /// <summary>Prints the dialog that the add-in shows and answers it from the input: a
        /// button's text presses it, `toggle <text>` checks or unchecks an entry.</summary>
        private void AnswerDialog()
        {
            Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !answered.Contains(f));
            if (form == null)
                return;
            dialogTimer.Stop();
            try
            {
                var buttons = form.Controls.OfType<Button>().ToList();
                var list = form.Controls.OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).ToList();
                var boxes = form.Controls.OfType<CheckBox>().ToList();
                if (described.Add(form))
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    output.WriteLine("Dialog \"" + form.Text + "\"" + (text != null ? ": " + text.GetValue(form) : ""));
                    list.ForEach(i => output.WriteLine("  [" + (i.Checked ? "x" : " ") + "] " + i.Text));
                    boxes.ForEach(b => output.WriteLine("  [" + (b.Checked ? "x" : " ") + "] " + b.Text));
                    output.WriteLine("  Knöpfe: " + string.Join(", ", buttons.Select(b => b.Text)));
                }
                string line = (input.ReadLine() ?? "").Trim();
                Button button = buttons.FirstOrDefault(b => string.Equals(b.Text, line, StringComparison.OrdinalIgnoreCase)) ?? (line == "" ? buttons.Last() : null);
                if (button != null)
                {
                    answered.Add(form);
                    button.PerformClick();
                }
                else if (line.StartsWith("toggle "))
                {
                    string name = line.Substring(7);
                    list.Where(i => i.Text == name).ToList().ForEach(i => i.Checked = !i.Checked);
                    boxes.Where(b => b.Text == name).ToList().ForEach(b => b.Checked = !b.Checked);
                }
                else
                    output.WriteLine("  Knöpfe: " + string.Join(", ", buttons.Select(b => b.Text)) + "; toggle <eintrag>");
            }
            finally { dialogTimer.Start(); }
        }

        /// <summary>What regasm does: the COM keys of each public class with a Guid, then the
        /// assembly's [ComRegisterFunction] (or, to unregister, [ComUnregisterFunction] and the keys go).</summary>
        public static void Register(string assemblyFile, bool register)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyFile);
            // Only exported classes with an explicit Guid attribute are registered, while regasm
            // registers every COM-visible public class and derives a GUID where none is given.
            foreach (Type t in assembly.GetExportedTypes().Where(t => t.IsClass && t.GetCustomAttribute<GuidAttribute>() != null))
            {
                string clsid = "{" + t.GUID.ToString().ToUpper() + "}";
                string progId = t.GetCustomAttribute<ProgIdAttribute>()?.Value ?? t.FullName;
                if (register)
                {
                    Registry.ClassesRoot.CreateSubKey(progId + @"\CLSID").SetValue("", clsid);
                    RegistryKey server = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid + @"\InprocServer32");
                    server.SetValue("", "mscoree.dll");
                    server.SetValue("Class", t.FullName);
                    server.SetValue("Assembly", assembly.FullName);
                    // CodeBase is always written here, as regasm does only when given /codebase.
                    server.SetValue("CodeBase", new Uri(Path.GetFullPath(assemblyFile)).AbsoluteUri);
                }
                Type attribute = register ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.IsDefined(attribute)))
                    m.Invoke(null, new object[] { t });
                if (!register)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
                    Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + clsid, false);
                }
                Console.WriteLine((register ? "Registriert: " : "Entfernt: ") + progId + " " + clsid);
            }
        }

        /// <summary>The add-ins that Office would load for a host: LoadBehavior 3 under its Addins key.</summary>
        public static IEnumerable<ADXAddinModule> Registered(string kind)
        {
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                RegistryKey addins = root.OpenSubKey(ADXAddinModule.AddinsKey(appNames[kind]));
                foreach (string progId in addins?.GetSubKeyNames() ?? new string[0])
                {
                    // Only a LoadBehavior stored as the number 3 loads; other values Office acts
                    // on, such as 9 for loading on demand, are skipped here.
                    if (!Equals(addins.OpenSubKey(progId).GetValue("LoadBehavior"), 3))
                        continue;
                    string clsid = (string)Registry.ClassesRoot.OpenSubKey(progId + @"\CLSID")?.GetValue("");
                    RegistryKey server = clsid == null ? null : Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32");
                    if (server == null)
                        continue;
                    Assembly assembly = Assembly.LoadFrom(new Uri((string)server.GetValue("CodeBase")).LocalPath);
                    // The module is built by reflection from the CodeBase path and Class name, not
                    // through COM activation of the CLSID as Office does.
                    yield return (ADXAddinModule)assembly.CreateInstance((string)server.GetValue("Class"));
                }
            }
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 2 && (args[0] == "register" || args[0] == "unregister"))
            {
                Register(args[1], args[0] == "register");
                return 0;
            }
            if (args.Length == 0 || !appNames.ContainsKey(args[0]))
            {
                Console.Error.WriteLine("Aufruf: office register|unregister <renraVo.dll> | office word|excel|powerpoint|outlook [profil]");
                return 1;
            }
            var host = new Host(args[0], args.Length > 1 ? args[1] : "Outlook", Console.In, Console.Out);
            foreach (ADXAddinModule module in Registered(args[0]))
            {
                host.Load(module);
                Console.WriteLine(appNames[args[0]] + ": Add-in geladen: " + module.AddinName);
            }
            host.Run();
            return 0;
        }
    }
}
