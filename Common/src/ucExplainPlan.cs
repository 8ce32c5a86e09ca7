/*
 * Hosts a query-plan display that can show one plan in several views (tree, plain language,
 * graphic, MS graphic, XML, and a text view kept in htmlDBMSXPlanInfo1) and keeps separate plan
 * XML and DBMSXPlan text for the actual, SGA, virtual and execution plan types. Assigning any of
 * these plan properties only does work when the value changes: the XML setters refresh the plan
 * notes, and the DBMSXPlan setters redraw the text view for CurrentPlanType and then refresh the
 * panel. The outdated, baselined and plan-guide flags are stored per plan type, but a warning is
 * toggled only when that type is the one currently shown. Events let the hosting form supply
 * warning text, custom no-plan messages and plan data, and a second instance can be linked through
 * ComparePlan.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Security.Permissions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using ActiproSoftware.SyntaxEditor;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using QExplain4;

namespace ZenmeMex.Common
{
    /// <summary>
    /// User Control for displaying plan and plan steps
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ucExplainPlan : BaseXtraUserControl
    {
        #region Constants

        // maximum number of lines to show for outdated and baselined plan warnings
        private const int OutdatedPlanWarningMaxLines = 3;

        // for Dynamic Sampling
        private const string C_XMLNode_DynamicSampling = "dynamic_sampling";
        // for Cardinality Feedback
        private const string C_XMLNode_CardinalityFeedback = "cardinality_feedback";
        // for Adaptive Plans
        private const string C_XMLNode_AdaptivePlan = "adaptive_plan";
        // for SQL Plan Directives
        private const string C_XMLNode_SqlplanDirectives = "sqlplan_directives";

        /// <summary>
        /// Identifier strings for the four actions a message link can request: explain,
        /// auto-analyze, execute and virtual explain. Each value differs from the others, so code
        /// comparing a link id against them can tell the actions apart. They are protected so
        /// derived controls can use the same ids.
        /// </summary>
        protected const string C_Link_ExplainPlan_ID = "ExplainPlan_ID";
        protected const string C_Link_AutoAnalyze_ID = "AutoAnalyze_ID";
        protected const string C_Link_Execute_ID = "Execute_ID";
        protected const string C_Link_VirtualExplainPlan_ID = "VirtualExplainPlan_ID";

        /// <summary>
        /// PlanPath joins a base folder, this name and a database subfolder with no separator of
        /// its own. The trailing backslash here is therefore what keeps "ExplainPlan" apart from
        /// "Oracle", "SQLServer" or "DB2zOS".
        /// </summary>
        public const string C_Plan_Folder = @"ExplainPlan\";
        /// <summary>
        /// File name only. UserPrefFullPath appends it directly to
        /// TExplainPlan.RegUserPrefFullPath, so that path must already end with a separator.
        /// </summary>
        public const string C_PlanUserPref = @"PlanUserPref.xml";

        // C_Yes - Response for waiting answer
        private const string C_Yes = "YES";

        // for highlight changes made in all records fetched
        #region Do not need to use localization


        private const string C_HighlightText_Root = "<HighlightText>{0}{1}{2}</HighlightText>";
        /// <summary>
        /// Template with three slots: column name, colour, and the text. The text sits inside
        /// CDATA, so characters such as &lt; or &amp; in it do not break the XML. The root template
        /// above concatenates up to three such fragments inside one HighlightText element.
        /// </summary>
        private const string C_HighlightIndexName_XML_Content = "<Column name=\"{0}\" color=\"{1}\"><Text><![CDATA[{2}]]></Text></Column>";
        /// <summary>
        /// Six-slot variant of the column template: name, colour, style, expression, data type, and
        /// CDATA text. The extra attributes carry the details needed for percentage-style
        /// highlighting. The double space before DataType is harmless inside XML.
        /// </summary>
        private const string C_HighlightPlanDifferencePercentage_XML_Content = "<Column name=\"{0}\" color=\"{1}\" Style=\"{2}\" Expression=\"{3}\"  DataType=\"{4}\"><Text><![CDATA[{5}]]></Text></Column>";
        /// <summary>
        /// Column name passed as the first slot of the index-name highlight when the plan comes
        /// from Oracle.
        /// </summary>
        private const string C_HighlightIndexName_Column_Oracle = "Object";

        private bool FAllowXMLPlan = false;

        #endregion // Do not need to use localization

        #endregion // Constants

        #region Instance fields

        private System.Windows.Forms.WebBrowser FXMLPlanEditor;
        /// <summary>
        /// Wrapped display control that renders the plan views. Xml, CompareToPlanXML and
        /// CurrentViewType all check it for null first and then skip their work on it. PlanControl
        /// hands out the field as it is, so callers can receive null.
        /// </summary>
        private AxQExplain4.AxExplainPlanDisplayX FExplainPlan; // control to display a plan
        /// <summary>
        /// Cached view type. The CurrentViewType getter overwrites it from the live controls
        /// whenever a plan panel is visible. When no panel is visible, the last stored value is
        /// returned unchanged.
        /// </summary>
        private PanlViewType FCurrentViewType;
        /// <summary>
        /// Nullable so that "no earlier view recorded" can be told apart from any real PanlViewType
        /// value.
        /// </summary>
        private System.Nullable<PanlViewType> FLastViewType;
        /// <summary>
        /// Both plan-type fields are plain stores behind their properties, and assigning them
        /// triggers no refresh. The outdated and baselined setters read FCurrentPlanType to decide
        /// whether a warning must be toggled right away.
        /// </summary>
        private TPlanType FCurrentPlanType;
        private TPlanType FLastUserChengedPlanType;
        /// <summary>
        /// Second instance used for comparison. The ComparePlan setter subscribes to this
        /// instance's PlanSettingChange and unsubscribes again when it is replaced.
        /// </summary>
        private ucExplainPlan FComparePlan;
        /// <summary>
        /// Optional column editor. When it is non-null, GlobalPreferencesXML copies its results
        /// into PlanControl.ColumnsXML before reading, and reinitialises it from ColumnsXML2 after
        /// writing.
        /// </summary>
        private QExplain4.IPropertyEditor FPropertyEditor;
        /// <summary>
        /// in the case no plan avaible to show.
        /// </summary>
        private bool FShowNoPlanMessage;
        /// <summary>
        /// Flags read when choosing which no-plan message to show. They are plain booleans; setting
        /// them redraws nothing.
        /// </summary>
        private bool FNoSQLMsgShowReferToSQLDetail;
        private bool FIsEmptySQLText;

        /// <summary>
        /// One outdated flag per plan type: actual, SGA, virtual and execution. Each setter stores
        /// its flag, but it only toggles the warning when its own type equals CurrentPlanType.
        /// </summary>
        private bool FActualPlanOutdated;
        private bool FSGAPlanOutdated;
        private bool FVirtualPlanOutdated;
        private bool FActExecutionPlanOutdated;
        /// <summary>
        /// Null until a tab is recorded as the user's choice.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage UserPreferredTab = null;
        /// <summary>
        /// If user have change the view mode , then we well not change the view other than this mode.
        /// </summary>
        private bool HasUserChangeViewModeInSGAPlan = false;
        /// <summary>
        /// Same meaning as the SGA flag above, but for the execution-plan view. Once the user has
        /// picked a view mode there, it stops being switched automatically.
        /// </summary>
        private bool HasUserChangeViewModeInActExecutionPlan = false;

        /// <summary>
        /// Secondary-plan flags: baselined for actual and SGA plans, plan guide for execution
        /// plans. Each setter passes it to ToggleHasSecondaryPlanWarning OR-ed with the matching
        /// "other warning" flag below.
        /// </summary>
        bool FHasBaselinedPlan;
        bool FSGAHasBaselinedPlan;
        bool FActExecutionHasPlanGuidePlan;

        /// <summary>
        /// Extra warning flags, one per plan type. Only the explain, SGA and execution-plan flags
        /// are combined in the secondary-plan setters shown here; the virtual flag has no baselined
        /// partner among them.
        /// </summary>
        private bool FExplainOtherWarning;
        private bool FSGAOtherWarning;
        private bool FVirtualOtherWarning;
        private bool FActExecutionOtherWarning;

        /// <summary>
        /// Stored only; its setter does not change btnActualStatComparison's visibility by itself.
        /// </summary>
        private bool FForceShowActualStatComparisonButton;
        /// <summary>
        /// Whether warning panel need to be shown, depends on whether FWarningVisible is true or there is special text to be shown in warning panel.
        /// </summary>
        private bool FWarningPanelVisible;
        /// <summary>
        /// Raw request to show a warning. FWarningPanelVisible differs because it is also true when
        /// there is special warning text to display.
        /// </summary>
        private bool FWarningVisible;
        /// <summary>
        /// text appear on warning panel.
        /// </summary>
        private string FWarningText;
        private bool FIsWarningText;
        private bool isWorkaroundRightClickFireTwice = false;

        private string FExecutionPlanXML;
        private System.Xml.Xsl.XslCompiledTransform FXslt;
        #endregion // Instance fields

        #region Designer fields

        /// <summary>
        /// Designer-created container that owns the non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer TimerAnimate;
        /// <summary>
        /// Manager for every bar, popup menu and bar item declared below, including the view check
        /// items.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popPlan;
        private DevExpress.XtraBars.BarButtonItem btnCopy;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem btnPlanPreference;
        private DevExpress.XtraBars.BarButtonItem btnHelpPlanStep;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        /// <summary>
        /// View-selection check items. IsDBMSXPlanOnly hides these four together with chkAsXMLPlan,
        /// leaving only the DBMSXPlan items.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem chkAsTreePlan;
        private DevExpress.XtraBars.BarCheckItem chkAsPlainPlan;
        private DevExpress.XtraBars.BarCheckItem chkAsGraphicPlan;
        private DevExpress.XtraBars.BarCheckItem chkAsMsGraphicPlan;
        private DevExpress.XtraBars.BarCheckItem chkAnimatePlan;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnPrint;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panExplainPlanTab;
        private DevExpressTabControl tabExplainPlan;
        /// <summary>
        /// Tab pages, one per plan source; tabPageSGAPlan follows further down.
        /// TabPageVirtualPlanText renames the virtual page at run time.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageActualPlan;
        private DevExpress.XtraTab.XtraTabPage tabPageVirtualPlan;
        private System.Windows.Forms.Panel panExplainPlanDetails;
        /// <summary>
        /// Refresh buttons for each plan source. UpdateActualPlanCaption and
        /// UpdateVirtualPlanPopupButtonCaption rewrite the first two captions.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnUpdateActualPlan;
        private DevExpress.XtraBars.BarButtonItem btnUpdateVirtualPlan;
        private DevExpress.XtraBars.PopupMenu popupWarningAction;
        private DevExpress.XtraBars.BarButtonItem btnViewInManagePlan;
        private DevExpress.XtraBars.Bar barExplainPlan;
        private DevExpress.XtraBars.BarButtonItem btnFullView;
        private DevExpress.XtraBars.BarButtonItem btnOperator;
        private DevExpress.XtraBars.BarButtonItem btnOperatorArgument;
        private DevExpress.XtraBars.BarButtonItem btnOperatorStatistics;
        private DevExpressRichTextEdit rchNoPlanMessage;
        private BasePanel panNoPlanMessage;
        private DevExpress.XtraBars.BarCheckItem btnShowPlanStep;
        private DevExpress.XtraTab.XtraTabPage tabPageSGAPlan;
        private DevExpress.XtraBars.BarButtonItem btnUpdateSGAPlan;
        /// <summary>
        /// IsActualStatComparisonVisible reports true only while this item's visibility is Always.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnActualStatComparison;
        private BasePanel pnlPlanNotes;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpressRichTextEdit edtPlanNotes;
        private DevExpress.XtraBars.BarCheckItem btnPlanNotes;
        private DevExpress.XtraEditors.PictureEdit picClosePlanNotes;
        private System.Windows.Forms.Panel pnlPlanDetails;
        private DevExpress.XtraBars.BarCheckItem chkAsXMLPlan;
        private DevExpress.XtraBars.BarSubItem btnSaveAs;
        private DevExpress.XtraBars.BarButtonItem btnSaveAsPicture;
        private DevExpress.XtraBars.BarButtonItem btnSaveAsXMLPlan;
        /// <summary>
        /// Protected so derived controls can reach it. ShowAllPlanTablesButton drives its
        /// visibility and ShowAllPlanTablesChecked drives its check state.
        /// </summary>
        protected DevExpress.XtraBars.BarCheckItem btnShowAllPlanData;
        private DevExpress.XtraBars.BarSubItem barSubItemStyle;
        private DevExpress.Utils.ToolTipController ttcTooltipController;
        private DevExpress.XtraBars.BarButtonItem btnExecuteAllRecords;
        private BasePanel pnlDBMSXPlan;
        /// <summary>
        /// Together with chkAsDBMSXPlanRaw, these are the only view items IsDBMSXPlanOnly leaves
        /// visible.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem chkAsDBMSXPlan;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private SQLTextEditorCtrl SynEditDBMSXPlan;
        private DevExpressRichTextEdit edtWarning;
        private BasePanel pnlWarning;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private BasePanel pnlDBMSMessage;
        private DevExpress.XtraEditors.LabelControl lblDBMSMessage;
        private DevExpress.XtraBars.Bar barDBMSXPlan;
        private DevExpress.XtraBars.BarCheckItem btnBasic;
        private DevExpress.XtraBars.BarCheckItem btnSerial;
        private DevExpress.XtraBars.BarCheckItem btnAdvanced;
        private DevExpress.XtraBars.BarCheckItem btnTypical;
        private DevExpress.XtraBars.BarCheckItem btnAll;
        /// <summary>
        /// Text plan view. The CurrentViewType and ComparePlan setters push their values into it,
        /// and it supplies the view type while pnlDBMSXPlan is visible.
        /// </summary>
        internal ucHtmlDBMSXPlanInfo htmlDBMSXPlanInfo1;
        private DevExpress.XtraBars.BarSubItem barSubItemDBMSXPLAN;
        private DevExpress.XtraBars.BarButtonItem btnDBMSXPlanLastLevel;
        private DevExpress.XtraBars.BarButtonItem btnDBMSXPlanExpandAll;
        private DevExpress.XtraBars.BarButtonItem btnDBMSXPlanCollapseAll;
        private DevExpress.XtraBars.PopupMenu popDBMSXPlanLevel;
        private DevExpress.XtraBars.Bar barCommon;
        private DevExpress.XtraBars.BarButtonItem btnSwitch;
        private DevExpress.XtraBars.PopupMenu popViewType;
        private BasePanel pnlContent;
        private DevExpress.XtraBars.BarCheckItem chkAsDBMSXPlanRaw;

        #endregion // Designer fields

        #region Properties

        /// <summary>
        /// Backing field for IsDBMSXPlanOnly. It defaults to false, so all view check items start
        /// visible.
        /// </summary>
        private bool FIsDBMSXPlanOnly = false;       

        /// <summary>
        /// True when DynamicSamplingCount is exactly "YES", which is case-sensitive, or parses as
        /// an integer of zero or more. For example, "YES" and "0" give true, while "yes", "-1", ""
        /// and "n/a" give false.
        /// </summary>
        private bool ContainsDynamicSamplingInfo
        {
            get
            {
                int intCount = -1;
                // The -1 start value never matters: TryParse always writes intCount, and a failed
                // parse short-circuits the && before intCount is compared.
                return DynamicSamplingCount == C_Yes || (int.TryParse(DynamicSamplingCount, out intCount) && intCount >= 0);
            }
        }
        /// <summary>
        /// Differs from the dynamic-sampling check: "0" counts as present there but as absent here,
        /// and the text "YES" is not accepted.
        /// </summary>
        private bool ContainsSQLPlanDirectivesInfo
        {
            get
            {
                // Present only when SQLPlanDirectivesCount holds an integer above 0, as in
                // UpdatePlanNotes; blank, non-numeric, zero or negative text means absent.
                int intCount;
                return int.TryParse(SQLPlanDirectivesCount, out intCount) && intCount > 0;
            }
        }
        /// <summary>
        /// No parsing: the flag is returned as it is.
        /// </summary>
        private bool ContainsCardinalityFeedbackInfo
        {
            get
            {
                return IsUseCardinalityFeedback;
            }
        }

        private bool ContainsAdaptivePlanInfo
        {
            get
            {
                return IsUseAdaptivePlan;
            }
        }

        /// <summary>
        /// Write-only. Browsable(false) hides it from the property grid, and
        /// DesignerSerializationVisibility.Hidden keeps the designer from writing it into generated
        /// code. The caption changes as soon as it is set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected string UpdateVirtualPlanPopupButtonCaption
        {
            set
            {
                btnUpdateVirtualPlan.Caption = value;
            }
        }

        /// <summary>
        /// Write-only; renames the virtual-plan tab page at once.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected string TabPageVirtualPlanText
        {
            set
            {
                this.tabPageVirtualPlan.Text = value;
            }
        }
        /// <summary>
        /// When no SQL statement input, show this string on XML RTF Page.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected string Rewrite_SQLDetail_NoSQLTextInputRTFString
        {
            get
            {
                // A new message is built on every read from two resource strings. The two getters
                // share a title and differ only in the content text, which names the pane the user
                // should use.
                return this.ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable, rcPlan.PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneAndThenClick0);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected string Rewrite_Other_NoSQLTextInputRTFString
        {
            get
            {
                return this.ConstructInfoMessage(rcPlan.PlanMsg_Title_NoExecutionPlanAvailable, rcPlan.PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneOfTheSQLDetailsTabAndThenClick0);

            }
        }
        /// <summary>
        /// If true, we need to show something to prompt user to get information: like execute SQL, get Actual plan. defaults false
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowNoPlanMessage
        {
            get
            {
                return FShowNoPlanMessage;
            }
            set
            {
                FShowNoPlanMessage = value;
            }
        }

        /// <summary>
        /// Use to show a specific instructional message when there's no Plan available.
        /// such as to call out that TKProf statements will not have a plan.
        /// To prevent showing the no plan message the value should be set to PlanPanelMsgType.None
        /// </summary>
        [DefaultValue(PlanPanelMsgType.None)]
        [Browsable(false)]
        public PlanPanelMsgType SpecificNoPlanMessage { get; set; }

        /// <summary>
        /// Builds a folder per database type: base + "ExplainPlan\" + subfolder, with no separator
        /// added. Oracle uses the registry path when it is non-empty, else application data. SQL
        /// Server always uses the registry path, and DB2 z/OS always uses application data. Any
        /// other type returns "". For example, with base P, Oracle gives P + "ExplainPlan\Oracle\".
        /// </summary>
        private string PlanPath
        {
            get
            {
                string path = "";
                switch (FDBType)
                {
                    case TDatabaseType.Oracle:
                        string strPath = string.Empty;
                        // The registry path is read once to test it and again to use it. Null and
                        // empty both fall through to the application-data folder.
                        if (!string.IsNullOrEmpty(TCommon.GetApplicationPathFromRegedit()))
                        {
                            strPath = TCommon.GetApplicationPathFromRegedit();
                        }
                        else
                        {
                            strPath = TCommon.GetApplicationData();
                        }

                        path = strPath + C_Plan_Folder + "Oracle\\";
                        break;
                    case TDatabaseType.SQL_Server:
                        path = TCommon.GetApplicationPathFromRegedit() + C_Plan_Folder + "SQLServer\\";
                        break;
                    case TDatabaseType.DB2ZOS:
                        path = TCommon.GetApplicationData() + C_Plan_Folder + "DB2zOS\\";
                        break;
                }
                return path;
            }
        }

        /// <summary>
        /// Plain concatenation: RegUserPrefFullPath followed by "PlanUserPref.xml".
        /// </summary>
        private string UserPrefFullPath
        {
            get
            {
                return TExplainPlan.RegUserPrefFullPath + C_PlanUserPref;
            }
        }

        /// <summary>
        /// Only Always counts as visible; Never, or any other visibility value, gives false.
        /// </summary>
        private bool IsActualStatComparisonVisible
        {
            get
            {
                return this.btnActualStatComparison.Visibility == BarItemVisibility.Always;
            }
        }
        /// <summary>
        /// The getter is true only for Always. The setter maps true to Always and false to Never,
        /// so a value that was written reads back the same.
        /// </summary>
        public bool ShowAllPlanTablesButton
        {
            get
            {
                return btnShowAllPlanData.Visibility == BarItemVisibility.Always;
            }
            set
            {
                if (value)
                {
                    this.btnShowAllPlanData.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    this.btnShowAllPlanData.Visibility = BarItemVisibility.Never;
                }
            }
        }
        /// <summary>
        /// Pass-through to the button's check state. It works whether or not the button is visible.
        /// </summary>
        public bool ShowAllPlanTablesChecked
        {
            get { return btnShowAllPlanData.Checked; }
            set { btnShowAllPlanData.Checked = value; }
        }

        /// <summary>
        /// design control height when app startup, for bmp save purpose, cause plan control may be large when data plan grow large.
        /// this then result bmp is too large.
        /// </summary>
        public int ImageHeight
        {
            // Read-only here and returns the stored FImageHeight, not the control's current
            // Height. A saved picture therefore keeps a fixed size even when the plan grows.
            get
            {
                return this.FImageHeight;
            }
        }
        /// <summary>
        /// design control Width when app startup, for bmp save purpose, cause plan control may be large when data plan grow large.
        /// this then result bmp is too large.
        /// </summary>
        public int ImageWidth
        {
            get
            {
                return this.FImageWidth;
            }
        }

        /// <summary>
        /// Only stores the flag; the setter does not show or hide btnActualStatComparison itself.
        /// </summary>
        public bool ForceShowActualStatComparisonButton
        {
            get
            {
                return FForceShowActualStatComparisonButton;
            }
            set
            {
                FForceShowActualStatComparisonButton = value;
            }
        }

        /// <summary>
        /// Write-only; changes the actual-plan update button's caption immediately.
        /// </summary>
        public string UpdateActualPlanCaption
        {
            set
            {
                btnUpdateActualPlan.Caption = value;
            }
        }

        /// <summary>
        /// Get or set the plan view type
        /// </summary>
        [DefaultValue(typeof(PanlViewType), "TreeView")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanlViewType CurrentViewType
        {
            // Reading has a side effect: FCurrentViewType is refreshed from whichever plan panel
            // is visible. In the detail panel the order is XML, then plain language, then graphic,
            // then MS graphic, then tree. So if Graphic and MSGraphic are both true, GraphicView
            // wins. With neither panel visible, the cached value is returned.
            get
            {
                if (FExplainPlan != null && panExplainPlanDetails.Visible)
                {
                    if (IsXMLPlanVisible)
                    {
                        FCurrentViewType = PanlViewType.XMLView;
                    }
                    else if (FExplainPlan.PlainLanguage)
                    {
                        FCurrentViewType = PanlViewType.PlanLanguageView;
                    }
                    else if (FExplainPlan.Graphic)
                    {
                        FCurrentViewType = PanlViewType.GraphicView;
                    }
                    else if (FExplainPlan.MSGraphic)
                    {
                        FCurrentViewType = PanlViewType.MSGraphicView;
                    }
                    else
                    {
                        FCurrentViewType = PanlViewType.TreeView;
                    }
                }
                else if (pnlDBMSXPlan.Visible)
                {
                    FCurrentViewType = htmlDBMSXPlanInfo1.CurrentViewType;
                }

                return FCurrentViewType;
            }
            set
            {
                // The value is stored first, so the XML and DBMSXPlan views agree before the plan
                // control's language is applied.
                FCurrentViewType = value;
                htmlDBMSXPlanInfo1.CurrentViewType = value;
                if (FExplainPlan != null)
                {
                    SetExplainPlanLanguage();
                }
                // This check reads through the getter, not the assigned value. While a plan panel
                // is visible, it tests the view type read back from the controls, which can differ
                // from the value just set.
                if (CurrentViewType == PanlViewType.DBMSXPlanViewRaw)
                {
                    htmlDBMSXPlanInfo1.HighlightDiff();
                }
            }
        }

        /// <summary>
        /// Set plan xml data or refresh plan details , xml data will be reset when view type is change.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Xml
        {
            get
            {
                return FCurXML;
            }
            set
            {
                // With no plan control, nothing happens at all, and FCurXML is not updated either.
                // An unchanged value also skips all work.
                if (FExplainPlan != null)
                {
                    if (FCurXML != value)
                        
                    {
                        // The control is only loaded while this control is visible.
                        // UserPreferences are read before the XML is assigned and written back
                        // afterwards, so the settings in use replace whatever the control holds
                        // after loading. When hidden, only FCurXML changes.
                        if (base.Visible)
                        {
                            string strUserPref = FExplainPlan.UserPreferences;
                            FExplainPlan.XML = value;
                            FExplainPlan.UserPreferences = strUserPref;
                        }

                        // FCurXML is updated before DoPlanXMLChanged and UpdatePlanNotes run, so
                        // both see the new XML.
                        FCurXML = value;

                        DoPlanXMLChanged();

                        UpdatePlanNotes();
                    }
                }
            }
        }

        /// <summary>
        /// if empty sql text input
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool IsEmptySQLText
        {
            get
            {
                return FIsEmptySQLText;
            }
            set
            {
                FIsEmptySQLText = value;
            }
        }
        /// <summary>
        /// Set a custom message to be returned when no DBMSXPlan is returned.  By default it will inform the user how to obtain an XPlan.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CustomNoDBMSXPlanMsg
        {
            get
            {
                return this.FCustomNoDBMSXPlanMsg;
            }
            set
            {
                // Stores the text only; nothing is redrawn, so it takes effect the next time a
                // no-DBMSXPlan message is built.
                if (FCustomNoDBMSXPlanMsg != value)
                {
                    FCustomNoDBMSXPlanMsg = value;
                }
            }
        }
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsDBMSXPlanOnly
        {
            get
            {
                return this.FIsDBMSXPlanOnly;
            }
            set
            {
                // True hides the graphic, MS graphic, plain, tree and XML view items; false shows
                // all five again. The DBMSXPlan view items are never changed here.
                FIsDBMSXPlanOnly = value;

                //Verify if the layout is to be adjusted - isDBMSXPlanOnly
                this.chkAsGraphicPlan.Visibility = this.FIsDBMSXPlanOnly ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                this.chkAsMsGraphicPlan.Visibility = this.FIsDBMSXPlanOnly ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                this.chkAsPlainPlan.Visibility = this.FIsDBMSXPlanOnly ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                this.chkAsTreePlan.Visibility = this.FIsDBMSXPlanOnly ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                this.chkAsXMLPlan.Visibility = this.FIsDBMSXPlanOnly ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;

            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ActualPlanXml
        {
            get
            {
                return this.FActualPlanXML;
            }
            set
            {
                // A changed value refreshes the plan notes, and an equal value does nothing. The
                // SGA, virtual and execution-plan XML setters below follow the same pattern.
                if (FActualPlanXML != value)
                {
                    FActualPlanXML = value;
                    UpdatePlanNotes();
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ActualDBMSXPlan
        {
            get
            {
                return this.FActualDBMSXPlan;
            }
            set
            {
                if (FActualDBMSXPlan != value)
                {
                    // The text view is redrawn for CurrentPlanType, not necessarily for the actual
                    // plan. Storing the actual text while another type is current redraws that
                    // other type. The SGA and virtual setters below behave the same way.
                    FActualDBMSXPlan = value;

                    UpdateDisplayDBMSXPlan(this.CurrentPlanType);
                    RefreshPlanPanel();
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string SGAPlanXml
        {
            get
            {
                return this.FSGAPlanXML;
            }
            set
            {
                if (FSGAPlanXML != value)
                {
                    FSGAPlanXML = value;
                    UpdatePlanNotes();
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string SGADBMSXPlan
        {
            get
            {
                return this.FSGADBMSXPlan;
            }
            set
            {
                if (FSGADBMSXPlan != value)
                {
                    FSGADBMSXPlan = value;

                    UpdateDisplayDBMSXPlan(this.CurrentPlanType);
                    RefreshPlanPanel();
                }
            }
        }
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string VirtualPlanXml
        {
            get
            {
                return this.FVirtualPlanXML;
            }
            set
            {
                if (FVirtualPlanXML != value)
                {
                    FVirtualPlanXML = value;
                    UpdatePlanNotes();
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string VirtualDBMSXPlan
        {
            get
            {
                return this.FVirtualDBMSXPlan;
            }

            set
            {
                if (this.FVirtualDBMSXPlan != value)
                {
                    FVirtualDBMSXPlan = value;
                    UpdateDisplayDBMSXPlan(this.CurrentPlanType);
                    RefreshPlanPanel();
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ActExecutionPlanXml
        {
            get
            {
                return this.FActExecutionPlanXML;
            }
            set
            {
                if (FActExecutionPlanXML != value)
                {
                    FActExecutionPlanXML = value;
                    UpdatePlanNotes();
                }
            }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CompareToPlanXML
        {
            set
            {
                // No change check: every assignment is passed straight to the plan control, and it
                // is ignored while the control is null.
                if (FExplainPlan != null)
                {
                    FExplainPlan.CompareToPlanXML = value;
                }
            }
        }

        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PanlExplainPlanDetailsVisable
        {
            get
            {
                // Pass-through to the panel's Visible. CurrentViewType only reads the plan control
                // while this panel is visible.
                return this.panExplainPlanDetails.Visible;
            }
            set
            {
                this.panExplainPlanDetails.Visible = value;
            }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PanlTabVisable
        {
            get
            {
                return this.panExplainPlanTab.Visible;
            }
            set
            {
                this.panExplainPlanTab.Visible = value;
            }
        }

        [DefaultValue(TPlanType.None)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TPlanType CurrentPlanType
        {
            // Plain store with no refresh. Switching the displayed plan has to be done separately.
            get
            {
                return FCurrentPlanType;
            }
            set
            {
                FCurrentPlanType = value;
            }
        }

        [DefaultValue(TPlanType.None)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TPlanType LastUserChangedPlanType
        {
            get
            {
                return FLastUserChengedPlanType;
            }
            set
            {
                FLastUserChengedPlanType = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxQExplain4.AxExplainPlanDisplayX PlanControl
        {
            get
            {
                // Returns the field as it is, which is null when no plan control exists.
                return FExplainPlan;
            }
        }

        /// <summary>
        /// This plan will be used to compare with the current one, must be another instance of this class.
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ucExplainPlan ComparePlan
        {
            set
            {
                // The handler is removed from the old instance before the field is replaced, so a
                // previously linked plan no longer raises setting changes into this one.
                if (FComparePlan != null)
                {
                    FComparePlan.PlanSettingChange -= new PlanSettingChangeHandler(ComparePlan_PlanSettingChange);
                }

                FComparePlan = value;
                // Passed on even when null, so the text view's link is cleared too.
                htmlDBMSXPlanInfo1.ComparePlan = value;

                if (FComparePlan != null)
                {
                    FComparePlan.PlanSettingChange += new PlanSettingChangeHandler(ComparePlan_PlanSettingChange);
                    // Only a non-null instance is subscribed and added to FSynchPlans.
                    FSynchPlans.Add(FComparePlan);
                }
            }
            get
            {
                return FComparePlan;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string GlobalPreferencesXML
        {
            set
            {
                // The control receives the preferences first, so the editor is rebuilt from the
                // ColumnsXML2 that results from them.
                PlanControl.GlobalPreferences = value;
                if (FPropertyEditor != null)
                {
                    FPropertyEditor.InitalizeProperties(PlanControl.ColumnsXML2, true);
                }

            }
            get
            {
                // Reading has a side effect: pending editor results are pushed into ColumnsXML
                // before GlobalPreferences is read. This way the returned XML includes column
                // edits made in the editor.
                if (FPropertyEditor != null)
                {
                    PlanControl.ColumnsXML = FPropertyEditor.GetPropertyResults();
                }

                return PlanControl.GlobalPreferences;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActualPlanOutdated
        {
            set
            {
                // Only a change of value does anything. The warning is toggled only when the
                // actual plan is current; for any other type the flag is just stored. The other
                // three outdated setters follow this rule for their own plan type.
                if (FActualPlanOutdated != value)
                {
                    FActualPlanOutdated = value;
                    if (CurrentPlanType == TPlanType.ActualPlan)
                        ToggleActualPlanOutdatedWarning();
                }
            }
            get
            {
                return FActualPlanOutdated;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SGAPlanOutdated
        {
            set
            {
                if (FSGAPlanOutdated != value)
                {
                    FSGAPlanOutdated = value;
                    if (CurrentPlanType == TPlanType.SGAPlan)
                    ToggleSGAPlanOutdatedWarning();
                }
            }
            get
            {
                return FSGAPlanOutdated;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VirtualPlanOutdated
        {
            set
            {
                if (FVirtualPlanOutdated != value)
                {
                    FVirtualPlanOutdated = value;
                    if (CurrentPlanType == TPlanType.VirtualPlan)
                    ToggleVirtualPlanOutdatedWarning();
                }
            }
            get
            {
                return FVirtualPlanOutdated;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActExecutionPlanOutdated
        {
            set
            {
                if (FActExecutionPlanOutdated != value)
                {
                    FActExecutionPlanOutdated = value;
                    if (CurrentPlanType == TPlanType.ExecutionPlan)
                    ToggleActExecutionPlanOutdatedWarning();
                }
            }
            get
            {
                return FActExecutionPlanOutdated;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasBaselinedPlan
        {
            set
            {
                if (FHasBaselinedPlan != value)
                {
                    // The second argument OR-s the baselined flag with the explain "other"
                    // warning. For example, if the plan is outdated and not baselined but has
                    // another warning, the call is (true, true).
                    FHasBaselinedPlan = value;
                    if (CurrentPlanType == TPlanType.ActualPlan)
                        ToggleHasSecondaryPlanWarning(FActualPlanOutdated, FHasBaselinedPlan || FExplainOtherWarning);
                }
            }
            get
            {
                return FHasBaselinedPlan;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SGAHasBaselinedPlan
        {
            set
            {
                if (FSGAHasBaselinedPlan != value)
                {
                    // Same rule for the SGA plan, using the SGA outdated and SGA "other" flags.
                    FSGAHasBaselinedPlan = value;
                    if (CurrentPlanType == TPlanType.SGAPlan)
                        ToggleHasSecondaryPlanWarning(FSGAPlanOutdated, FSGAHasBaselinedPlan || FSGAOtherWarning);
                }
            }
            get
            {
                return FSGAHasBaselinedPlan;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActExecutionHasPlanGuidePlan
        {
            set
            {
                if (FActExecutionHasPlanGuidePlan != value)
                {
                    // For execution plans the secondary plan is a plan guide rather than a
                    // baseline. It is combined the same way with the execution "other" warning.
                    FActExecutionHasPlanGuidePlan = value;
                    if (CurrentPlanType == TPlanType.ExecutionPlan)
                        ToggleHasSecondaryPlanWarning(FActExecutionPlanOutdated, FActExecutionHasPlanGuidePlan || FActExecutionOtherWarning);
                }
            }
            get
            {
                return FActExecutionHasPlanGuidePlan;
            }
        }

        private int popupAttempt = 0;
        private int updating = 0;
        #endregion // Properties

        #region Instance Events
        /// <summary>
        /// Trigger when user click show step menu from pop menu of plan control.
        /// </summary>
        public event ShowPlanStepHandler ShowPlanStep;
        /// <summary>
        /// Trigger when user click help step menu from pop menu of plan control.
        /// </summary>
        public event ShowPlanHelpHandler ShowPlanHelp;
        /// <summary>
        /// Trigger when user change plan's settings.
        /// </summary>
        public event PlanSettingChangeHandler PlanSettingChange;
        /// <summary>
        /// Trigger when event wish additional XML added when plan outdated or baselined plan used.
        /// </summary>
        public event stringTPlanType OnProvideWarningPanelXML;
        /// <summary>
        /// Trigger when event wish custom message added when no plan available.
        /// </summary>
        public event stringTPlanType OnCustomNoPlanMessage;
        /// <summary>
        /// Trigger when event wish additional text added when plan outdated or baselined plan used.
        /// </summary>
        public event stringTPlanTypeWarning OnProvideWarningText;
        /// <summary>
        /// Trigger when event wish do something when clied on warning panel.
        /// </summary>
        public event voidTWarningPanelType OnClickWarningPanel;
        /// <summary>
        /// Trigger when event wish do something before selected page in plan tab is changed, eg. QEX plan is to be shown and specific xml data will be needed.
        /// </summary>
        public event voidOnSelectedPageChanging OnSelectedPageChanging;
        /// <summary>
        /// Trigger when event wish do something when selected page in plan tab is changed, eg. QEX plan was shown, can retrieved error occurred message.
        /// </summary>
        public event voidOnSelectedPageChanged OnSelectedPageChanged;

        /// <summary>
        /// Raise the custom event when change plan type view type
        /// </summary>
        public event delegate_OnGetPlanDifferencePercentage OnGetPlanDifferencePercentage;
        /// <summary>
        /// Trigger when user click one row in the plan control.
        /// </summary>
        public event delegate_OnPlanRowClick OnPlanRowSelected;

        /// <summary>
        /// Trigger when user click ShowAllPlanData button in display DBMSXPlan
        /// </summary>
        public event delegate_OnShowAllPlanData OnShowAllPlanData;
        // Triggered when user want to sql to fetch plan data.
        public event EventHandler OnGetPlan;
        // Triggered when user want to analyze sql for plan data.
        public event EventHandler OnAutoAnalyze;
        // Triggered when user want to sql to fetch virtual plan data.
        public event EventHandler OnGetVirtualPlan;
        // Triggered when user want to execute sql for selecting records.
        public event EventHandler OnExecute;
        // Triggered when user want to execute sql for selecting first records.
        public event EventHandler OnExecFirstRecord;
        #endregion // Instance Events

    }
}
