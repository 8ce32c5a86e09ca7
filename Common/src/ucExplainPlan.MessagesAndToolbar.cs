/*
 * Builds the explain-plan control's message-panel text and text-highlight rules, and handles its
 * toolbar and popup actions. Messages are RTF made from resource strings by ConstructInfoMessage
 * or ConstructWarningMessage and written into a rich edit, in some cases with clickable links
 * carrying link IDs. Highlight rules live in three XML fragments (index names, negative and
 * positive plan-difference thresholds) that SetHighlightTextXML joins into
 * FExplainPlan.CustomTextHighlightXML after any of them changes. The save, print, copy and help
 * handlers branch on FCurrentViewType and route DBMS XPlan views to htmlDBMSXPlanInfo1, the XML
 * view to the raw plan XML, and every other view to FExplainPlan. The view-selection handler keeps
 * one view check item on, switches panels and raises PlanSettingChange.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using ZenmeMex.Common.Business;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;

#endregion

namespace ZenmeMex.Common
{
    public partial class ucExplainPlan : BaseXtraUserControl
    {
        /// <summary>
        /// Help context passed to ShowPlanHelp while a DBMS XPlan view (graphic or raw) is current,
        /// and always by PlanHelpRequested.
        /// </summary>
        private const int C_HelpContext_DBMSXPlan = 450666;
        /// <summary>
        /// Help context passed to ShowPlanHelp from btnHelp_ItemClick for every view other than the
        /// two DBMS XPlan views.
        /// </summary>
        private const int C_HelpContext_PlanControl = 450086;

        #region Methods

        /// <summary>
        /// Creates the property editor only on the first call, while FPropertyEditor is still null.
        /// Later calls return false and ignore aGlobalPreferencesXML, so new preferences are not
        /// applied to an existing editor. A true result means this call built and showed the
        /// editor.
        /// </summary>
        public bool CreatePropertyEditor(string aGlobalPreferencesXML, Control aParent)
        {
            bool created = false;
            if (FPropertyEditor == null)
            {
                // The preferences are assigned before the editor interface is requested, so the
                // editor is built against them.
                PlanControl.GlobalPreferences = aGlobalPreferencesXML;
                FPropertyEditor = PlanControl.GetPropertyEditorInterface();
                FPropertyEditor.InitalizeProperties(PlanControl.ColumnsXML2, true);
                // Parents the editor to the native window of aParent, so aParent's handle is
                // created at this point if it did not exist yet.
                FPropertyEditor.SetTheParent((uint)aParent.Handle.ToInt32());
                // The size is copied once from the parent; later resizes of aParent are not
                // applied here.
                FPropertyEditor.SetSize(aParent.Width, aParent.Height);
                FPropertyEditor.MakeVisible();
                created = true;
            }
            return created;
        }

        /// <summary>
        /// Builds two threshold rules on the plan-difference column and pushes them to the plan
        /// control. For 20 the negative rule colours values less than -20 OrangeRed and the
        /// positive rule colours values greater than 20 MediumSlateBlue. A negative argument does
        /// nothing, so the previous rules stay in force. Zero gives "less than -0" and "greater
        /// than 0".
        /// </summary>
        public void HighlightPlanDifferencePercentage(int aPercentage)
        {
            if (aPercentage >= 0)
            {
                // The minus sign is prefixed to the text, so the threshold is written as the
                // string "-" followed by the digits.
                FHighlightPlanDifferencePercentage_XML_Content_Negative = string.Format(C_HighlightPlanDifferencePercentage_XML_Content,
                    C_PlanDifferencePercentageColumn,
                    System.Drawing.ColorTranslator.ToOle(Color.OrangeRed),
                    HighlightText_Sytle.Foreground.ToString(),
                    HighlightText_Expression.LessThan.ToString(),
                    HighlightText_DataType.Number.ToString(),
                    "-" + aPercentage.ToString());
                FHighlightPlanDifferencePercentage_XML_Content_Positive = string.Format(C_HighlightPlanDifferencePercentage_XML_Content,
                    C_PlanDifferencePercentageColumn,
                    System.Drawing.ColorTranslator.ToOle(Color.MediumSlateBlue),
                    HighlightText_Sytle.Foreground.ToString(),
                    HighlightText_Expression.GreaterThan.ToString(),
                    HighlightText_DataType.Number.ToString(),
                    aPercentage.ToString());
                // Rebuilds the whole highlight XML, so any index-name highlights set earlier are
                // kept beside the new thresholds.
                SetHighlightTextXML();
            }
        }

        /// <summary>
        /// Replaces the index-name highlight fragment with one Yellow entry per name, concatenated
        /// in list order, and pushes the result to the plan control. Duplicate names produce
        /// duplicate entries. A null or empty list throws instead of clearing, so
        /// ClearTextHighlightStyle is the way to remove these highlights.
        /// </summary>
        public void HighlightIndexName(List<string> aIndexNameList)
        {
            if (aIndexNameList == null || aIndexNameList.Count == 0)
            {
                throw new Exception("The aIndexNameList list cannot be null or empty.");
            }
            StringBuilder csXML = new StringBuilder();
            // The Oracle index-name column is used whatever FDBType holds.
            string column = C_HighlightIndexName_Column_Oracle;
            foreach (string indexName in aIndexNameList)
            {
                csXML.Append(string.Format(C_HighlightIndexName_XML_Content, column, System.Drawing.ColorTranslator.ToOle(Color.Yellow), indexName));
            }
            FHighlightIndexName_XML_Content = csXML.ToString();
            SetHighlightTextXML();
        }

        /// <summary>
        /// Clears only the index-name highlights; the two plan-difference rules set by
        /// HighlightPlanDifferencePercentage stay in the rebuilt XML.
        /// </summary>
        public void ClearTextHighlightStyle()
        {
            FHighlightIndexName_XML_Content = string.Empty;
            // Composes the same three fragments in the same order as SetHighlightTextXML.
            FExplainPlan.CustomTextHighlightXML = string.Format(C_HighlightText_Root,
                FHighlightIndexName_XML_Content,
                FHighlightPlanDifferencePercentage_XML_Content_Negative,
                FHighlightPlanDifferencePercentage_XML_Content_Positive);
        }

        /// <summary>
        /// Loads aPlanXML into the control through the Xml property, which replaces the displayed
        /// plan as a side effect. It then refreshes the plan notes and returns their text. The text
        /// is returned only when the plan carries adaptive-plan, cardinality-feedback,
        /// dynamic-sampling or SQL plan directive information; otherwise the result is an empty
        /// string, even if the notes box holds other text.
        /// </summary>
        public string GetPlanInformation(string aPlanXML)
        {
            string info = string.Empty;
            Xml = aPlanXML;
            // Must run after Xml is assigned, because the four Contains flags and edtPlanNotes are
            // read right after it.
            UpdatePlanNotes();
            if (ContainsAdaptivePlanInfo || ContainsCardinalityFeedbackInfo || ContainsDynamicSamplingInfo || ContainsSQLPlanDirectivesInfo)
            {
                info = edtPlanNotes.Text;
            }
            else
            {
                info = string.Empty;
            }
            return info;
        }

        /// <summary>
        /// Convenience overload with no custom message, so PlanPanelMsgType.Custom renders nothing
        /// through this path.
        /// </summary>
        protected virtual void GenerateDisplayMessage(PlanPanelMsgType aType, DevExpressRichTextEdit aEdit)
        {
            GenerateDisplayMessage(aType, aEdit, null);
        }

        /// <summary>
        /// Joins each argument followed by two RTF paragraph breaks, then fills the info template:
        /// Arg0 becomes the title and Arg1 the joined body. For arguments "A" and "B" the body is
        /// "A\par \par B\par \par ". Arguments are inserted as given; callers that need RTF
        /// escaping call RTF.RTFEscape first.
        /// </summary>
        private string ConstructInfoMessage(string title, params string[] arguments)
        {
            string content = string.Empty;
            foreach (string argument in arguments)
            {
                content = content + argument + "\\par \\par ";
            }
            return RTF.Template_Plan_Message_Info.Replace(RTF.Arg0, title).Replace(RTF.Arg1, content);
        }

        /// <summary>
        /// Same joining as ConstructInfoMessage, but fills the warning template; only the Custom
        /// message type uses it.
        /// </summary>
        private string ConstructWarningMessage(string title, params string[] arguments)
        {
            string content = string.Empty;
            foreach (string argument in arguments)
            {
                content = content + argument + "\\par \\par ";
            }
            return RTF.Template_Plan_Message_Warning.Replace(RTF.Arg0, title).Replace(RTF.Arg1, content);
        }

        /// <summary>
        /// Writes the no-plan or custom message that matches aType into aEdit. Most cases add links
        /// whose IDs (auto-analyze, explain plan, virtual explain plan, execute) mark the action
        /// behind each link. Types that match no case leave aEdit's text unchanged. After every
        /// call, including unmatched types, the editor is hidden and shown again.
        /// </summary>
        protected virtual void GenerateDisplayMessage(PlanPanelMsgType aType, DevExpressRichTextEdit aEdit, string aCustomMsg)
        {
            // The execute link caption becomes the test-run wording for Oracle; the link ID stays
            // C_Link_Execute_ID either way.
            string executeText = rcCommon.PlanControl_Link_Execute_Text;
            if (FDBType == TDatabaseType.Oracle)
            {
                executeText = rcCommon.PlanControl_Link_TestRunSQL_Text;
            }
            // A non-default SpecificNoPlanMessage overrides whatever type the caller asked for.
            if (SpecificNoPlanMessage != default(PlanPanelMsgType))
            {
                aType = SpecificNoPlanMessage;
            }

            switch (aType)
            {
                case PlanPanelMsgType.PlanExplorer_NoActualPlanMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_YouCanStartAnalyzingSQLByClicking0),
                        new object[] { new RichEditLink(rcCommon.PlanExplorer_Link_AutoAnalyze_Text, C_Link_AutoAnalyze_ID) });
                    break;

                case PlanPanelMsgType.PlanExplorer_Other_NoSQLTextInputMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_EnterAStatementInTheSQLTextPaneOfTheSQLDetailsTabAndThenClick0),
                        new object[] { new RichEditLink(rcCommon.PlanExplorer_Link_AutoAnalyze_Text, C_Link_AutoAnalyze_ID) });
                    break;

                case PlanPanelMsgType.PlanExplorer_SQLDetail_NoSQLTextInputMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_EnterAStatementInTheSQLTextPaneAndThenClick0),
                        new object[] { new RichEditLink(rcCommon.PlanExplorer_Link_AutoAnalyze_Text, C_Link_AutoAnalyze_ID) });
                    break;

                case PlanPanelMsgType.Rewrite_SQLDetail_NoSQLTextInputMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneAndThenClick0),
                        new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) });
                    break;

                // The second link, to execute or test run, is offered only when
                // FIsShowSGAPlanUpdatePopup is set; both variants append the virtual-index note.
                case PlanPanelMsgType.Rewrite_NoActualPlanMsg:
                    if (FIsShowSGAPlanUpdatePopup)
                    {
                        aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                            rcPlan.PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0Or1,
                            rcPlan.PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution),
                            new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID), new RichEditLink(executeText, C_Link_Execute_ID) });
                    }
                    else
                    {
                        aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                            rcPlan.PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0,
                            rcPlan.PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution),
                            new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) });
                    }
                    break;

                case PlanPanelMsgType.Rewrite_NoSGAPlanMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoActualPlanAvailable,
                        rcPlan.PlanMsg_Content_YouCanGetTheActualPlanByClicking0,
                        rcPlan.PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution),
                        new object[] { new RichEditLink(executeText, C_Link_Execute_ID) });
                    break;

                case PlanPanelMsgType.Rewrite_NoVirtualPlanMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoVirtualPlanAvailable,
                        rcPlan.PlanMsg_Content_YouCanGetTheVirtualPlanByClicking0),
                        new object[] { new RichEditLink(rcCommon.PlanControl_Link_VirtualExplainPlan_Text, C_Link_VirtualExplainPlan_ID) });
                    break;

                case PlanPanelMsgType.Rewrite_Other_NoSQLTextInputMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneOfTheSQLDetailsTabAndThenClick0),
                        new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) });
                    break;

                case PlanPanelMsgType.PlanControl_SQLDetail_NoSQLTextInputMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneAndThenClick0),
                        new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) });
                    break;

                case PlanPanelMsgType.PlanControl_Other_NoSQLTextInputMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneOfTheSQLDetailsTabAndThenClick0),
                        new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) });
                    break;

                case PlanPanelMsgType.PlanControl_NoActualPlanMsg:
                    aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable,
                        rcPlan.PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0),
                        new object[] { new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) });
                    break;

                // Only ActualPlan and SGAPlan have text here; for any other FCurrentPlanType the
                // editor keeps its previous content. Both branches use the explain-plan link ID,
                // even the SGAPlan one.
                case PlanPanelMsgType.OracleSQLTranslation_WithFurtherAction:
                    switch (FCurrentPlanType)
                    {
                        case TPlanType.ActualPlan:
                            aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoDefaultPlanAvailable,
                                rcPlan.PlanMsg_Content_Click0ToRetrieveTheDefaultPlanOfYourExistingTranslation),
                                new object[] { new RichEditLink(rcPlan.PlanMsg_Content_Here, C_Link_ExplainPlan_ID) });
                            break;

                        case TPlanType.SGAPlan:
                            aEdit.RtfFormatWithLink(ConstructInfoMessage(rcPlan.PlanMsg_Title_NoActualPlanAvailable,
                                rcPlan.PlanMsg_Content_ToSeeTheActualPlanOfYourExistingTranslationYouCanCreateAUserDefinedAlternativeAndThenTestRunItNoteThatDoingSoWillHaveThisWindowClosedYouMayChooseRegisterSQLTranslationAgainOnceYouHaveFinishedReviewingTheExistingTranslation,
                                rcPlan.PlanMsg_Content_Click0ToCloseThisWindowAndCreateAnUserDefinedAlternativeForMe),
                                new object[] { new RichEditLink(rcPlan.PlanMsg_Content_Here, C_Link_ExplainPlan_ID) });
                            break;
                    }
                    break;

                // Plain RTF with an empty title and no links, so nothing in this message is
                // clickable.
                case PlanPanelMsgType.CustomTestRun_ParentLevel_NoPlanMsg_NoFurtherAction:
                    aEdit.Rtf = DevExpressRichTextEdit.RtfFormat(ConstructInfoMessage(string.Empty,
                        RTF.RTFEscape(rcPlan.PlanMsg_Content_ClickOnTheBindValueSetRowsToViewTheActualPlan)), string.Empty);
                    break;

                // The three plan types share one body and differ only in the title; title and body
                // are RTF-escaped because no link formatting is applied.
                case PlanPanelMsgType.OracleSQLTranslation_NoFurtherAction:
                    switch (FCurrentPlanType)
                    {
                        case TPlanType.ActualPlan:
                            aEdit.Rtf = DevExpressRichTextEdit.RtfFormat(ConstructInfoMessage(RTF.RTFEscape(rcPlan.PlanMsg_Title_NoDefaultPlanAvailable),
                                RTF.RTFEscape(rcPlan.PlanMsg_Content_ThePlanHasNotBeenRetrievedForTheScenario)), string.Empty);
                            break;

                        case TPlanType.VirtualPlan:
                            aEdit.Rtf = DevExpressRichTextEdit.RtfFormat(ConstructInfoMessage(RTF.RTFEscape(rcPlan.PlanMsg_Title_NoVirtualPlanAvailable),
                                RTF.RTFEscape(rcPlan.PlanMsg_Content_ThePlanHasNotBeenRetrievedForTheScenario)), string.Empty);
                            break;

                        case TPlanType.SGAPlan:
                            aEdit.Rtf = DevExpressRichTextEdit.RtfFormat(ConstructInfoMessage(RTF.RTFEscape(rcPlan.PlanMsg_Title_NoActualPlanAvailable),
                                RTF.RTFEscape(rcPlan.PlanMsg_Content_ThePlanHasNotBeenRetrievedForTheScenario)), string.Empty);
                            break;
                    }
                    break;

                // A null aCustomMsg renders nothing for this type.
                case PlanPanelMsgType.Custom:
                    if (aCustomMsg != null)
                    {
                        object[] linkArgs = null;
                        // Reads the CurrentPlanType property, while the Oracle translation cases
                        // read the FCurrentPlanType field. Each args array holds a plain caption
                        // string followed by a link; a plan type outside the three cases leaves
                        // linkArgs null when it is passed on.
                        switch (CurrentPlanType)
                        {
                            case TPlanType.ActualPlan:
                                linkArgs = new object[] { rcCommon.PlanControl_Link_ExplainPlan_Text, new RichEditLink(rcCommon.PlanControl_Link_ExplainPlan_Text, C_Link_ExplainPlan_ID) };
                                break;

                            case TPlanType.VirtualPlan:
                                linkArgs = new object[] { rcCommon.PlanControl_Link_VirtualExplainPlan_Text, new RichEditLink(rcCommon.PlanControl_Link_VirtualExplainPlan_Text, C_Link_VirtualExplainPlan_ID) };
                                break;

                            case TPlanType.SGAPlan:
                                // The SGA caption names the plan type, but the link itself uses
                                // the execute or test-run caption and the execute ID.
                                linkArgs = new object[] { rcCommon.PlanControl_Link_SGAPlan_Text, new RichEditLink(executeText, C_Link_Execute_ID) };
                                break;
                        }
                        aEdit.RtfFormatWithLink(ConstructWarningMessage(aCustomMsg,
                            rcPlan.PlanMsg_Content_The0IsRetrievedBy1,
                            rcPlan.PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution),
                            linkArgs);
                    }
                    break;
            }
            aEdit.Hide();
            aEdit.Show();
        }

        /// <summary>
        /// The three no-plan DBMS XPlan types share one generic text, and the custom type shows
        /// FCustomNoDBMSXPlanMsg. Any other type leaves the label unchanged.
        /// </summary>
        protected virtual void GenerateDbmsXPlanDisplayMessage(PlanPanelMsgType aType, LabelControl aEdit)
        {
            switch (aType)
            {
                case PlanPanelMsgType.NoActualDBMSXPlanMsg:
                case PlanPanelMsgType.NoVirtualDBMSXPlanMsg:
                case PlanPanelMsgType.NoSGADBMSXPlanMsg:
                    aEdit.Text = rcCommon.DBMSXPlanNotAvailable;
                    break;

                case PlanPanelMsgType.CustomDBMSXPlanMsg:
                    aEdit.Text = FCustomNoDBMSXPlanMsg;
                    break;
            }
        }

        /// <summary>
        /// Empty hook for link clicks that are not handled here; derived controls override it to
        /// react.
        /// </summary>
        protected virtual void UnhandleLinkClicked(object sender, QLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// True when at least one handler is subscribed to OnProvideWarningPanelXML.
        /// </summary>
        protected bool HasOnProvideWarningPanelXMLEvent()
        {
            return OnProvideWarningPanelXML != null;
        }

        #endregion

        #region UI Events

        /// <summary>
        /// DocumentCompleted can fire again for the same document, so the handler is removed before
        /// it is added, leaving one subscription and one popup per right click.
        /// </summary>
        private void FXMLPlanEditor_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            FXMLPlanEditor.Document.MouseUp -= FXMLPlanEditor_Document_MouseUp;
            FXMLPlanEditor.Document.MouseUp += FXMLPlanEditor_Document_MouseUp;
        }

        private void FXMLPlanEditor_Document_MouseUp(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == MouseButtons.Right)
            {
                // e.MousePosition is relative to the browser's client area and is converted to
                // screen coordinates for the popup.
                popPlan.ShowPopup(FXMLPlanEditor.PointToScreen(e.MousePosition));
            }
        }

        private void chkAnimatePlan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarCheckItem item = (DevExpress.XtraBars.BarCheckItem)e.Item;
            // Plan animation runs only while the check item is on; toggling it starts or stops the
            // timer.
            TimerAnimate.Enabled = item.Checked;
        }

        private void btnHelpPlanStep_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ShowPlanStep != null)
            {
                // The help step ID comes from the button's Tag; a null Tag converts to 0.
                int id = Convert.ToInt32(btnHelpPlanStep.Tag);
                ShowPlanStep(id);
            }
        }

        /// <summary>
        /// Picks the help context from the current view: the DBMS XPlan context for either XPlan
        /// view, the plan-control context otherwise. Nothing happens when no ShowPlanHelp handler
        /// is attached.
        /// </summary>
        private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PanlViewType prevViewType = FCurrentViewType;

            switch (prevViewType)
            {
                case PanlViewType.DBMSXPlanView:
                case PanlViewType.DBMSXPlanViewRaw:
                    if (ShowPlanHelp != null)
                    {
                        ShowPlanHelp(C_HelpContext_DBMSXPlan);
                    }
                    break;

                default:
                    if (ShowPlanHelp != null)
                    {
                        ShowPlanHelp(C_HelpContext_PlanControl);
                    }
                    break;
            }
        }

        private void PlanHelpRequested()
        {
            if (ShowPlanHelp != null)
            {
                ShowPlanHelp(C_HelpContext_DBMSXPlan);
            }
        }

        /// <summary>
        /// Saves according to the current view: the XML plan text for the XML view, the XPlan
        /// panel's own save for XPlan views, and otherwise a JPG image of the whole plan chosen
        /// through a save dialog.
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PanlViewType prevViewType = FCurrentViewType;

            switch (prevViewType)
            {
                case PanlViewType.XMLView:           
                    SaveAsXMLPlan();
                    break;

                case PanlViewType.DBMSXPlanView:
                case PanlViewType.DBMSXPlanViewRaw:
                    htmlDBMSXPlanInfo1.Save();
                    break;

                default:
                    if (FExplainPlan != null)
                    {
                        using (SaveFileDialog dlgSave = new SaveFileDialog())
                        {
                            dlgSave.Title = rsPopupMenu.strSaveAs + rsPopupMenu.titleJpg;
                            dlgSave.FileName = "";
                            dlgSave.Filter = TFileActions.FilterJpg;
                            if (dlgSave.ShowDialog(this) == DialogResult.OK)
                            {
                                // The bitmap is disposed once saved. If the user cancels the
                                // dialog, no bitmap is created.
                                using (System.Drawing.Image img = this.BitmapForWholePlan(400))
                                {
                                    img.Save(dlgSave.FileName);
                                }
                            }
                        }
                    }
                    break;
            }
        }

        private void btnSaveAsXMLPlan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveAsXMLPlan();
        }

        /// <summary>
        /// Returns without prompting when the XML plan view is not available. Otherwise
        /// FExecutionPlanXML plus a line break is written to the chosen file, replacing any
        /// existing file.
        /// </summary>
        private void SaveAsXMLPlan()
        {
            if (!CanXMLPlanVisible)
            {
                return;
            }
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.Title = rsPopupMenu.strSaveAs + rsPopupMenu.titleSqlplan;
                dlgSave.FileName = "";
                dlgSave.Filter = TFileActions.FilterSqlplan;
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                {
                    using (StreamWriter sw = new StreamWriter(dlgSave.FileName))
                    {
                        sw.WriteLine(FExecutionPlanXML);
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Joins the index-name, negative and positive fragments, in that order, into the root
        /// template and assigns the result to the plan control. Every method that changes a
        /// fragment calls this afterwards so the control sees the current set.
        /// </summary>
        private void SetHighlightTextXML()
        {
            FExplainPlan.CustomTextHighlightXML = string.Format(C_HighlightText_Root,
                FHighlightIndexName_XML_Content,
                FHighlightPlanDifferencePercentage_XML_Content_Negative,
                FHighlightPlanDifferencePercentage_XML_Content_Positive);
        }

        /// <summary>
        /// Prints according to the current view. XPlan views are rendered into a DevExpress print
        /// document through link_CreateDetailAreaXPlan. The XML view uses the browser's own print
        /// dialog. Other views use link_CreateDetailArea, and only when FExplainPlan exists.
        /// </summary>
        private void btnPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PanlViewType prevViewType = FCurrentViewType;

            switch (prevViewType)
            {
                case PanlViewType.DBMSXPlanView:
                case PanlViewType.DBMSXPlanViewRaw:
                    {
                        using (DevExpress.XtraPrinting.PrintingSystem ps = new DevExpress.XtraPrinting.PrintingSystem())
                        using (DevExpress.XtraPrinting.Link link = new DevExpress.XtraPrinting.Link(ps))
                        {
                            link.CreateDetailArea += new DevExpress.XtraPrinting.CreateAreaEventHandler(link_CreateDetailAreaXPlan);
                            // The document is built before the try block, so only failures from
                            // the print dialog show the printer warning; failures while building
                            // propagate.
                            link.CreateDocument();

                            try
                            {
                                link.PrintDlg();
                            }
                            catch
                            { 
                                ZenmeMex.MessageBox.ShowMessage.Warning(rcPlan.WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup, MessageBoxButtons.OK); 
                            }
                        }
                    }
                    break;

                default:
                    {
                        if (FExplainPlan != null)
                        {
                            if (FCurrentViewType == PanlViewType.XMLView)
                            {
                                FXMLPlanEditor.ShowPrintDialog();
                            }
                            else
                            {
                                using (DevExpress.XtraPrinting.PrintingSystem ps = new DevExpress.XtraPrinting.PrintingSystem())
                                using (DevExpress.XtraPrinting.Link link = new DevExpress.XtraPrinting.Link(ps))
                                {
                                    link.CreateDetailArea += new DevExpress.XtraPrinting.CreateAreaEventHandler(this.link_CreateDetailArea);
                                    link.CreateDocument();

                                    try
                                    {
                                        link.PrintDlg();
                                    }
                                    catch
                                    { 
                                        ZenmeMex.MessageBox.ShowMessage.Warning(rcPlan.WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup, MessageBoxButtons.OK); 
                                    }
                                }
                            }
                        }
                    }
                    break;
            }           
        }

        /// <summary>
        /// Fills the print page from the XPlan panel's own view type, not this control's. The
        /// graphic view draws the panel image at its natural size from the top-left corner. The raw
        /// view uses the Output font, wraps the text to the page width and draws it into the
        /// measured rectangle. Other view types leave the page empty.
        /// </summary>
        private void link_CreateDetailAreaXPlan(object sender, DevExpress.XtraPrinting.CreateAreaEventArgs e)
        {
            switch (htmlDBMSXPlanInfo1.CurrentViewType)
            {
                case PanlViewType.DBMSXPlanView:
                    {
                        Image img = htmlDBMSXPlanInfo1.GetImage();
                        e.Graph.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height));
                    }
                    break;

                case PanlViewType.DBMSXPlanViewRaw:
                    {
                        string strText = htmlDBMSXPlanInfo1.GetText();                        
                        e.Graph.Font = CustomFontUtil.GetFont(CustomFontUserType.Output);
                        SizeF textSize = e.Graph.MeasureString(strText, (int)e.Graph.ClientPageSize.Width);
                        e.Graph.DrawString(strText, new System.Drawing.Rectangle(new Point(), textSize.ToSize()));
                    }
                    break;
            }        
        }

        /// <summary>
        /// Copies according to the current view: the raw plan XML for the XML view, the XPlan
        /// panel's copy for XPlan views, otherwise FExplainPlan's clipboard copy when it exists.
        /// </summary>
        private void btnCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PanlViewType prevViewType = FCurrentViewType;

            switch (prevViewType)
            {
                case PanlViewType.XMLView:
                    // Clipboard.SetText throws on a null or empty string, so this needs
                    // FExecutionPlanXML to hold text.
                    Clipboard.SetText(FExecutionPlanXML);
                    break;

                case PanlViewType.DBMSXPlanView:
                case PanlViewType.DBMSXPlanViewRaw:
                    htmlDBMSXPlanInfo1.Copy();
                    break;

                default:
                    if (FExplainPlan != null)
                    {
                        FExplainPlan.CopyToClipBoard();
                    }
                    break;
            }           
        }

        /// <summary>
        /// Shared click handler for the view check items. It keeps one view selected, sets the plan
        /// control's display flags and CurrentViewType, swaps the XPlan panel and the plan details
        /// panel, and refreshes bars and column-style state before raising PlanSettingChange.
        /// BeginUpdate is matched by EndUpdate on both exit paths.
        /// </summary>
        private void chkTreePlan_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BeginUpdate();
            DevExpress.XtraBars.BarCheckItem item = (DevExpress.XtraBars.BarCheckItem)e.Item;
            // A click on the item that is already on turns it off; it is turned back on and the
            // handler exits, so the selection cannot become empty.
            if (!item.Checked)
            {
                item.Checked = true;
                EndUpdate();
                return;
            }
            // Every view item and display flag is reset before the clicked item is turned on
            // again, so exactly one item stays checked.
            chkAsTreePlan.Checked = false; chkAsDBMSXPlan.Checked = false; chkAsDBMSXPlanRaw.Checked = false; chkAsPlainPlan.Checked = false; chkAsGraphicPlan.Checked = false; chkAsMsGraphicPlan.Checked = false; chkAsXMLPlan.Checked = false;
            FExplainPlan.PlainLanguage = false;
            FExplainPlan.Graphic = false;
            FExplainPlan.MSGraphic = false;
            item.Checked = true;
            // The XML editor and the plan control swap visibility only when the XML view is
            // available.
            if (this.CanXMLPlanVisible)
            {
                if (chkAsXMLPlan.Checked)
                {
                    FXMLPlanEditor.Visible = true;
                    FExplainPlan.Visible = false;
                }
                else
                {
                    FXMLPlanEditor.Visible = false;
                    FExplainPlan.Visible = true;
                }
            }

            var prevViewType = FCurrentViewType;

            // Checked in this order; the first checked item decides which display flag is set and
            // which view type is recorded.
            if (chkAsPlainPlan.Checked)
            {
                FExplainPlan.PlainLanguage = chkAsPlainPlan.Checked;
                CurrentViewType = PanlViewType.PlanLanguageView;
            }
            else if (chkAsGraphicPlan.Checked)
            {
                FExplainPlan.Graphic = chkAsGraphicPlan.Checked;
                CurrentViewType = PanlViewType.GraphicView;
            }
            else if (chkAsMsGraphicPlan.Checked)
            {
                FExplainPlan.MSGraphic = chkAsMsGraphicPlan.Checked;
                CurrentViewType = PanlViewType.MSGraphicView;
            }
            else if (chkAsTreePlan.Checked)
            {
                CurrentViewType = PanlViewType.TreeView;
            }

            // The XPlan items are tested after the first chain, so they set the XPlan view type,
            // refresh it for the current plan type and point the context menu at the XPlan panel.
            if (chkAsDBMSXPlan.Checked)
            {
                CurrentViewType = PanlViewType.DBMSXPlanView;
                UpdateDisplayDBMSXPlan(CurrentPlanType);

                barManager1.SetPopupContextMenu(htmlDBMSXPlanInfo1, popPlan);
                pnlDBMSXPlan.Visible = true;
                panExplainPlanDetails.Visible = false;
                pnlDBMSXPlan.BringToFront();
            }
            else if (chkAsDBMSXPlanRaw.Checked)
            {
                CurrentViewType = PanlViewType.DBMSXPlanViewRaw;
                UpdateDisplayDBMSXPlan(CurrentPlanType);

                barManager1.SetPopupContextMenu(htmlDBMSXPlanInfo1, popPlan);
                pnlDBMSXPlan.Visible = true;
                panExplainPlanDetails.Visible = false;
                pnlDBMSXPlan.BringToFront();
            }
            else
            {
                barManager1.SetPopupContextMenu(FExplainPlan, popPlan);
                pnlDBMSXPlan.Visible = false;
                panExplainPlanDetails.Visible = true;
                panExplainPlanDetails.BringToFront();
            }

            // FLastViewType changes only when the view actually changed, so selecting the same
            // view again keeps the earlier previous view.
            if (FCurrentViewType != prevViewType)
            {
                FLastViewType = prevViewType;
            }

            CollectViewPlanGraphicUsageStatistics(FCurrentViewType);
            SetExplainPlanBarVisable();
            this.UpdateColumnStyleButtonStatus();
            UpdateUIVisibility(CurrentPlanType);

            if (PlanSettingChange != null)
            {
                PlanSettingChange(this, new EventArgs());
            }
            EndUpdate();
        }

        /// <summary>
        /// Returns the caption of the toolbar button that PlanViewTypeToButton maps to the view
        /// type.
        /// </summary>
        private string ToDisplay(PanlViewType type)
        {
            return PlanViewTypeToButton(type).Caption;
        }

        /// <summary>
        /// Raises PlanSettingChange only if at least one synchronized plan differs from this
        /// control in ShowColumnStyle. Null entries are skipped, and an empty list or a fully
        /// matching list raises nothing.
        /// </summary>
        private void FExplainPlan_OnShowColumnStyleChanged(object sender, EventArgs e)
        {
            bool isUserChanged = false;
            foreach (ucExplainPlan syncItem in FSynchPlans)
            {
                if (syncItem != null && syncItem.PlanControl.ShowColumnStyle != this.PlanControl.ShowColumnStyle)
                {
                    isUserChanged = true;
                    break;
                }
            }
            if (isUserChanged)
            {
                if (PlanSettingChange != null)
                {
                    PlanSettingChange(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Takes a copy of the preferences string before the editor is shown and raises
        /// PlanSettingChange only when the string differs afterwards, so leaving the editor with no
        /// change raises nothing.
        /// </summary>
        private void btnPlanPreference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string p = FExplainPlan.UserPreferences;
            FExplainPlan.ShowPropertyEditorTitle(rcPlan.PlanOptions);

            if (FExplainPlan.UserPreferences.Equals(p) == false)
            {
                if (PlanSettingChange != null)
                {
                    PlanSettingChange(this, new EventArgs());
                }
            }
        }

        #endregion

    }
}
