/*
 * Decides which plan tab, toolbars and plan text the explain-plan control shows, and builds the
 * embedded AxExplainPlanDisplayX control that draws the plan. Init must run first: it creates
 * FExplainPlan, loads metadata and column XML from the executable's folder, applies preferences
 * and wires events, and several public methods here use FExplainPlan without a null check.
 * ShowPlan is the main entry point. It can let DecideTab pick the plan type, then puts the
 * matching stored XML into Xml, passes the matching DBMS_XPLAN text to htmlDBMSXPlanInfo1, selects
 * the tab and records FCurrentPlanType. Export helpers turn the plan into text, one image per row,
 * or one image of the whole plan, and user layouts are loaded and saved through SaveLoadLayout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using System.Linq;

using ZenmeMex.Common;
using ZenmeMex.Common.Foundation;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using AxQExplain4;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeMex.Common
{
    public partial class ucExplainPlan : BaseXtraUserControl 
    {
		
		#region private methods

        /// <summary>
        /// Chooses which toolbars and bar items fit the database and the current view. DB2 z/OS
        /// always shows the explain-plan bar and never the DBMS_XPLAN bar. Other databases decide
        /// by FCurrentViewType: the formatted DBMS_XPLAN view shows the DBMS_XPLAN bar and its
        /// expand and collapse items; the raw view shows neither bar; every other view shows the
        /// explain-plan bar only in tree view.
        /// </summary>
        private void SetExplainPlanBarVisable()
        {
            // Layout is suspended across the whole control tree, so the many visibility changes
            // below are laid out together when ResumeLayoutCascade runs at the end.
            TCommon.SuspendLayoutCascade(this);

            bool showExplainPlanItems, showDBMSXPlanItems;

            if (FDBType == TDatabaseType.DB2ZOS)
            {
                showExplainPlanItems = true;
                showDBMSXPlanItems = false;

                barSubItemStyle.Visibility = BarItemVisibility.Always;

                // One chained assignment gives all four detail buttons the same visibility: Always
                // in tree view and Never in any other view.
                btnFullView.Visibility = btnOperator.Visibility =
                    btnOperatorArgument.Visibility = btnOperatorStatistics.Visibility =
                    CurrentViewType == PanlViewType.TreeView ? BarItemVisibility.Always : BarItemVisibility.Never;
                btnShowAllPlanData.Visibility = BarItemVisibility.Always;
            }
            else
            {
                switch (FCurrentViewType)
                {
                    case PanlViewType.DBMSXPlanView:
                        // The DBMS_XPLAN HTML view gets the same popPlan context menu that Init
                        // attaches to the plan control.
                        barManager1.SetPopupContextMenu(htmlDBMSXPlanInfo1, popPlan);

                        showExplainPlanItems = false;
                        showDBMSXPlanItems = true;

                        barSubItemStyle.Visibility = BarItemVisibility.Never;
                        barSubItem1.Visibility = BarItemVisibility.Always;
                        // btnSwitch copies barSubItem1, which was set to Always on the line
                        // before, so both are visible in this view.
                        btnSwitch.Visibility = barSubItem1.Visibility;
                        btnDBMSXPlanExpandAll.Visibility = btnDBMSXPlanCollapseAll.Visibility = barSubItemDBMSXPLAN.Visibility = BarItemVisibility.Always;
                        break;
                    case PanlViewType.DBMSXPlanViewRaw:
                        barManager1.SetPopupContextMenu(htmlDBMSXPlanInfo1, popPlan);

                        showExplainPlanItems = false;
                        showDBMSXPlanItems = false;

                        barSubItemStyle.Visibility = BarItemVisibility.Never;
                        barSubItem1.Visibility = BarItemVisibility.Always;
                        btnSwitch.Visibility = barSubItem1.Visibility;
                        btnDBMSXPlanExpandAll.Visibility = btnDBMSXPlanCollapseAll.Visibility = barSubItemDBMSXPLAN.Visibility = BarItemVisibility.Never;
                        break;
                    default:
                        // Outside the DBMS_XPLAN views, the explain-plan bar depends only on tree
                        // view, while the style submenu follows chkAsTreePlan and not the view
                        // type.
                        showExplainPlanItems = this.CurrentViewType == PanlViewType.TreeView;
                        showDBMSXPlanItems = false;

                        barSubItemStyle.Visibility = chkAsTreePlan.Checked ? BarItemVisibility.Always : BarItemVisibility.Never;
                        btnDBMSXPlanExpandAll.Visibility = btnDBMSXPlanCollapseAll.Visibility = barSubItemDBMSXPLAN.Visibility = BarItemVisibility.Never;
                        break;
                }
            }

            // Bars are redocked only when one of the two bars changes visibility, so repeated
            // calls in the same state leave the dock layout alone.
            if (showExplainPlanItems != barExplainPlan.Visible || showDBMSXPlanItems != barDBMSXPlan.Visible)
            {
                // barCommon is hidden while the other bars change and shown again last. Dock
                // columns 0, 1 and 2 fix the order from left to right: explain plan, DBMS_XPLAN,
                // common.
                barCommon.Visible = false;

                barExplainPlan.Visible = showExplainPlanItems;
                barDBMSXPlan.Visible = showDBMSXPlanItems;
                barExplainPlan.DockCol = 0;
                barDBMSXPlan.DockCol = 1;
                barCommon.DockCol = 2;

                barCommon.Visible = true;
            }

            TCommon.ResumeLayoutCascade(this);
        }

        protected virtual void CollectViewPlanGraphicUsageStatistics(PanlViewType viewType)
        {
            // derive from this Control and create your own for this function
        }

        /// <summary>
        /// Disables step description, picture export, notes, animation and step help for all three
        /// DBMS_XPLAN view types, and enables them for every other view type.
        /// </summary>
        private void UpdatePopupMenu()
        {
            switch (this.FCurrentViewType)
            {
                case PanlViewType.DBMSXPlanView:
                case PanlViewType.DBMSXPlanViewRaw:
                case PanlViewType.DBMSXPlanText:

                    btnShowPlanStep.Enabled = false;
                    btnSaveAsPicture.Enabled = false;
                    btnPlanNotes.Enabled = false;
                    chkAnimatePlan.Enabled = false;
                    btnHelpPlanStep.Enabled = false;
                    break;
                default:
                    btnShowPlanStep.Enabled = true;
                    btnSaveAsPicture.Enabled = true;
                    btnPlanNotes.Enabled = true;
                    chkAnimatePlan.Enabled = true;
                    btnHelpPlanStep.Enabled = true;
                    break;
            }
        }
		
        /// <summary>
        /// Records aPlanType as FCurrentPlanType; None leaves the field unchanged. For the SGA and
        /// execution plan types it also runs btnActualStatComparison's click, unless the user has
        /// already changed the view mode for that plan type.
        /// </summary>
        private void UpdateHyperLinkPanel(TPlanType aPlanType)
        {
            switch (aPlanType)
            {
                case TPlanType.ActualPlan:
                    FCurrentPlanType = TPlanType.ActualPlan;

                    break;
                case TPlanType.VirtualPlan:
                    FCurrentPlanType = TPlanType.VirtualPlan;

                    break;
                case TPlanType.SGAPlan:
                    FCurrentPlanType = TPlanType.SGAPlan;

                    // The click is skipped once the user has picked a mode for the SGA plan, so a
                    // manual choice is not overridden when the tab is shown again.
                    if (!HasUserChangeViewModeInSGAPlan)
                        btnActualStatComparison.PerformClick();

                    break;
                case TPlanType.ExecutionPlan:
                    FCurrentPlanType = TPlanType.ExecutionPlan;

                    if (!HasUserChangeViewModeInActExecutionPlan)
                        btnActualStatComparison.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Reapplies the tab state for whichever page is selected now. TabToType maps an unknown
        /// page to None, which changes no tab and only refreshes visibility.
        /// </summary>
        public void UpdateTabpage()
        {
            UpdateTabpage(TabToType(tabExplainPlan.SelectedTabPage));
        }
		
        /// <summary>
        /// The reverse of TabToType for tab pages. SGAPlan and ExecutionPlan share tabPageSGAPlan,
        /// and None or any other value falls back to tabPageActualPlan.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage TypeToTab(TPlanType type)
        {
            switch (type)
            {
                case TPlanType.ActualPlan: return tabPageActualPlan;
                case TPlanType.SGAPlan: return tabPageSGAPlan;
                case TPlanType.ExecutionPlan: return tabPageSGAPlan;
                case TPlanType.VirtualPlan: return tabPageVirtualPlan;
                default: return tabPageActualPlan;
            }
        }
		
        /// <summary>
        /// tabPageSGAPlan means ExecutionPlan when the global TCommon.DatabaseType is SQL Server,
        /// and SGAPlan otherwise. FDBType plays no part here. For example, TypeToTab(ExecutionPlan)
        /// followed by TabToType gives back SGAPlan on Oracle.
        /// </summary>
        private TPlanType TabToType(DevExpress.XtraTab.XtraTabPage page)
        {
            if (page == tabPageActualPlan)
                return TPlanType.ActualPlan;
            else if (page == tabPageSGAPlan)
            {
                // Sql Server
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                    return TPlanType.ExecutionPlan;
                else // Oracle
                    return TPlanType.SGAPlan;
            }
            else if (page == tabPageVirtualPlan)
                return TPlanType.VirtualPlan;
            else
                return TPlanType.None;
        }
		
        /// <summary>
        /// A tab has content when its stored plan XML is not null or empty. The virtual plan also
        /// needs its page to be visible. None and any other value give false.
        /// </summary>
        private bool TabHasContent(TPlanType type)
        {
            switch (type)
            {
                case TPlanType.ActualPlan:
                    return !String.IsNullOrEmpty(this.FActualPlanXML);
                case TPlanType.SGAPlan:
                    return !String.IsNullOrEmpty(this.FSGAPlanXML);
                case TPlanType.ExecutionPlan:
                    return !String.IsNullOrEmpty(this.FActExecutionPlanXML);
                case TPlanType.VirtualPlan:
                    return !String.IsNullOrEmpty(this.FVirtualPlanXML) && tabPageVirtualPlan.PageVisible;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Picks the plan type to show for Oracle and SQL Server, starting from UserPreferredTab.
        /// If the preferred page is still in the tab control and visible, the first page with
        /// content wins, in this order: preferred, SGA, actual. If none has content, the virtual
        /// page is used when visible, otherwise the actual page. Example on Oracle: the preferred
        /// page is the actual page, FActualPlanXML is empty and FSGAPlanXML is set, so SGAPlan is
        /// returned. Other databases, or a hidden or removed preferred page, keep the selected tab.
        /// </summary>
        private TPlanType DecideTab()
        {
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    // When no tab is preferred yet, Oracle stores the SGA page if it is visible
                    // and the actual page otherwise. That choice becomes the lasting preference.
                    UserPreferredTab = UserPreferredTab == null ? (tabPageSGAPlan.PageVisible ? tabPageSGAPlan : tabPageActualPlan) : UserPreferredTab;
                    // IndexOf rejects a preferred page that is no longer in the tab control.
                    // Without a match, the method falls through to the current selection.
                    if (tabExplainPlan.TabPages.IndexOf(UserPreferredTab) >= 0 && UserPreferredTab.PageVisible)
                    {
                        DevExpress.XtraTab.XtraTabPage page = TabHasContent(TabToType(UserPreferredTab)) ? UserPreferredTab :
                            (TabHasContent(TabToType(tabPageSGAPlan)) ? tabPageSGAPlan :
                            (TabHasContent(TabToType(tabPageActualPlan)) ? tabPageActualPlan :
                            (tabPageVirtualPlan.PageVisible ? tabPageVirtualPlan : tabPageActualPlan)));
                        return TabToType(page);
                    }
                    break;
                case TDatabaseType.SQL_Server:
                    // SQL Server always starts from the SGA page, which TabToType reads as
                    // ExecutionPlan on that database.
                    UserPreferredTab = UserPreferredTab == null ? tabPageSGAPlan : UserPreferredTab;
                    if (tabExplainPlan.TabPages.IndexOf(UserPreferredTab) >= 0 && UserPreferredTab.PageVisible)
                    {
                        DevExpress.XtraTab.XtraTabPage page = TabHasContent(TabToType(UserPreferredTab)) ? UserPreferredTab :
                            (TabHasContent(TabToType(tabPageSGAPlan)) ? tabPageSGAPlan :
                            (TabHasContent(TabToType(tabPageActualPlan)) ? tabPageActualPlan :
                            (tabPageVirtualPlan.PageVisible ? tabPageVirtualPlan : tabPageActualPlan)));
                        return TabToType(page);
                    }
                    break;
                default:
                    break;
            }

            return TabToType(tabExplainPlan.SelectedTabPage);
        }

        /// <summary>
        /// Selects the tab that DecideTab chooses. It does not touch the plan content, the tab
        /// icons or FCurrentPlanType.
        /// </summary>
        private void ShowDecidedTab()
        {
            DevExpress.XtraTab.XtraTabPage page = TypeToTab(DecideTab());

            if (tabExplainPlan.SelectedTabPage != page)
            {
                // FUserChanging is false only while the selection is set programmatically.
                // Afterwards it is set to true, whatever its earlier value.
                this.FUserChanging = false;
                tabExplainPlan.SelectedTabPage = page;
                this.FUserChanging = true;
            }
        }
		
		
        /// <summary>
        /// Selects the page for aPlanType and marks it with ImageIndex 1, setting -1 on the other
        /// two pages. The virtual and SGA cases act only if their page is still in the tab control;
        /// otherwise, as for None, the selection and icons stay as they are. UpdateHyperLinkPanel
        /// runs only when a page was chosen, and UpdateUIVisibility always runs last with the
        /// requested type.
        /// </summary>
        private void UpdateTabpage(TPlanType aPlanType)
        {
            DevExpress.XtraTab.XtraTabPage page = tabExplainPlan.SelectedTabPage;

            switch (aPlanType)
            {
                case TPlanType.ActualPlan:
                    page = tabPageActualPlan;

                    this.tabPageVirtualPlan.ImageIndex = -1;
                    this.tabPageSGAPlan.ImageIndex = -1;
                    this.tabPageActualPlan.ImageIndex = 1;

                    UpdateHyperLinkPanel(aPlanType);
                    break;
                case TPlanType.VirtualPlan:
                    if (tabExplainPlan.TabPages.IndexOf(tabPageVirtualPlan) >= 0)
                    {
                        page = tabPageVirtualPlan;

                        this.tabPageActualPlan.ImageIndex = -1;
                        this.tabPageSGAPlan.ImageIndex = -1;
                        this.tabPageVirtualPlan.ImageIndex = 1;

                        UpdateHyperLinkPanel(aPlanType);
                    }
                    break;
                case TPlanType.SGAPlan:
                case TPlanType.ExecutionPlan:
                    if (tabExplainPlan.TabPages.IndexOf(tabPageSGAPlan) >= 0)
                    {
                        page = tabPageSGAPlan;

                        this.tabPageActualPlan.ImageIndex = -1;
                        this.tabPageSGAPlan.ImageIndex = 1;
                        this.tabPageVirtualPlan.ImageIndex = -1;

                        UpdateHyperLinkPanel(aPlanType);
                    }
                    break;
            }

            // The selection is set only when it changes. FUserChanging marks the change as
            // programmatic and is left true afterwards.
            if (tabExplainPlan.SelectedTabPage != page)
            {
                this.FUserChanging = false;
                tabExplainPlan.SelectedTabPage = page;
                this.FUserChanging = true;
            }

            this.UpdateUIVisibility(aPlanType);
        }

        /// <summary>
        /// Get XML document for current view type
        /// </summary>
        /// <param name="aPlanType"></param>
        private void UpdateDisplayPlanXML(TPlanType aPlanType)
        {
            // Does nothing until Init has created FExplainPlan. After that, the
            // difference-percentage callback runs first, if one is attached, and then Xml is set
            // to the stored plan XML for aPlanType.
            if (this.FExplainPlan != null)
            {
                if (OnGetPlanDifferencePercentage != null)
                    OnGetPlanDifferencePercentage();

                switch (aPlanType)
                {
                    case TPlanType.ActualPlan:
                        // Xml is assigned only when its text differs, so a plan that has not
                        // changed is not set again.
                        if (Xml != this.FActualPlanXML)
                            Xml = this.FActualPlanXML;
                        break;
                    case TPlanType.SGAPlan:
                        if (Xml != this.FSGAPlanXML)
                            Xml = this.FSGAPlanXML;
                        break;
                    case TPlanType.ExecutionPlan:
                        if (Xml != this.FActExecutionPlanXML)
                            Xml = this.FActExecutionPlanXML;
                        break;
                    case TPlanType.VirtualPlan:
                        if (Xml != this.FVirtualPlanXML)
                            Xml = this.FVirtualPlanXML;
                        break;
                    // The combined ActualPlan | VirtualPlan value, None and any other value leave
                    // Xml as it is.
                    case TPlanType.ActualPlan | TPlanType.VirtualPlan:
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Wraps the DBMS_XPLAN text in a list holding exactly one THtmlPage, whose XmlDoc is that
        /// text. Nothing is parsed or split here.
        /// </summary>
        private List<THtmlPage> DBMSXPlanInformation(string aDBMSXPlan)
        {
            List<THtmlPage> HtmlPages = new List<THtmlPage>();
            THtmlPage htmlPage = null;

            htmlPage = new THtmlPage();
            htmlPage.XmlDoc = aDBMSXPlan;
            HtmlPages.Add(htmlPage);
            return HtmlPages;
        }

        /// <summary>
        /// Passes the current view type, the plan type and the matching stored DBMS_XPLAN text to
        /// htmlDBMSXPlanInfo1, then draws the plan and highlights differences. ExecutionPlan and
        /// None have no case, so SetData is skipped and the view draws whatever data it already
        /// held.
        /// </summary>
        private void UpdateDisplayDBMSXPlan(TPlanType aPlanType)
        {
            htmlDBMSXPlanInfo1.CurrentViewType = this.CurrentViewType;
            htmlDBMSXPlanInfo1.PlanType = aPlanType;

            switch (aPlanType)
            {
                case TPlanType.VirtualPlan:
                    htmlDBMSXPlanInfo1.SetData(aPlanType, this.FVirtualDBMSXPlan);
                    break;
                case TPlanType.ActualPlan:
                    htmlDBMSXPlanInfo1.SetData(aPlanType, FActualDBMSXPlan);
                    break;
                case TPlanType.SGAPlan:
                    htmlDBMSXPlanInfo1.SetData(aPlanType, FSGADBMSXPlan);
                    break;
            }

            htmlDBMSXPlanInfo1.ShowPlan();
            htmlDBMSXPlanInfo1.HighlightDiff();
        }
		
		/// <summary>
		/// Init button behav for each database
		/// </summary>
        private void InitVerticalPanelHint()
        {
            // Caption and tooltip get the same localized text. Oracle and DB2 z/OS differ only in
            // the statistics button text, and other databases keep the designer captions.
            switch (this.FDBType)
            {
                case TDatabaseType.Oracle:
                    btnOperatorArgument.Caption = btnOperatorArgument.Hint = rcPlan.OperatorWithPredicates;
                    btnOperatorStatistics.Caption = btnOperatorStatistics.Hint = rcPlan.OperatorWithStatistics;
                    break;
                case TDatabaseType.DB2ZOS:
                    btnOperatorArgument.Caption = btnOperatorArgument.Hint = rcPlan.OperatorWithPredicates;
                    btnOperatorStatistics.Caption = btnOperatorStatistics.Hint = rcPlan.OperatorAndStatistics;
                    break;
                default:
                    break;
            }
        }
		#endregion
		
		#region Public methods

         /// <summary>
        /// Refreshing explain plan panel.
        /// </summary>
        public void RefreshPlanPanel()
        {
            // Skipped while the control is being disposed; otherwise visibility is recomputed for
            // CurrentPlanType.
            if (!this.Disposing)
                this.UpdateUIVisibility(this.CurrentPlanType);
        }
		
		/// <summary>
		/// when preference update, we need to update plan based on new preferences
		/// </summary>
        public void PreferencesUpdate()
        {
            // fix "show full join table name when abbreviate join text" performance issue
            this.FExplainPlan.PlanAbbreviateJoinText = ZenmeMex.Common.Business.TExplainPlan.PlanAbbreviateJoinText;

            // fix logon 1st time, plan preference setting not saved
            this.FExplainPlan.GlobalPreferences = TExplainPlan.GlobalPreferences;

            // If new Full Scan Threshold set from preferences is different than currently stored Full Scan Th
            // store new Full Scan Th
            if (this.FExplainPlan.FullScanWarningThreshold != ZenmeMex.Common.Business.TExplainPlan.FullScanWarningThreshold)
            {
                // Copies the shared static preference values into this control's plan instance.
                // Init also registers this method as a preference-update handler. It uses
                // FExplainPlan without a null check, so it may only run after Init has created the
                // control.
                this.FExplainPlan.FullScanWarningThreshold = ZenmeMex.Common.Business.TExplainPlan.FullScanWarningThreshold;
            }
        }

        /// <summary>
        /// Asks the plan control for the smallest width that fits the step indentation for the
        /// given minimum step width. Both image exports below draw at this width.
        /// </summary>
        public int GetExplainPlanProposedWidth(int aMinPlanStepWidth)
        {
            return this.FExplainPlan.GetMinWidthWithStepIndent(aMinPlanStepWidth);
        }

        /// <summary>
        /// Returns the plan control's image for one row. Callers here cast it to a byte array.
        /// aIsGreyOnly is passed on unchanged.
        /// </summary>
        public object JPEGForRow(int Width, int Row, bool aIsGreyOnly)
        {
            return this.FExplainPlan.JPEGForRow(Width, Row, aIsGreyOnly);
        }

        /// <summary>
        /// For Print
        /// </summary>
        /// <param name="aFont"></param>
        /// <param name="aTabIndent"></param>
        /// <returns></returns>
        public string GetTextPlan(System.Drawing.Font aFont, System.Int32 aTabIndent)
        {
            return this.FExplainPlan.GetTextualExecutionPlan(aFont, aTabIndent);
        }

        /// <summary>
        /// Draws aPlanXML through the shared htmlDBMSXPlanInfo1 and returns its text, leaving that
        /// view set to the chosen data and mode afterwards. DBMS_Raw shows the raw plan. The five
        /// formatted modes each map to one view style, and any other mode keeps the current style.
        /// The same font is passed for both font arguments.
        /// </summary>
        public string GetDBMSXPlanText(TPlanImageMode aPlanImageMode, string aPlanXML, System.Drawing.Font aFont)
        {
            if (aPlanImageMode == TPlanImageMode.DBMS_Raw)
            {
                htmlDBMSXPlanInfo1.CurrentViewType = PanlViewType.DBMSXPlanViewRaw;
                htmlDBMSXPlanInfo1.SetData(this.FCurrentPlanType, aPlanXML);
                htmlDBMSXPlanInfo1.ShowRawPlan();
            }
            else
            {
                htmlDBMSXPlanInfo1.CurrentViewType = PanlViewType.DBMSXPlanView;
                htmlDBMSXPlanInfo1.SetData(this.FCurrentPlanType, aPlanXML);
                switch (aPlanImageMode)
                {
                    case TPlanImageMode.DBMS_Basic:
                        htmlDBMSXPlanInfo1.PlanFormattedViewStyle = DBMSXPlanFormattedViewStyle.vsBasic;
                        break;
                    case TPlanImageMode.DBMS_Serial:
                        htmlDBMSXPlanInfo1.PlanFormattedViewStyle = DBMSXPlanFormattedViewStyle.vsSerial;
                        break;
                    case TPlanImageMode.DBMS_Typical:
                        htmlDBMSXPlanInfo1.PlanFormattedViewStyle = DBMSXPlanFormattedViewStyle.vsTypical;
                        break;
                    case TPlanImageMode.DBMS_All:
                        htmlDBMSXPlanInfo1.PlanFormattedViewStyle = DBMSXPlanFormattedViewStyle.vsAll;
                        break;
                    case TPlanImageMode.DBMS_Advanced:
                        htmlDBMSXPlanInfo1.PlanFormattedViewStyle = DBMSXPlanFormattedViewStyle.vsAdvanced;
                        break;
                }
                htmlDBMSXPlanInfo1.ShowFormattedPlan(aFont, aFont);
            }

            return htmlDBMSXPlanInfo1.GetText();
        }

        /// <summary>
        /// For Print, Save As
        /// </summary>
        /// <param name="Width"></param>
        /// <returns></returns>
        public System.Drawing.Image BitmapForWholePlan(int Width)
        {
            // The whole plan is drawn at the proposed width worked out from Width, not at Width
            // itself, and the returned bytes become an Image.
            int propWidth = GetExplainPlanProposedWidth(Width);
            byte[] myImage = (byte[])(this.FExplainPlan.JPEGForWholePlan(propWidth, false));
            return ByteImageConverter.FromByteArray(myImage);
        }
		/// <summary>
		/// Get an array of Images for the
		/// individual steps
		/// </summary>
        /// <param name="Width"></param>
		/// <returns></returns>
		public Image[] BitmapArray(int Width)
		{
            // This overload asks for images that are not grey-only.
            return BitmapArray(Width, false);
		}

        public Image[] BitmapArray(int Width, bool aIsGrey)
        {
            return BitmapArrayinternal(Width, aIsGrey);
        }

        /// <summary>
        /// Builds one image per plan row. It also sets FImageHeight to the sum of the row heights
        /// and FImageWidth to the widest row: rows of 100x20 and 120x30 give 120 wide by 50 high.
        /// Both are reset to 0 first, so zero rows leave them at 0 and return an empty array.
        /// </summary>
        private Image[] BitmapArrayinternal(int Width, bool aIsGrey)
        {
            FImageWidth = 0;
            FImageHeight = 0;

            // <-- Analysis Memory
            int beforeVirtualMemorySize = 0;
            int afterVirtualMemorySize = 0;

            // A snapshot of process virtual memory taken before the loop; the whole-loop
            // difference is logged after the last row.
            beforeVirtualMemorySize = Process.GetCurrentProcess().VirtualMemorySize;
            // -->

            int rows = FExplainPlan.RowCount();
            Image[] rv = new Image[rows];

            for (int r = 0; r < rows; r++)
            {
                // <-- Analysis Memory
                int siblingVirtualMemorySize = Process.GetCurrentProcess().VirtualMemorySize;
                TBaseLogMessage.SendLog(LogCategory.ExplainPlan, "Step " + r + " Before Get Image Virtual Memory - " + siblingVirtualMemorySize);
                // -->

                int propWidth = GetExplainPlanProposedWidth(Width);
                // The proposed width is worked out again for every row from the same Width.
                byte[] myImageBytes = (byte[])JPEGForRow(propWidth, r, aIsGrey);
                rv[r] = ByteImageConverter.FromByteArray(myImageBytes);

                FImageHeight += rv[r].Height;
                if (rv[r].Width > FImageWidth)
                {
                    FImageWidth = rv[r].Width;
                }

                // <-- Analysis Memory
                TBaseLogMessage.SendLog(LogCategory.ExplainPlan, "Step " + r + " Image Height - " + rv[r].Height + " Width - " + rv[r].Width);

                int afterStepVirtualMemorySize = Process.GetCurrentProcess().VirtualMemorySize;
                TBaseLogMessage.SendLog(LogCategory.ExplainPlan, "Step " + r + " After Get Image Virtual Memory - " + afterStepVirtualMemorySize);
                TBaseLogMessage.SendLog(LogCategory.ExplainPlan, "Step " + r + " Virtual Memory Difference - " + (afterStepVirtualMemorySize - siblingVirtualMemorySize));
                // -->
            }

            // <-- Analysis Memory
            afterVirtualMemorySize = Process.GetCurrentProcess().VirtualMemorySize;
            TBaseLogMessage.SendLog(LogCategory.ExplainPlan, "The wholeImage Loop for Grey - " + aIsGrey + " Virtual Memory Difference - " + (afterVirtualMemorySize - beforeVirtualMemorySize));
            // -->

            return rv;
        }

		/// <summary>
		/// Sets the localization based on a ISO region/country code
		/// Pass in "" for the default
		/// </summary>
		/// <param name="aLanguageName">Coutnry/region code - e.g. "en-US"</param>
		public void SetLocalization(String aLanguageName)
		{
			// because QExplain is frozen, cannot pass all localization. so just pass empty string.
			FExplainPlan.ChooseLocalization("","");
		}

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the OnClick event of the FExplainPlan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FExplainPlan_OnClick(object sender, EventArgs e)
        {
            // Passes the numeration of the row that the plan control reports as current to
            // OnPlanRowSelected, and only when a handler is attached.
            if (OnPlanRowSelected != null)
            {
                OnPlanRowSelected(FExplainPlan.CurrentNumeration);
            }
        }
        #endregion

        #region Initialization and Shutdown
        /// <summary>
        /// Clear contents of current browser, events, statistics, recommendations
        /// </summary>
        public void Clear()
        {
            // Xml is emptied whenever the plan control exists. The stored plan texts, the
            // DBMS_XPLAN data and the plan control's own contents are cleared only while this
            // control is visible.
            if (this.FExplainPlan != null)
            {
                this.Xml = "";

                if (this.Visible)
                {
                    this.ActualPlanXml = string.Empty;
                    this.SGAPlanXml = String.Empty;
                    ExecutionPlanXML = string.Empty;
                    this.VirtualPlanXml = string.Empty;

                    ClearDBMSXPlan();

                    this.FExplainPlan.Clear();
                }
            }
        }

        /// <summary>
        /// Empties the three stored DBMS_XPLAN texts, then redraws the DBMS_XPLAN view for the
        /// current plan type and recomputes visibility. The actual, SGA and virtual plan types now
        /// receive empty data there.
        /// </summary>
        public void ClearDBMSXPlan()
        {
            FActualDBMSXPlan = string.Empty;
            FSGADBMSXPlan = string.Empty;
            FVirtualDBMSXPlan = string.Empty;
            UpdateDisplayDBMSXPlan(this.CurrentPlanType);
            this.RefreshPlanPanel();
        }

        /// <summary>
        /// Show plan content
        /// </summary>
        /// <param name="aPlanType"></param>
        /// <param name="forceSwitch"></param>
        public void ShowPlan(TPlanType aPlanType, bool forceSwitch)
        {
            // When forceSwitch is false, the passed aPlanType is replaced by DecideTab's choice,
            // which is based on stored content and the preferred tab.
            if (!forceSwitch)
                aPlanType = DecideTab();

            // Content is loaded before the tab is selected. UpdateHyperLinkPanel runs again after
            // UpdateTabpage, so FCurrentPlanType is recorded even when the matching page is not in
            // the tab control.
            UpdateDisplayPlanXML(aPlanType);

            UpdateDisplayDBMSXPlan(aPlanType);

            UpdateTabpage(aPlanType);
            UpdateHyperLinkPanel(aPlanType);
        }

        /// <summary>
        /// Show Plan in ActualPlan tab
        /// by ShowPlan(TPlanType.ActualPaln)
        /// </summary>
        public void ShowActualPlan()
        {
            ShowPlan(TPlanType.ActualPlan, true);
        }

        /// <summary>
        /// Show Plan in SGA tab, by ShowPlan(TPlanType.SGAPlan);
        /// </summary>
        public void ShowSGAPlan()
        {
            ShowPlan(TPlanType.SGAPlan, true);
        }

        /// <summary>
        /// Show Plan in VirtualPlan tab, by ShowPlan(TPlanType.VirtualPlan);
        /// </summary>
        public void ShowVirtualPlan()
        {
            ShowPlan(TPlanType.VirtualPlan, true);
        }

        /// <summary>
        /// Show Plan in ExecutionPlan tab, by ShowPlan(TPlanType.ExecutionPlan);
        /// </summary>
        public void ShowActExecutionPlan()
        {
            ShowPlan(TPlanType.ExecutionPlan, true);
        }

        /// <summary>
        /// Inits the specified database type.
        /// </summary>
        /// <param name="aDBType">Type of the database.</param>
        public virtual void Init(TDatabaseType aDBType)
		{
			// The language name defaults to en-US.
			Init(aDBType, "en-US");
		}

        /// <summary>
        /// Inits the Control.
        /// Including language setting.
        /// </summary>
        /// <param name="aDBType">Type of TDatabase.</param>
        /// <param name="aLanguageName">Language Name.</param>

        public virtual void Init(TDatabaseType aDBType, string aLanguageName)
        {
            // Does nothing in the designer, where the ActiveX plan control is not created.
            if (DesignMode)
                return;

            FDBType = aDBType;

            // Each call creates a new AxExplainPlanDisplayX and docks it to fill pnlPlanDetails.
            FExplainPlan = new AxExplainPlanDisplayX();

            if (FExplainPlan == null)
                return;

            ((System.ComponentModel.ISupportInitialize)(FExplainPlan)).BeginInit();
            this.SuspendLayout();
            this.pnlPlanDetails.Controls.Add(FExplainPlan);
            FExplainPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout();
            ((System.ComponentModel.ISupportInitialize)(FExplainPlan)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(FExplainPlan)).BeginInit();
            // A second BeginInit opened before CreateControl is closed by the EndInit near the
            // end, so the events, properties, metadata and preferences below are all applied
            // within one initialization block.
            FExplainPlan.CreateControl();

            String lSchemaXml = "";

            // The plan control shares popPlan as its context menu with the DBMS_XPLAN view.
            barManager1.SetPopupContextMenu(FExplainPlan, popPlan);

            FExplainPlan.OnWarningPanelClick += new EventHandler(FExplainPlan_OnWarningPanelClick);
            FExplainPlan.OnShowColumnStyleChanged += new System.EventHandler(FExplainPlan_OnShowColumnStyleChanged);
            FExplainPlan.Borderstyle = QExplain4.TxBorderStyle.bsNone;
            FExplainPlan.ShowColumnStyleToolbarVisible = false; // hide qexplain toolbar
            FExplainPlan.FocusedSelectionColor = TCommon.Color_HighlightColor;
            FExplainPlan.FocusedSelectionBorderColor = TCommon.Color_HighlightColor;
            FExplainPlan.HighlightTextColor = TCommon.Color_HighlightTextColor;

            // The step description bar starts on and its button shows the same state. The
            // explain-plan bar is shown and the DBMS_XPLAN bar hidden until
            // SetExplainPlanBarVisable decides otherwise.
            btnShowPlanStep.Checked = FExplainPlan.ShowStepDescriptionBar = true;
            this.barExplainPlan.Visible = true;
            this.barDBMSXPlan.Visible = false;
            //Resources
            try
            {
                // Metadata files are looked up in the executable's directory. A trailing separator
                // is appended so that file names can be concatenated directly.
                string xmlformat = TCommon.AppendDirectorySeparator(System.IO.Path.GetDirectoryName(Application.ExecutablePath));

                string sBaseDef = "";
                string sColDef = "";
                string sResDLL = "";

                // The listed databases use the same two XML names and differ only in the resource
                // DLL. Oracle has none, so sResDLL stays empty and File.Exists on the bare
                // directory path returns false, which skips the resfile rewrite. Unlisted database
                // types keep all names empty, so both lookups fail and only warnings are logged.
                switch (this.FDBType)
                {
                    case TDatabaseType.Oracle:
                        sBaseDef = "ExplainMetadata.xml";
                        sColDef = "columndefs.xml";
                        break;

                    case TDatabaseType.SQL_Server:
                        sBaseDef = "ExplainMetadata.xml";
                        sColDef = "columndefs.xml";
                        sResDLL = "SqlServerResources.dll";
                        break;

                    case TDatabaseType.DB2ZOS:
                        sBaseDef = "ExplainMetadata.xml";
                        sColDef = "columndefs.xml";
                        sResDLL = "DB2Resources.dll";
                        break;
                }

                if (System.IO.File.Exists(xmlformat + sBaseDef))
                {
                    lSchemaXml = System.IO.File.ReadAllText(xmlformat + sBaseDef);

                    if (System.IO.File.Exists(xmlformat + sResDLL))
                    {
                        ZenmeMex.Common.Foundation.SecurityXmlDocument doc = new Foundation.SecurityXmlDocument();
                        doc.LoadXml(lSchemaXml);
                        // When the root element is Operations, its resfile attribute is set to the
                        // full DLL path before the XML reaches the plan control. If that attribute
                        // is missing, reading Value throws and the catch below handles it.
                        if (doc.DocumentElement.Name == "Operations")
                        {
                            doc.DocumentElement.Attributes["resfile"].Value = xmlformat + sResDLL;
                        }
                        lSchemaXml = doc.InnerXml;
                    }

                    FExplainPlan.PlainLanguageXML = lSchemaXml;
                }
                else
                {
                    TBaseLogMessage.SendWarning(LogCategory.ExplainPlan, "Can't find " + sBaseDef + " for QExplain!");
                }

                if (System.IO.File.Exists(xmlformat + sColDef))
                {
                    FExplainPlan.ColumnsXML = System.IO.File.ReadAllText(xmlformat + sColDef);
                }
                else
                {
                    TBaseLogMessage.SendWarning(LogCategory.ExplainPlan, "Can't find " + sColDef + " for QExplain!");
                }
            }
            catch (Exception)
            {
                // Any failure while reading or rewriting the files is logged as one warning, and
                // initialization continues with whatever XML was already applied.
                TBaseLogMessage.SendWarning(LogCategory.ExplainPlan, "Error when Initialing QExplain!");
            }
            FExplainPlan.WarningPanelCloseButtonVisible = false;
            // The control's own preferences are captured before the shared preferences and any
            // saved layout are applied. LoadPlanUserPreference falls back to them when loading
            // fails.
            FDefaultUserPreference = FExplainPlan.UserPreferences;
            PreferencesUpdate();
            // A layout name stored by an earlier LoadPlanUserPreference call is applied again to
            // the newly created control.
            if (!string.IsNullOrEmpty(FUserPreferenceXML))
                LoadPlanUserPreference(FUserPreferenceXML);

            SetLocalization(aLanguageName);

            ((System.ComponentModel.ISupportInitialize)(FExplainPlan)).EndInit();

            FExplainPlan.Caption = MainCaption;

            // Update button enable
            UpdateActions();

            // Registers PreferencesUpdate with TExplainPlan, so later global preference updates
            // reach this control's plan instance.
            TExplainPlan.AddPrefUpdateHandle(new TExplainPlan.PrefUpdate(PreferencesUpdate));

            InitVerticalPanelHint();

            // The row-click handler is attached last, once the control is fully set up.
            FExplainPlan.OnClick += new EventHandler(FExplainPlan_OnClick);
        }

		public void LoadPlanUserPreference(string aXMLName)
		{
			LoadPlanUserPreference(null, aXMLName);
		}

        /// <summary>
        /// Stores aXMLName so Init can apply it again, then loads the saved layout into the plan
        /// control; if loading fails and defaults were captured, those are restored. On Oracle the
        /// saved view type is used unless the control reports plain-language, graphic or MS graphic
        /// mode, checked in that order. Other databases use only those flags, with tree view as the
        /// fallback. Nothing after the first line runs before Init has created FExplainPlan.
        /// </summary>
        public void LoadPlanUserPreference(ResourceManager aResourceManager, string aXMLName)
        {
            FUserPreferenceXML = aXMLName;
            PanlViewType lCurrentViewType = PanlViewType.TreeView;
            DBMSXPlanFormattedViewStyle lCurrentDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsNone;
            if (this.FExplainPlan != null)
            {
                if (!SaveLoadLayout.LoadExplainPlanInCommon(aResourceManager, aXMLName, this.FExplainPlan, out lCurrentViewType, out lCurrentDBMSXPlanViewStyle))
                {
                    if (!string.IsNullOrEmpty(FDefaultUserPreference))
                    {
                        FExplainPlan.UserPreferences = FDefaultUserPreference;
                    }
                }

                if (TCommon.DatabaseType == TDatabaseType.Oracle)
                {
                    CurrentViewType = lCurrentViewType;

                    if (FExplainPlan.PlainLanguage)
                    {
                        CurrentViewType = PanlViewType.PlanLanguageView;
                    }
                    else if (FExplainPlan.Graphic)
                    {
                        CurrentViewType = PanlViewType.GraphicView;
                    }
                    else if (FExplainPlan.MSGraphic)
                    {
                        CurrentViewType = PanlViewType.MSGraphicView;
                    }
                }
                else
                {
                    if (FExplainPlan.PlainLanguage)
                    {
                        CurrentViewType = PanlViewType.PlanLanguageView;
                    }
                    else if (FExplainPlan.Graphic)
                    {
                        CurrentViewType = PanlViewType.GraphicView;
                    }
                    else if (FExplainPlan.MSGraphic)
                    {
                        CurrentViewType = PanlViewType.MSGraphicView;
                    }
                    else
                    {
                        CurrentViewType = PanlViewType.TreeView;
                    }
                }

                // The DBMS_XPLAN view is given the derived view type and the saved style, then
                // redrawn, and the action states are updated afterwards.
                CurrDBMSXPlanViewStyle = lCurrentDBMSXPlanViewStyle;

                htmlDBMSXPlanInfo1.CurrentViewType = CurrentViewType;
                htmlDBMSXPlanInfo1.PlanFormattedViewStyle = CurrDBMSXPlanViewStyle;

                htmlDBMSXPlanInfo1.ShowPlan();

                UpdateActions();
            }
        }

        /// <summary>
        /// Saves the plan control's layout under aXMLName together with the current view type and
        /// DBMS_XPLAN style. aXMLNameToFollowViewType is passed on unchanged.
        /// </summary>
        public void SavePlanUserPreference(string aXMLName,string aXMLNameToFollowViewType=null)
		{
            SaveLoadLayout.SaveExplainPlanInCommon(aXMLName, this.FExplainPlan, this.FCurrentViewType, CurrDBMSXPlanViewStyle, aXMLNameToFollowViewType);
		}

        public static void ResetDefaultLayout(string aXMLName)
        {
            // Deletes the saved plan layout stored under aXMLName. It needs no control instance.
            SaveLoadLayout.DeleteExplainPlanInCommon(aXMLName);
        }

        #endregion
    }
}
