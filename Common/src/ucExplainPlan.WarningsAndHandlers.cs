/*
 * Manages the plan viewer's warning strip and its action popup, the toolbar and menu handlers that
 * switch plan views and DBMSXPlan formatting styles, and the readers that pull plan-note facts out
 * of the current plan XML. Warning state is kept per plan type (actual, SGA, virtual, execution)
 * in flag fields. The Toggle methods and SetSecondaryPlanWarning turn those flags into panel and
 * text visibility, but only for the plan type in CurrentPlanType. Most handlers either pass clicks
 * to the On... events raised to the host, or update the viewer and then call UpdateUIVisibility.
 * Each XML reader property parses Xml again from the start with a forward-only reader on every
 * read, and stops at the first matching element.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public partial class ucExplainPlan : BaseXtraUserControl
    {
        /// <summary>
        /// Chooses the SGA plan's warning. An outdated plan asks the providers for fresh warning
        /// panel XML and text. Otherwise each part is shown only when the SGA plan is baselined or
        /// has another warning, and only when a handler is attached to the matching provider event;
        /// with no subscriber, that part's visibility is left as it was.
        /// </summary>
        private void ToggleSGAPlanOutdatedWarning()
        {
            if (FSGAPlanOutdated)
            {
                DoProvideWarningPanelXML();
                DoProvideWarningText();
            }
            else
            {
                if (OnProvideWarningPanelXML != null)
                {
                    // When we don't have Oracle provided warnings, but we have baseline warning or we need to show statistics comparison warning
                    WarningPanelVisible = FSGAHasBaselinedPlan || FSGAOtherWarning;
                }

                if (OnProvideWarningText != null)
                {
                    WarningVisible = FSGAHasBaselinedPlan || FSGAOtherWarning;
                }
            }
        }

        /// <summary>
        /// Same pattern as the SGA case, for the virtual plan, which has no baseline flag: when the
        /// plan is not outdated, only FVirtualOtherWarning keeps the panel and the text visible.
        /// </summary>
        private void ToggleVirtualPlanOutdatedWarning()
        {
            if (FVirtualPlanOutdated)
            {
                DoProvideWarningPanelXML();
                DoProvideWarningText();
            }
            else
            {
                if (OnProvideWarningPanelXML != null)
                {
                    WarningPanelVisible = FVirtualOtherWarning;
                }

                if (OnProvideWarningText != null)
                {
                    WarningVisible = FVirtualOtherWarning;
                }
            }
        }


        /// <summary>
        /// Same pattern for the execution plan. When it is not outdated, visibility uses
        /// FHasBaselinedPlan together with FActExecutionOtherWarning. FActExecutionHasPlanGuidePlan
        /// takes part only through SetSecondaryPlanWarning and the warning popup.
        /// </summary>
        private void ToggleActExecutionPlanOutdatedWarning()
        {
            if (FActExecutionPlanOutdated)
            {
                DoProvideWarningPanelXML();
                DoProvideWarningText();
            }
            else
            {
                if (OnProvideWarningPanelXML != null)
                {
                    // When we don't have Oracle provided warnings, but we have baseline warning or we need to show statistics comparison warning
                    WarningPanelVisible = FHasBaselinedPlan || FActExecutionOtherWarning;
                }

                if (OnProvideWarningText != null)
                {
                    WarningVisible = FHasBaselinedPlan || FActExecutionOtherWarning;
                }
            }
        }
        /// <summary>
        /// Applies a baseline or other secondary warning to the shown plan. When aPlanOutdated is
        /// true nothing changes, so the outdated warning set by the Toggle...OutdatedWarning
        /// methods stays in place. Otherwise aShow either asks the providers for the warning
        /// content or hides both the panel and the text.
        /// </summary>
        private void ToggleHasSecondaryPlanWarning(bool aPlanOutdated, bool aShow)
        {
            if (!aPlanOutdated)
            {
                if (aShow)
                {
                    DoProvideWarningPanelXML();
                    DoProvideWarningText();
                }
                else
                {
                    WarningPanelVisible = false;
                    WarningVisible = false;
                }
            }
        }

        /// <summary>
        /// Runs when the warning panel is clicked. It recomputes which actions fit the shown plan
        /// type and opens popupWarningAction at the mouse only if at least one of the five buttons
        /// is visible, so a click on a warning with no action does nothing. The actual-plan update
        /// is also withheld in PlanExplorer lab mode. The same rules are repeated in
        /// popupWarningAction_BeforePopup, and the two copies must change together.
        /// </summary>
        private void FExplainPlan_OnWarningPanelClick(object sender, EventArgs e)
        {
            // Hide deeper warning
            btnUpdateActualPlan.Visibility = (FIsShowActualPlanUpdatePopup) && FActualPlanOutdated && (FLabModeInPlan != LabModeInPlan.PlanExplorer) && (CurrentPlanType == TPlanType.ActualPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnUpdateVirtualPlan.Visibility = (FIsShowVirtualPlanUpdatePopup) && FVirtualPlanOutdated && (CurrentPlanType == TPlanType.VirtualPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnUpdateSGAPlan.Visibility = (FIsShowSGAPlanUpdatePopup) && FSGAPlanOutdated && (CurrentPlanType == TPlanType.SGAPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExecuteAllRecords.Visibility = (FIsShowActExecutionPlanUpdatePopup) && FActExecutionPlanOutdated && (CurrentPlanType == TPlanType.ExecutionPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            // View in manage plan needs FIsShowBaselinePopup. It is offered for a baselined,
            // up-to-date actual or SGA plan, and for an up-to-date execution plan that has either
            // a plan guide or the actual plan's baseline flag. For example, an execution plan with
            // FHasBaselinedPlan true, FActExecutionHasPlanGuidePlan false and not outdated still
            // shows it.
            btnViewInManagePlan.Visibility = (FIsShowBaselinePopup) && (((FHasBaselinedPlan && !FActualPlanOutdated) && (CurrentPlanType == TPlanType.ActualPlan)) ||
                                                                       ((FSGAHasBaselinedPlan && !FSGAPlanOutdated) && (CurrentPlanType == TPlanType.SGAPlan)) ||
                                                                       (((FActExecutionHasPlanGuidePlan == true) || (FHasBaselinedPlan == true)) && (!FActExecutionPlanOutdated) && (CurrentPlanType == TPlanType.ExecutionPlan))) ? BarItemVisibility.Always : BarItemVisibility.Never;

            if ((btnUpdateActualPlan.Visibility == BarItemVisibility.Always) || (btnUpdateVirtualPlan.Visibility == BarItemVisibility.Always) || (btnUpdateSGAPlan.Visibility == BarItemVisibility.Always) || (btnViewInManagePlan.Visibility == BarItemVisibility.Always) || (btnExecuteAllRecords.Visibility == BarItemVisibility.Always))
            {
                popupWarningAction.ShowPopup(Control.MousePosition);
            }
        }
        /// <summary>
        /// Raises OnGetPlan only when a handler is attached, and passes the click's sender and args
        /// through unchanged; the other update handlers below follow the same pattern.
        /// </summary>
        private void btnUpdateActualPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnGetPlan != null)
            {
                OnGetPlan(sender, e);
            }
        }

        private void btnUpdateVirtualPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnGetVirtualPlan != null)
            {
                OnGetVirtualPlan(sender, e);
            }
        }

        /// <summary>
        /// An outdated SGA plan is refreshed through OnExecute, the same event that
        /// btnExecuteAllRecords raises, so a host handler can tell the two apart only by sender.
        /// </summary>
        private void btnUpdateSGAPlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnExecute != null)
            {
                OnExecute(sender, e);
            }
        }

        private void btnExecuteAllRecords_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnExecute != null)
            {
                OnExecute(sender, e);
            }
        }
        private void btnExecuteFirstRecord_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnExecFirstRecord != null)
            {
                OnExecFirstRecord(sender, e);
            }
        }

        private void btnViewInManagePlan_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sends TWarningPanelType.ViewInManagePlan to the host instead of the click's sender
            // and args.
            if (OnClickWarningPanel != null)
            {
                OnClickWarningPanel(TWarningPanelType.ViewInManagePlan);
            }
        }

        /// <summary>
        /// Set the warning message will whenever SQL detail is exist
        /// </summary>
        /// <param name="aSet"></param>
        public void SetNoSQLMsgShowReferToSQLDetail(bool aSet)
        {
            FNoSQLMsgShowReferToSQLDetail = aSet;
        }

        /// <summary>
        /// Set if is rewrite include loadovertime, createplan
        /// </summary>
        /// <param name="aIsRewrite"></param>
        public void SetLabModeForPanelMessage(bool aIsRewrite)
        {
            FIsRewrite = aIsRewrite;
        }

        /// <summary>
        /// Set if is rewrite Depends on Lab Mode InPlan
        /// Rewrote mode Mode1(Lab Center Rewriter)&&Mode2(SQLAdvisor in Performance Analyzer)
        /// UnTouched mode Mode3(Astro & Plan Explorer)
        /// </summary>
        public void SetLabModeForPanelMessage(LabModeInPlan aLabModeInPlan)
        {
            // Stores the mode and derives FIsRewrite from it. Rewriter and SQLAdvisor clear the
            // flag, Rewriter1 sets it, and any other mode, such as PlanExplorer, leaves the
            // earlier value in place.
            FLabModeInPlan = aLabModeInPlan;
            if (aLabModeInPlan == LabModeInPlan.Rewriter || aLabModeInPlan == LabModeInPlan.SQLAdvisor)
                FIsRewrite = false;
            else if (aLabModeInPlan == LabModeInPlan.Rewriter1)
                FIsRewrite = true;
        }

        /// <summary>
        /// Click event handler for the user controls embedded bar toolbar items. This method compares the clicked item
        /// with the toolbar buttons to determine which view is to be shown.
        /// </summary>
        /// <param name="sender">user control that was clicked</param>
        /// <param name="e">normal event params</param>
        private void btnExplainPlanBar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // For the SGA and execution plans, this records whether the user picked a view other
            // than the statistics comparison. Choosing the comparison view clears the flag again.
            if (CurrentPlanType == TPlanType.SGAPlan)
            {
                if (btnActualStatComparison == e.Item)
                {
                    HasUserChangeViewModeInSGAPlan = false;
                }
                else
                {
                    HasUserChangeViewModeInSGAPlan = true;
                }
            }

            if (CurrentPlanType == TPlanType.ExecutionPlan)
            {
                if (btnActualStatComparison == e.Item)
                {
                    HasUserChangeViewModeInActExecutionPlan = false;
                }
                else
                {
                    HasUserChangeViewModeInActExecutionPlan = true;
                }
            }

            // Each normal view button sets the viewer's column style and also stores it in
            // LastViewShowColumnStyle. An item that matches none of the buttons changes no style,
            // but UI visibility is still refreshed below.
            if (btnFullView == e.Item)
            {
                FExplainPlan.ShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_BothHorizentalVertical;
                LastViewShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_BothHorizentalVertical;
            }
            else if (btnOperator == e.Item)
            {
                FExplainPlan.ShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_HorizentalOnly;
                LastViewShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_HorizentalOnly;
            }
            else if (btnOperatorArgument == e.Item)
            {
                FExplainPlan.ShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_VerticalOnly;
                LastViewShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_VerticalOnly;
            }
            else if (btnOperatorStatistics == e.Item)
            {
                FExplainPlan.ShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_CustomView;
                LastViewShowColumnStyle = QExplain4.TxViewShowColumnStyle.sc_CustomView;
            }
            else if (btnActualStatComparison == e.Item)
            {
                // The custom 'Compare Actual Statistics' and 'Compare Recursive and Actual Statistics' views
                FExplainPlan.ShowCustomColumnStyle = 10;
                // Do not overwrite the last normal view value.
            }

            // Call to update the ui visibility upon selection from the dropdown menu.
            UpdateUIVisibility(CurrentPlanType);
        }
        private void ucExplainPlan_VisibleChanged(object sender, EventArgs e)
        {
            // Refreshing the plan when it's invisible is unnecessary and can slow the overall performance
            // especially when the tuning is executed automatically (VID not in tab), the explainplan tab may even not be constructed yet, thus no nothing.
            if (Visible && FExplainPlan != null && FExplainPlan.IsHandleCreated)
            {
                // When Xml is present the viewer is reloaded from it. When Xml is empty, every
                // cached plan XML is reset and the viewer is emptied; ClearDBMSXPlan is skipped
                // while FIsDBMSXPlanOnly is set.
                if (!string.IsNullOrEmpty(Xml))
                    RefreshPlan();
                else
                {
                    ActualPlanXml = string.Empty;
                    SGAPlanXml = string.Empty;
                    ExecutionPlanXML = string.Empty;
                    VirtualPlanXml = string.Empty;
                    if (!FIsDBMSXPlanOnly)
                        ClearDBMSXPlan();
                    FExplainPlan.Clear();
                }
            }
        }
        private void RefreshPlan()
        {
            // Dereferences FExplainPlan without its own check, so callers guard against a missing
            // viewer, as ucExplainPlan_VisibleChanged does.
            FExplainPlan.XML = Xml;
        }

        private void btnShowPlanStep_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Copies the toggle button's checked state into the viewer's step description bar.
            FExplainPlan.ShowStepDescriptionBar = btnShowPlanStep.Checked;
        }
        protected override void WndProc(ref Message aMessage)
        {
            // The base class processes the message first; the two window messages below are then
            // handled only outside design mode.
            base.WndProc(ref aMessage);
            if (!DesignMode)
            {
                if (aMessage.Msg == 33) //Checked if it's WM_MOUSEACTIVATE
                {
                    // Only sets the UserPrefereTab if it is changed to avoid mexessary painting
                    if (UserPreferredTab != tabExplainPlan.SelectedTabPage)
                    {
                        UserPreferredTab = tabExplainPlan.SelectedTabPage;
                    }
                }
                else if (aMessage.Msg == 123) //Check if it's WM_CONTEXTMENU
                {
                    // Converts the cursor position to viewer client coordinates, to test whether
                    // the context menu was opened over the viewer.
                    Point lPoint = Control.MousePosition;
                    Point lClientPoint = FExplainPlan.PointToClient(lPoint);
                    //Eliminate situation when MouseUp event handled twice
                    if (FExplainPlan.DisplayRectangle.Contains(lClientPoint))
                    {
                        // Finds the child window under the cursor and compares its rectangle with
                        // the viewer's own. The flag becomes true when the child's top is closer
                        // to the viewer's top than its bottom is to the viewer's bottom. For
                        // example, viewer 0 to 500 and child 0 to 30 give 470 > 0, so true. With
                        // no child under the point, ChildWindowFromPoint returns the viewer
                        // itself, the rectangles match and the flag is false.
                        IntPtr lPanelWndHandle = FExplainPlan.Handle;
                        TWin32API.RECT lRescL;
                        TWin32API.GetWindowRect(lPanelWndHandle, out lRescL);
                        lClientPoint = lPoint;
                        TWin32API.ScreenToClient(lPanelWndHandle, ref lClientPoint);
                        TWin32API.RECT lRescC;
                        TWin32API.GetWindowRect(TWin32API.ChildWindowFromPoint(lPanelWndHandle, lClientPoint), out lRescC);
                        //Eliminate anoying dialog window with opened contextmenu
                        isWorkaroundRightClickFireTwice = Math.Abs(lRescL.Bottom - lRescC.Bottom) > Math.Abs(lRescL.Top - lRescC.Top);
                    }
                }
            }
        }

        /// <summary>
        /// Sets tab tooltips from rcPlan resources according to the database type. For Oracle, the
        /// actual-plan text depends on whether the virtual plan tab is visible, and the SGA text is
        /// the same either way. For Sybase all three tabs get fixed texts. Other types leave the
        /// tooltips unchanged.
        /// </summary>
        private void UpdateTabHeaderTooltip()
        {
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    tabPageVirtualPlan.Tooltip = rcPlan.PlanGeneratedByTheEXPLAINPLANCommandAfterDefiningTheVirtualIndexes;
                    if (tabPageVirtualPlan.PageVisible)
                    {
                        tabPageActualPlan.Tooltip = rcPlan.PlanGeneratedByTheEXPLAINPLANCommandAfterCreatingTheIndexes;
                        tabPageSGAPlan.Tooltip = rcPlan.PlanRetrievedFromTheSQLAreaAfterExecutingTheSQL;
                    }
                    else
                    {
                        tabPageActualPlan.Tooltip = rcPlan.PlanGeneratedByTheEXPLAINPLANCommand;
                        tabPageSGAPlan.Tooltip = rcPlan.PlanRetrievedFromTheSQLAreaAfterExecutingTheSQL;
                    }
                    break;
                case TDatabaseType.Sybase:
                    tabPageActualPlan.Tooltip = rcPlan.EstimatedPlanGeneratedByTheSHOWPLANCommand;
                    tabPageSGAPlan.Tooltip = rcPlan.ActualPlanRetrievedAfterExecutingTheSQL;
                    tabPageVirtualPlan.Tooltip = rcPlan.EstimatedPlanWithHypotheticalIndexesCreated;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Stores the baseline and other-warning flags for one plan type, and refreshes the warning
        /// only when a flag actually changes and that type is the one shown. For example, with both
        /// ActualPlan flags false, calling (ActualPlan, true, false) stores them and, if ActualPlan
        /// is current and not outdated, requests warning content. Repeating the same call does
        /// nothing.
        /// </summary>
        public void SetSecondaryPlanWarning(TPlanType planType, bool aBaseline, bool aOtherWarning)
        {
            switch (planType)
            {
                case TPlanType.ActualPlan:
                    if ((FHasBaselinedPlan != aBaseline) || (FExplainOtherWarning != aOtherWarning))
                    {
                        FHasBaselinedPlan = aBaseline;
                        FExplainOtherWarning = aOtherWarning;
                        if (CurrentPlanType == planType)
                        {
                            ToggleHasSecondaryPlanWarning(FActualPlanOutdated, FHasBaselinedPlan || FExplainOtherWarning);
                        }
                    }
                    break;
                case TPlanType.SGAPlan:
                    if ((FSGAHasBaselinedPlan != aBaseline) || (FSGAOtherWarning != aOtherWarning))
                    {
                        FSGAHasBaselinedPlan = aBaseline;
                        FSGAOtherWarning = aOtherWarning;
                        if (CurrentPlanType == planType)
                        {
                            ToggleHasSecondaryPlanWarning(FSGAPlanOutdated, FSGAHasBaselinedPlan || FSGAOtherWarning);
                        }
                    }
                    break;
                case TPlanType.ExecutionPlan:
                    // For the execution plan, aBaseline is stored as the plan guide flag, and the
                    // shown warning also counts the actual plan's FHasBaselinedPlan.
                    if ((FActExecutionHasPlanGuidePlan != aBaseline) || (FActExecutionOtherWarning != aOtherWarning))
                    {
                        FActExecutionHasPlanGuidePlan = aBaseline;
                        FActExecutionOtherWarning = aOtherWarning;
                        if (CurrentPlanType == planType)
                        {
                            ToggleHasSecondaryPlanWarning(FActExecutionPlanOutdated, FActExecutionHasPlanGuidePlan || FHasBaselinedPlan || FActExecutionOtherWarning);
                        }
                    }
                    break;
                case TPlanType.VirtualPlan:
                    // The virtual plan keeps no baseline flag, so aBaseline is ignored here.
                    if (FVirtualOtherWarning != aOtherWarning)
                    {
                        FVirtualOtherWarning = aOtherWarning;
                        if (CurrentPlanType == planType)
                        {
                            ToggleHasSecondaryPlanWarning(FVirtualPlanOutdated, FVirtualOtherWarning);
                        }
                    }
                    break;
                default:
                    break;
            }

        }

        #region Handlers
        /// <summary>
        /// Event handler for the btnActualStatComparison onclick
        /// </summary>
        /// <param name="sender">Normal event params</param>
        /// <param name="e">Normal event params</param>
        private void btnActualStatComparison_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the common toolbar handler, whose comparison branch sets the custom column
            // style and clears the per-plan view-change flags.
            btnExplainPlanBar_ItemClick(sender, e);
        }

        /// <summary>
        /// The event handler for when the tab was changed.
        /// </summary>
        /// <param name="sender">Normal event params</param>
        /// <param name="e">Normal event params</param>
        private void tabExplainPlan_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            // Both plan types are set before OnSelectedPageChanging fires. Listeners therefore
            // already see the new CurrentPlanType and can read the page being left from
            // LastUserChangedPlanType.
            LastUserChangedPlanType = TabToType(e.PrevPage);
            CurrentPlanType = TabToType(e.Page);
            
            if (OnSelectedPageChanging != null)
            {
                OnSelectedPageChanging();
            }
        }

        /// <summary>
        /// Accroding to FShowPlanNoteEditor, decide whether edit plan notes
        /// </summary>
        /// <param name="sender">Normal event params</param>
        /// <param name="e">Normal event params</param>
        private void btnPlanNotes_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Goes through the virtual CheckIsPlanNoteEditorVisible, so a subclass override
            // decides the result.
            ShowPlanNoteEditor = CheckIsPlanNoteEditorVisible();
        }

        /// <summary>
        /// Check if plan uses cardinality feedback
        /// </summary>
        private bool IsUseCardinalityFeedback
        {
            // Scans Xml for the first C_XMLNode_CardinalityFeedback element; the result is true
            // only when its text, upper-cased, equals C_Yes. Scanning stops at that first element
            // whatever its value. Empty Xml, or no such element, gives false.
            get
            {
                bool lResult = false;
                //Read memory plan
                if (!string.IsNullOrEmpty(Xml))
                {
                    // The reader is disposed by the using block. Malformed Xml makes XmlReader
                    // throw an XmlException out of this getter; the same holds for the other
                    // readers below.
                    using (XmlReader lReader = XmlReader.Create(new StringReader(Xml)))
                    {
                        lReader.MoveToContent();
                        while (lReader.Read())
                        {
                            if (lReader.NodeType == XmlNodeType.Element && lReader.Name == C_XMLNode_CardinalityFeedback)
                            {
                                string value = lReader.ReadElementContentAsString();
                                if (value != null && value.ToUpper() == C_Yes)
                                {
                                    lResult = true;
                                }
                                break;
                            }
                        }
                    }
                }
                return lResult;
            }
        }


        /// <summary>
        /// Get plan oracle version
        /// </summary>
        private int PlanOracleVersion
        {
            get
            {
                int lResult = -1;

                if (!string.IsNullOrEmpty(Xml))
                {
                    using (XmlReader lReader = XmlReader.Create(new StringReader(Xml)))
                    {
                        lReader.MoveToContent();
                        while (lReader.Read())
                        {
                            //Start read other_xml 
                            if (lReader.IsStartElement("OtherXML_h"))
                            {
                                using (XmlReader lIReader = XmlReader.Create(new StringReader(TXMLOperator.readNodeValue(lReader))))
                                {
                                    lIReader.MoveToContent();
                                    while (lIReader.Read())
                                    {
                                        if ((lIReader.IsStartElement("info")) && 
                                            (lIReader.GetAttribute("type") == "db_version"))
                                        {
                                            string[] lVersionInfoStr = TXMLOperator.readNodeValue(lIReader).Split('.');
                                            if (lVersionInfoStr.Length == 0)
                                                break;

                                            int.TryParse(lVersionInfoStr[0], out lResult);

                                            break;
                                        }
                                    }
                                    // This break leaves the inner using block and ends the outer
                                    // while as well, so only the first OtherXML_h element is
                                    // examined, whether or not it held a version.
                                    break;
                                }
                            }
                        }
                    }
                }
                return lResult;
            }
        }


        /// <summary>
        /// Check if plan is image of an adaptive plan
        /// </summary>
        private bool IsUseAdaptivePlan
        {
            // Works like IsUseCardinalityFeedback, but reads the first C_XMLNode_AdaptivePlan
            // element: true only when its upper-cased text equals C_Yes.
            get
            {
                bool lResult = false;
                if (!string.IsNullOrEmpty(Xml))
                {
                    using (XmlReader lReader = XmlReader.Create(new StringReader(Xml)))
                    {
                        lReader.MoveToContent();
                        while (lReader.Read())
                        {
                            if (lReader.NodeType == XmlNodeType.Element && lReader.Name == C_XMLNode_AdaptivePlan)
                            {
                                string value = lReader.ReadElementContentAsString();
                                if (value != null && value.ToUpper() == C_Yes)
                                {
                                    lResult = true;
                                }
                                break;
                            }
                        }
                    }
                }
                return lResult;
            }
        }

        /// <summary>
        /// Get DynamicSamplingCount from plan_table
        /// </summary>
        private string DynamicSamplingCount
        {
            // Returns text, not a number. It gives the integer in the first
            // C_XMLNode_DynamicSampling element, C_Yes when that text is not an integer, or -1
            // when the element is missing or empty. For example, element text 4 returns 4, and no
            // element returns -1.
            get
            {
                int lResult = -1;
                if (!string.IsNullOrEmpty(Xml))
                {
                    using (XmlReader lReader = XmlReader.Create(new StringReader(Xml)))
                    {
                        lReader.MoveToContent();
                        while (lReader.Read())
                        {
                            if (lReader.NodeType == XmlNodeType.Element && lReader.Name == C_XMLNode_DynamicSampling)
                            {
                                string lValue = lReader.ReadElementContentAsString();
                                if (string.IsNullOrEmpty(lValue))
                                    break;

                                //The DYNAMIC_SAMPLING is YES when the DYNAMIC_SAMPLING_est_cdn does not exists.
                                if (!int.TryParse(lValue, out lResult))
                                {
                                    return C_Yes;
                                }
                                break;
                            }
                        }
                    }
                }
                return lResult.ToString();
            }
        }
            /// <summary>
            /// Get SQLPlanDirectives count of plan
            /// </summary>
            private string SQLPlanDirectivesCount
        {
            // Same scan for C_XMLNode_SqlplanDirectives, returning -1 as text when the element is
            // missing or empty. Here the value goes through int.Parse, so non-integer text throws
            // FormatException instead of mapping to C_Yes.
            get
            {
                int lResult = -1;
                if (!string.IsNullOrEmpty(Xml))
                {
                    using (XmlReader lReader = XmlReader.Create(new StringReader(Xml)))
                    {
                        lReader.MoveToContent();
                        while (lReader.Read())
                        {
                            if (lReader.NodeType == XmlNodeType.Element && lReader.Name == C_XMLNode_SqlplanDirectives)
                            {
                                string value = lReader.ReadElementContentAsString();
                                if (String.IsNullOrEmpty(value))
                                    break;

                                lResult = int.Parse(value);
                                break;
                            }
                        }
                    }
                }
                return lResult.ToString();
            }
        }

        private void picClosePlanNotes_Click(object sender, EventArgs e)
        {
            AllowShowPlanNoteEditor = false;
        }

        private void edtPlanNotes_MouseEnter(object sender, EventArgs e)
        {
            // Shows the hint only when GetPlanNoteEditorHint returns true. The base version always
            // does, with the notes text as the body; an override can return false to suppress the
            // hint.
            string lTitle = string.Empty, lTooltip = string.Empty;

            if (GetPlanNoteEditorHint(out lTitle, out lTooltip))
            {
                ttcTooltipController.ShowHint(lTooltip, lTitle);
            }
        }

        private void edtPlanNotes_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            OnPlanNotesLinkClick(e);
        }

        /// <summary>
        /// Empty virtual hook; the base class ignores plan-note link clicks, and subclasses
        /// override it to act on them.
        /// </summary>
        protected virtual void OnPlanNotesLinkClick(LinkClickedEventArgs e)
        {}

        protected virtual bool GetPlanNoteEditorHint(out string aTitle, out string aTooltip)
        {
            // Base behaviour: a fixed resource title, the editor's current text as the tooltip,
            // and true, so MouseEnter always shows it.
            aTitle = rcCommon.PlanControl_Notes_PlanInformation;
            aTooltip = edtPlanNotes.Text;
            return true;
        }

        protected virtual bool CheckIsPlanNoteEditorVisible()
        {
            // The notes editor never shows in the HTML or DBMSXPlanViewXML views. In other views
            // it shows when any of the four Contains...Info flags is set.
            PanlViewType lVT = FCurrentViewType;
            if ((lVT == PanlViewType.HTMLView) || (lVT == PanlViewType.DBMSXPlanViewXML))
            {
                return false;
            }
            return (ContainsDynamicSamplingInfo || ContainsSQLPlanDirectivesInfo || ContainsCardinalityFeedbackInfo || ContainsAdaptivePlanInfo);
        }

        private void edtPlanNotes_MouseLeave(object sender, EventArgs e)
        {
            ttcTooltipController.HideHint();
        }

        private void picClosePlanNotes_MouseEnter(object sender, EventArgs e)
        {
            // Cursor.Current shows a hand over the close picture, and the leave handler below
            // restores the default cursor.
            Cursor.Current = Cursors.Hand;
        }

        private void picClosePlanNotes_MouseLeave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Click event handler for the 'show all plan data' toolbar item. 
        /// Notifies listeners of the item's checked state.
        /// </summary>
        /// <param name="sender">iuser control that was clicked</param>
        /// <param name="e">normal event params</param>
        protected void btnShowAllPlanData_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnShowAllPlanData != null)
            {
                OnShowAllPlanData(btnShowAllPlanData.Checked);
            }
        }

        /// <summary>
        /// Click event handler for the user controls sub item. this method 
        /// is used to pull across all the items that are visble in the main barmanager toolbar
        /// and transfer to the sub item propoerty.
        /// </summary>
        /// <param name="sender">Userc control that was clicked</param>
        /// <param name="e">Normal event params</param>
        private void barSubItemStyle_GetItemData(object sender, EventArgs e)
        {
            // Rebuilt each time the submenu asks for items. The links are cleared first, so
            // repeated openings don't pile up duplicates. Then every toolbar item visible at that
            // moment is added, so the submenu mirrors the toolbar's current state.
            barSubItemStyle.ClearLinks();

            foreach (BarItemLink lLink in barExplainPlan.VisibleLinks)
            {
                barSubItemStyle.AddItem(lLink.Item);
            }
        }

        /// <summary>
        /// Click event handler for the user controls sub menu. the code ensures that the items are
        /// display in the correct order.
        /// </summary>
        /// <param name="sender">Usr control that was clicked</param>
        /// <param name="e">Normal event params</param>
        private void barSubItemDBMSXPLAN_GetItemData(object sender, EventArgs e)
        {
            // Cleared and refilled on each request with the five format buttons in a fixed order,
            // independent of how the toolbar is laid out.
            barSubItemDBMSXPLAN.ClearLinks();

            barSubItemDBMSXPLAN.AddItem(btnBasic);
            barSubItemDBMSXPLAN.AddItem(btnSerial);
            barSubItemDBMSXPLAN.AddItem(btnTypical);
            barSubItemDBMSXPLAN.AddItem(btnAll);
            barSubItemDBMSXPLAN.AddItem(btnAdvanced);
        }

        /// <summary>
        /// Adds caller items to popPlan and registers each with barManager1. FirstPart inserts at
        /// indices 0, 1, 2 and so on, so the items keep their given order at the top; for items A
        /// and B, A lands at 0 and B at 1. BeforePlanOption places them, in order, just before
        /// btnPlanPreference. Any other location adds nothing.
        /// </summary>
        protected void InsertPlanMenuButton(PlanMenuItemLocation aItemLocation, params LinkPersistInfo[] aItems)
        {
            if (aItemLocation == PlanMenuItemLocation.FirstPart)
            {
                // FirstPart puts the items at the top of the menu, in the order given.
                for (int i = 0; i < aItems.Length; i++)
                {
                    barManager1.Items.Add(aItems[i].Item);
                    popPlan.LinksPersistInfo.Insert(i, aItems[i]);
                }
            }
            if (aItemLocation == PlanMenuItemLocation.BeforePlanOption)
            {
                // BeginUpdate and EndUpdate batch the inserts, and the finally block ends the
                // update even if an insert throws.
                popPlan.BeginUpdate();
                try
                {
                    int? lInsertLocation = null;
                    for (int i = 0; i < popPlan.LinksPersistInfo.Count; i++)
                    {
                        if (popPlan.LinksPersistInfo[i].Item == btnPlanPreference)
                        {
                            lInsertLocation = i;
                            break;
                        }
                    }
                    // When btnPlanPreference is not linked in the menu, nothing is added here, not
                    // even to barManager1.
                    if (lInsertLocation != null)
                    {
                        foreach (LinkPersistInfo lItemInfo in aItems)
                        {
                            barManager1.Items.Add(lItemInfo.Item);
                            popPlan.LinksPersistInfo.Insert(lInsertLocation.Value, lItemInfo);
                            // Moving the index past each inserted item keeps the given order;
                            // inserting every item at the same index would reverse them.
                            lInsertLocation = lInsertLocation + 1;
                        }
                    }
                }
                finally
                {
                    popPlan.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Empty virtual hook with no base behaviour; subclasses override it.
        /// </summary>
        protected virtual void DoPlanXMLChanged()
        {
            // Do Nothing, for design purpose only.
        }
        private void popupWarningAction_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Recomputes the action buttons each time the popup is about to open, using the same
            // rules as FExplainPlan_OnWarningPanelClick, so flags changed since the panel click
            // are reflected.
            btnUpdateActualPlan.Visibility = (FIsShowActualPlanUpdatePopup) && FActualPlanOutdated && (FLabModeInPlan != LabModeInPlan.PlanExplorer) && (CurrentPlanType == TPlanType.ActualPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnUpdateVirtualPlan.Visibility = (FIsShowVirtualPlanUpdatePopup) && FVirtualPlanOutdated && (CurrentPlanType == TPlanType.VirtualPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnUpdateSGAPlan.Visibility = (FIsShowSGAPlanUpdatePopup) && FSGAPlanOutdated && (CurrentPlanType == TPlanType.SGAPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnExecuteAllRecords.Visibility = (FIsShowActExecutionPlanUpdatePopup) && FActExecutionPlanOutdated && (CurrentPlanType == TPlanType.ExecutionPlan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnViewInManagePlan.Visibility = (FIsShowBaselinePopup) && (((FHasBaselinedPlan && !FActualPlanOutdated) && (CurrentPlanType == TPlanType.ActualPlan)) ||
                                                                       ((FSGAHasBaselinedPlan && !FSGAPlanOutdated) && (CurrentPlanType == TPlanType.SGAPlan)) ||
                                                                       (((FActExecutionHasPlanGuidePlan == true) || (FHasBaselinedPlan == true)) && (!FActExecutionPlanOutdated) && (CurrentPlanType == TPlanType.ExecutionPlan))) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void pnlDBMSXPlan_VisibleChanged(object sender, EventArgs e)
        {
            // Re-renders the formatted plan whenever the panel's visibility changes while this
            // user control's own Visible is true.
            if (Visible)
            {
                htmlDBMSXPlanInfo1.ShowPlan();
            }
        }

        private void btnDBMSXPlanBar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The previous style is kept so that a real change can be recorded as the last style.
            DBMSXPlanFormattedViewStyle lOldStyle = CurrDBMSXPlanViewStyle;

            if (btnBasic == e.Item)
            {
                CurrDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsBasic;
            }
            else if (btnSerial == e.Item)
            {
                CurrDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsSerial;
            }
            else if (btnAdvanced == e.Item)
            {
                CurrDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsAdvanced;
            }
            else if (btnTypical == e.Item)
            {
                CurrDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsTypical;
            }
            else if (btnAll == e.Item)
            {
                CurrDBMSXPlanViewStyle = DBMSXPlanFormattedViewStyle.vsAll;
            }

            // LastDBMSXPlanViewStyle is updated only when the style really changes and the old
            // style was set, so vsNone never becomes the last style. For example, going from
            // vsTypical to vsBasic stores vsTypical; clicking vsBasic again leaves it unchanged.
            if (CurrDBMSXPlanViewStyle != lOldStyle && lOldStyle != DBMSXPlanFormattedViewStyle.vsNone)
                LastDBMSXPlanViewStyle = lOldStyle;

            // The view type and style are pushed to the HTML view before UpdateDisplayDBMSXPlan
            // and ShowPlan run, so the render uses the new style.
            htmlDBMSXPlanInfo1.CurrentViewType = CurrentViewType;
            htmlDBMSXPlanInfo1.PlanFormattedViewStyle = CurrDBMSXPlanViewStyle;
            UpdateDisplayDBMSXPlan(CurrentPlanType);

            // Call to update the ui visibility upon selection from the dropdown menu.
            UpdateUIVisibility(CurrentPlanType);
            htmlDBMSXPlanInfo1.ShowPlan();

            // Brings each synchronized plan with a different style to this style. It sets the
            // plan's fields and calls its update methods directly instead of clicking its buttons,
            // so the change does not come back to this control. Null entries and plans already on
            // this style are skipped.
            foreach (ucExplainPlan lExplainPlan in FSynchPlans)
            {
                if (lExplainPlan != null)
                {
                    if (lExplainPlan.CurrDBMSXPlanViewStyle != this.CurrDBMSXPlanViewStyle)
                    {
                        lExplainPlan.CurrentViewType = CurrentViewType;
                        lExplainPlan.CurrDBMSXPlanViewStyle = this.CurrDBMSXPlanViewStyle;
                        lExplainPlan.htmlDBMSXPlanInfo1.PlanFormattedViewStyle = CurrDBMSXPlanViewStyle;
                        lExplainPlan.UpdateDisplayDBMSXPlan(lExplainPlan.CurrentPlanType);

                        // Call to update the ui visibility upon selection from the dropdown menu.
                        lExplainPlan.UpdateUIVisibility(lExplainPlan.CurrentPlanType);
                        
                        lExplainPlan.htmlDBMSXPlanInfo1.ShowPlan();
                    }
                }
            }
        }

        private string ToDisplay(DBMSXPlanFormattedViewStyle style)
        {
            // Returns the caption of the button that DBMSXPlanViewStyleToButton maps the style to.
            return DBMSXPlanViewStyleToButton(style).Caption;
        }

        private void btnDBMSXPlanLastLevel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Replays a click on the button for the last style, so btnDBMSXPlanBar_ItemClick
            // performs the switch and updates the last style itself.
            DBMSXPlanViewStyleToButton(GetLastDBMSXPlanViewStyle()).PerformClick();
        }

        private void btnSwitch_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Replays a click on the button for the last view, so that button's own click handler
            // applies the view change.
            PlanViewTypeToButton(GetLastView()).PerformClick();
        }

        private void ShowPopupPlan()
        {
            // Hide the popup menu before showing it again at the mouse position
            popPlan.HidePopup();
            popPlan.ShowPopup(Control.MousePosition);
        }

        private void htmlDBMSXPlanInfo1_OnExpandCollapseStateChanged(bool isAllExpanded, bool isAllCollapsed)
        {
            // Expand all is disabled when every node is expanded, and collapse all when every node
            // is collapsed; in a mixed state both stay enabled.
            btnDBMSXPlanExpandAll.Enabled = !isAllExpanded;
            btnDBMSXPlanCollapseAll.Enabled = !isAllCollapsed;
        }

        private void btnDBMSXPlanExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            htmlDBMSXPlanInfo1.ExpandAll();
        }

        private void btnDBMSXPlanCollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            htmlDBMSXPlanInfo1.CollapseAll();
        }

        /// <summary>
        /// Shrink the space left for toolbar items. Make sure checkbuox 'show all plan details' is partially shown.
        /// </summary>
        /// <param name="sender">Not in use</param>
        /// <param name="e">Not in use</param>
        private void barDockControlRight_SizeChanged(object sender, EventArgs e)
        {
            // Sets barCommon's offset to int.MaxValue whenever the right dock resizes, placing the
            // bar as far along its dock row as the bar manager allows.
            barCommon.Offset = int.MaxValue;
        }

        private PanlViewType GetDefaultSecondaryView()
        {
            // Picks the default secondary view by database type. Oracle gets the raw DBMSXPlan
            // view when IsDBMSXPlanOnly is set and the formatted DBMSXPlan view otherwise, Sybase
            // gets MSGraphicView, and every other type gets GraphicView.
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    if (IsDBMSXPlanOnly)
                    {
                        return PanlViewType.DBMSXPlanViewRaw;
                    }
                    else
                    {
                        return PanlViewType.DBMSXPlanView;
                    }
                case TDatabaseType.Sybase:
                    return PanlViewType.MSGraphicView;
                default:
                    return PanlViewType.GraphicView;
            }
        }
        #endregion
    }
}
