/*
 * Runs xUnit tests that drive an Outlook host through scripted steps passed to Run, then check the
 * returned output text, the archived contents and the classification files. Each test starts a
 * session with item-creating steps such as "mail", "document", "meeting" or "compose", then
 * selects or opens items and clicks numbered controls. Archive ids are numbered on from earlier
 * Run calls in the same test. Classification reads the per-document result file written under the
 * spool's archive folder.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using OfficeStandIn;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace renraVo.Tests
{
    public class OutlookTests : OfficeTest
    {
        /// <summary>
        /// Reads Spool/archive/&lt;docId&gt;/classification and trims it, or returns null when the
        /// file is absent; the tests use that null to show that no classification ran for a
        /// document.
        /// </summary>
        private string Classification(int docId)
        {
            string file = Path.Combine(Spool, "archive", docId.ToString(), "classification");
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        [Fact]
        public void TheExplorerBarIsLeftOutAndTempFilesGoAtShutdown()
        {
            // The .msg count is taken before the run so that the check after it compares with the
            // same baseline instead of zero, which allows for unrelated .msg files already in the
            // temp folder.
            int before = Directory.GetFiles(Path.GetTempPath(), "*.msg").Length;
            string output = Run("outlook", "mail Rechnung", "controls", "select 1", "click 1");
            Assert.DoesNotContain("Symbolleiste evtaLor", output);
            // Splitting on '\r' keeps only the first line of the archived text, the file name
            // followed by the subject.
            Assert.Equal("Rechnung.msg:Betreff: Rechnung", Archived(1).Split('\r')[0]);
            Assert.Equal(before, Directory.GetFiles(Path.GetTempPath(), "*.msg").Length);
        }

        [Fact]
        public void AnOpenedItemIsArchivedFromTheRibbonAndTheCommandBar()
        {
            // The opened item is archived twice, through control 1 and then control 5, so ids 1
            // and 2 both hold the same message.
            string output = Run("outlook", "mail Rechnung", "open 1", "controls", "click 1", "click 5");
            Assert.Contains("5: Symbolleiste evtaLorOutlook > evtaLor > Archivieren...", output);
            Assert.StartsWith("Rechnung.msg:", Archived(1));
            Assert.StartsWith("Rechnung.msg:", Archived(2));
        }

        [Fact]
        public void ANewMailIsArchivedAndSentButNotWithoutRecipients()
        {
            // The first compose has no recipient, so clicking control 1 shows the recipient
            // message, "OK" dismisses it and "close" ends that compose; only the second compose,
            // which has a recipient, reaches the archive.
            string output = Run("outlook", "compose Angebot", "click 1", "OK", "close", "compose Angebot kunde@example.org", "controls", "click 3");
            Assert.Contains("Sie müssen in die Felder An, Cc oder Bcc mindestens einen Namen", output);
            Assert.Contains("3: Symbolleiste evtaLorOutlook > evtaLor > Senden und archivieren...", output);
            Assert.Equal(1, ArchivedCount);
            Assert.Contains("Outlook: Mail gesendet: \"Angebot\" an kunde@example.org", output);
        }

        [Fact]
        public void TheOnlyAttachmentIsArchivedDirectly()
        {
            string pdf = MakeFile("a.pdf", "PDF");
            // With one attachment, clicking control 2 on the open mail archives it without a
            // dialog; on the opened meeting item the attachment control is disabled, so that click
            // adds nothing and the count stays at 1.
            string output = Run("outlook", "mail Rechnung " + pdf, "meeting Termin", "open 1", "click 2", "open 2", "controls", "click 2");
            Assert.Equal("a.pdf:PDF", Archived(1));
            Assert.Contains("Anhang archivieren (deaktiviert)", output);
            Assert.Equal(1, ArchivedCount);
        }

        [Fact]
        public void SeveralAttachmentsOpenTheDialogForTheCheckedOnes()
        {
            string a = MakeFile("a.pdf", "A"), b = MakeFile("b.pdf", "B"), c = MakeFile("c.pdf", "C");
            // "Ok" with the dialog's initial checks archives only a.pdf as id 1, and the second
            // dialog is cancelled, so nothing more is archived; without Massenklassifizierung no
            // classification file exists.
            string output = Run("outlook", "mail Angebot " + a + " " + b + " " + c, "open 1", "click 2", "Ok", "click 2", "toggle a.pdf", "Abbrechen");
            Assert.Contains("Dialog \"Anhänge archivieren\"", output);
            Assert.Equal("a.pdf:A", Archived(1));
            Assert.Equal(1, ArchivedCount);
            Assert.Null(Classification(1));

            // The second run continues at id 2; both ids archived from the dialog receive the same
            // classification text listing them together.
            output = Run("outlook", "mail Angebot " + a + " " + b + " " + c, "open 1", "click 2", "toggle c.pdf", "toggle Massenklassifizierung", "Ok");
            Assert.StartsWith("c.pdf:C|", Archived(3));
            Assert.Equal("Massenklassifizierung: IDs 2;3; Profil Outlook", Classification(2));
            Assert.Equal(Classification(2), Classification(3));

            // A document item archived on its own classifies the checked attachments as well.
            Run("outlook", "document " + a + " " + b, "select 1", "click 1", "toggle b.pdf", "toggle Massenklassifizierung", "Ok");
            Assert.Equal("Massenklassifizierung: IDs 4;5; Profil Outlook", Classification(5));
        }

        [Fact]
        public void TheExplorerArchivesEachSelectedItemByItsType()
        {
            string pdf = MakeFile("a.pdf", "PDF");
            // The action adds a plain object to the selection, which is not an Outlook item; with
            // a count of 4, neither it nor the fifth, empty document item yields an archive.
            string output = Run("outlook", "mail Rechnung", "document " + pdf, "meeting Termin", "report Bericht", "document", "select 1 2 3 4 5",
                (Action<Host>)(h => ((Outlook._Application)h.Application).Explorer.Selection.Items.Add(new object())), "click 1", "OK");
            Assert.StartsWith("Rechnung.msg:", Archived(1));
            Assert.Equal("a.pdf:PDF", Archived(2));
            Assert.StartsWith("Termin.msg:", Archived(3));
            Assert.StartsWith("Bericht.msg:", Archived(4));
            Assert.Equal(4, ArchivedCount);
            Assert.Contains("Dieser E-Mail Typ kann nicht verarbeitet werden!", output);
        }

        [Fact]
        public void MassClassificationRunsPrintcomworkerOnceWithAllIds()
        {
            string output = Run("outlook", "mail Rechnung", "mail Angebot", "select 1 2", "controls", "click 2");
            Assert.Contains("2: Menüband evtaLor > evtaLor > Archivieren (Massenkl.)", output);
            Assert.Equal("Massenklassifizierung: IDs 1;2; Profil Outlook", Classification(1));
            Assert.Equal(Classification(1), Classification(2));
        }

        [Fact]
        public void TheProfileIsPassedAsOneQuotedArgument()
        {
            // The profile holds a quote and a trailing backslash, yet the classification expects
            // just "Profil" after "Profil ".
            RunWithProfile("outlook", "Pro\"fil\\", "mail Rechnung", "mail Angebot", "select 1 2", "click 2");
            Assert.Equal("Massenklassifizierung: IDs 1;2; Profil Profil", Classification(1));
        }

        [Fact]
        public void MassButtonsFollowTheNumberOfSelectedItems()
        {
            string output = Run("outlook", "mail A", "mail B", "select", "controls", "select 1", "controls", "select 1 2", "controls");
            // Splitting on the first ribbon entry gives parts[1], parts[2] and parts[3] for zero,
            // one and two selected items; only two items enable both buttons.
            string[] parts = output.Split(new[] { "1: Menüband" }, StringSplitOptions.None);
            Assert.Contains("Archivieren (deaktiviert)", parts[1]);
            Assert.Contains("Massenkl.) (deaktiviert)", parts[1]);
            Assert.DoesNotContain("Archivieren (deaktiviert)", parts[2]);
            Assert.Contains("Massenkl.) (deaktiviert)", parts[2]);
            Assert.DoesNotContain("deaktiviert", parts[3]);
        }

        [Fact]
        public void WithoutThePrinterMailsAndAttachmentsAreNotArchived()
        {
            string pdf = MakeFile("a.pdf", "PDF");
            RemovePrinter();
            string output = Run("outlook", "mail Rechnung " + pdf, "open 1", "click 1", "OK", "click 2", "OK");
            Assert.Contains("Die Nachricht: Rechnung.msg wurde nicht archiviert!", output);
            Assert.Contains("Der Anhang: a.pdf wurde nicht archiviert!", output);
            Assert.Equal(0, ArchivedCount);
        }

        [Fact]
        public void WithoutTheInstallPathTheClassificationStops()
        {
            const string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\calvotec gmbh\evtaLor Printer";
            // The install path is saved before the parent key tree is deleted so the finally block
            // can write it back.
            object installPath = Registry.GetValue(key, "InstallPath", null);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\calvotec gmbh");
            try
            {
                string output = Run("outlook", "mail Rechnung", "mail Angebot", "select 1 2", "click 2", "OK");
                Assert.Contains("Der Installationspfad des evtaLor Druckers konnte nicht gefunden werden!", output);
                Assert.Null(Classification(1));
            }
            finally
            {
                // The restore runs in finally so that later tests still find the install path even
                // when an assertion fails; SetValue recreates the deleted keys.
                Registry.SetValue(key, "InstallPath", installPath);
            }
        }
    }
}
