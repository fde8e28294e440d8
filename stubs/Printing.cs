// Stand-in for the Windows print spooler, System.Printing and the evtaLor Printer device. The
// spool folder ($EVTALOR_SPOOL, default <temp>/evtaLorSpool) holds `default` (the default
// printer), `jobs` (the last job number), a folder per installed queue with job <n> (the printed
// bytes) and <n>.done (printed), and archive/<docId>/ for what the evtaLor Printer archived.
// stubs/printtolib.c reads and writes the same folder.
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;

namespace OfficeStandIn
{
    public static class Spooler
    {
        public const string EvtaLorPrinter = "evtaLor Printer";
        private static readonly object jobLock = new object();

        public static string Root
        {
            get { return Environment.GetEnvironmentVariable("EVTALOR_SPOOL") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evtaLorSpool"); }
        }

        public static string ArchiveFolder { get { return System.IO.Path.Combine(Root, "archive"); } }

        public static string DefaultPrinter
        {
            get
            {
                string file = System.IO.Path.Combine(Root, "default");
                return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
            }
        }

        public static bool IsInstalled(string queue) { return queue != null && Directory.Exists(System.IO.Path.Combine(Root, queue)); }

        /// <summary>Takes the next job number for a queue.</summary>
        public static int CreateJob(string queue)
        {
            if (!IsInstalled(queue))
                throw new InvalidOperationException("Der Drucker " + queue + " ist nicht installiert.");
            lock (jobLock)
            {
                string counter = System.IO.Path.Combine(Root, "jobs");
                int job = (File.Exists(counter) ? int.Parse(File.ReadAllText(counter)) : 0) + 1;
                File.WriteAllText(counter, job.ToString());
                return job;
            }
        }

        /// <summary>Spools the job's bytes; the evtaLor Printer archives them, any other printer just prints.</summary>
        public static void Submit(string queue, int job, string name, byte[] data)
        {
            string file = System.IO.Path.Combine(Root, queue, job.ToString());
            File.WriteAllBytes(file, data);
            if (queue == EvtaLorPrinter)
                new Thread(() => Device(file, job, name, data)) { IsBackground = true }.Start();
            else
                File.WriteAllText(file + ".done", "");
        }

        public static int Print(string queue, string name, byte[] data)
        {
            int job = CreateJob(queue);
            Submit(queue, job, name, data);
            return job;
        }

        /// <summary>The evtaLor Printer: archives the job, sends the new ID to the pipe of the job
        /// and waits for "OK"; when archiving fails, or with no pipe server after a few seconds,
        /// the job ends without an ID.</summary>
        private static void Device(string file, int job, string name, byte[] data)
        {
            string docId = "";
            try
            {
                docId = Archive(name, data);
                using (var pipe = new NamedPipeClientStream(".", "evtaLorPrinterPipe" + job, PipeDirection.InOut))
                {
                    pipe.Connect(5000);
                    byte[] id = Encoding.ASCII.GetBytes(docId);
                    pipe.Write(id, 0, id.Length);
                    pipe.Read(new byte[2], 0, 2);
                }
            }
            catch (Exception) { }
            File.WriteAllText(file + ".done", docId);
        }

        /// <summary>Keeps the bytes under the job's name in the folder of the next document ID.</summary>
        public static string Archive(string name, byte[] data)
        {
            lock (jobLock)
            {
                Directory.CreateDirectory(ArchiveFolder);
                int id = Directory.GetDirectories(ArchiveFolder).Select(d => int.Parse(System.IO.Path.GetFileName(d))).DefaultIfEmpty(0).Max() + 1;
                string dir = Directory.CreateDirectory(System.IO.Path.Combine(ArchiveFolder, id.ToString())).FullName;
                File.WriteAllBytes(System.IO.Path.Combine(dir, System.IO.Path.GetFileName(name)), data);
                return id.ToString();
            }
        }
    }
}

namespace System.Printing
{
    public class LocalPrintServer : IDisposable
    {
        public void Dispose() { }
    }

    public class PrintQueue : IDisposable
    {
        private readonly string name;

        /// <summary>Throws for a queue that is not installed.</summary>
        public PrintQueue(LocalPrintServer server, string printQueueName)
        {
            if (!OfficeStandIn.Spooler.IsInstalled(printQueueName))
                throw new PrintQueueException("Die Druckerwarteschlange " + printQueueName + " wurde nicht gefunden.");
            name = printQueueName;
        }

        public PrintSystemJobInfo AddJob(string jobName) { return new PrintSystemJobInfo(name, jobName); }

        public void Dispose() { }
    }

    public class PrintQueueException : Exception
    {
        public PrintQueueException(string message) : base(message) { }
    }

    public class PrintSystemJobInfo
    {
        internal PrintSystemJobInfo(string queue, string name)
        {
            JobIdentifier = OfficeStandIn.Spooler.CreateJob(queue);
            JobStream = new JobStream(queue, JobIdentifier, name);
        }

        public int JobIdentifier { get; private set; }
        public Stream JobStream { get; private set; }
    }

    /// <summary>The job is spooled when its stream is closed.</summary>
    internal class JobStream : MemoryStream
    {
        private readonly string queue, name;
        private readonly int job;
        private bool submitted;

        public JobStream(string queue, int job, string name) { this.queue = queue; this.job = job; this.name = name; }

        protected override void Dispose(bool disposing)
        {
            if (!submitted)
            {
                submitted = true;
                OfficeStandIn.Spooler.Submit(queue, job, name, ToArray());
            }
            base.Dispose(disposing);
        }
    }
}
