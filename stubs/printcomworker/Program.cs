// Stand-in for printcomworker.exe of the evtaLor Printer. `-ids "1;2;" [-profile "name"]` records
// the mass classification (the profile and all IDs) in each archived ID's folder and prints it;
// `-install` installs the evtaLor Printer: its queue and the registry value InstallPath = this folder.
using System;
using System.IO;
using Microsoft.Win32;

static class Program
{
    // The spool folder of the spooler stand-in (stubs/Printing.cs).
    static readonly string spool = Environment.GetEnvironmentVariable("EVTALOR_SPOOL") ?? Path.Combine(Path.GetTempPath(), "evtaLorSpool");

    static int Main(string[] args)
    {
        if (Array.IndexOf(args, "-install") >= 0)
        {
            Directory.CreateDirectory(Path.Combine(spool, "evtaLor Printer"));
            string folder = Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location));
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\calvotec gmbh\evtaLor Printer", "InstallPath", folder);
            Console.WriteLine("evtaLor Printer installiert: " + folder);
            return 0;
        }
        int i = Array.IndexOf(args, "-ids");
        if (i < 0 || i + 1 >= args.Length)
        {
            Console.Error.WriteLine("Aufruf: printcomworker -ids \"1;2;\" [-profile \"name\"] | -install");
            return 1;
        }
        int p = Array.IndexOf(args, "-profile");
        string profile = p >= 0 && p + 1 < args.Length ? args[p + 1] : "";
        string record = "Massenklassifizierung: IDs " + args[i + 1] + " Profil " + profile;
        foreach (string id in args[i + 1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string folder = Path.Combine(spool, "archive", id);
            if (!Directory.Exists(folder))
            {
                Console.Error.WriteLine("Unbekannte ID " + id);
                return 2;
            }
            File.AppendAllText(Path.Combine(folder, "classification"), record + Environment.NewLine);
        }
        Console.WriteLine(record);
        return 0;
    }
}
