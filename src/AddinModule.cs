using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System.Printing;
using System.IO.Pipes;

namespace renraVo
{
    [System.Runtime.InteropServices.ProgId("renraVo.AddinModule")]
    [System.Runtime.InteropServices.Guid("B8D6645B-8138-415D-9DDF-649724E345DE")]
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        /// <summary>
        /// Stores paths to temporary files created by the add-in.
        /// </summary>
        private System.Collections.Generic.List<string> tmpFileList;

        /// <summary>
        /// Stores the DocIds that need to be classified.
        /// </summary>
        private System.Collections.Generic.List<string> docIdList;

        /// <summary>
        /// Stores the current profile.
        /// </summary>
        private string currentProfile = null;

        private NamedPipeServerStream pipeServer = null;

        private CultureInfo oldculture;
        private CultureInfo newculture;

        private bool saveIsRunning;

        #region MASS ARCHIV
    
        /// <summary>
        /// Archives selected emails and not selected emails depending on the current level of selection.
        /// </summary>
        private void ecoDMSOLExplorerArchivierenButton_Click(object sender)
        {
            // Selection is 1-based in Outlook, so the loop runs from 1 to Count.
            Explorer explorer = OutlookApp().ActiveExplorer();
            if (explorer.Selection.Count > 0)
            {
                // Reset the current profile before archiving.
                currentProfile = null;
                // Reset the list of collected DocIds.
                docIdList.Clear();

                // Archive all elements as single elements.
                for (int i = 1; i <= explorer.Selection.Count; i++) {
                    // Each item is tried as a mail, a document, a meeting and then a report. The
                    // first type that matches is archived; any other type is reported as
                    // unsupported.
                    MailItem mailItem = explorer.Selection[i] as MailItem;
                    if (mailItem != null) {
                        this.doArchiveMail(mailItem, false, false);
                        continue;
                    }

                    DocumentItem documentItem = explorer.Selection[i] as DocumentItem;
                    if (documentItem != null)
                    {
                        // Document items have no mail body to archive, so only their attachments
                        // are archived.
                        this.anhangArchivieren_Attachments(documentItem.Attachments, false, true);
                        continue;
                    }

                    MeetingItem meetingItem = explorer.Selection[i] as MeetingItem;
                    if (meetingItem != null)
                    {
                        this.doArchiveMail(meetingItem, false, false);
                        continue;
                    }

                    ReportItem reportItem = explorer.Selection[i] as ReportItem;
                    if (reportItem != null)
                    {
                        this.doArchiveMail(reportItem, false, false);
                        continue;
                    }

                    MessageBox.Show("Dieser E-Mail Typ kann nicht verarbeitet werden!");
                }
            }
        }

        /// <summary>
        /// Archives selected emails and not selected emails depending on the current level of selection. Each subitem of a selection will be classified together if possible.
        /// </summary>
        private void evtaLorOlExplorerMassClassify_Click(object sender)
        {
            Explorer explorer = OutlookApp().ActiveExplorer();
            if (explorer.Selection.Count > 0)
            {
                // Reset the current profile before archiving.
                currentProfile = null;
                // Reset the list of collected DocIds.
                docIdList.Clear();

                // Archive all elements and checks for a mass archive or single archive.
                for (int i = 1; i <= explorer.Selection.Count; i++)
                {
                    // The profile and the ID list were reset above, so the IDs from this selection
                    // are classified together.
                    MailItem mailItem = explorer.Selection[i] as MailItem;
                    if (mailItem != null)
                    {
                        this.doArchiveMail(mailItem, false, true);
                        continue;
                    }

                    DocumentItem documentItem = explorer.Selection[i] as DocumentItem;
                    if (documentItem != null)
                    {
                        // Attachments of document items collect their IDs into the shared list,
                        // which the single mass classification below then processes.
                        this.anhangArchivieren_Attachments(documentItem.Attachments, true, true);
                        continue;
                    }

                    MeetingItem meetingItem = explorer.Selection[i] as MeetingItem;
                    if (meetingItem != null)
                    {
                        this.doArchiveMail(meetingItem, true, true);
                        continue;
                    }

                    ReportItem reportItem = explorer.Selection[i] as ReportItem;
                    if (reportItem != null)
                    {
                        this.doArchiveMail(reportItem, true, true);
                        continue;
                    }
                }

                // Call the mass classification now.
                this.doMassClassify();
            }
        }
    

        /// <summary>
        /// Actions triggered when the Selection in the Explorer changes.
        /// </summary>
        private void adxOutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            try
            {
                Explorer changedExplorer = explorer as Explorer;
                if (changedExplorer != null) {
                    // Mass classification is only offered for two or more selected items. A single
                    // item can only be archived on its own.
                    if (changedExplorer.Selection.Count == 0)
                    {
                        ecoDMSOLExplorerArchivierenButton.Enabled = false;
                        evtaLorOlExplorerMassClassify.Enabled = false;
                        adxRibbonButtonOLArchivieren.Enabled = false;
                        adxRibbonButtonOLMassClassify.Enabled = false;
                    }
                    else if (changedExplorer.Selection.Count == 1)
                    {
                        ecoDMSOLExplorerArchivierenButton.Enabled = true;
                        evtaLorOlExplorerMassClassify.Enabled = false;
                        adxRibbonButtonOLArchivieren.Enabled = true;
                        adxRibbonButtonOLMassClassify.Enabled = false;
                    }
                    else {
                        adxRibbonButtonOLArchivieren.Enabled = true;
                        adxRibbonButtonOLMassClassify.Enabled = true;
                        ecoDMSOLExplorerArchivierenButton.Enabled = true;
                        evtaLorOlExplorerMassClassify.Enabled = true;
                    }
                }
            }
            catch (System.Exception) {
                // If the selection cannot be read, all buttons are disabled. Otherwise a click
                // could act on an unreadable selection.
                ecoDMSOLExplorerArchivierenButton.Enabled = false;
                evtaLorOlExplorerMassClassify.Enabled = false;
                adxRibbonButtonOLArchivieren.Enabled = false;
                adxRibbonButtonOLMassClassify.Enabled = false;
            }
        }

        /// <summary>
        /// Calls the evtaLorOlExplorerMassClassify_Click which performs the action.
        /// </summary>
        private void adxRibbonButtonOLMassClassify_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            this.evtaLorOlExplorerMassClassify_Click(sender);
        }

        /// <summary>
        /// Calls the ecoDMSOLExplorerArchivierenButton_Click which performs the action.
        /// </summary>
        private void adxRibbonButtonOLArchivieren_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            this.ecoDMSOLExplorerArchivierenButton_Click(sender);
        }
    
        #endregion

        /// <summary>
        /// Overwrite the default ctrl+s behaviour for excel.
        /// </summary>
        private void evtaLorExcelSaveKey_Action(object sender)
        {
            if (this.isHandledByEvtaLor()) {
                this.SaveToEvtaLor();
            }
            else {
                // For documents without an archive ID, the built-in control with ID 3 is run, so
                // Ctrl+S keeps its normal behaviour.
                ExcelApp().CommandBars.FindControl(MsoControlType.msoControlButton, "3", System.Type.Missing, System.Type.Missing).Execute();
            }
        }

        /// <summary>
        /// Checks if a presentation is open and enables or disables the ribbon+menu entries.
        /// </summary>
        private void adxPowerPointEvents_CheckPresentation(object sender, object hostObj)
        {
            // NewPresentation fires for every new presentation, but the check uses the
            // presentation count, so it also works when none remain.
            if (PowerPointApp().Presentations.Count > 0) {
                evtaLorRibbonArchivieren.Enabled = true;
                evtaLorRibbonCmdFileSave.Enabled = true;
            }
            else {
                evtaLorRibbonArchivieren.Enabled = false;
                evtaLorRibbonCmdFileSave.Enabled = false;
            }
        }

        /// <summary>
        /// Disables ribbon+menu entries on the last presentation closed.
        /// </summary>
        private void adxPowerPointEvents_PresentationCloseFinal(object sender, object hostObj)
        {
            evtaLorRibbonArchivieren.Enabled = false;
            evtaLorRibbonCmdFileSave.Enabled = false;
        }

        /// <summary>
        /// Enable ribbon+menu entries if a new workbook has been created.
        /// </summary>
        private void adxExcelEvents_NewWorkbook(object sender, object workbook)
        {
            evtaLorRibbonArchivieren.Enabled = true;
            evtaLorRibbonCmdFileSave.Enabled = true;
        }

        #region Functions

        private object OLLateBoundPropertyGetHelper(object targetObject, string propertyName)
        {
            return targetObject.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public, null, targetObject, null, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Mails without recipients are rejected before they are sent.
        /// </summary>
        private bool checkMailItem(MailItem item)
        {
            if (item.Recipients.Count == 0)
            {
                MessageBox.Show("Sie müssen in die Felder An, Cc oder Bcc mindestens einen Namen oder eine Verteilerliste eingeben.", "Anwenderfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Check was successful.
            return true;
        }

        private void doArchiveMail(bool sendMail)
        {
            Inspector inspector = this.OutlookApp().ActiveInspector();

            MailItem mailItem = inspector.CurrentItem as MailItem;
            if (mailItem != null)
            {
                this.doArchiveMail(mailItem, sendMail, false);
                return;
            }

            MeetingItem meetingItem = inspector.CurrentItem as MeetingItem;
            if (meetingItem != null) {
                this.doArchiveMail(meetingItem, false, false);
                return;
            }

            DocumentItem documentItem = inspector.CurrentItem as DocumentItem;
            if (documentItem != null) {
                this.anhangArchivieren_Attachments(documentItem.Attachments, false, true);
                return;
            }

            ReportItem reportItem = inspector.CurrentItem as ReportItem;
            if (reportItem != null) {
                this.doArchiveMail(reportItem, false, false);
            }
        }

        /// <summary>
        /// Archives a mail, meeting or report item. The item is saved as a .msg file in the temp
        /// folder and printed to the evtaLor Printer. A mail is sent after it has been archived.
        /// </summary>
        private void doArchiveMail(object item, bool sendMail, bool doMass)
        {
            // Sending applies to mails only, and a mail without recipients is not archived either.
            MailItem mailItem = item as MailItem;
            if (sendMail && mailItem != null && !this.checkMailItem(mailItem))
                return;

            string subject = this.OLLateBoundPropertyGetHelper(item, "Subject") as string;
            string name = (String.IsNullOrEmpty(subject) ? "Nachricht" : subject) + ".msg";
            // The file is kept in tmpFileList and deleted when the add-in unloads.
            string fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".msg");
            this.tmpFileList.Add(fileName);
            item.GetType().InvokeMember("SaveAs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public, null, item, new object[] { fileName, OlSaveAsType.olMSG }, CultureInfo.CurrentCulture);

            if (!this.doArchiveAttachment(fileName, name, doMass)) {
                MessageBox.Show("Die Nachricht: " + name + " wurde nicht archiviert!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (sendMail && mailItem != null)
                mailItem.Send();
        }

        public void WaitForConnectionCallBack(IAsyncResult result)
        {
        }
        /// <summary>
        /// These helpers act on the active document of the one Office host this module was loaded
        /// into.
        /// </summary>
        private void setUnsaved()
        {
            if (WordApp() != null)
            {
                WordApp().ActiveDocument.Saved = false;
            }
            else if (ExcelApp() != null)
            {
                ExcelApp().ActiveWorkbook.Saved = false;
            }
            else if (PowerPointApp() != null)
            {
                PowerPointApp().ActivePresentation.Saved = MsoTriState.msoFalse;
            }
        }

        private void setSaved()
        {
            if (WordApp() != null)
            {
                WordApp().ActiveDocument.Saved = true;
            }
            else if (ExcelApp() != null)
            {
                ExcelApp().ActiveWorkbook.Saved = true;
            }
            else if (PowerPointApp() != null)
            {
                PowerPointApp().ActivePresentation.Saved = MsoTriState.msoTrue;
            }
        }

        private void deleteDocId()
        {
            if (WordApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties properties = (Microsoft.Office.Core.DocumentProperties)WordApp().ActiveDocument.CustomDocumentProperties;
                deleteEvtaLorDocId(properties);
            }
            else if (ExcelApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties properties = (Microsoft.Office.Core.DocumentProperties)ExcelApp().ActiveWorkbook.CustomDocumentProperties;
                deleteEvtaLorDocId(properties);
            }
            else if (PowerPointApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties properties = (Microsoft.Office.Core.DocumentProperties)PowerPointApp().ActivePresentation.CustomDocumentProperties;
                deleteEvtaLorDocId(properties);
            }
        }

        private void setDocId(string docId)
        {
            if (WordApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties properties = (Microsoft.Office.Core.DocumentProperties)WordApp().ActiveDocument.CustomDocumentProperties;
                setEvtaLorDocId(docId, properties);
            }
            else if (ExcelApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties properties = (Microsoft.Office.Core.DocumentProperties)ExcelApp().ActiveWorkbook.CustomDocumentProperties;
                setEvtaLorDocId(docId, properties);
            }
            else if (PowerPointApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties properties = (Microsoft.Office.Core.DocumentProperties)PowerPointApp().ActivePresentation.CustomDocumentProperties;
                setEvtaLorDocId(docId, properties);
            }
        }

        private bool isHandledByEvtaLor(Microsoft.Office.Core.DocumentProperties props)
        {
            try
            {
                if (props == null)
                    return false;

                // Only the presence of the "evtaLorDocId" property counts. Reading its value just
                // makes sure it can be read as a string; any failure counts as not handled.
                if (props["evtaLorDocId"] == null)
                    return false;

                string docId = (string)props["evtaLorDocId"].Value;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private bool isHandledByEvtaLor()
        {
            if (WordApp() != null)
            {
                try
                {
                    Microsoft.Office.Core.DocumentProperties props = (Microsoft.Office.Core.DocumentProperties)WordApp().ActiveDocument.CustomDocumentProperties;
                    return isHandledByEvtaLor(props);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else if (ExcelApp() != null)
            {
                try
                {
                    Microsoft.Office.Core.DocumentProperties props = (Microsoft.Office.Core.DocumentProperties)ExcelApp().ActiveWorkbook.CustomDocumentProperties;
                    return isHandledByEvtaLor(props);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else if (PowerPointApp() != null)
            {
                try
                {
                    Microsoft.Office.Core.DocumentProperties props = (Microsoft.Office.Core.DocumentProperties)PowerPointApp().ActivePresentation.CustomDocumentProperties;
                    return isHandledByEvtaLor(props);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            return false;
        }

        private string getDocId()
        {
            if (WordApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties props = (Microsoft.Office.Core.DocumentProperties)WordApp().ActiveDocument.CustomDocumentProperties;
                return getEvtaLorDocId(props);
            }
            else if (ExcelApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties props = (Microsoft.Office.Core.DocumentProperties)ExcelApp().ActiveWorkbook.CustomDocumentProperties;
                return getEvtaLorDocId(props);
            }
            else if (PowerPointApp() != null)
            {
                Microsoft.Office.Core.DocumentProperties props = (Microsoft.Office.Core.DocumentProperties)PowerPointApp().ActivePresentation.CustomDocumentProperties;
                return getEvtaLorDocId(props);
            }
            // "-1" is returned when no Office host is active. getEvtaLorDocId returns the same
            // value when the property is missing.
            return "-1";
        }

        private string waitForDocId(uint jobid)
        {
            string docid;
            byte[] okbuffer = { 0x4F, 0x4B };
            AsyncCallback callback = new AsyncCallback(this.WaitForConnectionCallBack);

            // Each print job gets its own pipe named after its job id, so the printer side can
            // only reach the call that submitted that job. The pipe allows one instance, and
            // message mode keeps the ID in a single read.
            this.pipeServer = new NamedPipeServerStream(string.Format("evtaLorPrinterPipe{0}", jobid), PipeDirection.InOut, 1, (Environment.OSVersion.Platform == PlatformID.Win32NT) ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            WaitHandle handle;

            // Waiting starts asynchronously so the loop below can poll the job status while no
            // client has connected yet. A blocking wait here could hang forever once the job has
            // left the queue.
            handle = pipeServer.BeginWaitForConnection(callback, this).AsyncWaitHandle;

            // If no connection is obtained directly, wait for a short period, then check job status.
            if (!handle.WaitOne(10, false)) {
                int pstatus;
                bool jobPrinted = false;
                // aquire job status.
                do {
                    // The job status is checked about every 10 ms until a client connects. Bit
                    // 0x04 is taken to mean the job has already been printed, so no client will
                    // come. A status of -1 is taken to mean the lookup failed.
                    pstatus = Module.JobStatus(jobid);
                    if ((pstatus & 0x04) != 0) {
                        // Found the job was already printed. Exit loop without connection.
                        jobPrinted = true;
                        break;
                    }
                } while(!handle.WaitOne(10, false));
                // Job already printed or job status found error.
                if (jobPrinted || pstatus == -1) {
                    // No connection will follow, so the pipe is closed here. The caller receives
                    // "-1", the same marker used elsewhere for "no ID".
                    pipeServer.Close();
                    pipeServer.Dispose();
                    return "-1";
                }
            }
            // The asynchronous wait has already signalled by this point. This call only completes
            // the connection before reading, where the platform has not done so already.
            if (!this.pipeServer.IsConnected) this.pipeServer.WaitForConnection();

            // Buffer to store received data
            byte[] bRequest = new byte[1024];

            // read request from client
            int bytesRead = pipeServer.Read(bRequest, 0, 1024);
            // The ID is read as one ASCII message of at most 1024 bytes. Anything beyond that is
            // not read. An empty message gives an empty ID, not "-1".
            docid = Encoding.ASCII.GetString(bRequest, 0, bytesRead);

            // send ok
            pipeServer.Write(okbuffer, 0, okbuffer.Length);
            // The "OK" reply must be fully taken by the client before the pipe is closed, or the
            // client may miss it. Only Windows can wait for the drain.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) pipeServer.WaitForPipeDrain();
            pipeServer.Close();
            pipeServer.Dispose();
            this.pipeServer = null;

            // Line breaks and surrounding spaces are removed, so an ID sent as "1234\r\n" is
            // stored as "1234".
            docid = docid.Replace("\r", "");
            docid = docid.Replace("\n", "");
            return docid.Trim();
        }

        private void deleteEvtaLorDocId(Microsoft.Office.Core.DocumentProperties props)
        {
            try
            {
                // A missing property throws, and that is ignored, so deleting is idempotent.
                props["evtaLorDocId"].Delete();
            }
            catch (System.Exception) { }
        }

        private void setEvtaLorDocId(string value, Microsoft.Office.Core.DocumentProperties props)
        {
            // Delete the propertie if it exists.
            try {
                // Deletes the propertie if it already exists
                // this prevents any errors and overwrites the previous stored value
                props["evtaLorDocId"].Delete();
            }
            catch (System.Exception) { }

            // The property is deleted and then added again, because adding it while it already
            // exists would fail.
            props.Add("evtaLorDocId",
                        false,
                        MsoDocProperties.msoPropertyTypeString,
                        value,
                        System.Type.Missing);
        }

        private string getEvtaLorDocId(Microsoft.Office.Core.DocumentProperties props)
        {
            try
            {
                return (string)props["evtaLorDocId"].Value;
            }
            catch (System.Exception)
            {
                return "-1";
            }
        }

        private bool checkPrinter(string printername)
        {
            PrintQueue folderPrintQueue;
            try
            {
                // A printer counts as present if a queue with this name can be opened on the local
                // print server.
                using (LocalPrintServer printServer = new LocalPrintServer())
                using (folderPrintQueue = new PrintQueue(printServer, printername)) { }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Archives the active document, workbook or presentation by printing it to the evtaLor
        /// Printer. In Outlook the opened item is archived instead.
        /// </summary>
        private bool SaveToEvtaLor()
        {
            if (OutlookApp() != null)
            {
                this.doArchiveMail(false);
                return true;
            }

            // A second call while one is running (a close prompt during a save) does nothing.
            if (saveIsRunning)
                return false;
            saveIsRunning = true;
            try
            {
                if (!this.checkPrinter("evtaLor Printer"))
                {
                    MessageBox.Show("Der " + "evtaLor" + " Drucker konnte nicht gefunden werden!", "Fehler");
                    return false;
                }

                this.setDefaultPrinter("evtaLor Printer");
                Module.StartGetJobId("evtaLor Printer");
                if (WordApp() != null)
                    WordApp().ActiveDocument.PrintOut();
                else if (ExcelApp() != null)
                    ExcelApp().ActiveWorkbook.PrintOut();
                else if (PowerPointApp() != null)
                    PowerPointApp().ActivePresentation.PrintOut();
                uint jobid = (uint)Module.GetJobId();
                Module.EndGetJobId();

                // The printer sends the new ID back; "-1" means the job ended without one.
                string docId = this.waitForDocId(jobid);
                if (docId != "-1")
                {
                    this.setDocId(docId);
                    this.setSaved();
                    return true;
                }
                this.setUnsaved();
                return false;
            }
            finally
            {
                saveIsRunning = false;
            }
        }

        private bool setDefaultPrinter(string printername)
        {
            return Module.SetDefaultPrinter(printername);
        }
        #endregion

        // Opens the Info file and reads all values to complete.
        private void openInfoFile(String file)
        {
            UTF8Encoding utf8 = new UTF8Encoding();
            Char[] charArr = new Char[1];
            charArr[0] = '\uFEFF';
            if (System.IO.File.Exists(file) == true) {
                System.IO.StreamReader reader = new System.IO.StreamReader(file);
                // The info file holds Base64 text. Once decoded as UTF-8, its fields are split at
                // U+FEFF, and the second field is taken as the document ID.
                byte[] decbuff = Convert.FromBase64String(reader.ReadToEnd()); //Convert the base64 string to byte array.
                reader.Close();
                String[] strArr = utf8.GetString(decbuff).Split(charArr);
                if (strArr.Length > 1) {
                    this.setDocId(strArr[1]);
                }
            }
            else {
                // A document without an info file is treated as not archived, and any stored ID is
                // removed.
                this.deleteDocId();
            }
        }

        /* Open the Info-File of a existing Powerpoint Presentation.
         * Adds those informations to the current archiv entry.
         */
        private void adxPowerPointEvents_PresentationOpen(object sender, object hostObj)
        {
            // A presentation that has never been saved has an empty Path, so it has no info file
            // and cannot be archived.
            if ((PowerPointApp().Presentations.Count <= 0) || (String.IsNullOrEmpty(PowerPointApp().ActivePresentation.Path.ToString()) == true)) {
                this.evtaLorRibbonArchivieren.Enabled = false;
                this.evtaLorRibbonCmdFileSave.Enabled = false;
            }
            else {
                String file = PowerPointApp().ActivePresentation.FullName;
                file += (".info");

                this.openInfoFile(file);
                this.evtaLorRibbonArchivieren.Enabled = true;
                this.evtaLorRibbonCmdFileSave.Enabled = true;
            }
        }
        /* Open the Info-File of a existing Excel Workbook.
         * Adds those informations to the current archiv entry.
         */
        private void adxExcelEvents_WorkbookOpen(object sender, object hostObj)
        {
            // The workbook FullName is used to build the name of the info file stored next to it.
            if (ExcelApp().ActiveWorkbook != null) {
                String file = ExcelApp().ActiveWorkbook.FullName;
                if (file != null) {
                    file += ".info";
                    this.openInfoFile(file);
                }
            }
        }

        // Catches the event, if a Word file has been closed or if the user quits the application.
        private void adxWordEvents_DocumentBeforeClose(object sender, AddinExpress.MSO.ADXHostBeforeActionEventArgs e)
        {

            // The close prompt only appears for unsaved documents that already have an archive ID.
            if (WordApp().ActiveDocument.Saved == false) {

                if (this.isHandledByEvtaLor() == true) {
                    bool ret = false;
                    // The prompt repeats until archiving succeeds or the user declines. Declining
                    // marks the document as saved, so Word shows no save dialog of its own.
                    while (true) {
                        if (MessageBox.Show("Dokument in " + "evtaLor" + " speichern?", "Wollen Sie das Dokument in " + "evtaLor" + " speichern?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            ret = this.SaveToEvtaLor();
                            if (ret == true) {
                                break;
                            }
                        }
                        else {
                            // Prohibits from "Save as"-Window if the document havent been saved in Word
                            this.setSaved();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Catches the "normal" Save Event in Word, if the user presses "Strg + S" or clicks the save button in ribbon.
        /// </summary>
        private void evtaLorSaveButton_ActionEx(object sender, AddinExpress.MSO.ADXCancelEventArgs e)
        {
            if (this.isHandledByEvtaLor() == true) {
                // The normal save is cancelled only for documents that have an archive ID. Other
                // documents save as usual.
                e.Cancel = true;
                this.SaveToEvtaLor();
            }
        }

        // Catches the "normal" Save Event in Powerpoint, if the user presses "Strg + S" or clicks the save button in ribbon
        private void evtaLorRibbonCmdFileSave_OnAction(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed, AddinExpress.MSO.ADXCancelEventArgs e)
        {

            if (this.isHandledByEvtaLor() == true) {
                e.Cancel = true;
                this.SaveToEvtaLor();
            }
        }

        // Enables/Disables the evtaLor-Buttons in Word
        private void adxWordEvents_DocumentChange(object sender, EventArgs e)
        {
            try
            {

                if (WordApp().ActiveDocument != null)
                {

                    // A document that has a Container is embedded in another program, so archiving
                    // is disabled for it.
                    if (WordApp().ActiveDocument.Container != null)
                        evtaLorRibbonArchivieren.Enabled = false;
                    else
                        evtaLorRibbonArchivieren.Enabled = true;

                }
                else
                    evtaLorRibbonArchivieren.Enabled = true;

                evtaLorRibbonCmdFileSave.Enabled = evtaLorRibbonArchivieren.Enabled;
            }
            catch (System.Exception)
            {
                // If reading the active document failed, the buttons are enabled whenever any
                // document is open.
                if (WordApp().Documents.Count > 0)
                    evtaLorRibbonArchivieren.Enabled = true;
                else
                    evtaLorRibbonArchivieren.Enabled = false;

                evtaLorRibbonCmdFileSave.Enabled = evtaLorRibbonArchivieren.Enabled;
            }
        }

        // Set culture info for current thread
        // Prevents Excel error if Excel language is different from Windows language and a filtering is used in the Info-File
        private void setCulture()
        {
            if (ExcelApp() != null)
            {
                // The thread culture follows Excel's UI language, so filters in the info file
                // parse the same way in Excel and in .NET.
                CultureInfo tmpculture = new CultureInfo(ExcelApp().LanguageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI));
                this.newculture = tmpculture;
                Thread.CurrentThread.CurrentCulture = tmpculture;
            }
        }

        private void resetCulture()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = oldculture;
            }
            catch (System.Exception) { }
        }

        // Catches the event, if a Excel file has been closed or if the user quits the application
        private void adxExcelEvents_WorkbookBeforeClose(object sender, AddinExpress.MSO.ADXHostBeforeActionEventArgs e)
        {
            // Checks if the active Workbook is not currently in a other program and if the Document is saved
            if (this.isHandledByEvtaLor() == true && !ExcelApp().ActiveWorkbook.IsInplace && !ExcelApp().ActiveWorkbook.Saved)
            {
                // This repeats the outer check of isHandledByEvtaLor.
                if (this.isHandledByEvtaLor() == true)
                {
                    bool ret = false;
                    while (true)
                    {
                        if (MessageBox.Show("Dokument in " + "evtaLor" + " speichern?", "Wollen Sie das Dokument in " + "evtaLor" + " speichern?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            ret = this.SaveToEvtaLor();
                            if (ret == true)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Prohibits from "Save as"-Window if the document havent been saved in Excel
                            this.setSaved();
                            break;
                        }
                    }
                }
            }

            // The buttons are disabled on every close. WorkbookActivate turns them on again for
            // the next workbook.
            this.evtaLorRibbonArchivieren.Enabled = false;
            this.evtaLorRibbonCmdFileSave.Enabled = false;
        }

        // Archiving function that can be called by the ribbon button and menu button
        private void evtaLorRibbonArchivieren_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Checks if the active Workbook is not currently in a other program
            if (ExcelApp() != null && ExcelApp().ActiveWorkbook.IsInplace)
                MessageBox.Show("Excel ist in ein anderes Programm eingebettet, das Dokument kann nur über das Hauptprogramm archiviert werden!", "Information");
            else
                this.SaveToEvtaLor();
        }

        private void evtaLorRibbonMenuArchivieren_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            this.evtaLorRibbonArchivieren_OnClick(sender, control, pressed);
        }

        // Attachment function called by the ribbon button in Outlook.
        private void evtaLorRibbonAnhangArchivieren_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            this.anhangArchivieren();
        }

        /* Open the Info-File of a existing Word Document.
         * Adds those informations to the current archiv entry.
         */
        private void adxWordEvents_DocumentOpen(object sender, object document)
        {

            try
            {

                // If the active document cannot be read, the error is ignored, so opening the
                // document continues.
                String file = WordApp().ActiveDocument.FullName;
                file += ".info";

                this.openInfoFile(file);
            }
            catch (System.Exception) { }
        }
        // Catches the event, if a Powerpoint file has been closed or if the user quits the application
        private void adxPowerPointEvents_PresentationBeforeClose(object sender, AddinExpress.MSO.ADXPowerPointPresentationBeforeCloseEventArgs e)
        {

            if (this.isHandledByEvtaLor() == true) {
                // In PowerPoint, Saved is an MsoTriState, so any value other than msoTrue counts as
                // unsaved.
                if (PowerPointApp().ActivePresentation.Saved != MsoTriState.msoTrue) {
                    bool ret = false;
                    while (true) {
                        if (MessageBox.Show("Dokument in " + "evtaLor" + " speichern?", "Wollen Sie das Dokument in " + "evtaLor" + " speichern?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            ret = this.SaveToEvtaLor();
                            if (ret == true) {
                                break;
                            }
                        }
                        else {
                            // Prohibits from "Save as"-Window if the document havent been saved in Powerpoint
                            this.setSaved();
                            break;
                        }
                    }
                }
            }
        }

        // Functions called by ribbon Button
        private void adxCommandWord_Click(object sender)
        {
            this.SaveToEvtaLor();
        }

        private void adxCommandExcel_Click(object sender)
        {
            // Checks if the active Workbook is not currently in a other program
            if (ExcelApp().ActiveWorkbook.IsInplace)
                MessageBox.Show("Excel ist in ein anderes Programm eingebettet, das Dokument kann nur über das Hauptprogramm archiviert werden!", "Information");
            else
                this.SaveToEvtaLor();
        }

        private void adxCommandPowerpoint_Click(object sender)
        {
            this.SaveToEvtaLor();
        }
        /* Open the Info-File of a existing Excel Workbook.
         * Adds those informations to the current archiv entry.
         */
        private void adxExcelEvents_WorkbookActivate(object sender, object hostObj)
        {
            this.adxExcelEvents_WorkbookOpen(sender, hostObj);
            // In-place workbooks and workbooks whose Path is "Object" are embedded in another
            // document, and they cannot be archived.
            if (!ExcelApp().ActiveWorkbook.IsInplace && ExcelApp().ActiveWorkbook.Path.ToString().CompareTo("Object") != 0)
            {
                this.evtaLorRibbonArchivieren.Enabled = true;
                this.evtaLorRibbonCmdFileSave.Enabled = true;
            }
            else
            {
                this.evtaLorRibbonArchivieren.Enabled = false;
                this.evtaLorRibbonCmdFileSave.Enabled = false;
            }
        }

        // Signals that a new mail window has been activated.
        private void adxOutlookEvents_InspectorActivate(object sender, object inspector, string folderName)
        {
            // InspectorActivate sets the button states for each opened item. Attachment buttons
            // are enabled only for sent items that have attachments.
            Inspector insp = (inspector as Inspector);
            if (insp != null)
            {
                bool hasAttachment = false;

                // Only unsent mails count as new. Any non-mail item also counts as new here, so
                // its attachment buttons stay disabled.
                if (this.checkIfNewMail(insp) == true)
                    this.doNewMessage();
                else
                {
                    this.doSavedMessage();
                    hasAttachment = this.hasAttachments(insp);
                }

                evtaLorRibbonAnhangArchivieren.Enabled = hasAttachment;
                adxOutlookSaveAttachment.Enabled = hasAttachment;
            }
        }

        private void doNewMessage()
        {
            evtaLorRibbonArchivieren.Enabled = false;
            evtaLorRibbonMailAndSave.Enabled = true;
            evtaLorRibbonAnhangArchivieren.Enabled = false;
            adxOutlookSaveAndMail.Enabled = true;
            adxOutlookSaveAttachment.Enabled = false;
            adxOutlookSave.Enabled = false;
        }

        private void doSavedMessage()
        {
            evtaLorRibbonArchivieren.Enabled = true;
            evtaLorRibbonMailAndSave.Enabled = false;
            adxOutlookSaveAndMail.Enabled = false;
            adxOutlookSave.Enabled = true;
        }

        private bool hasAttachments(Inspector inspector)
        {
            MailItem mailItem = inspector.CurrentItem as MailItem;
            if (mailItem != null)
            {
                return (mailItem.Attachments.Count > 0);
            }

            MeetingItem meetingItem = inspector.CurrentItem as MeetingItem;
            if (meetingItem != null) {
                return (meetingItem.Attachments.Count > 0);
            }

            DocumentItem documentItem = inspector.CurrentItem as DocumentItem;
            if (documentItem != null) {
                return (documentItem.Attachments.Count > 0);
            }
            return false;
        }

        private bool checkIfNewMail(Inspector inspector)
        {
            MailItem mailItem = inspector.CurrentItem as MailItem;
            if (mailItem != null)
                return !(mailItem.Sent);
            // Items that are not mails report true, so they get the compose button state.
            return true;
        }

        // Function called by ribbon button in Outlook.
        private void evtaLorRibbonMailAndSave_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            doArchiveMail(true);
        }

        // Attachment function called by ribbon button in Outlook.
        private void anhangArchivieren_Attachments(Attachments attachmentList, bool doMass, bool isDocument)
        {

            string tempPath = System.IO.Path.GetTempPath() + "ecoOutlook_TempPath";
            DirectoryInfo dir = new DirectoryInfo(tempPath);
            if (!dir.Exists)
                dir.Create();

            System.Collections.ArrayList selectedAttachments;
            // Only the mass classification of a selection owns the IDs of a document item and
            // classifies them itself. A single call classifies here, as for mails.
            bool callerClassifies = doMass && isDocument;

            // Show the selection of Attachments if the mail has more than one attachments.
            if (attachmentList.Count > 1) {
                evtaLorMailAttachments attachmentsDialog = new evtaLorMailAttachments();

                attachmentsDialog.showItems(attachmentList);
                attachmentsDialog.ShowDialog();
                selectedAttachments = attachmentsDialog.getSelectedAttachments();
                doMass = attachmentsDialog.isMassClassification();
                attachmentsDialog.Dispose();
            }
            else {
                // With zero or one attachment, the first enumerator element is taken if there is
                // one, so an empty list stays empty.
                selectedAttachments = new System.Collections.ArrayList();
                System.Collections.IEnumerator enumerator = attachmentList.GetEnumerator();
                if (enumerator.MoveNext())
                    selectedAttachments.Add(enumerator.Current);
            }

            if ((selectedAttachments != null) && (selectedAttachments.Count > 0)) {

                // When the caller owns the collected IDs and the profile, they are not reset here.
                if (doMass == true && !callerClassifies) {
                    this.docIdList.Clear();
                    this.currentProfile = null;
                }

                for (int i = 0; i < selectedAttachments.Count; i++) {
                    
                    Attachment attachment = selectedAttachments[i] as Attachment;

                    // Only the file name part of the attachment name is kept, and it is joined to
                    // the temp folder. The full path is then rebuilt for the check below.
                    string fileName = System.IO.Path.GetFullPath(System.IO.Path.Combine(dir.FullName, System.IO.Path.GetFileName(attachment.FileName)));
                    // An attachment whose name would resolve outside the temp folder is skipped
                    // and never written to disk. The comparison ignores case, as Windows paths do.
                    if (!String.Equals(System.IO.Path.GetDirectoryName(fileName), dir.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase)) {
                        MessageBox.Show("Der Anhang: " + attachment.FileName + " wurde nicht archiviert!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        continue;
                    }

                    // The attachment is written to disk first because it is archived from a file.
                    // The file is removed again after archiving, whatever the result.
                    attachment.SaveAsFile(fileName);

                    if (!this.doArchiveAttachment(fileName, attachment.FileName, doMass)) {
                        MessageBox.Show("Der Anhang: " + attachment.FileName + " wurde nicht archiviert!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    System.IO.File.Delete(fileName);
                }
            }

            // The mass classification only runs here for calls whose caller does not classify and
            // that collected at least one ID. The state is then cleared so the next run starts fresh.
            if (doMass && (this.docIdList.Count > 0) && !callerClassifies) {
                this.doMassClassify();

                this.currentProfile = null;
                this.docIdList.Clear();
            }

            // The whole temp folder is removed, including files left over from earlier runs.
            if (dir.Exists)
                dir.Delete(true);

        }

        /// <summary>
        /// Prints the bytes of a file as a job named name to the evtaLor Printer and waits for the
        /// new document ID. With doMass the ID is kept for the mass classification.
        /// </summary>
        private bool doArchiveAttachment(string fileName, string name, bool doMass)
        {
            uint jobid;
            try
            {
                using (LocalPrintServer printServer = new LocalPrintServer())
                using (PrintQueue printQueue = new PrintQueue(printServer, "evtaLor Printer"))
                {
                    PrintSystemJobInfo job = printQueue.AddJob(name);
                    byte[] data = System.IO.File.ReadAllBytes(fileName);
                    using (System.IO.Stream jobStream = job.JobStream)
                    {
                        jobStream.Write(data, 0, data.Length);
                    }
                    jobid = (uint)job.JobIdentifier;
                }
            }
            catch (System.Exception)
            {
                // No printer, or the job could not be written.
                return false;
            }

            string docId = this.waitForDocId(jobid);
            if (docId == "-1")
                return false;

            if (doMass)
            {
                this.docIdList.Add(docId);
                if (this.currentProfile == null)
                    this.currentProfile = this.OLLateBoundPropertyGetHelper(this.OutlookApp().Session, "CurrentProfileName") as string;
            }
            return true;
        }

        private void anhangArchivieren()
        {
            // Only mail items are handled by this path, even though hasAttachments also accepts
            // meeting and document items.
            Inspector inspector = this.OutlookApp().ActiveInspector();

            if (!this.hasAttachments(inspector)) {
                MessageBox.Show("Keine Anhänge zum archivieren vorhanden!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MailItem mailItem = inspector.CurrentItem as MailItem;
                if (mailItem != null)
                {
                    this.anhangArchivieren_Attachments(mailItem.Attachments, false, false);
                }
            }
        }

        private void doMassClassify()
        {
            System.Diagnostics.Process printComProc = new System.Diagnostics.Process();

            // The window handle is looked up from the active inspector. In an explorer this may be
            // null.
            this.GetOutlookWindowHandle(this.OutlookApp().ActiveInspector());

            //Get the User installation folder from the registry.
            string installPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\calvotec gmbh\evtaLor Printer", "InstallPath", "") as string;
            if (String.IsNullOrEmpty(installPath))
            {
                // try again in case of 64bit system with wow
                installPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\calvotec gmbh\evtaLor Printer", "InstallPath", "") as string;
            }

            if (String.IsNullOrEmpty(installPath))
            {
                MessageBox.Show("Der Installationspfad des " + "evtaLor" + " Druckers konnte nicht gefunden werden!", "Fehler");
                return;
            }

            //Erase character '"' from pathstring
            string str_Path = installPath.Replace("\"", "");

            printComProc.StartInfo.RedirectStandardOutput = true;
            printComProc.StartInfo.FileName = str_Path + @"\printcomworker.exe";
            printComProc.StartInfo.UseShellExecute = false;
            printComProc.StartInfo.WorkingDirectory = str_Path;
            string ids = "";
            // The IDs are joined with a trailing ';' after each one, so ["12","34"] becomes
            // "12;34;". An empty list passes "".
            for (int i = 0; i < this.docIdList.Count; i++) {
                ids += this.docIdList[i];
                ids += ";";
            }
            // quoteArgument removes embedded quotes and trailing backslashes, so each value stays
            // one argument. For example, a\"b\ becomes "ab".
            printComProc.StartInfo.Arguments = "-ids " + quoteArgument(ids);

            if (this.currentProfile != null) {
                printComProc.StartInfo.Arguments += " -profile " + quoteArgument(this.currentProfile);
            }

            if (printComProc.Start() == true) {
                // The call blocks the Office UI until the worker exits. Its exit code is not
                // evaluated.
                printComProc.WaitForExit();
                printComProc.Close();
            }
            else {
                MessageBox.Show("Eine Systemkomponente konnte nicht gefunden werden!", "Abbruch");
                return;
            }
        }

        // The handle of Outlook's main window stands for the inspector's and the explorer's window.
        private IntPtr GetOutlookWindowHandle(Inspector inspector)
        {
            return System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }

        // Wraps a value in quotes so it is passed as a single command line argument.
        private static string quoteArgument(string value)
        {
            // A trailing backslash would escape the closing quote under Windows argument parsing,
            // so trailing backslashes are removed.
            return "\"" + value.Replace("\"", "").TrimEnd('\\') + "\"";
        }

        #region Clean-up
        // Clear the list of temporary created files if the AddinModule gets terminated.
        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            try
            {
                this.docIdList.Clear();

                // Files left in the temp list when the add-in unloads are deleted. Errors are
                // swallowed so shutdown is not blocked.
                for (int i = 0; i < this.tmpFileList.Count; i++) {
                    System.IO.File.Delete(this.tmpFileList[i]);
                }

                this.tmpFileList.Clear();
            }
            catch (System.Exception) { }
        }
        #endregion

        // Convert an string to UTF8 and open it as an default string.
        // Used to open the InfoFile in Attachments to be certain it is the same information that is stored in evtaLor. 
        private string getUtf8String(string unicodeString)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            // The string is encoded as UTF-16 and converted to UTF-8. The UTF-8 bytes are then
            // read back with the system's ANSI code page.
            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            byte[] utf8Bytes = Encoding.Convert(unicode, utf8, unicodeBytes);

            return Encoding.Default.GetString(utf8Bytes);
        }

        // Function called by the popup in Outlook inspector.
        private void adxOutlookSaveAttachment_Click(object sender)
        {
            this.anhangArchivieren();
        }
        // Function to save a message inspector.
        private void adxOutlookSave_Click(object sender)
        {
            this.doArchiveMail(false);
        }
        // Function called by the popup in Outlook inspector.
        private void adxOutlookSaveAndMail_Click(object sender)
        {
            this.doArchiveMail(true);
        }

        // Function called by the button in the ribbon.
        private void evtaLorRibbonArchivierenOL_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            evtaLorRibbonArchivieren_OnClick(sender, control, pressed);
        }

        // Startup functions executed for elements of the AddinModule.
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // From Outlook 2010 (version 14) on, the explorer command bar is not shown in the
            // ribbon, because the ribbon tab covers it.
            if (this.OutlookApp() != null && base.HostMajorVersion >= 14)
                evtaLorOutlookExplorerBar.UseForRibbon = false;

            ecoDMSOLExplorerArchivierenButton.Enabled = false;
            evtaLorOlExplorerMassClassify.Enabled = false;
            
            // These lists are created here and not in the constructor. Handlers therefore must not
            // run before initialization.
            docIdList = new List<String>();
            tmpFileList = new List<String>();
            saveIsRunning = false;

            // The culture is saved before Excel's culture is applied, so shutdown can put the
            // thread back.
            this.oldculture = Thread.CurrentThread.CurrentCulture;
            if (this.ExcelApp() != null)
                this.setCulture();
        }

        // Shutdown functions executed for elements of the AddinModule
        private void AddinModule_AddinBeginShutdown(object sender, System.EventArgs e)
        {
            if(this.ExcelApp() != null)
                this.resetCulture();
        }
    }
}
