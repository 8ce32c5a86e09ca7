using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Business.Layout;
using ZenmeMex.Common.TabComponent;
using ZenmeMex.Preferences;

namespace ZenmeMex.Main
{
    /// <summary>The tab strip of the main window: one page per opened module, the page's Tag its control.</summary>
    public class ucMainTabControl : ucCommonTabControl
    {
        /// <summary>The base drops the designer's sample pages only when its embedded font loads; they go here too.</summary>
        public ucMainTabControl()
        {
            ClearPages();
        }

        public void Open(string aText, Control aView, bool aShow = true)
        {
            AddPage(aText, aView);
            if (aShow)
                ShowPage(aView);
        }

        /// <summary>The edition's preferences dialog, which the bar's Options button opens.</summary>
        public Func<Form> CreatePreferences;

        protected override void btnOptions_Click(object sender, EventArgs e)
        {
            if (CreatePreferences != null)
                using (Form vDialog = CreatePreferences())
                    vDialog.ShowDialog(FindForm());
        }

        /// <summary>The bar's Help button opens the edition's help file, the one the search box's Help choice names.</summary>
        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(FindForm(), TCommon.GetHelpLocation() + (TCommon.DatabaseType == TDatabaseType.Oracle ? "QSOO_Help.chm" : "QSOSS_Help.chm"));
        }

        /// <summary>The edition's connection manager, which the bar's Connection button opens.</summary>
        public Func<Form> CreateConnectionManager;

        protected override void btnConnection_Click(object sender, EventArgs e)
        {
            if (CreateConnectionManager != null)
                using (Form vDialog = CreateConnectionManager())
                    vDialog.ShowDialog(FindForm());
        }
    }

    /// <summary>
    /// The main window: the module tabs, the opened module below them and the status bar. It is the Main end of
    /// the message queue and takes the parameter file that a second start hands over.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>WM_USER + 3: wParam is the number of the handed-over parameter file.</summary>
        private const int WM_QSO_REQUEST = 0x400 + 3;

        private readonly List<TModule> FModules;
        private readonly Dictionary<TModule, Control> FOpened = new Dictionary<TModule, Control>();
        private readonly Panel FContent = new Panel { Dock = DockStyle.Fill };
        public readonly ucMainTabControl Tabs = new ucMainTabControl { Dock = DockStyle.Top };
        private readonly ucStatusBar FStatusBar = new ucStatusBar { Dock = DockStyle.Bottom, Height = 22 };
        public readonly TMessageQueue Queue;

        public frmMain(List<TModule> aModules)
        {
            FModules = aModules;
            Text = TBaseCommon.SQLOPTIMIZER_PRODUCT_DISPLANYNAME;
            Size = new Size(1024, 768);
            Controls.AddRange(new Control[] { FContent, Tabs, FStatusBar });
            Tabs.TabPageChanged += (s, e) => { if (e.Page != null) ShowView((Control)e.Page.Tag); };

            PersistWindowFormLayout vLayout = new PersistWindowFormLayout();
            vLayout.ParentForm = this;
            vLayout.RegistryPath = @"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER + @"\" + TBaseCommon.GetTinyProductVersion() + @"\Layout";
            vLayout.EndInit();
            Load += (s, e) => LayoutService.Instance.LoadLayout();
            FormClosing += (s, e) => LayoutService.Instance.SaveLayout();
            // The user-experience question, over the main window, until the user has answered it.
            Shown += (s, e) =>
            {
                if (TParaBase.ShowUserExperienceCheck())
                    using (frmUserExperience vAsk = new frmUserExperience())
                        vAsk.ShowDialog(this);
            };

            Queue = new TMessageQueue(TMessageLocation.Main, OnStringMessage, (aCommand, aMessage) => null);
            // Each module of the edition has its tab from the start, none selected; its control is made when the tab
            // is first selected.
            foreach (TModule vModule in FModules)
                AddView(FOpened[vModule] = new Panel(), vModule.Text, false);
            Tabs.CancelSelectedPage();
        }

        /// <summary>Brings a page's control to the front, making a module's control in its page the first time.</summary>
        private void ShowView(Control aView)
        {
            TModule vModule = FModules.Find(m => FOpened[m] == aView);
            if (vModule != null && aView.Controls.Count == 0)
            {
                Control vControl = vModule.Create();
                vControl.Dock = DockStyle.Fill;
                aView.Controls.Add(vControl);
            }
            aView.BringToFront();
        }

        /// <summary>A page of the tab bar showing aView; aShow false adds it unselected.</summary>
        public void AddView(Control aView, string aText, bool aShow = true)
        {
            aView.Dock = DockStyle.Fill;
            FContent.Controls.Add(aView);
            Tabs.Open(aText, aView, aShow);
        }

        /// <summary>Answers &lt;OpenModule&gt;X&lt;/OpenModule&gt; by opening module X in a tab; other messages get "".</summary>
        private string OnStringMessage(object aCommand, object aMessageSend, string aMessage)
        {
            if (InvokeRequired)
                return (string)Invoke(new TMessageFlushOut1(OnStringMessage), aCommand, aMessageSend, aMessage);
            Match vMatch = Regex.Match(aMessage ?? "", "^<OpenModule>(.*)</OpenModule>$");
            TModule vModule = vMatch.Success ? FModules.Find(m => m.Name == vMatch.Groups[1].Value) : null;
            if (vModule == null)
                return "";
            Tabs.Open(vModule.Text, FOpened[vModule]);
            ShowView(FOpened[vModule]);
            return MessageQueueConsts.OpenModuleCompleteOpenModule;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QSO_REQUEST)
                TCmdLineProcessor.ParseQAITXml(m.WParam.ToInt32());
            base.WndProc(ref m);
        }
    }
}
