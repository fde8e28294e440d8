using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using OfficeStandIn;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace renraVo.Tests
{
    public class DocumentTests : OfficeTest
    {
        [Fact]
        public void RegisteringWritesTheLoadEntriesThatTheHostsFollow()
        {
            // The add-in assembly itself is registered. The registry writes land in the file store
            // that OfficeTest's static constructor names through MONO_REGISTRY_PATH.
            string dll = typeof(AddinModule).Assembly.Location;
            Host.Register(dll, true);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\Excel\Addins\renraVo.AddinModule"))
            {
                Assert.Equal(3, key.GetValue("LoadBehavior"));
                Assert.Equal("renraVo", key.GetValue("FriendlyName"));
            }
            Assert.IsType<AddinModule>(Host.Registered("outlook").Single());

            // Unregistering is checked on Word's key and list, so after registration with true
            // both Excel and Outlook see the add-in, and after false Word no longer does.
            Host.Register(dll, false);
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\Word\Addins\renraVo.AddinModule"));
            Assert.Empty(Host.Registered("word"));
        }

        [Fact]
        public void ExcelSetsTheThreadCultureUntilShutdown()
        {
            string before = Thread.CurrentThread.CurrentCulture.Name;
            // The host reads only "quit", so Run returns right after loading.
            var host = new Host("excel", null, new StringReader("quit"), new StringWriter());
            ((Excel._Application)host.Application).LanguageSettings.UILanguage = 1036;
            // The UI language has to be set before Load; 1036 is the locale ID of French (France),
            // hence the fr-FR check.
            host.Load(new AddinModule());
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);
            host.Run();
            Assert.Equal(before, Thread.CurrentThread.CurrentCulture.Name);
        }

        [Fact]
        public void WordArchivesTheActiveDocumentFromEachControl()
        {
            string doc = MakeFile("brief.docx", "Sehr geehrte Damen und Herren");
            // The props step between the clicks shows the ID that the first archive stored. Clicks
            // 2 and 3 archive again, so entry 3 has to exist.
            string output = Run("word", "open " + doc, "controls", "click 1", "props", "click 2", "click 3", "close");
            Assert.Contains("1: Menüband evtaLor > evtaLor > Archivieren", output);
            Assert.Contains("2: Datei-Menü > evtaLor > Archivieren...", output);
            Assert.Contains("3: Symbolleiste Menu Bar > evtaLor > Archivieren...", output);
            Assert.Equal("brief.docx:Sehr geehrte Damen und Herren", Archived(1));
            Assert.Contains("evtaLorDocId = 1", output);
            Assert.NotNull(Archived(3));
            Assert.DoesNotContain("verworfen", output);
        }

        [Fact]
        public void ExcelArchivesTheWorkbookButRefusesAnEmbeddedOne()
        {
            string book = MakeFile("zahlen.xlsx", "1;2;3");
            // OK answers the refusal message for the embedded workbook. An archive count of 1
            // proves the second click stored nothing.
            string output = Run("excel", "open " + book, "click 3", "props", "new embedded", "click 3", "OK");
            Assert.Equal("zahlen.xlsx:1;2;3", Archived(1));
            Assert.Contains("evtaLorDocId = 1", output);
            Assert.Contains("Excel ist in ein anderes Programm eingebettet", output);
            Assert.Equal(1, ArchivedCount);
        }

        [Fact]
        public void PowerPointArchivesTheActivePresentation()
        {
            // Type appends a line break and Archived trims it, so the stored text reads exactly
            // "Folie 1".
            string output = Run("powerpoint", "new", "type Folie 1", "click 1", "props");
            Assert.Equal("Präsentation1:Folie 1", Archived(1));
            Assert.Contains("evtaLorDocId = 1", output);
        }

        [Fact]
        public void OpeningADocumentWithAnInfoFileLinksItToItsArchiveEntry()
        {
            string doc = MakeFile("vertrag.docx", "Vertrag");
            // The info file is Base64 of the ID between the markers MakeInfo uses.
            MakeInfo(doc, "42");
            // The info file is not held open, so it can be written again while the document is.
            Assert.Contains("evtaLorDocId = 42", Run("word", "open " + doc, "props", (Action<Host>)(h => MakeInfo(doc, "43"))));
            string slides = MakeFile("vortrag.pptx", "Folien");
            MakeInfo(slides, "7");
            Assert.Contains("evtaLorDocId = 7", Run("powerpoint", "open " + slides, "props"));
        }

        [Fact]
        public void ActivatingAWorkbookWhoseInfoFileIsGoneRemovesTheId()
        {
            string first = MakeFile("a.xlsx", "a"), second = MakeFile("b.xlsx", "b");
            MakeInfo(first, "5");
            // Closing b.xlsx makes a.xlsx active again after its info file was deleted. Only the
            // first props may still print ID 5.
            string output = Run("excel", "open " + first, "props", (Action<Host>)(h => File.Delete(first + ".info")), "open " + second, "close", "props");
            Assert.Equal(1, output.Split('\n').Count(l => l.StartsWith("evtaLorDocId = 5")));
        }

        [Fact]
        public void SavingAnArchivedDocumentArchivesItAndAnyOtherIsWritten()
        {
            string archived = MakeFile("alt.docx", "alt"), plain = MakeFile("neu.docx", "neu");
            MakeInfo(archived, "9");
            string output = Run("word", "open " + archived, "type mehr", "save", "open " + plain, "type mehr", "save");
            Assert.Equal("alt.docx:altmehr", Archived(1));
            // The archived document is stored as altmehr while its own file keeps "alt", so saving
            // it archives instead of writing. The plain document is written to disk.
            Assert.Equal("alt", File.ReadAllText(archived));
            Assert.Contains("Word: gespeichert: " + plain, output);
            Assert.Equal(1, ArchivedCount);

            string book = MakeFile("buch.xlsx", "x");
            Assert.Contains("Excel: gespeichert: " + book, Run("excel", "open " + book, "type y", "save"));
            string slides = MakeFile("folien.pptx", "f");
            MakeInfo(slides, "3");
            Run("powerpoint", "open " + slides, "type g", "save");
            // Only the PowerPoint file with an info file adds an archive entry. The Excel book
            // without one is just written.
            Assert.Equal(2, ArchivedCount);
            Assert.Equal("f", File.ReadAllText(slides));
        }

        [Fact]
        public void ClosingAnUnsavedArchivedDocumentAsksAndYesArchivesIt()
        {
            string doc = MakeFile("akte.docx", "Akte");
            MakeInfo(doc, "4");
            string output = Run("word", "open " + doc, "type neu", "close", "Yes");
            Assert.Contains("Dokument in evtaLor speichern?", output);
            Assert.NotNull(Archived(1));
            Assert.DoesNotContain("verworfen", output);
        }

        [Fact]
        public void AJobEndingWithoutAnIdLeavesTheDocumentUnsavedAndTheCloseAsksAgainUntilNo()
        {
            string doc = MakeFile("akte.docx", "Akte"), plain = MakeFile("notiz.docx", "Notiz");
            MakeInfo(doc, "4");
            // A plain file named archive makes Spooler.Archive fail to create its folder. The
            // device thread catches this and ends every job with an empty ID.
            File.WriteAllText(Path.Combine(Spool, "archive"), "blockiert");
            // The plain document's click 1 fails first. Then the archived document's close asks
            // twice: Yes fails and asks again, No closes it.
            string output = Run("word", "open " + plain, "click 1", "close", "open " + doc, "type neu", "close", "Yes", "No", "props");
            Assert.Contains("Word: Änderungen verworfen.", output.Split(new[] { "geschlossen" }, 2, StringSplitOptions.None)[0]);
            Assert.Equal(2, output.Split('\n').Count(l => l.Contains("Dokument in evtaLor speichern?")));
            Assert.Contains("Word: geschlossen: " + doc, output);
            // Exactly one discard message appears, and it comes before the first close line.
            Assert.Equal(1, output.Split(new[] { "verworfen" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ButtonsFollowTheDocumentsThatAreOpen()
        {
            string doc = MakeFile("d.docx", "d");
            string output = Run("word", "open " + doc, "controls", "close", "controls");
            Assert.Contains("1: Menüband evtaLor > evtaLor > Archivieren" + Environment.NewLine, output);
            Assert.Contains("Archivieren (deaktiviert)", output);
            Assert.Contains("Archivieren (deaktiviert)", Run("excel", "new", "close", "controls"));
            Assert.Contains("Archivieren (deaktiviert)", Run("powerpoint", "new", "close", "controls"));
        }

        [Fact]
        public void WithoutTheEvtaLorPrinterNothingIsArchived()
        {
            // Without the queue folder, IsInstalled is false, so no print job can be created.
            RemovePrinter();
            string output = Run("word", "new", "click 1", "OK");
            Assert.Contains("Der evtaLor Drucker konnte nicht gefunden werden!", output);
            Assert.Equal(0, ArchivedCount);
        }
    }
}
