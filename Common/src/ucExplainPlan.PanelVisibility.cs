/*
 * Handles the plan panel's interactive side: enabling context-menu items, reacting to tab and
 * comparison-plan changes, restoring the view style, building the plan-notes RTF, and choosing
 * which panel to show. A tab switch loads that plan type's XML and DBMS_XPLAN text, restores the
 * view style buttons, then calls UpdateUIVisibility. UpdateUIVisibility asks GetPlanPanelMsgType
 * which message applies, shows the matching panel, then refreshes actions, plan notes and
 * tooltips. These methods share FExplainPlan, FCurrentViewType, the HasUserChangeViewMode flags
 * and the warning state that the provider callbacks fill. A non-zero updating counter makes
 * UpdateUIVisibility skip its work.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab.ViewInfo;
using QExplain4;
using ZenmeMex.Common.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeMex.Common
{
    public partial class ucExplainPlan : BaseXtraUserControl
    {
        /// <summary>
        /// Sets which context-menu items are enabled just before the menu opens. It can return
        /// early and stop the menu from showing.
        /// </summary>
        private void popPlan_BeforePopup(object sender, CancelEventArgs e)
        {
            // Outside the graphic views, with the double-fire workaround on, only every second
            // call goes through. For example, one right-click that fires twice counts as attempt
            // 1, which is cancelled, and attempt 2, which shows the menu. When e is null, as from
            // QA_ShowPopupMenu, an odd attempt still returns but nothing is cancelled.
            if (CurrentViewType != PanlViewType.GraphicView && CurrentViewType != PanlViewType.MSGraphicView && isWorkaroundRightClickFireTwice)
            {
                popupAttempt++;
                if (popupAttempt % 2 == 1)
                {
                    if (e != null)
                        e.Cancel = true;
                    return;
                }
            }

            Int32 lId = -1;
            TDatabaseType lDatabaseType = TCommon.DatabaseType;
            // On Oracle or SQL Server, plan preferences are disabled while the actual-statistics
            // comparison mode is pressed.
            if ((lDatabaseType == TDatabaseType.Oracle || lDatabaseType == TDatabaseType.SQL_Server) && btnActualStatComparison.Down)
            {
                btnPlanPreference.Enabled = false;
            }
            else
            {
                if (FCurrentViewType == PanlViewType.GraphicView || FCurrentViewType == PanlViewType.MSGraphicView)
                {
                    btnPlanPreference.Enabled = false;
                }
                else
                {
                    // In list-type views, preferences are enabled only when the plan control
                    // itself is in neither graphic mode.
                    btnPlanPreference.Enabled = !(FExplainPlan.Graphic || FExplainPlan.MSGraphic);
                }
            }

            // With no operation selected, only the formatted and raw DBMS_XPLAN views carry on.
            // Every other view disables the four actions and stops here.
            if (FExplainPlan.CurrentOperation == null)
            {
                if (FCurrentViewType != PanlViewType.DBMSXPlanView && CurrentViewType != PanlViewType.DBMSXPlanViewRaw)
                {
                    btnCopy.Enabled = false;
                    btnSave.Enabled = false;
                    btnPrint.Enabled = false;
                    btnHelpPlanStep.Enabled = false;
                    return;
                }
            }

            // A visible DBMS message panel means there is no plan content to act on, so the
            // actions are disabled. Otherwise they are enabled, and help is decided again below.
            if (pnlDBMSMessage.Visible)
            {
                btnCopy.Enabled = false;
                btnSave.Enabled = false;
                btnPrint.Enabled = false;
                btnHelpPlanStep.Enabled = false;
            }
            else
            {
                btnCopy.Enabled = true;
                btnSave.Enabled = true;
                btnPrint.Enabled = true;
                btnHelpPlanStep.Enabled = true;
            }


            string lOperation = FExplainPlan.CurrentOperation;
            // The HELPCONTEXT column of the current row gives the help topic id. Convert.ToInt32
            // turns a null value into 0, and 0 counts as no topic.
            lId = Convert.ToInt32(FExplainPlan.GetCurrentColumnDataByName("HELPCONTEXT"));
            // Graphic views, including the GraphicViewEC variant, always disable step help,
            // whatever the id is.
            if (FCurrentViewType == PanlViewType.GraphicView || FCurrentViewType == PanlViewType.GraphicViewEC || FCurrentViewType == PanlViewType.MSGraphicView)
            {
                btnHelpPlanStep.Enabled = false;
            }
            else
            {
                btnHelpPlanStep.Enabled = (lId > 0);
            }

            // A positive id is kept in Tag and put into the caption together with the operation
            // name. For an id of 0 or less, Tag keeps its previous value and the caption falls
            // back to the default text.
            if (lId > 0)
            {
                btnHelpPlanStep.Tag = lId;
                btnHelpPlanStep.Caption = string.Format(rcCommon.PlanControl_HelpOnOperation, lOperation);
            }
            else
            {
                btnHelpPlanStep.Caption = rcCommon.PlanControl_HelpDefault;
            }

            // Keeps the check mark in step with whether the step description bar is currently
            // shown.
            btnShowPlanStep.Checked = FExplainPlan.ShowStepDescriptionBar;
        }

        /// <summary>
        /// Each timer tick moves the plan highlight to the next numeration step, so the timer
        /// interval sets the animation speed.
        /// </summary>
        private void TimerAnimate_Tick(object sender, EventArgs e)
        {
            FExplainPlan.HighlightNextNumeration();
        }

        /// <summary>
        /// For printing, renders the whole plan as a bitmap as wide as the printable page and draws
        /// it at the top-left of the detail area at its own size.
        /// </summary>
        private void link_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            Image lImage = BitmapForWholePlan(e.Graph.ClientPageSize.ToSize().Width);
            e.Graph.DrawImage(lImage, new Rectangle(0, 0, lImage.Width, lImage.Height));
        }

        /// <summary>
        /// Occur once user changes the main or comparison plan control
        /// </summary>
        private void ComparePlan_PlanSettingChange(object sender, EventArgs e)
        {

            // The sender is used when it is a plan control; otherwise the comparison plan is used.
            // When neither exists, nothing changes.
            ucExplainPlan lPlan = sender as ucExplainPlan ?? ComparePlan;
            if (lPlan == null)
            {
                return;
            }

            // Copies the view type of the control that changed, so both controls show the same
            // kind of view.
            CurrentViewType = lPlan.CurrentViewType;
            if (FCurrentViewType == PanlViewType.GraphicView || FCurrentViewType == PanlViewType.MSGraphicView)
            {
                UpdateUIVisibility(CurrentPlanType);
            }
            //if the SGA has not been loaded at first, need to update the preference for the first time
            TDatabaseType lDatabaseType = TCommon.DatabaseType;
            // On Oracle and SQL Server, preferences from a source in actual-statistics comparison
            // style are copied only while that comparison is visible here. Any other style, and
            // every other database, always copies the preferences and custom column style.
            if (lDatabaseType == TDatabaseType.Oracle || lDatabaseType == TDatabaseType.SQL_Server)
            {
                if (lPlan.PlanControl.ShowColumnStyle == TxViewShowColumnStyle.VSCS_SQL_ACTUAL_STATS_COMPARISON_STYLE)
                {
                    //not necessary to update for comparison control
                    if (IsActualStatComparisonVisible)
                    {
                        PlanControl.UserPreferences = lPlan.PlanControl.UserPreferences;
                        PlanControl.ShowCustomColumnStyle = lPlan.PlanControl.ShowCustomColumnStyle;
                    }
                }
                else
                {
                    //we have to ask the comparison control to load OS ShowColumnCustomizedStyle
                    PlanControl.UserPreferences = lPlan.PlanControl.UserPreferences;
                    PlanControl.ShowCustomColumnStyle = lPlan.PlanControl.ShowCustomColumnStyle;
                }
            }
            else
            {
                PlanControl.UserPreferences = lPlan.PlanControl.UserPreferences;
                PlanControl.ShowCustomColumnStyle = lPlan.PlanControl.ShowCustomColumnStyle;
            }
            // Runs after the view type and preferences are copied, so the action states reflect
            // the new settings.
            UpdateActions();
        }

        private void tabExplainPlan_SelectedPageChanged_1(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Only the selected tab shows an icon: the previous page loses it and the new page
            // gets image 1.
            e.PrevPage.ImageIndex = -1;
            e.Page.ImageIndex = 1;
            // Each tab loads its plan type's XML and DBMS_XPLAN text and sets a background colour:
            // white for actual, AliceBlue for virtual, MintCream for the SGA tab.
            if (e.Page == this.tabPageActualPlan)
            {
                UpdateDisplayPlanXML(TPlanType.ActualPlan);
                UpdateDisplayDBMSXPlan(TPlanType.ActualPlan);
                FExplainPlan.Color = Color.White;
                UpdateHyperLinkPanel(TPlanType.ActualPlan);
                // With no-plan messages enabled, the panel is updated at once for this tab's plan
                // type. UpdateUIVisibility runs again at the end using CurrentPlanType.
                if (FShowNoPlanMessage)
                {
                    UpdateUIVisibility(TPlanType.ActualPlan);
                }
            }
            else if (e.Page == this.tabPageVirtualPlan)
            {
                UpdateDisplayPlanXML(TPlanType.VirtualPlan);
                UpdateDisplayDBMSXPlan(TPlanType.VirtualPlan);
                FExplainPlan.Color = Color.AliceBlue;
                UpdateHyperLinkPanel(TPlanType.VirtualPlan);
                if (FShowNoPlanMessage)
                {
                    UpdateUIVisibility(TPlanType.VirtualPlan);
                }
            }
            else if (e.Page == this.tabPageSGAPlan)
            {
                // On SQL Server the SGA tab shows the execution plan instead, and no DBMS_XPLAN
                // text is loaded for it.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    UpdateDisplayPlanXML(TPlanType.ExecutionPlan);
                    FExplainPlan.Color = Color.MintCream;
                    UpdateHyperLinkPanel(TPlanType.ExecutionPlan);
                    if (FShowNoPlanMessage)
                    {
                        UpdateUIVisibility(TPlanType.ExecutionPlan);
                    }
                }
                else
                {
                    UpdateDisplayPlanXML(TPlanType.SGAPlan);
                    UpdateDisplayDBMSXPlan(TPlanType.SGAPlan);
                    FExplainPlan.Color = Color.MintCream;
                    UpdateHyperLinkPanel(TPlanType.SGAPlan);
                    if (FShowNoPlanMessage)
                    {
                        UpdateUIVisibility(TPlanType.SGAPlan);
                    }
                }
            }

            // Links the two plans so each compares against the other's XML.
            ucExplainPlan lPlan = ComparePlan;
            if (lPlan != null)
            {
                CompareToPlanXML = lPlan.Xml;

                /* if we set the current plan xml to other view, then open a new tab(with another environment),
                 * we might lose the CompareToPlanXML,so it might cause the behavior which will not colorize the compared plan. 
                 * I don't know why so add protection.
                 * */
                lPlan.CompareToPlanXML = Xml;
                // When this control has no XML, the comparison plan is compared with its own XML
                // instead of an empty string.
                if (!string.IsNullOrEmpty(Xml))
                {
                    lPlan.CompareToPlanXML = Xml;
                }
                else
                {
                    lPlan.CompareToPlanXML = lPlan.Xml;
                }
            }

            // Only a change made by the user is remembered as the preferred tab, so switching tabs
            // from code leaves that preference alone.
            if (FUserChanging) //changed by user
            {
                UserPreferredTab = tabExplainPlan.SelectedTabPage;
            }
            // Subscribers are told about the switch after the XML and comparison links are set,
            // but before the view style is restored.
            if (OnSelectedPageChanged != null)
            {
                OnSelectedPageChanged();
            }

            // The context-menu target below is picked from FCurrentViewType after the view style
            // buttons have been clicked.
            DecideSelectedViewStyle();

            // In the graphic views the menu is attached to the HTML info control; otherwise it is
            // attached to the plan control.
            if (FCurrentViewType == PanlViewType.GraphicView || FCurrentViewType == PanlViewType.MSGraphicView)
            {
                barManager1.SetPopupContextMenu(htmlDBMSXPlanInfo1, popPlan);
            }
            else
            {
                barManager1.SetPopupContextMenu(FExplainPlan, popPlan);
            }
            UpdateUIVisibility(CurrentPlanType);
            UpdateActions();
        }

        /// <summary>
        /// according to the priority to select the viewstyle
        /// 1. OS
        /// 2. last view style(normal mode)
        /// 3. last view style in specified panel
        /// </summary>
        private void DecideSelectedViewStyle()
        {
            // For the SGA and execution plan tabs, the comparison mode comes first. It is used
            // only when the database matches the tab type, the button is shown, and the user has
            // not changed the view mode on that tab.
            TPlanType aPlanType = CurrentPlanType;
            if (aPlanType == TPlanType.SGAPlan || aPlanType == TPlanType.ExecutionPlan)
            {
                //not to consider(HasUserChangeViewModeInSGAPlan or HasUserChangeViewModeInActExecutionPlan)
                if (TCommon.DatabaseType == TDatabaseType.Oracle && !HasUserChangeViewModeInSGAPlan && btnActualStatComparison.Visibility == BarItemVisibility.Always)
                {
                    // Only Down is set here, without PerformClick. The column-style buttons below
                    // are both pressed and clicked.
                    btnActualStatComparison.Down = true;
                }
                else if (TCommon.DatabaseType == TDatabaseType.SQL_Server && !HasUserChangeViewModeInActExecutionPlan && btnActualStatComparison.Visibility == BarItemVisibility.Always)
                {
                    btnActualStatComparison.Down = true;
                }
                else
                {
                    // Restores the last column style by pressing and clicking its button. A style
                    // with no case of its own, such as the actual-statistics comparison style,
                    // falls back to the operator-argument button.
                    switch (LastViewShowColumnStyle)
                    {
                        case TxViewShowColumnStyle.VSCS_OPERATION_AND_ALL_PROPERTIES_STYLE:
                            {
                                btnFullView.Down = true;
                                btnFullView.PerformClick();
                                break;
                            }
                        case TxViewShowColumnStyle.VSCS_OPERATION_AND_ALL_PROPERTIES_STYLE_WO_ARGUMENT:
                            {
                                btnOperator.Down = true;
                                btnOperator.PerformClick();
                                break;
                            }
                        case TxViewShowColumnStyle.VSCS_ALL_RUNTIME_INFO_PROPERTIES_STYLE:
                            {
                                btnOperatorStatistics.Down = true;
                                btnOperatorStatistics.PerformClick();
                                break;
                            }
                        default:
                            {
                                btnOperatorArgument.Down = true;
                                btnOperatorArgument.PerformClick();
                                break;
                            }
                    }
                }
            }
            else
            {
                // The actual and virtual tabs skip the comparison check and always restore the
                // last column style.
                switch (LastViewShowColumnStyle)
                {
                    case TxViewShowColumnStyle.VSCS_OPERATION_AND_ALL_PROPERTIES_STYLE:
                        {
                            btnFullView.Down = true;
                            btnFullView.PerformClick();
                            break;
                        }
                    case TxViewShowColumnStyle.VSCS_OPERATION_AND_ALL_PROPERTIES_STYLE_WO_ARGUMENT:
                        {
                            btnOperator.Down = true;
                            btnOperator.PerformClick();
                            break;
                        }
                    case TxViewShowColumnStyle.VSCS_ALL_RUNTIME_INFO_PROPERTIES_STYLE:
                        {
                            btnOperatorStatistics.Down = true;
                            btnOperatorStatistics.PerformClick();
                            break;
                        }
                    default:
                        {
                            btnOperatorArgument.Down = true;
                            btnOperatorArgument.PerformClick();
                            break;
                        }
                }
            }            

            // The DBMS_XPLAN detail level is restored on every path, apart from the column style.
            BarCheckItem lDBMSXPlanViewStyle = DBMSXPlanViewStyleToButton(CurrDBMSXPlanViewStyle);
            lDBMSXPlanViewStyle.Down = true;
            lDBMSXPlanViewStyle.PerformClick();
        }
        /// <summary>
        /// update note below plan
        /// </summary>
        protected virtual void UpdatePlanNotes()
        {
            int lDynamicSamplingLevel = -1;
            // Dynamic sampling counts as used when the value equals C_Yes, or when it parses as an
            // integer of 0 or more. For example "2" is used at level 2, while "-1", blank or
            // non-numeric text is not.
            bool lDynamicSamplingLevelUsed = ((DynamicSamplingCount == C_Yes || (int.TryParse(DynamicSamplingCount, out lDynamicSamplingLevel)) && lDynamicSamplingLevel >= 0));
            // SQL plan directives count as used only when SQLPlanDirectivesCount holds an integer
            // above 0. A blank, non-numeric, zero or negative value hides the
            // note.
            int lSQLPlanDirectivesCount = 0;
            bool lSQLPlanDirectivesUsed = int.TryParse(SQLPlanDirectivesCount, out lSQLPlanDirectivesCount) && lSQLPlanDirectivesCount > 0;
            bool lCardinalityFeedbackUsed = IsUseCardinalityFeedback;
            bool lAdaptivePlanUsed = IsUseAdaptivePlan;

            // Numbers are not written into the text. Each one gets a placeholder numbered by the
            // current lArgs count, and its value is appended to lArgs. For example, sampling "2"
            // with directives "3" gives placeholders 0 and 1 and lArgs ["2","3"].
            string lStrCount = "";
            List<string> lArgs = new List<string>();
            if (lDynamicSamplingLevelUsed)
            {
                if (DynamicSamplingCount == C_Yes)
                    lStrCount += rcPlan.PlanNotes_DynamicSamplingUsed;
                else
                {
                    lStrCount += rcPlan.PlanNotes_DynamicSamplingUsedColon + string.Format(rcPlan.PlanNotes_Level0, "\\{" + lArgs.Count + "\\}");
                    lArgs.Add(DynamicSamplingCount);
                }
            }

            if (lSQLPlanDirectivesUsed)
            {
                lStrCount += string.Format(rcPlan.PlanNotes_SQLPlanDirectivesUsed0, "\\{" + lArgs.Count + "\\}");
                lArgs.Add(SQLPlanDirectivesCount);
            }
            if (lCardinalityFeedbackUsed)
            {
                // From Oracle version 12 on, the statistics-feedback wording is used; before that,
                // the cardinality-feedback wording.
                if (PlanOracleVersion >= 12)
                    lStrCount += rcPlan.PlanNotes_StatisticsFeedbackUsed;
                else
                    lStrCount += rcPlan.PlanNotes_CardinalityFeedbackUsed;
            }
            if (lAdaptivePlanUsed)
            {
                lStrCount += rcPlan.PlanNotes_AdaptivePlanUsed;
            }

            // When no feature applies, the note shows the no-information text instead of an empty
            // line.
            if (string.IsNullOrWhiteSpace(lStrCount))
            {
                lStrCount = rcPlan.PlanNotes_NoInformationAvailableForThisPlan;
            }
            string[] lParams = lArgs.ToArray();
            string lStr = string.Empty;
            // With arguments, the escaped text goes through RTF.ColorArgument with 1 and the
            // indexes 0 to n-1. It then replaces RTF.Arg0 in the template, and RtfFormat fills the
            // placeholders with lParams. Without arguments, the escaped text is formatted straight
            // into the template.
            if (lParams.Length != 0)
            {
                int[] lArgIndexes = new int[lParams.Length];

                int lArgIndex;
                for (lArgIndex = 0; lArgIndex < lArgIndexes.Length; lArgIndex++)
                    lArgIndexes[lArgIndex] = lArgIndex;

                string lTemplate = RTF.Template_Plan_Notes.Replace(RTF.Arg0, RTF.ColorArgument(RTF.RTFEscape(lStrCount), 1, lArgIndexes));
                lStr = DevExpressRichTextEdit.RtfFormat(lTemplate, lParams);
            }
            else
            {
                lStr = DevExpressRichTextEdit.RtfFormat(RTF.Template_Plan_Notes, RTF.RTFEscape(lStrCount));
            }

            // Compares the editor's Rtf with LoadActualRTF(lStr) rather than with lStr itself.
            // After assigning, SaveActualRTF stores lStr with the editor's resulting Rtf, so
            // unchanged notes are not assigned again.
            if (!string.Equals(edtPlanNotes.Rtf, edtPlanNotes.LoadActualRTF(lStr)))
            {
                edtPlanNotes.Rtf = lStr;
                edtPlanNotes.SaveActualRTF(lStr, edtPlanNotes.Rtf);
            }

            // Editor visibility is worked out again after every notes update.
            ShowPlanNoteEditor = CheckIsPlanNoteEditorVisible();
        }
        /// <summary>
        /// Returns Plan unless a message should replace the plan for the given plan type. The
        /// branches are checked in order, and the first match decides.
        /// </summary>
        protected PlanPanelMsgType GetPlanPanelMsgType(TPlanType aPlanType)
        {
            bool lEmptyActual = string.IsNullOrEmpty(ActualPlanXml);
            bool lEmptySGA = string.IsNullOrEmpty(SGAPlanXml);
            bool lEmptyVirtual = string.IsNullOrEmpty(VirtualPlanXml);
            bool lEmptyActExecution = string.IsNullOrEmpty(ActExecutionPlanXml);

            // Plan is the result whenever no branch below changes it.
            PlanPanelMsgType lMsgType = PlanPanelMsgType.Plan;

            // Virtual, SGA and execution messages need the plan XML empty, no-plan messages on,
            // and the tab visible. The execution plan checks the SGA tab because that tab shows it
            // on SQL Server.
            if (aPlanType == TPlanType.VirtualPlan && lEmptyVirtual && ShowNoPlanMessage && tabPageVirtualPlan.PageVisible)
                lMsgType = PlanPanelMsgType.Rewrite_NoVirtualPlanMsg;
            else if (aPlanType == TPlanType.SGAPlan && lEmptySGA && ShowNoPlanMessage && tabPageSGAPlan.PageVisible)
            {
                // In CustomTestRun lab mode, an empty SGA plan gets the no-further-action message
                // instead of the rewrite one.
                if (FLabModeInPlan == LabModeInPlan.CustomTestRun)
                    lMsgType = PlanPanelMsgType.CustomTestRun_ParentLevel_NoPlanMsg_NoFurtherAction;
                else
                    lMsgType = PlanPanelMsgType.Rewrite_NoSGAPlanMsg;
            }
            else if (aPlanType == TPlanType.ExecutionPlan && lEmptyActExecution && ShowNoPlanMessage && tabPageSGAPlan.PageVisible)
                lMsgType = PlanPanelMsgType.Rewrite_NoActExecutionPlan;
            else if (aPlanType == TPlanType.ActualPlan && lEmptyActual && ShowNoPlanMessage && !IsEmptySQLText)
            {
                // An empty actual plan with SQL text takes its message from the lab mode. An
                // unlisted mode keeps Plan. Without a lab mode, FIsRewrite picks the rewrite or
                // plan-control text.
                if (FLabModeInPlan != LabModeInPlan.None)
                {
                    switch (FLabModeInPlan)
                    {
                        case LabModeInPlan.PlanExplorer:
                            lMsgType = PlanPanelMsgType.PlanExplorer_NoActualPlanMsg;
                            break;
                        case LabModeInPlan.PlanControl:
                            lMsgType = PlanPanelMsgType.PlanControl_NoActualPlanMsg;
                            break;
                        case LabModeInPlan.Rewrite:
                            lMsgType = PlanPanelMsgType.Rewrite_NoActualPlanMsg;
                            break;
                        case LabModeInPlan.CustomTestRun:
                            lMsgType = PlanPanelMsgType.CustomTestRun_ParentLevel_NoPlanMsg_NoFurtherAction;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    if (FIsRewrite)
                        lMsgType = PlanPanelMsgType.Rewrite_NoActualPlanMsg;
                    else
                        lMsgType = PlanPanelMsgType.PlanControl_NoActualPlanMsg;
                }
            }
            else
            {
                //assuming that others are empty
                if (IsEmptySQLText && ShowNoPlanMessage &&
                    (aPlanType == TPlanType.ActualPlan && lEmptyActual ||
                     aPlanType == TPlanType.VirtualPlan && lEmptyVirtual ||
                     aPlanType == TPlanType.SGAPlan && lEmptySGA ||
                     aPlanType == TPlanType.ExecutionPlan && lEmptyActExecution))
                {
                    if (FLabModeInPlan != LabModeInPlan.None)
                    {
                        switch (FLabModeInPlan)
                        {
                            case LabModeInPlan.PlanExplorer:
                                if (FNoSQLMsgShowReferToSQLDetail)
                                    lMsgType = PlanPanelMsgType.PlanExplorer_Other_NoSQLTextInputMsg;
                                else
                                    lMsgType = PlanPanelMsgType.PlanExplorer_SQLDetail_NoSQLTextInputMsg;
                                break;
                            case LabModeInPlan.PlanControl:
                                if (FNoSQLMsgShowReferToSQLDetail)
                                    lMsgType = PlanPanelMsgType.PlanControl_Other_NoSQLTextInputMsg;
                                else
                                    lMsgType = PlanPanelMsgType.PlanControl_SQLDetail_NoSQLTextInputMsg;
                                break;
                            case LabModeInPlan.Rewrite:
                                if (FNoSQLMsgShowReferToSQLDetail)
                                    lMsgType = PlanPanelMsgType.Rewrite_Other_NoSQLTextInputMsg;
                                else
                                    lMsgType = PlanPanelMsgType.Rewrite_SQLDetail_NoSQLTextInputMsg;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        if (FIsRewrite)
                        {
                            if (FNoSQLMsgShowReferToSQLDetail)
                                lMsgType = PlanPanelMsgType.Rewrite_Other_NoSQLTextInputMsg;
                            else
                                lMsgType = PlanPanelMsgType.Rewrite_SQLDetail_NoSQLTextInputMsg;
                        }
                        else
                        {
                            if (FNoSQLMsgShowReferToSQLDetail)
                                lMsgType = PlanPanelMsgType.PlanControl_Other_NoSQLTextInputMsg;
                            else
                                lMsgType = PlanPanelMsgType.PlanControl_SQLDetail_NoSQLTextInputMsg;
                        }
                    }
                }
                else if (FCurrentViewType == PanlViewType.DBMSXPlanView || CurrentViewType == PanlViewType.DBMSXPlanViewRaw)
                {
                    lMsgType = PlanPanelMsgType.DBMS_XPlan;
                    switch (aPlanType)
                    {
                        case TPlanType.VirtualPlan:
                            if (string.IsNullOrEmpty(FVirtualDBMSXPlan) && (!string.IsNullOrEmpty(Xml) && !PlanImageArrayHelper.IsEmptyPlanXml(Xml)))
                                lMsgType = PlanPanelMsgType.NoVirtualDBMSXPlanMsg;
                            break;
                        case TPlanType.ActualPlan:
                            if (string.IsNullOrEmpty(FActualDBMSXPlan) && (!string.IsNullOrEmpty(Xml) && !PlanImageArrayHelper.IsEmptyPlanXml(Xml)))
                                lMsgType = PlanPanelMsgType.NoActualDBMSXPlanMsg;
                            break;
                        case TPlanType.SGAPlan:
                            if (string.IsNullOrEmpty(FSGADBMSXPlan) && (!string.IsNullOrEmpty(Xml) && !PlanImageArrayHelper.IsEmptyPlanXml(Xml)))
                                lMsgType = PlanPanelMsgType.NoSGADBMSXPlanMsg;
                            break;
                        default:
                            break;
                    }
                    // Whenever FCustomNoDBMSXPlanMsg is not the empty string, null included, the
                    // custom message overrides every result of the switch above, even when
                    // DBMS_XPLAN text exists.
                    if (FCustomNoDBMSXPlanMsg != "")
                        lMsgType = PlanPanelMsgType.CustomDBMSXPlanMsg;
                }
                else
                    lMsgType = PlanPanelMsgType.Plan;
            }

            return lMsgType;
        }

        private void UpdateUIVisibility(TPlanType aPlanType)
        {
            // While the updating counter is non-zero, the whole refresh is skipped, layout
            // suspension included.
            if (updating != 0)
            {
                return;
            }
            SuspendLayout();

            //update button styles first
            btnActualStatComparison.Visibility =  aPlanType == TPlanType.SGAPlan || aPlanType == TPlanType.ExecutionPlan || ForceShowActualStatComparisonButton ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnActualStatComparison.Down = aPlanType == TPlanType.SGAPlan && !HasUserChangeViewModeInSGAPlan || aPlanType == TPlanType.ExecutionPlan && !HasUserChangeViewModeInActExecutionPlan;
            btnActualStatComparison.Caption = btnActualStatComparison.Down ? rcCommon.ExplainPlan_ViewPlanComparison_Caption_On : rcCommon.ExplainPlan_ViewPlanComparison_Caption_Off;
            btnActualStatComparison.Hint = btnActualStatComparison.Down ? rcCommon.ExplainPlan_ViewPlanComparison_Hint_On : rcCommon.ExplainPlan_ViewPlanComparison_Hint_Off;

            //need to decide whether to display default one or OS one
            //show which one
            PlanPanelMsgType lMsgType = GetPlanPanelMsgType(aPlanType);

            string lCustomStr = null;
            // A handler that returns any non-null text, even an empty one, overrides the computed
            // type with Custom. Its text then reaches GenerateDisplayMessage through the last
            // branch.
            if (OnCustomNoPlanMessage != null)
            {
                lCustomStr = OnCustomNoPlanMessage(aPlanType);
                if (lCustomStr != null)
                    lMsgType = PlanPanelMsgType.Custom;
            }

            //show warning panel
            if (lMsgType.Equals(PlanPanelMsgType.Plan) || lMsgType.Equals(PlanPanelMsgType.DBMS_XPlan))
            {
                if (aPlanType == TPlanType.ActualPlan)
                {
                    ToggleActualPlanOutdatedWarning();
                    ToggleHasSecondaryPlanWarning(FActualPlanOutdated, FHasBaselinedPlan || FExplainOtherWarning);
                }
                else if (aPlanType == TPlanType.VirtualPlan)
                {
                    ToggleVirtualPlanOutdatedWarning();
                    ToggleHasSecondaryPlanWarning(FVirtualPlanOutdated, FVirtualOtherWarning);
                }
                else if (aPlanType == TPlanType.SGAPlan)
                {
                    ToggleSGAPlanOutdatedWarning();
                    ToggleHasSecondaryPlanWarning(FSGAPlanOutdated, FSGAHasBaselinedPlan || FSGAOtherWarning);
                }
                else if (aPlanType == TPlanType.ExecutionPlan)
                {
                    ToggleActExecutionPlanOutdatedWarning();
                    ToggleHasSecondaryPlanWarning(FActExecutionPlanOutdated, FHasBaselinedPlan || FActExecutionOtherWarning);
                }

                // Plan shows the details panel and DBMS_XPlan shows the DBMS_XPLAN panel. In both,
                // pnlContent is brought to the front last, so it stays on top.
                if (lMsgType.Equals(PlanPanelMsgType.Plan))
                {
                    panNoPlanMessage.Visible = false;
                    pnlDBMSMessage.Visible = false;
                    pnlDBMSXPlan.Visible = false;
                    panExplainPlanDetails.Visible = true;
                    panExplainPlanDetails.BringToFront();
                    pnlContent.BringToFront();
                }
                else
                {
                    panExplainPlanDetails.Visible = false;
                    panNoPlanMessage.Visible = false;
                    pnlDBMSMessage.Visible = false;
                    pnlDBMSXPlan.Visible = true;
                    pnlDBMSXPlan.BringToFront();
                    pnlContent.BringToFront();
                }

                // The warning strip uses the text and icon choice that DoProvideWarningText
                // stored.
                if (FWarningVisible == true)
                {
                    edtWarning.Text = WarningText;
                    // Only show one icon
                    if (IsWarningText == true)
                    {
                        // Show Warning Icon
                        pictureEdit1.Visible = true;
                        pictureEdit2.Visible = false;
                    }
                    else
                    {
                        // Show Resources Icon
                        pictureEdit1.Visible = false;
                        pictureEdit2.Visible = true;
                    }
                    pnlWarning.Visible = true;
                }
                else
                {
                    pnlWarning.Visible = false;
                }
            }
            else if (lMsgType.Equals(PlanPanelMsgType.NoActualDBMSXPlanMsg) ||
                     lMsgType.Equals(PlanPanelMsgType.NoSGADBMSXPlanMsg) ||
                     lMsgType.Equals(PlanPanelMsgType.NoVirtualDBMSXPlanMsg) ||
                     lMsgType.Equals(PlanPanelMsgType.CustomDBMSXPlanMsg))
            {
                GenerateDbmsXPlanDisplayMessage(lMsgType, lblDBMSMessage);
                panExplainPlanDetails.Visible = false;
                panNoPlanMessage.Visible = false;
                pnlWarning.Visible = false;
                pnlDBMSXPlan.Visible = false;
                pnlDBMSMessage.Visible = true;
                pnlDBMSMessage.BringToFront();
                pnlContent.BringToFront();
            }
            else
            {
                GenerateDisplayMessage(lMsgType, rchNoPlanMessage, lCustomStr);
                pnlDBMSXPlan.Visible = false;
                panExplainPlanDetails.Visible = false;
                pnlDBMSMessage.Visible = false;
                pnlWarning.Visible = false;
                panNoPlanMessage.Visible = true;
                panNoPlanMessage.BringToFront();
            }

            // Actions and plan notes are refreshed for every message type before layout resumes.
            UpdateActions();
            UpdatePlanNotes();

            ResumeLayout();

            #region tooltip for lastView button
            // Both tooltips are rebuilt on every call. Each names the current view or DBMS_XPLAN
            // level and the one the button would switch back to.
            SuperToolTip lstp = new SuperToolTip();
            lstp.Items.AddTitle(rcPlan.Tooltip_SwitchViewPlan);
            lstp.Items.Add(rcPlan.Tooltip_Current + ToDisplay(CurrentViewType));
            lstp.Items.Add(rcPlan.Tooltip_SwitchTo + ToDisplay(GetLastView()));
            btnSwitch.SuperTip = lstp;

            lstp = new SuperToolTip();
            lstp.Items.AddTitle(rcPlan.Tooltip_SwitchDBMS_XPlanLevel);
            lstp.Items.Add(rcPlan.Tooltip_Current + ToDisplay(CurrDBMSXPlanViewStyle));
            lstp.Items.Add(rcPlan.Tooltip_SwitchTo + ToDisplay(GetLastDBMSXPlanViewStyle()));
            btnDBMSXPlanLastLevel.SuperTip = lstp;
            #endregion
        }

        private void rchNoPlanMessage_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Routes a message-panel link by its id to the matching event, passing on the original
            // sender. An event is raised only when it has a subscriber, and any unknown id goes to
            // UnhandleLinkClicked.
            QLinkClickedEventArgs lQLinkClickedEventArgs = e as QLinkClickedEventArgs;
            string lID = lQLinkClickedEventArgs.LinkID;
            switch (lID)
            {
                case C_Link_AutoAnalyze_ID:
                    {
                        if (OnAutoAnalyze != null)
                            OnAutoAnalyze(sender, lQLinkClickedEventArgs);
                        break;
                    }
                case C_Link_ExplainPlan_ID:
                    {
                        if (OnGetPlan != null)
                            OnGetPlan(sender, lQLinkClickedEventArgs);
                        break;
                    }
                case C_Link_Execute_ID:
                    {
                        if (OnExecute != null)
                            OnExecute(sender, lQLinkClickedEventArgs);
                        break;
                    }
                case C_Link_VirtualExplainPlan_ID:
                    {
                        if (OnGetVirtualPlan != null)
                            OnGetVirtualPlan(sender, lQLinkClickedEventArgs);
                        break;
                    }
                default:
                    {
                        UnhandleLinkClicked(sender, lQLinkClickedEventArgs);
                        break;
                    }
            }
        }

        public void QA_ShowPopupMenu()
        {
            // Runs the menu-enabling logic with no sender and no event arguments, so item states
            // can be recomputed without opening a menu. The double-fire counter still applies
            // here.
            popPlan_BeforePopup(null, null);
        }

        public void QA_PopupMenuItemClick(string aName)
        {
            // An unknown name does nothing. A found item is clicked as if chosen from the menu.
            BarItem lBarItem = QA_GetBarItemByName(aName);
            if (lBarItem == null)
                return;
            PerformClick(lBarItem);
        }

        private DevExpress.XtraBars.BarItem QA_GetBarItemByName(string aName)
        {
            // Searches the bar manager's items by Name, so the first item with a duplicate name
            // wins.
            foreach (BarItem lBarItem in barManager1.Items)
            {
                if (lBarItem.Name == aName)
                    return lBarItem;
            }
            return null;
        }

        private void PerformClick(BarItem item)
        {
            // Clicks the item's first link through the manager's selection service. If the service
            // is missing or the item has no links, nothing happens.
            DevExpress.XtraBars.ViewInfo.BarSelectionInfo lInfo = item.Manager.InternalGetService(typeof(DevExpress.XtraBars.ViewInfo.BarSelectionInfo)) as DevExpress.XtraBars.ViewInfo.BarSelectionInfo;
            if (lInfo != null && item.Links.Count > 0)
                lInfo.ClickLink(item.Links[0]);
        }

        /// <summary>
        /// Asks the subscriber for warning XML for the current plan type. Non-blank XML is stored
        /// and shown, and the method returns true. Otherwise, including when there is no
        /// subscriber, the panel is hidden and it returns false.
        /// </summary>
        protected virtual bool DoProvideWarningPanelXML() //ProvideWarningPanelXML
        {
            bool lRequested = false; //IF PLUG-IN NOT PROVIDING 
            string lWarningXML = string.Empty; //NO XML TO FETCH

            #region Get XML

            if (OnProvideWarningPanelXML != null)
            {
                lWarningXML = OnProvideWarningPanelXML(CurrentPlanType);
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(lWarningXML))
            {
                this.WarningPanelXML = lWarningXML;
                this.WarningPanelVisible = true;
                lRequested = true;
            }
            else
            {
                this.WarningPanelVisible = false;
            }
            return lRequested;
        }

        protected virtual void DoProvideWarningText()
        {
            string lWarningText = string.Empty; //NO XML TO FETCH
            bool lHasInterpretation = false;

            // The handler fills the text and a flag. The flag later chooses between the warning
            // icon and the resources icon in UpdateUIVisibility.
            if (OnProvideWarningText != null)
            {
                OnProvideWarningText(CurrentPlanType, out lWarningText, out lHasInterpretation);
            }
            // Blank text hides the warning but leaves the previous WarningText and IsWarningText
            // values as they were.
            if (!string.IsNullOrWhiteSpace(lWarningText))
            {
                this.WarningText = lWarningText;
                this.IsWarningText = lHasInterpretation;
                this.WarningVisible = true;
            }
            else
            {
                this.WarningVisible = false;
            }
        }

        public void ReloadWarningPanelXML()
        {
            // Fetches the XML first and the text second, then redraws the panel so both show up.
            DoProvideWarningPanelXML();
            DoProvideWarningText();
            RefreshPlanPanel();
        }

        
        private void ToggleActualPlanOutdatedWarning()
        {
            // An outdated actual plan asks both providers again. Otherwise visibility follows only
            // the baseline and other-warning flags, and each flag is set only when its provider
            // has a subscriber. With no subscriber, visibility is left untouched.
            if (FActualPlanOutdated == true)
            {
                DoProvideWarningPanelXML();
                DoProvideWarningText();
            }
            else
            {
                if (OnProvideWarningPanelXML != null)
                {
                    this.WarningPanelVisible = (FHasBaselinedPlan || FExplainOtherWarning);
                }
                if (OnProvideWarningText != null)
                {
                    this.WarningVisible = (FHasBaselinedPlan || FExplainOtherWarning);
                }
            }
        }
    }
}
