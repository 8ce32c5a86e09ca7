/*
 * Shows one execution plan held as XML, either as formatted HTML in a web browser or as raw text
 * in a syntax editor, and lets the owner switch views, copy, save, expand or collapse it, and
 * highlight differences against a second plan. SetData only stores the XML. ShowPlan renders it,
 * when called directly, after a font change or at the end of a BeginUpdate/EndUpdate block: it
 * always renders the raw text, and renders the HTML only in the formatted view. A static cache
 * keyed by plan type, style and XML records the browser text after each load, so an unchanged plan
 * is not rendered again. The file also keeps a process-wide sum of pending work counts per sender.
 * When that sum moves between zero and non-zero, it switches the taskbar icon of the first open
 * form between an indeterminate progress state and no progress.
 */
using ActiproSoftware.SyntaxEditor;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable IDE1006
#pragma warning disable IDE1006

namespace ZenmeMex.Common
{
    public partial class ucHtmlDBMSXPlanInfo : AsyncOnSizeChangedBaseXtraUserControl
    {
        /// <summary>
        /// Shared by all instances: maps a ToKey string to the DocumentText the browser held after
        /// that plan finished loading, and ShowFormattedPlan compares against it to skip
        /// re-rendering.
        /// </summary>
        private static Dictionary<string, string> DictActualText = new Dictionary<string, string>();

        string FileNamePrefix = typeof(ucHtmlDBMSXPlanInfo).Name;
        /// <summary>
        /// Counts constructed instances; each instance copies the current value into serial, so the
        /// first gets 0, the second 1, and so on.
        /// </summary>
        private static int count = 0;
        /// <summary>
        /// Keeps the temporary HTML file name unique per instance; for example, serial 2 gives
        /// ucHtmlDBMSXPlanInfo2.html under TempPath.
        /// </summary>
        int serial = 0;

        /// <summary>
        /// XML from ORacle database.
        /// </summary>
        string FXPlanXML = string.Empty;
        /// <summary>
        /// Store web history,something like tab in xtraFormattedPlan
        /// </summary>
        List<THtmlPage> FHtmlPageList = new List<THtmlPage>();

        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate; ShowPlan and HighlightDiff do nothing while it
        /// is above zero.
        /// </summary>
        int updating = 0;

        /// <summary>
        /// Represent the current show view type for this Plan;User can switch the view type between formatted view and default(raw) view;
        /// </summary>
        public PanlViewType FCurrentViewType;

        /// <summary>
        /// Control how we show the plan info;with html formatted way or with syntax editor raw way our;
        /// </summary>
        public PanlViewType CurrentViewType
        {
            get { return FCurrentViewType; }
            set
            {
                FCurrentViewType = value;

                // Both controls fill the whole area, so the one made visible is also brought to
                // the front; any value other than the two plan views leaves visibility as it is.
                if (value == PanlViewType.DBMSXPlanView)
                {

                    webBrowser1.Visible = value == PanlViewType.DBMSXPlanView;
                    webBrowser1.BringToFront();
                    syePlan.Visible = value == PanlViewType.DBMSXPlanViewRaw;
                }
                else if (value == PanlViewType.DBMSXPlanViewRaw)
                {
                    syePlan.Visible = value == PanlViewType.DBMSXPlanViewRaw;
                    syePlan.BringToFront();
                    webBrowser1.Visible = value == PanlViewType.DBMSXPlanView;
                }
            }
        }

        #region public property
        /// <summary>
        /// Howto display plan info in formated way
        /// </summary>
        public DBMSXPlanFormattedViewStyle PlanFormattedViewStyle { get; set; }
        /// <summary>
        /// Actual Plan,Virtual Plan,SGA plan;
        /// </summary>
        public TPlanType PlanType { get; set; }
        /// <summary>
        /// Another plan display area for comparison purpose.
        /// </summary>
        public ucExplainPlan ComparePlan { get; set; }
        #endregion

        #region internal enum
        public enum HtmlPageID
        {
            Basic,
            Serial,
            Advanced,
            Typical,
            All
        }
        #endregion

        #region public events
        public event ShowPopupHandler OnShowPopup;
        public delegate void ShowPopupHandler();
        public event ExpandCollapseStateHandler OnExpandCollapseStateChanged;

        public delegate void ExpandCollapseStateHandler(bool isAllExpanded, bool isAllCollapsed);
        public event ShowPopupHandler OnHelpRequested;

        #endregion

        /// <summary>
        /// constructor of htmlDBMSXPlanInfo
        /// </summary>
        public ucHtmlDBMSXPlanInfo()
        {
            if (DesignMode)
            {
                return;//make VS designer works with DevExpress adjustment toolbar
            }
            serial = count;
            count++;

            InitializeComponent();

            // Each completed load stores its DocumentText in the shared cache, under the key of
            // the plan being shown at that moment.
            webBrowser1.DocumentCompleted += webBrowser1_DocumentCompleted;

            // XPlanHTML events report which browser raised them, and the handlers below act only
            // when it is this control's webBrowser1, because other instances receive the same
            // events.
            XPlanHTML.Init(webBrowser1, TempPath());
            XPlanHTML.OnShowPopup -= Instance_ShowPopup;
            XPlanHTML.OnShowPopup += Instance_ShowPopup;

            XPlanHTML.OnHelpRequested -= XPlanHTML_OnHelpRequested;
            XPlanHTML.OnHelpRequested += XPlanHTML_OnHelpRequested;

            XPlanHTML.OnExpandCollapseStateChanged -= XPlanHTML_OnExpandCollapseStateChanged;
            XPlanHTML.OnExpandCollapseStateChanged += XPlanHTML_OnExpandCollapseStateChanged;

            CustomFontUtil.Subscribe(CustomFontUserType.PlanXMLViewer, this);
            CustomFontUtil.Subscribe(CustomFontUserType.PlanXMLViewer_Normal, this);
        }

        /// <summary>
        /// Uses the registry application path when it is not empty and the application data folder
        /// otherwise, appends Temp and creates that folder if it is missing; it runs again on every
        /// formatted render.
        /// </summary>
        private string TempPath()
        {
            string tempPath = string.Empty;
            if (!string.IsNullOrEmpty(TCommon.GetApplicationPathFromRegedit()))
            {
                tempPath = TCommon.GetApplicationPathFromRegedit();
            }
            else
            {
                tempPath = TCommon.GetApplicationData();
            }
            tempPath = Path.Combine(tempPath, "Temp");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            return tempPath;
        }

        #region XPlanHTML Event

        void XPlanHTML_OnHelpRequested(WebBrowser wb)
        {
            if (wb == webBrowser1 && OnHelpRequested != null)
            {
                OnHelpRequested();
            }
        }

        void Instance_ShowPopup(WebBrowser wb)
        {
            if (wb == webBrowser1)
            {
                OnHtmlShowPopupMenu();
            }
        }

        void OnHtmlShowPopupMenu()
        {
            if (OnShowPopup != null)
            {
                OnShowPopup();
            }
        }

        void XPlanHTML_OnExpandCollapseStateChanged(WebBrowser wb, bool isAllExpanded, bool isAllCollapsed)
        {
            if (wb == webBrowser1 && OnExpandCollapseStateChanged != null)
            {
                OnExpandCollapseStateChanged(isAllExpanded, isAllCollapsed);
            }
        }
        #endregion
        #region SetData & Copy

        /// <summary>
        /// Set data to display,
        /// </summary>
        /// <param name="aPlanType"></param>
        /// <param name="aXml"></param>
        internal void SetData(TPlanType aPlanType, string aXml)
        {
            // Only stores the data; nothing is rendered until ShowPlan runs.
            PlanType = aPlanType;
            FXPlanXML = aXml;

            // Empty or whitespace XML is reported as both all expanded and all collapsed, since
            // there is nothing to expand.
            if (string.IsNullOrWhiteSpace(aXml) && OnExpandCollapseStateChanged != null)
            {
                OnExpandCollapseStateChanged(true, true);
            }
        }

        internal void Copy()
        {
            Clipboard.SetText(syePlan.Text);
        }

        #endregion

        internal void ShowFormattedPlan(Font afontFix, Font afontVar)
        {
            Color planBackColor;

            // The combined ActualPlan|VirtualPlan value is matched as its own case, and any other
            // combination falls to the white default.
            switch (PlanType)
            {
                case TPlanType.ActualPlan:
                    planBackColor = Color.White;
                    break;
                case TPlanType.VirtualPlan:
                    planBackColor = Color.AliceBlue;
                    break;
                case TPlanType.ActualPlan | TPlanType.VirtualPlan:
                    planBackColor = Color.White;
                    break;
                case TPlanType.SGAPlan:
                    planBackColor = Color.MintCream;
                    break;
                default:
                    planBackColor = Color.White;
                    break;
            }

            // Every color is lightened further, so AliceBlue and MintCream appear only as faint
            // tints.
            planBackColor = ControlPaint.LightLight(planBackColor);

            // vsNone is replaced by vsTypical and written back to the property, so the cache key
            // built here and in DocumentCompleted uses vsTypical.
            this.PlanFormattedViewStyle = this.PlanFormattedViewStyle == DBMSXPlanFormattedViewStyle.vsNone ? DBMSXPlanFormattedViewStyle.vsTypical : this.PlanFormattedViewStyle;

            string filepath = Path.Combine(TempPath(), FileNamePrefix + serial + ".html");

            // Renders only when the browser text differs from what was cached for this type, style
            // and XML; with no cache entry the lookup returns null and the plan is rendered.
            if (!string.Equals(webBrowser1.DocumentText, LoadActualText(ToKey(this.PlanType, this.PlanFormattedViewStyle, FXPlanXML))))
            {
                XPlanHTML.ShowHTML(FXPlanXML, this.PlanFormattedViewStyle, afontVar, afontFix, planBackColor, webBrowser1, filepath);
            }
        }

        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            SaveActualText(ToKey(this.PlanType, this.PlanFormattedViewStyle, FXPlanXML), webBrowser1.DocumentText);
        }

        internal void ShowRawPlan()
        {
            // The raw text uses the PlanXMLViewer_Normal font, the same font ShowPlan passes as
            // the variable font of the formatted view.
            syePlan.Font = CustomFontUtil.GetFont(CustomFontUserType.PlanXMLViewer_Normal, this);

            bool zHasValue = false;
            // Only the first Raw node is used, and any later ones are ignored.
            foreach (XPlanHTML.XPlanXMLData item in XPlanHTML.XPlanXMLLoader.LoadXML(FXPlanXML))
            {
                if (item.Type == XPlanHTML.XPlanXMLDataNodeName.Raw)
                {
                    // The editor text is reassigned only when it differs from what syePlan
                    // recorded for this value, so unchanged text is not reloaded.
                    if (!string.Equals(syePlan.Text, syePlan.LoadActualText(item.Value)))
                    {
                        syePlan.Text = item.Value;
                        syePlan.SaveActualText(item.Value, syePlan.Text);
                    }
                    zHasValue = true;
                    break;
                }
            }

            // Without a Raw node the editor is cleared, so text from an earlier plan does not
            // remain.
            if (!zHasValue)
            {
                syePlan.Text = string.Empty;
            }
        }

        internal void HighlightDiff()
        {
            if (updating == 0)
            {
                // Highlighting runs only when a comparison plan is set and both plans are in the
                // raw view, because it compares the two syntax editors.
                if (ComparePlan != null && CurrentViewType == PanlViewType.DBMSXPlanViewRaw)
                {
                    if (CurrentViewType == ComparePlan.CurrentViewType)
                    {
                        SQLHighlightUtils.HighlightSQLDiff2016(syePlan, ComparePlan.htmlDBMSXPlanInfo1.syePlan);
                    }
                }
            }
        }

        internal void ShowPlan()
        {
            if (updating == 0)
            {
                // The raw text is refreshed even in the formatted view, because Copy and Save read
                // syePlan.Text in either view.
                ShowRawPlan();

                if (CurrentViewType == PanlViewType.DBMSXPlanView)
                {
                    Font fontVar = CustomFontUtil.GetFont(CustomFontUserType.PlanXMLViewer_Normal, this);
                    Font fontFix = CustomFontUtil.GetFont(CustomFontUserType.PlanXMLViewer, this);

                    ShowFormattedPlan(fontFix, fontVar);
                }
            }
        }

        /// <summary>
        /// The type and font arguments are not used; ShowPlan reads both fonts from CustomFontUtil
        /// again, and nothing is drawn before the handle exists.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (IsHandleCreated)
            {
                ShowPlan();
            }
        }

        internal string GetText()
        {
            switch (CurrentViewType)
            {
                case PanlViewType.DBMSXPlanView:
                    return XPlanHTML.GetText(webBrowser1);
                case PanlViewType.DBMSXPlanViewRaw:
                default:
                    // Uses the same first-Raw-node rule as ShowRawPlan, read from the stored XML
                    // rather than the editor, and returns an empty string when there is no Raw
                    // node.
                    string sql = string.Empty;
                    bool hasvalue = false;
                    foreach (XPlanHTML.XPlanXMLData item in XPlanHTML.XPlanXMLLoader.LoadXML(FXPlanXML))
                    {
                        if (item.Type == XPlanHTML.XPlanXMLDataNodeName.Raw)
                        {
                            sql = item.Value;
                            hasvalue = true;
                            break;
                        }
                    }

                    if (!hasvalue)
                    {
                        sql = string.Empty;
                    }
                    return sql;
            }
        }

        internal Image GetImage()
        {
            return XPlanHTML.GetImage(webBrowser1);
        }

        internal void ExpandAll()
        {
            XPlanHTML.ExpandAll(webBrowser1);
        }

        internal void CollapseAll()
        {
            XPlanHTML.CollapseAll(webBrowser1);
        }

        internal void Save()
        {
            using (SaveFileDialog saveAsDialog = new SaveFileDialog())
            {
                saveAsDialog.Title = rsPopupMenu.strSaveAs + rsPopupMenu.titleDocuments;
                saveAsDialog.FileName = "";

                // For view types other than the two plan views, no dialog is shown and nothing is
                // saved.
                switch (CurrentViewType)
                {
                    case PanlViewType.DBMSXPlanView:

                        // FilterIndex is 1-based: 1 is the text filter and 2 is the image filter;
                        // the text choice writes the raw editor text, not the formatted HTML.
                        saveAsDialog.Filter = TFileActions.FilterTxt + '|' + TFileActions.FilterJpg;
                        if (saveAsDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            switch (saveAsDialog.FilterIndex)
                            {
                                case 1:
                                default:
                                    File.WriteAllText(saveAsDialog.FileName, syePlan.Text);
                                    break;
                                case 2:

                                    // The image comes from the browser and is disposed right after
                                    // it is written.
                                    using (Image planImage = GetImage())
                                    {
                                        planImage.Save(saveAsDialog.FileName);
                                    }//using

                                    break;
                            }//switch


                        }//if
                        break;
                    case PanlViewType.DBMSXPlanViewRaw:
                        saveAsDialog.Filter = TFileActions.FilterTxt;
                        if (saveAsDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            File.WriteAllText(saveAsDialog.FileName, syePlan.Text);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Calls nest: after Begin, Begin, End the count is 1 and nothing renders; the second End
        /// brings it to 0, and then ShowPlan and HighlightDiff run.
        /// </summary>
        internal void BeginUpdate()
        {
            updating++;
        }

        internal void EndUpdate()
        {
            updating--;
            ShowPlan();
            HighlightDiff();
        }

        #region Show Actual Text

        private string LoadActualText(string str)
        {
            // Returns null when the key was never cached.
            string actual = null;
            DictActualText.TryGetValue(str, out actual);
            return actual;
        }

        private void SaveActualText(string str, string actual)
        {
            DictActualText[str] = actual;
        }

        private string ToKey(TPlanType ptype, DBMSXPlanFormattedViewStyle style, string xml)
        {
            // Plain concatenation, for example ActualPlan + vsTypical + the XML text, so the whole
            // XML is part of the key.
            return ptype.ToString() + style.ToString() + xml;
        }

        #endregion// Show Actual Text
    }

    //# Share internal task progress counter with Windows Taskbar-icon.
    internal static partial class WindowsTaskbarWrapper
    {
        /// <summary>
        /// Holds the latest work count per sender, and the taskbar reflects the sum over all
        /// senders; a sender that reports 0 stays in the map with 0.
        /// </summary>
        static Dictionary<object, int> dict = new Dictionary<object, int>();

        internal static void Update(object sender, int aWorkCount)
        {
            // The lock keeps the summing and the FPrevWorkCount update from interleaving between
            // threads.
            lock (dict)
            {
                dict[sender] = aWorkCount;
                int newCount = 0;
                foreach (var item in dict)
                {
                    newCount += item.Value;
                }

                // For example, senders A=2 and B=0 sum to 2; when A then reports 0, the sum goes
                // from 2 to 0 and the icon returns to no progress.
                DecideState(FPrevWorkCount, newCount);
                FPrevWorkCount = newCount;
            }
        }

        private static int FPrevWorkCount = 0;
        private static void DecideState(int aPrevCount, int aCurrCount)
        {
            // With non-negative counts the sign sum is 1 only when exactly one side is zero: going
            // from 0 to 3 gives 0+1=1 and changes state, while going from 2 to 5 gives 2 and
            // returns.
            if (Math.Sign(aCurrCount) + Math.Sign(aPrevCount) != 1) return;//no state transition happened.
            if (Application.OpenForms.Count <= 0) return; //application maybe already shutting down

            var form = Application.OpenForms[0]; //WindowsTaskbarInterfaceWrapper only shown inside parent's taskbar, so there can be only one dedicated windowHandle
            if (!form.IsHandleCreated || form.Disposing || form.IsDisposed) //handle may already released, e.g. application shutting-down process
            {
                return;
            }

            // The COM call is posted to the form's UI thread with BeginInvoke, so Update can be
            // called from any thread without waiting.
            form.BeginInvoke((MethodInvoker)delegate
            {
                if (aCurrCount > 0)
                {
                    //1.Starting:change Taskbar icon style to PBS_INDETERMINATE.
                    WindowsTaskbarInterfaceWrapper.SetState(form.Handle, WindowsTaskbarInterfaceWrapper.TaskbarStates.Indeterminate);
                }
                else
                {
                    //2.Ended:change Taskbar icon style to PBS_NORMAL
                    WindowsTaskbarInterfaceWrapper.SetState(form.Handle, WindowsTaskbarInterfaceWrapper.TaskbarStates.NoProgress);
                }
            });
        }

        //# COM(ITaskbarList3) interop to Windows TaskbarList
        static partial class WindowsTaskbarInterfaceWrapper
        {
            /// <summary>
            /// For an IUnknown-based interop interface, the methods must be declared in native
            /// vtable order, which is why unused methods come before SetProgressState.
            /// </summary>
            [ComImport]
            [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            interface ITaskbarList3
            {
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void HrInit();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void AddTab(IntPtr hwnd);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void DeleteTab(IntPtr hwnd);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void ActivateTab(IntPtr hwnd);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void SetActiveAlt(IntPtr hwnd);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)]bool fFullscreen);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                void SetProgressState(IntPtr hwnd, TaskbarStates state);
            }

            /// <summary>
            /// Created once when the class is first used and shared by every SetState call.
            /// </summary>
            static ITaskbarList3 taskbarInstance = (ITaskbarList3)new TaskbarInstance();

            internal static void SetState(IntPtr windowHandle, TaskbarStates taskbarState)
            {
                if (Environment.OSVersion.Version < new Version(6, 1)) return;
                taskbarInstance.SetProgressState(windowHandle, taskbarState);
            }

            /// <summary>
            /// These values are passed unchanged as the state argument of SetProgressState.
            /// </summary>
            internal enum TaskbarStates
            {
                NoProgress = 0,
                Indeterminate = 0x1,
                Normal = 0x2,
                Error = 0x4,
                Paused = 0x8
            }
        }
    }
}
