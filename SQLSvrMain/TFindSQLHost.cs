// The SQL Server start's side of Find SQL (012/015), which no part held (written from the module's callers): the
// services the module imports from its host, over the main window: the shell (the main window, owner of the module's
// dialogs, and the module's content in its tab), the UI-thread synchronization, the wait cursor, the message boxes
// (008's), modal dialogs (a WPF dialog closed by its view model's OK/Cancel), the open-file dialog and the module tabs (the tab bar of the main window).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Waf.Applications;
using System.Waf.Applications.Services;
using System.Windows.Forms;
using ZenmeMex.Common.Applications.DataModels;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Main;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Applications.Common.Services;

namespace ZenmeMex.SQLSvr.Main
{
    public class TFindSQLHost : IShellService, ISynchronizationService, ISynchroniseCursorService, IShowMessageService, IDialogService, IFileDialog
    {
        private readonly frmMain FForm;
        private readonly Dictionary<Control, ITabItem> FPages = new Dictionary<Control, ITabItem>();
        private readonly Panel FContent = new Panel();
        private object FContentView;

        public readonly TabService Tabs = new TabService();

        public TFindSQLHost(frmMain aForm)
        {
            FForm = aForm;
            // Each module tab is a page of the main window's tab bar; selecting a page selects its tab, any other page none.
            Tabs.TabItems.CollectionChanged += (s, e) =>
            {
                foreach (TabItem lTab in e.NewItems)
                {
                    var lPage = new Panel();
                    FPages[lPage] = lTab;
                    FForm.AddView(lPage, lTab.Header, false);
                }
            };
            FForm.Tabs.TabPageChanged += (s, e) =>
            {
                ITabItem lTab;
                Control lPage = e.Page?.Tag as Control;
                bool lOurs = lPage != null && FPages.TryGetValue(lPage, out lTab);
                if (lOurs)
                    FContent.Parent = lPage;
                try
                {
                    Tabs.SelectedTabItem = lOurs ? FPages[lPage] : null;
                }
                catch (Exception ex)
                {
                    // The module's page tells why it cannot be shown (off Windows: no WPF to host its views).
                    TBaseLogMessage.SendException(LogCategory.FindSQL, ex);
                    FContent.Controls.Clear();
                    FContent.Controls.Add(new Label { Dock = DockStyle.Fill, Text = ex.Message });
                }
            };
            FContent.Dock = DockStyle.Fill;
        }

        public object ShellView => FForm;

        /// <summary>The module's view, shown in the selected module tab (a WPF view through an ElementHost).</summary>
        public object ContentView
        {
            get { return FContentView; }
            set
            {
                FContentView = value;
                FContent.Controls.Clear();
                Control lView;
                try
                {
                    lView = value as Control ?? WpfHost(value);
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    // Off Windows there is no WPF to host the view in: the page tells so and the module goes on.
                    TBaseLogMessage.SendException(LogCategory.FindSQL, ex);
                    lView = new Label { Text = ex.Message };
                }
                lView.Dock = DockStyle.Fill;
                FContent.Controls.Add(lView);
            }
        }

        private static Control WpfHost(object aView) => new System.Windows.Forms.Integration.ElementHost { Child = (System.Windows.UIElement)aView };

        public bool CheckAccess() => !FForm.InvokeRequired;
        public void Invoke(Delegate aMethod, params object[] aArgs) => FForm.Invoke(aMethod, aArgs);
        public void BeginInvoke(Delegate aMethod, params object[] aArgs) => FForm.BeginInvoke(aMethod, aArgs);

        public void ShowWaitCursor(bool aShow = true) => FForm.UseWaitCursor = aShow;
        public void HideWaitCursor() => FForm.UseWaitCursor = false;

        public void ShowError(object aOwner, string aMessage) => ShowMessage.Error(aMessage, MessageBoxButtons.OK);
        public void ShowError(object aOwner, string aCaption, string aMessage) => ShowMessage.Error(aMessage, aCaption, MessageBoxButtons.OK);
        public void ShowWarning(object aOwner, string aCaption, string aMessage) => ShowMessage.Warning(aMessage, aCaption, MessageBoxButtons.OK);
        public bool ShowYesNoQuestion(object aOwner, string aCaption, string aMessage) => ShowMessage.Question(aMessage, aCaption, MessageBoxButtons.YesNo) == DialogResult.Yes;
        public bool ShowYesNoWarning(object aOwner, string aCaption, string aMessage) => ShowMessage.Warning(aMessage, aCaption, MessageBoxButtons.YesNo) == DialogResult.Yes;

        /// <summary>The view model's view, modal over the main window: a form, or a WPF window.</summary>
        public bool ShowDialog(IView aOwner, object aViewModel)
        {
            // The trace sources that can't be used (a model with no view of its own): a message box lists them.
            var lSources = aViewModel as ZenmeMex.SQLSvr.Applications.Common.ViewModels.frmMessageViewModel;
            if (lSources != null)
                return ShowMessage.Warning((lSources.IsTraceTableSource ? "Trace tables" : "Trace files") + " that can't be used:" + Environment.NewLine +
                    lSources.InvalidTraceSource, "Find SQL", MessageBoxButtons.OK) == DialogResult.OK;
            object lView = (aViewModel as ViewModel)?.View;
            Form lForm = lView as Form;
            return lForm != null ? lForm.ShowDialog(FForm) == DialogResult.OK : WpfDialog(lView, aViewModel);
        }

        /// <summary>A WPF window, closed with the result its view model's OK/Cancel (OpenCloseDataModel) gives.</summary>
        private bool WpfDialog(object aView, object aViewModel)
        {
            var lWindow = (System.Windows.Window)aView;
            new System.Windows.Interop.WindowInteropHelper(lWindow).Owner = FForm.Handle;
            var lButtons = aViewModel.GetType().GetProperty("OpenCloseDataModel")?.GetValue(aViewModel) as DialogBaseDataModel;
            PropertyChangedEventHandler lClose = (s, e) => { if (lButtons.WindowCloseResult != null && lWindow.IsVisible) lWindow.DialogResult = lButtons.WindowCloseResult; };
            if (lButtons != null)
            {
                lButtons.WindowCloseResult = null;
                lButtons.PropertyChanged += lClose;
            }
            try
            {
                return lWindow.ShowDialog() == true;
            }
            finally
            {
                if (lButtons != null)
                    lButtons.PropertyChanged -= lClose;
            }
        }

        public FileDialogResult ShowOpenFileDialog(object aOwner, IEnumerable<FileType> aFileTypes, FileType aDefaultFileType, string aDefaultFileName, bool aMultiselect)
        {
            var lTypes = aFileTypes.ToList();
            using (var lDialog = new OpenFileDialog { Multiselect = aMultiselect, FileName = aDefaultFileName ?? "",
                Filter = string.Join("|", lTypes.Select(t => t.Description + "|*" + t.FileExtension)), FilterIndex = lTypes.IndexOf(aDefaultFileType) + 1 })
                return new FileDialogResult(lDialog.ShowDialog(FForm) == DialogResult.OK ? lDialog.FileNames : null);
        }
    }
}
