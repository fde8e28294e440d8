// Stand-in for Add-in Express (AddinExpress.MSO): the add-in module base class and the ribbon,
// command bar, event and shortcut components that renraVo uses, plus what the host example needs
// to connect a module, raise its events and find its controls. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    /// <summary>
    /// Imitates the Add-in Express components as plain property holders whose events fire only
    /// through the public Do and Raise methods, so nothing here draws a ribbon or command bar or
    /// talks to Office.
    /// </summary>
    [Flags]
    public enum ADXOfficeHostApp { ohaExcel = 1, ohaWord = 2, ohaOutlook = 4, ohaPowerPoint = 8, ohaInfoPath = 16 }

    [Flags]
    public enum ADXRibbons
    {
        msoRibbonWordDocument = 1, msoRibbonExcelWorkbook = 2, msoRibbonPowerPointPresentation = 4,
        msoRibbonOutlookMailRead = 8, msoRibbonOutlookMailCompose = 16, msoRibbonOutlookMeetingRequestRead = 32,
        msoRibbonOutlookExplorer = 64
    }

    public enum ADXRibbonXControlSize { Regular, Large }

    public enum ADXMsoButtonStyle { msoButtonIconAndCaption = 3 }

    [Flags]
    public enum ADXOlInspectorItemTypes { }

    public interface IRibbonControl { }

    public class ADXCancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ADXHostBeforeActionEventArgs : ADXCancelEventArgs { }

    public class ADXPowerPointPresentationBeforeCloseEventArgs : ADXHostBeforeActionEventArgs { }

    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXAction_EventHandler(object sender);
    public delegate void ADXActionEx_EventHandler(object sender, ADXCancelEventArgs e);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonCommand_EventHandler(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e);
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);
    public delegate void ADXPowerPointPresentationBeforeClose_EventHandler(object sender, ADXPowerPointPresentationBeforeCloseEventArgs e);
    public delegate void ADXPowerPointPresentationCloseFinal_EventHandler(object sender, object hostObj);
    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);

    /// <summary>Every component adds itself to the container it is given.</summary>
    public abstract class ADXComponent : Component
    {
        protected ADXComponent(IContainer container) { container.Add(this); }
        public List<ADXComponent> Controls { get; } = new List<ADXComponent>();
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public abstract class ADXRibbonComponent : ADXComponent
    {
        protected ADXRibbonComponent(IContainer container) : base(container) { }
        public string Id { get; set; }
        public string IdMso { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public class ADXRibbonTab : ADXRibbonComponent { public ADXRibbonTab(IContainer c) : base(c) { } }
    public class ADXRibbonGroup : ADXRibbonComponent { public ADXRibbonGroup(IContainer c) : base(c) { } }
    public class ADXRibbonSeparator : ADXRibbonComponent { public ADXRibbonSeparator(IContainer c) : base(c) { } }
    public class ADXRibbonOfficeMenu : ADXRibbonComponent { public ADXRibbonOfficeMenu(IContainer c) : base(c) { } }
    public class ADXRibbonMenu : ADXRibbonComponent { public ADXRibbonMenu(IContainer c) : base(c) { } }

    public class ADXRibbonButton : ADXRibbonComponent
    {
        public ADXRibbonButton(IContainer c) : base(c) { }
        public ADXRibbonXControlSize Size { get; set; }
        /// <summary>
        /// DoClick hands handlers a null IRibbonControl and pressed false, where a real ribbon
        /// click passes the control that was clicked.
        /// </summary>
        public event ADXRibbonOnAction_EventHandler OnClick;
        /// <summary>What Office does when the user clicks the button.</summary>
        public void DoClick() { OnClick?.Invoke(this, null, false); }
    }

    /// <summary>Repurposes a built-in ribbon command (IdMso); a cancelled action stops the built-in one.</summary>
    public class ADXRibbonCommand : ADXRibbonComponent
    {
        public ADXRibbonCommand(IContainer c) : base(c) { }
        public event ADXRibbonCommand_EventHandler OnAction;
        /// <summary>
        /// As with the button, handlers get a null IRibbonControl here, not the control of the
        /// repurposed command as in the library.
        /// </summary>
        public bool DoAction() { var e = new ADXCancelEventArgs(); OnAction?.Invoke(this, null, false, e); return e.Cancel; }
    }

    public abstract class ADXCommandBar : ADXComponent
    {
        protected ADXCommandBar(IContainer c) : base(c) { }
        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool UseForRibbon { get; set; } = true;
        public ADXOfficeHostApp SupportedApp { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
    }

    public class ADXMainMenu : ADXCommandBar { public ADXMainMenu(IContainer c) : base(c) { } }
    public class ADXOlInspectorCommandBar : ADXCommandBar { public ADXOlInspectorCommandBar(IContainer c) : base(c) { } }
    public class ADXOlExplorerCommandBar : ADXCommandBar { public ADXOlExplorerCommandBar(IContainer c) : base(c) { } }

    public abstract class ADXCommandBarControl : ADXComponent
    {
        protected ADXCommandBarControl(IContainer c) : base(c) { }
        public string ControlTag { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool BeginGroup { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public class ADXCommandBarPopup : ADXCommandBarControl { public ADXCommandBarPopup(IContainer c) : base(c) { } }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton(IContainer c) : base(c) { }
        public ADXMsoButtonStyle Style { get; set; }
        public ADXOlInspectorItemTypes OlInspectorItemTypes { get; set; }
        public event ADXClick_EventHandler Click;
        public void DoClick() { Click?.Invoke(this); }
    }

    /// <summary>Intercepts a built-in command bar control by its Id; a cancelled action stops the built-in one.</summary>
    public class ADXBuiltInControl : ADXComponent
    {
        public ADXBuiltInControl(IContainer c) : base(c) { }
        public int Id { get; set; }
        public object CommandBar { get; set; }
        public string ControlTag { get; set; }
        public event ADXActionEx_EventHandler ActionEx;
        public bool DoAction() { var e = new ADXCancelEventArgs(); ActionEx?.Invoke(this, e); return e.Cancel; }
    }

    public class ADXKeyboardShortcut : ADXComponent
    {
        public ADXKeyboardShortcut(IContainer c) : base(c) { }
        public string ShortcutText { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public event ADXAction_EventHandler Action;
        public void DoAction() { Action?.Invoke(this); }
    }

    public class ADXWordAppEvents : ADXComponent
    {
        public ADXWordAppEvents(IContainer c) : base(c) { }
        public event ADXHostBeforeAction_EventHandler DocumentBeforeClose;
        public event ADXHostActiveObject_EventHandler DocumentOpen;
        public event EventHandler DocumentChange;
        public void RaiseDocumentBeforeClose(ADXHostBeforeActionEventArgs e) { DocumentBeforeClose?.Invoke(this, e); }
        public void RaiseDocumentOpen(object document) { DocumentOpen?.Invoke(this, document); }
        public void RaiseDocumentChange() { DocumentChange?.Invoke(this, EventArgs.Empty); }
    }

    public class ADXExcelAppEvents : ADXComponent
    {
        public ADXExcelAppEvents(IContainer c) : base(c) { }
        public event ADXHostActiveObject_EventHandler NewWorkbook;
        public event ADXHostActiveObject_EventHandler WorkbookOpen;
        public event ADXHostActiveObject_EventHandler WorkbookActivate;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforeClose;
        public void RaiseNewWorkbook(object workbook) { NewWorkbook?.Invoke(this, workbook); }
        public void RaiseWorkbookOpen(object workbook) { WorkbookOpen?.Invoke(this, workbook); }
        public void RaiseWorkbookActivate(object workbook) { WorkbookActivate?.Invoke(this, workbook); }
        public void RaiseWorkbookBeforeClose(ADXHostBeforeActionEventArgs e) { WorkbookBeforeClose?.Invoke(this, e); }
    }

    public class ADXPowerPointAppEvents : ADXComponent
    {
        public ADXPowerPointAppEvents(IContainer c) : base(c) { }
        public event ADXHostActiveObject_EventHandler PresentationOpen;
        public event ADXHostActiveObject_EventHandler NewPresentation;
        public event ADXPowerPointPresentationBeforeClose_EventHandler PresentationBeforeClose;
        public event ADXPowerPointPresentationCloseFinal_EventHandler PresentationCloseFinal;
        public void RaisePresentationOpen(object presentation) { PresentationOpen?.Invoke(this, presentation); }
        public void RaiseNewPresentation(object presentation) { NewPresentation?.Invoke(this, presentation); }
        public void RaisePresentationBeforeClose(ADXPowerPointPresentationBeforeCloseEventArgs e) { PresentationBeforeClose?.Invoke(this, e); }
        public void RaisePresentationCloseFinal(object presentation) { PresentationCloseFinal?.Invoke(this, presentation); }
    }

    public class ADXOutlookAppEvents : ADXComponent
    {
        public ADXOutlookAppEvents(IContainer c) : base(c) { }
        public event ADXOlInspector_EventHandler InspectorActivate;
        public event ADXOlExplorer_EventHandler ExplorerSelectionChange;
        public void RaiseInspectorActivate(object inspector, string folderName) { InspectorActivate?.Invoke(this, inspector, folderName); }
        public void RaiseExplorerSelectionChange(object explorer) { ExplorerSelectionChange?.Invoke(this, explorer); }
    }

    public class ADXAddinModule : Component
    {
        private static readonly string[] hostNames = { "Excel", "Word", "Outlook", "PowerPoint" };

        public static ADXAddinModule CurrentInstance { get; private set; }
        public object HostApplication { get; private set; }
        public int HostMajorVersion { get; private set; }
        public string AddinName { get; set; }
        public bool HandleShortcuts { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event ADXEvents_EventHandler AddinFinalize;

        public virtual IContainer GetContainer() { return null; }
        public virtual void UninstallControls() { }

        /// <summary>The components of the given type that the module holds.</summary>
        public IEnumerable<T> Components<T>() { return GetContainer().Components.OfType<T>(); }

        /// <summary>What Office does when it loads the add-in.</summary>
        public void Connect(object hostApplication, int hostMajorVersion)
        {
            HostApplication = hostApplication;
            HostMajorVersion = hostMajorVersion;
            CurrentInstance = this;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>What Office does when it unloads the add-in.</summary>
        public void Disconnect()
        {
            AddinBeginShutdown?.Invoke(this, EventArgs.Empty);
            AddinFinalize?.Invoke(this, EventArgs.Empty);
            HostApplication = null;
        }

        /// <summary>The Office key under which a host finds its add-ins.</summary>
        public static string AddinsKey(string hostName) { return @"Software\Microsoft\Office\" + hostName + @"\Addins"; }

        public static void ADXRegister(Type t)
        {
            using (var module = (ADXAddinModule)Activator.CreateInstance(t))
            {
                RegistryKey root = module.RegisterForAllUsers ? Registry.LocalMachine : Registry.CurrentUser;
                foreach (string host in HostsOf(module.SupportedApps))
                {
                    using (RegistryKey key = root.CreateSubKey(AddinsKey(host) + @"\" + ProgId(t)))
                    {
                        key.SetValue("FriendlyName", module.AddinName);
                        key.SetValue("LoadBehavior", 3);
                    }
                }
            }
        }

        public static void ADXUnregister(Type t)
        {
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
                foreach (string host in hostNames)
                    root.DeleteSubKeyTree(AddinsKey(host) + @"\" + ProgId(t), false);
        }

        private static string ProgId(Type t)
        {
            var attr = t.GetCustomAttribute<ProgIdAttribute>();
            return attr != null ? attr.Value : t.FullName;
        }

        private static IEnumerable<string> HostsOf(ADXOfficeHostApp apps)
        {
            for (int i = 0; i < hostNames.Length; i++)
                if (((int)apps & (1 << i)) != 0)
                    yield return hostNames[i];
        }
    }
}
