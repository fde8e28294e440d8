using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using OfficeStandIn;
using Xunit;

namespace renraVo.Tests
{
    /// <summary>Each test gets its own spool folder with the evtaLor Printer installed by
    /// printcomworker, and drives the add-in through the host example with typed commands.</summary>
    public abstract class OfficeTest : IDisposable
    {
        protected static readonly string Root = Path.Combine(Path.GetTempPath(), "renraVoTests");
        protected readonly string Dir, Spool;

        static OfficeTest()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
        }

        protected OfficeTest()
        {
            Dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Spool = Path.Combine(Dir, "spool");
            Directory.CreateDirectory(Spool);
            Environment.SetEnvironmentVariable("EVTALOR_SPOOL", Spool);
            using (Process p = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printcomworker.exe"), "-install") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
        }

        public void Dispose() { Directory.Delete(Dir, true); }

        protected string MakeFile(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The .info file that links a document to its archive entry.</summary>
        protected void MakeInfo(string document, string docId)
        {
            File.WriteAllText(document + ".info", Convert.ToBase64String(Encoding.UTF8.GetBytes("evtaLor\uFEFF" + docId + "\uFEFFArchiv")));
        }

        protected void RemovePrinter() { Directory.Delete(Path.Combine(Spool, "evtaLor Printer"), true); }

        /// <summary>What the printer archived under an ID: file name and content.</summary>
        protected string Archived(int docId)
        {
            string dir = Path.Combine(Spool, "archive", docId.ToString());
            if (!Directory.Exists(dir))
                return null;
            return string.Join("|", Directory.GetFiles(dir).OrderBy(f => f).Select(f => Path.GetFileName(f) + ":" + File.ReadAllText(f).Trim()));
        }

        protected int ArchivedCount { get { string a = Path.Combine(Spool, "archive"); return Directory.Exists(a) ? Directory.GetDirectories(a).Length : 0; } }

        protected string Run(string kind, params object[] steps) { return RunWithProfile(kind, "Outlook", steps); }

        /// <summary>Starts the host with the add-in and types the steps: a string is a line, an
        /// Action&lt;Host&gt; runs when the host reads up to it.</summary>
        protected string RunWithProfile(string kind, string profile, params object[] steps)
        {
            var output = new StringWriter();
            var script = new Script(steps);
            script.Host = new Host(kind, profile, script, output);
            script.Host.Load(new AddinModule());
            script.Host.Run();
            return output.ToString();
        }

        private class Script : TextReader
        {
            private readonly Queue<object> steps;
            public Host Host;

            public Script(object[] steps) { this.steps = new Queue<object>(steps); }

            public override string ReadLine()
            {
                while (steps.Count > 0)
                {
                    object step = steps.Dequeue();
                    if (step is string)
                        return (string)step;
                    ((Action<Host>)step)(Host);
                }
                return null;
            }
        }
    }
}
