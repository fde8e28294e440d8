using System;

namespace renraVo
{
    /// <summary>
    /// Represents the Add-in Express Add-in Module class
    /// </summary>
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        private System.ComponentModel.IContainer components;

        public AddinModule()
        {
            bool isPostConstructorRunning = false;
            try
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                this.InitializeComponent();

                if (IntPtr.Size == 4)
                {
                    Module.LoadLibrary(System.IO.Path.GetDirectoryName(new Uri(this.GetType().Assembly.CodeBase).LocalPath) + "\\printtolib.dll");
                    isPostConstructorRunning = true;
                }
                else
                {
                    Module.LoadLibrary(System.IO.Path.GetDirectoryName(new Uri(this.GetType().Assembly.CodeBase).LocalPath) + "\\64\\printtolib.dll");
                    isPostConstructorRunning = true;
                }
            }
            finally { if (!isPostConstructorRunning) base.Dispose(true); }
        }

        public override System.ComponentModel.IContainer GetContainer()
        {
            if (this.components == null)
                this.components = new System.ComponentModel.Container();
            return this.components;
        }

        public override void UninstallControls() 
        {
            base.UninstallControls();
        }

        #region Add-in Express automatic code
        // Required by Add-in Express - do not modify
        // the methods within this region

        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
        }

        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
        }

        public static AddinModule CurrentInstance()
        {
            return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
        }

        public Microsoft.Office.Interop.Excel._Application ExcelApp()
        {
            return this.HostApplication as Microsoft.Office.Interop.Excel._Application;
        }
        public Microsoft.Office.Interop.Word._Application WordApp()
        {
            return this.HostApplication as Microsoft.Office.Interop.Word._Application;
        }
        public Microsoft.Office.Interop.Outlook._Application OutlookApp()
        {
            return this.HostApplication as Microsoft.Office.Interop.Outlook._Application;
        }
        public Microsoft.Office.Interop.PowerPoint._Application PowerPointApp()
        {
            return this.HostApplication as Microsoft.Office.Interop.PowerPoint._Application;
        }
        #endregion
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.evtaLorRibbon = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.evtaLorRibbonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.evtaLorRibbonArchivieren = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.evtaLorImageList = new System.Windows.Forms.ImageList(this.components);
            this.adxRibbonSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.evtaLorRibbonAnhangArchivieren = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.evtaLorRibbonMailAndSave = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.evtaLorRibbonOfficeMenu = new AddinExpress.MSO.ADXRibbonOfficeMenu(this.components);
            this.evtaLorRibbonMenu = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.evtaLorRibbonMenuArchivieren = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxWordEvents = new AddinExpress.MSO.ADXWordAppEvents(this.components);
            this.evtaLorSaveButton = new AddinExpress.MSO.ADXBuiltInControl(this.components);
            this.evtaLorRibbonCmdFileSave = new AddinExpress.MSO.ADXRibbonCommand(this.components);
            this.adxExcelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
            this.adxPowerPointEvents = new AddinExpress.MSO.ADXPowerPointAppEvents(this.components);
            this.adxMainMenuWord = new AddinExpress.MSO.ADXMainMenu(this.components);
            this.adxCommandBarPopup1 = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.adxCommandWord = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxMainMenuExcel = new AddinExpress.MSO.ADXMainMenu(this.components);
            this.adxCommandBarPopup2 = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.adxCommandExcel = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxMainMenuPowerPoint = new AddinExpress.MSO.ADXMainMenu(this.components);
            this.adxCommandBarPopup3 = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.adxCommandPowerpoint = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.adxOutlookInspectorCommandBar = new AddinExpress.MSO.ADXOlInspectorCommandBar(this.components);
            this.adxCommandBarPopup4 = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.adxOutlookSaveAndMail = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxOutlookSave = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxOutlookSaveAttachment = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.evtaLorRibbonOutlookRead = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupOLRead = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.evtaLorRibbonArchivierenOL = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.evtaLorRibbonOutlookSend = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupOLSend = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.evtaLorOutlookExplorerBar = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.ecoDMSOLExplorerArchivierenButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.evtaLorOlExplorerMassClassify = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.evtaLorRibbonOutlookExplorer = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButtonOLArchivieren = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparator2 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxRibbonButtonOLMassClassify = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.evtaLorExcelSaveKey = new AddinExpress.MSO.ADXKeyboardShortcut(this.components);
            // 
            // evtaLorRibbon
            // 
            this.evtaLorRibbon.Caption = "evtaLor";
            this.evtaLorRibbon.Controls.Add(this.evtaLorRibbonGroup);
            this.evtaLorRibbon.Id = "adxRibbonTab_c50d1aa70e064d7bacc9f172f9cac588";
            this.evtaLorRibbon.IdMso = "TabHome";
            this.evtaLorRibbon.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation));
            // 
            // evtaLorRibbonGroup
            // 
            this.evtaLorRibbonGroup.Caption = "evtaLor";
            this.evtaLorRibbonGroup.Controls.Add(this.evtaLorRibbonArchivieren);
            this.evtaLorRibbonGroup.Id = "adxRibbonGroup_cf59181a1fff483299fdddf7d50039e8";
            this.evtaLorRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation));
            // 
            // evtaLorRibbonArchivieren
            // 
            this.evtaLorRibbonArchivieren.Caption = "Archivieren";
            this.evtaLorRibbonArchivieren.Id = "adxRibbonButton_fcfe03b02a034d5ebe11249f5c9533d0";
            this.evtaLorRibbonArchivieren.Image = 0;
            this.evtaLorRibbonArchivieren.ImageList = this.evtaLorImageList;
            this.evtaLorRibbonArchivieren.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonArchivieren.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation));
            this.evtaLorRibbonArchivieren.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.evtaLorRibbonArchivieren.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.evtaLorRibbonArchivieren_OnClick);
            // 
            // evtaLorImageList
            // 
            this.evtaLorImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("evtaLorImageList.ImageStream")));
            this.evtaLorImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorImageList.Images.SetKeyName(0, "logo_eco_dms_signet_128.png");
            this.evtaLorImageList.Images.SetKeyName(1, "logo_elberio_128.png");
            this.evtaLorImageList.Images.SetKeyName(2, "logo_oiks_128.png");
            // 
            // adxRibbonSeparator1
            // 
            this.adxRibbonSeparator1.Id = "adxRibbonSeparator_5c0a9e12eb954d8e900fe9e0da6539ba";
            this.adxRibbonSeparator1.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMeetingRequestRead)));
            // 
            // evtaLorRibbonAnhangArchivieren
            // 
            this.evtaLorRibbonAnhangArchivieren.Caption = "Anhang archivieren";
            this.evtaLorRibbonAnhangArchivieren.Id = "adxRibbonButton_0d3480ecaafb4c50aafdd9970eba6aca";
            this.evtaLorRibbonAnhangArchivieren.Image = 0;
            this.evtaLorRibbonAnhangArchivieren.ImageList = this.evtaLorImageList;
            this.evtaLorRibbonAnhangArchivieren.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonAnhangArchivieren.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMeetingRequestRead)));
            this.evtaLorRibbonAnhangArchivieren.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.evtaLorRibbonAnhangArchivieren.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.evtaLorRibbonAnhangArchivieren_OnClick);
            // 
            // evtaLorRibbonMailAndSave
            // 
            this.evtaLorRibbonMailAndSave.Caption = "Senden und archivieren";
            this.evtaLorRibbonMailAndSave.Id = "adxRibbonButton_8670be95a6c642dab531232d6aab3208";
            this.evtaLorRibbonMailAndSave.Image = 0;
            this.evtaLorRibbonMailAndSave.ImageList = this.evtaLorImageList;
            this.evtaLorRibbonMailAndSave.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonMailAndSave.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailCompose;
            this.evtaLorRibbonMailAndSave.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.evtaLorRibbonMailAndSave.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.evtaLorRibbonMailAndSave_OnClick);
            // 
            // evtaLorRibbonOfficeMenu
            // 
            this.evtaLorRibbonOfficeMenu.Controls.Add(this.evtaLorRibbonMenu);
            this.evtaLorRibbonOfficeMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailCompose) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation)));
            // 
            // evtaLorRibbonMenu
            // 
            this.evtaLorRibbonMenu.Caption = "evtaLor";
            this.evtaLorRibbonMenu.Controls.Add(this.evtaLorRibbonMenuArchivieren);
            this.evtaLorRibbonMenu.Id = "adxRibbonMenu_d5ddda4c8d414bfab82609bcbeebfe26";
            this.evtaLorRibbonMenu.Image = 0;
            this.evtaLorRibbonMenu.ImageList = this.evtaLorImageList;
            this.evtaLorRibbonMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailCompose) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation)));
            // 
            // evtaLorRibbonMenuArchivieren
            // 
            this.evtaLorRibbonMenuArchivieren.Caption = "Archivieren...";
            this.evtaLorRibbonMenuArchivieren.Id = "adxRibbonButton_642ba64cfa9c4ade877e5d3953bfbca1";
            this.evtaLorRibbonMenuArchivieren.Image = 0;
            this.evtaLorRibbonMenuArchivieren.ImageList = this.evtaLorImageList;
            this.evtaLorRibbonMenuArchivieren.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonMenuArchivieren.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailCompose) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation)));
            this.evtaLorRibbonMenuArchivieren.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.evtaLorRibbonMenuArchivieren_OnClick);
            // 
            // adxWordEvents
            // 
            this.adxWordEvents.DocumentBeforeClose += new AddinExpress.MSO.ADXHostBeforeAction_EventHandler(this.adxWordEvents_DocumentBeforeClose);
            this.adxWordEvents.DocumentOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxWordEvents_DocumentOpen);
            this.adxWordEvents.DocumentChange += new System.EventHandler(this.adxWordEvents_DocumentChange);
            // 
            // evtaLorSaveButton
            // 
            this.evtaLorSaveButton.CommandBar = null;
            this.evtaLorSaveButton.ControlTag = "939be857-1fe0-4533-ae21-8ecb2a2c153e";
            this.evtaLorSaveButton.Id = 3;
            this.evtaLorSaveButton.ActionEx += new AddinExpress.MSO.ADXActionEx_EventHandler(this.evtaLorSaveButton_ActionEx);
            // 
            // evtaLorRibbonCmdFileSave
            // 
            this.evtaLorRibbonCmdFileSave.Id = "adxRibbonCommand_4c171e5e3d904ad4b416a5199be67270";
            this.evtaLorRibbonCmdFileSave.IdMso = "FileSave";
            this.evtaLorRibbonCmdFileSave.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonWordDocument | AddinExpress.MSO.ADXRibbons.msoRibbonExcelWorkbook) 
            | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPointPresentation));
            this.evtaLorRibbonCmdFileSave.OnAction += new AddinExpress.MSO.ADXRibbonCommand_EventHandler(this.evtaLorRibbonCmdFileSave_OnAction);
            // 
            // adxExcelEvents
            // 
            this.adxExcelEvents.NewWorkbook += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_NewWorkbook);
            this.adxExcelEvents.WorkbookOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookOpen);
            this.adxExcelEvents.WorkbookActivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookActivate);
            this.adxExcelEvents.WorkbookBeforeClose += new AddinExpress.MSO.ADXHostBeforeAction_EventHandler(this.adxExcelEvents_WorkbookBeforeClose);
            // 
            // adxPowerPointEvents
            // 
            this.adxPowerPointEvents.PresentationOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxPowerPointEvents_PresentationOpen);
            this.adxPowerPointEvents.NewPresentation += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxPowerPointEvents_CheckPresentation);
            this.adxPowerPointEvents.PresentationBeforeClose += new AddinExpress.MSO.ADXPowerPointPresentationBeforeClose_EventHandler(this.adxPowerPointEvents_PresentationBeforeClose);
            this.adxPowerPointEvents.PresentationCloseFinal += new AddinExpress.MSO.ADXPowerPointPresentationCloseFinal_EventHandler(this.adxPowerPointEvents_PresentationCloseFinal);
            // 
            // adxMainMenuWord
            // 
            this.adxMainMenuWord.CommandBarName = "Menu Bar";
            this.adxMainMenuWord.CommandBarTag = "70a0955a-8dd1-407c-98eb-12c0e9c67113";
            this.adxMainMenuWord.Controls.Add(this.adxCommandBarPopup1);
            this.adxMainMenuWord.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
            this.adxMainMenuWord.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
            this.adxMainMenuWord.UpdateCounter = 5;
            // 
            // adxCommandBarPopup1
            // 
            this.adxCommandBarPopup1.Caption = "evtaLor";
            this.adxCommandBarPopup1.Controls.Add(this.adxCommandWord);
            this.adxCommandBarPopup1.ControlTag = "0ff8e456-7440-4fd0-a069-abd9d562445e";
            this.adxCommandBarPopup1.UpdateCounter = 1;
            // 
            // adxCommandWord
            // 
            this.adxCommandWord.Caption = "Archivieren...";
            this.adxCommandWord.ControlTag = "d9722ba5-9b33-4c4e-9979-d1f7612d434b";
            this.adxCommandWord.ImageList = this.evtaLorImageList;
            this.adxCommandWord.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandWord.UpdateCounter = 6;
            this.adxCommandWord.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandWord_Click);
            // 
            // adxMainMenuExcel
            // 
            this.adxMainMenuExcel.CommandBarName = "Worksheet Menu Bar";
            this.adxMainMenuExcel.CommandBarTag = "cb6657cc-ff58-42c3-bccd-8fc0f703bcec";
            this.adxMainMenuExcel.Controls.Add(this.adxCommandBarPopup2);
            this.adxMainMenuExcel.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel;
            this.adxMainMenuExcel.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel;
            this.adxMainMenuExcel.UpdateCounter = 5;
            // 
            // adxCommandBarPopup2
            // 
            this.adxCommandBarPopup2.Caption = "evtaLor";
            this.adxCommandBarPopup2.Controls.Add(this.adxCommandExcel);
            this.adxCommandBarPopup2.ControlTag = "5be84273-6f67-4300-87bc-4837af4790be";
            this.adxCommandBarPopup2.UpdateCounter = 1;
            // 
            // adxCommandExcel
            // 
            this.adxCommandExcel.Caption = "Archivieren";
            this.adxCommandExcel.ControlTag = "6ffdf135-0502-4036-a981-106f55164231";
            this.adxCommandExcel.ImageList = this.evtaLorImageList;
            this.adxCommandExcel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandExcel.UpdateCounter = 6;
            this.adxCommandExcel.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandExcel_Click);
            // 
            // adxMainMenuPowerPoint
            // 
            this.adxMainMenuPowerPoint.CommandBarName = "Menu Bar";
            this.adxMainMenuPowerPoint.CommandBarTag = "d795780a-57df-444a-9dee-6e23146c2e85";
            this.adxMainMenuPowerPoint.Controls.Add(this.adxCommandBarPopup3);
            this.adxMainMenuPowerPoint.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.adxMainMenuPowerPoint.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.adxMainMenuPowerPoint.UpdateCounter = 7;
            // 
            // adxCommandBarPopup3
            // 
            this.adxCommandBarPopup3.Caption = "evtaLor";
            this.adxCommandBarPopup3.Controls.Add(this.adxCommandPowerpoint);
            this.adxCommandBarPopup3.ControlTag = "24f01ef7-bbca-47c7-a0b2-ef7548fc24fa";
            this.adxCommandBarPopup3.UpdateCounter = 1;
            // 
            // adxCommandPowerpoint
            // 
            this.adxCommandPowerpoint.Caption = "Archivieren...";
            this.adxCommandPowerpoint.ControlTag = "11223f15-f9f8-4e01-9159-c7e19e328f71";
            this.adxCommandPowerpoint.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandPowerpoint.UpdateCounter = 4;
            this.adxCommandPowerpoint.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandPowerpoint_Click);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.InspectorActivate += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_InspectorActivate);
            this.adxOutlookEvents.ExplorerSelectionChange += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerSelectionChange);
            // 
            // adxOutlookInspectorCommandBar
            // 
            this.adxOutlookInspectorCommandBar.CommandBarName = "evtaLorOutlook";
            this.adxOutlookInspectorCommandBar.CommandBarTag = "05549516-a30e-43e9-981f-94fc531295a6";
            this.adxOutlookInspectorCommandBar.Controls.Add(this.adxCommandBarPopup4);
            this.adxOutlookInspectorCommandBar.Temporary = true;
            this.adxOutlookInspectorCommandBar.UpdateCounter = 12;
            // 
            // adxCommandBarPopup4
            // 
            this.adxCommandBarPopup4.Caption = "evtaLor";
            this.adxCommandBarPopup4.Controls.Add(this.adxOutlookSaveAndMail);
            this.adxCommandBarPopup4.Controls.Add(this.adxOutlookSave);
            this.adxCommandBarPopup4.Controls.Add(this.adxOutlookSaveAttachment);
            this.adxCommandBarPopup4.ControlTag = "e39553fe-6f6e-422a-8908-b870f591b6a3";
            this.adxCommandBarPopup4.Temporary = true;
            this.adxCommandBarPopup4.UpdateCounter = 1;
            // 
            // adxOutlookSaveAndMail
            // 
            this.adxOutlookSaveAndMail.Caption = "Senden und archivieren...";
            this.adxOutlookSaveAndMail.ControlTag = "7561256e-07f4-4b3e-8629-da173d81e78f";
            this.adxOutlookSaveAndMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxOutlookSaveAndMail.Temporary = true;
            this.adxOutlookSaveAndMail.UpdateCounter = 4;
            this.adxOutlookSaveAndMail.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxOutlookSaveAndMail_Click);
            // 
            // adxOutlookSave
            // 
            this.adxOutlookSave.Caption = "Archivieren...";
            this.adxOutlookSave.ControlTag = "f316e692-8ac4-4b28-abb7-53c30e9c7136";
            this.adxOutlookSave.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxOutlookSave.OlInspectorItemTypes = ((AddinExpress.MSO.ADXOlInspectorItemTypes)(636));
            this.adxOutlookSave.Temporary = true;
            this.adxOutlookSave.UpdateCounter = 5;
            this.adxOutlookSave.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxOutlookSave_Click);
            // 
            // adxOutlookSaveAttachment
            // 
            this.adxOutlookSaveAttachment.Caption = "Anhang archivieren...";
            this.adxOutlookSaveAttachment.ControlTag = "bcf8b747-0680-4f6a-a568-33ce5b8647dd";
            this.adxOutlookSaveAttachment.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxOutlookSaveAttachment.Temporary = true;
            this.adxOutlookSaveAttachment.UpdateCounter = 4;
            this.adxOutlookSaveAttachment.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxOutlookSaveAttachment_Click);
            // 
            // evtaLorRibbonOutlookRead
            // 
            this.evtaLorRibbonOutlookRead.Caption = "evtaLor";
            this.evtaLorRibbonOutlookRead.Controls.Add(this.adxRibbonGroupOLRead);
            this.evtaLorRibbonOutlookRead.Id = "adxRibbonTab_7c8cf320a739447990677248f0fcf87c";
            this.evtaLorRibbonOutlookRead.IdMso = "TabReadMessage";
            this.evtaLorRibbonOutlookRead.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMeetingRequestRead)));
            // 
            // adxRibbonGroupOLRead
            // 
            this.adxRibbonGroupOLRead.Caption = "evtaLor";
            this.adxRibbonGroupOLRead.Controls.Add(this.evtaLorRibbonArchivierenOL);
            this.adxRibbonGroupOLRead.Controls.Add(this.adxRibbonSeparator1);
            this.adxRibbonGroupOLRead.Controls.Add(this.evtaLorRibbonAnhangArchivieren);
            this.adxRibbonGroupOLRead.Id = "adxRibbonGroup_3e3482e9180f46f5a7b1bcfdfce2d32d";
            this.adxRibbonGroupOLRead.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupOLRead.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMeetingRequestRead)));
            // 
            // evtaLorRibbonArchivierenOL
            // 
            this.evtaLorRibbonArchivierenOL.Caption = "Archivieren";
            this.evtaLorRibbonArchivierenOL.Id = "adxRibbonButton_b1d672a6688245438fa2680e40816b9f";
            this.evtaLorRibbonArchivierenOL.Image = 0;
            this.evtaLorRibbonArchivierenOL.ImageList = this.evtaLorImageList;
            this.evtaLorRibbonArchivierenOL.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.evtaLorRibbonArchivierenOL.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailRead | AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMeetingRequestRead)));
            this.evtaLorRibbonArchivierenOL.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.evtaLorRibbonArchivierenOL.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.evtaLorRibbonArchivierenOL_OnClick);
            // 
            // evtaLorRibbonOutlookSend
            // 
            this.evtaLorRibbonOutlookSend.Caption = "evtaLor";
            this.evtaLorRibbonOutlookSend.Controls.Add(this.adxRibbonGroupOLSend);
            this.evtaLorRibbonOutlookSend.Id = "adxRibbonTab_a45e2f3e9a154f0b84f03eb2473b5bc4";
            this.evtaLorRibbonOutlookSend.IdMso = "TabNewMailMessage";
            this.evtaLorRibbonOutlookSend.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailCompose;
            // 
            // adxRibbonGroupOLSend
            // 
            this.adxRibbonGroupOLSend.Caption = "evtaLor";
            this.adxRibbonGroupOLSend.Controls.Add(this.evtaLorRibbonMailAndSave);
            this.adxRibbonGroupOLSend.Id = "adxRibbonGroup_e003a855b8c54b5b853d9716ed9a2abe";
            this.adxRibbonGroupOLSend.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupOLSend.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookMailCompose;
            // 
            // evtaLorOutlookExplorerBar
            // 
            this.evtaLorOutlookExplorerBar.CommandBarName = "evtaLor";
            this.evtaLorOutlookExplorerBar.CommandBarTag = "2cbf64ce-3b61-4faf-bfd4-743dd6b16e4e";
            this.evtaLorOutlookExplorerBar.Controls.Add(this.ecoDMSOLExplorerArchivierenButton);
            this.evtaLorOutlookExplorerBar.Controls.Add(this.evtaLorOlExplorerMassClassify);
            this.evtaLorOutlookExplorerBar.Temporary = true;
            this.evtaLorOutlookExplorerBar.UpdateCounter = 6;
            // 
            // ecoDMSOLExplorerArchivierenButton
            // 
            this.ecoDMSOLExplorerArchivierenButton.Caption = "Archivieren...";
            this.ecoDMSOLExplorerArchivierenButton.ControlTag = "cb895618-56bd-4eb6-80f5-ab0688692ebf";
            this.ecoDMSOLExplorerArchivierenButton.Image = 0;
            this.ecoDMSOLExplorerArchivierenButton.ImageList = this.imageList1;
            this.ecoDMSOLExplorerArchivierenButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.ecoDMSOLExplorerArchivierenButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.msoButtonIconAndCaption;
            this.ecoDMSOLExplorerArchivierenButton.Temporary = true;
            this.ecoDMSOLExplorerArchivierenButton.UpdateCounter = 135;
            this.ecoDMSOLExplorerArchivierenButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.ecoDMSOLExplorerArchivierenButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "evtalor_16.png");
            this.imageList1.Images.SetKeyName(1, "elberio_16.png");
            this.imageList1.Images.SetKeyName(2, "oiks_16.png");
            // 
            // evtaLorOlExplorerMassClassify
            // 
            this.evtaLorOlExplorerMassClassify.BeginGroup = true;
            this.evtaLorOlExplorerMassClassify.Caption = "Archivieren (Massenklassifizierung)...";
            this.evtaLorOlExplorerMassClassify.ControlTag = "30af9a97-29e2-4b03-9698-de3d5481cf5d";
            this.evtaLorOlExplorerMassClassify.Image = 0;
            this.evtaLorOlExplorerMassClassify.ImageList = this.imageList1;
            this.evtaLorOlExplorerMassClassify.ImageTransparentColor = System.Drawing.Color.Black;
            this.evtaLorOlExplorerMassClassify.Style = AddinExpress.MSO.ADXMsoButtonStyle.msoButtonIconAndCaption;
            this.evtaLorOlExplorerMassClassify.Temporary = true;
            this.evtaLorOlExplorerMassClassify.UpdateCounter = 34;
            this.evtaLorOlExplorerMassClassify.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.evtaLorOlExplorerMassClassify_Click);
            // 
            // evtaLorRibbonOutlookExplorer
            // 
            this.evtaLorRibbonOutlookExplorer.Caption = "evtaLor";
            this.evtaLorRibbonOutlookExplorer.Controls.Add(this.adxRibbonGroup1);
            this.evtaLorRibbonOutlookExplorer.Id = "adxRibbonTab_cc905e9833f44d7cbcef43831540e9e2";
            this.evtaLorRibbonOutlookExplorer.IdMso = "TabMail";
            this.evtaLorRibbonOutlookExplorer.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookExplorer;
            // 
            // adxRibbonGroup1
            // 
            this.adxRibbonGroup1.Caption = "evtaLor";
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonOLArchivieren);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonSeparator2);
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonButtonOLMassClassify);
            this.adxRibbonGroup1.Id = "adxRibbonGroup_4adafd8d23a445cdb316f4dcf4900984";
            this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookExplorer;
            // 
            // adxRibbonButtonOLArchivieren
            // 
            this.adxRibbonButtonOLArchivieren.Caption = "Archivieren";
            this.adxRibbonButtonOLArchivieren.Id = "adxRibbonButton_87c28285c3724965b69dd86f50e0149c";
            this.adxRibbonButtonOLArchivieren.Image = 0;
            this.adxRibbonButtonOLArchivieren.ImageList = this.evtaLorImageList;
            this.adxRibbonButtonOLArchivieren.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOLArchivieren.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookExplorer;
            this.adxRibbonButtonOLArchivieren.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonOLArchivieren.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOLArchivieren_OnClick);
            // 
            // adxRibbonSeparator2
            // 
            this.adxRibbonSeparator2.Id = "adxRibbonSeparator_779a68782e8c43d39042fce67cf76248";
            this.adxRibbonSeparator2.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookExplorer;
            // 
            // adxRibbonButtonOLMassClassify
            // 
            this.adxRibbonButtonOLMassClassify.Caption = "Archivieren (Massenkl.)";
            this.adxRibbonButtonOLMassClassify.Id = "adxRibbonButton_24f00bfea3bd45e8bf15beff639fb34d";
            this.adxRibbonButtonOLMassClassify.Image = 0;
            this.adxRibbonButtonOLMassClassify.ImageList = this.evtaLorImageList;
            this.adxRibbonButtonOLMassClassify.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonOLMassClassify.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonOutlookExplorer;
            this.adxRibbonButtonOLMassClassify.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButtonOLMassClassify.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonOLMassClassify_OnClick);
            // 
            // evtaLorExcelSaveKey
            // 
            this.evtaLorExcelSaveKey.ShortcutText = "Ctrl+S";
            this.evtaLorExcelSaveKey.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)((AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaInfoPath)));
            this.evtaLorExcelSaveKey.Action += new AddinExpress.MSO.ADXAction_EventHandler(this.evtaLorExcelSaveKey_Action);
            // 
            // AddinModule
            // 
            this.AddinName = "renraVo";
            this.HandleShortcuts = true;
            this.RegisterForAllUsers = true;
            this.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)((((AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaWord) 
            | AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook) 
            | AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint)));
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinFinalize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinFinalize);
            this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);

        }

        #region Add-in Express automatic code

        // Required by Add-in Express - do not modify
        // the methods within this region

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { this.disposeComponents(); }
                finally { base.Dispose(true); }
            }
            else base.Dispose(false);
        }

        private void disposeComponents()
        {
            if (this.components != null)
                this.components.Dispose();
        }
        #endregion

        #region AddinDesigner automatical code
        // Required by Add-in Express - do not modify
        // the methods within this region

        private AddinExpress.MSO.ADXRibbonTab evtaLorRibbon;
        private AddinExpress.MSO.ADXRibbonGroup evtaLorRibbonGroup;
        private AddinExpress.MSO.ADXRibbonButton evtaLorRibbonArchivieren;
        private AddinExpress.MSO.ADXRibbonButton evtaLorRibbonAnhangArchivieren;
        private System.Windows.Forms.ImageList evtaLorImageList;
        private AddinExpress.MSO.ADXRibbonSeparator adxRibbonSeparator1;
        private AddinExpress.MSO.ADXRibbonOfficeMenu evtaLorRibbonOfficeMenu;
        private AddinExpress.MSO.ADXRibbonMenu evtaLorRibbonMenu;
        private AddinExpress.MSO.ADXRibbonButton evtaLorRibbonMenuArchivieren;
        private AddinExpress.MSO.ADXWordAppEvents adxWordEvents;
        private AddinExpress.MSO.ADXBuiltInControl evtaLorSaveButton;
        private AddinExpress.MSO.ADXRibbonCommand evtaLorRibbonCmdFileSave;
        private AddinExpress.MSO.ADXExcelAppEvents adxExcelEvents;
        private AddinExpress.MSO.ADXPowerPointAppEvents adxPowerPointEvents;
        private AddinExpress.MSO.ADXMainMenu adxMainMenuWord;
        private AddinExpress.MSO.ADXCommandBarPopup adxCommandBarPopup1;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandWord;
        private AddinExpress.MSO.ADXMainMenu adxMainMenuExcel;
        private AddinExpress.MSO.ADXCommandBarPopup adxCommandBarPopup2;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandExcel;
        private AddinExpress.MSO.ADXMainMenu adxMainMenuPowerPoint;
        private AddinExpress.MSO.ADXCommandBarPopup adxCommandBarPopup3;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandPowerpoint;
        private AddinExpress.MSO.ADXOutlookAppEvents adxOutlookEvents;
        private AddinExpress.MSO.ADXRibbonButton evtaLorRibbonMailAndSave;
        private AddinExpress.MSO.ADXOlInspectorCommandBar adxOutlookInspectorCommandBar;
        private AddinExpress.MSO.ADXCommandBarPopup adxCommandBarPopup4;
        private AddinExpress.MSO.ADXCommandBarButton adxOutlookSaveAndMail;
        private AddinExpress.MSO.ADXCommandBarButton adxOutlookSave;
        private AddinExpress.MSO.ADXCommandBarButton adxOutlookSaveAttachment;
        private AddinExpress.MSO.ADXRibbonTab evtaLorRibbonOutlookRead;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupOLRead;
        private AddinExpress.MSO.ADXRibbonTab evtaLorRibbonOutlookSend;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupOLSend;
        private AddinExpress.MSO.ADXRibbonButton evtaLorRibbonArchivierenOL;
        private AddinExpress.MSO.ADXOlExplorerCommandBar evtaLorOutlookExplorerBar;
        private AddinExpress.MSO.ADXCommandBarButton ecoDMSOLExplorerArchivierenButton;
        private AddinExpress.MSO.ADXCommandBarButton evtaLorOlExplorerMassClassify;
        private System.Windows.Forms.ImageList imageList1;
        private AddinExpress.MSO.ADXRibbonTab evtaLorRibbonOutlookExplorer;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOLArchivieren;
        private AddinExpress.MSO.ADXRibbonSeparator adxRibbonSeparator2;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonOLMassClassify;
        private AddinExpress.MSO.ADXKeyboardShortcut evtaLorExcelSaveKey;
        #endregion
    }
}
