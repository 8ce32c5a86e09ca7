namespace ZenmeMex.SQLSvr.UIA
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using DevExpress.XtraEditors;
    using ZenmeMex.Common;
    using ZenmeMex.MessageBox;
    using ZenmeMex.SQLSvr.Common;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
    using ZenmeMex.SQLSvr.SQLWorkload;
    using ZenmeMex.SQLWorkload;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using ZenmeMex.SQLSvr.Common.Properties;
    using System.IO;
    using System.Windows.Forms;
    using ZenmeMex.Common.Business;
    using System.Drawing;

    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        private readonly string Z_Reset_ResetCollectError;
        private readonly string Z_Reset_ResetResultError;
        private string Z_SourceDesc;
        private string Z_ScanDesc;
        private string Z_NOPAFound;
        private string Z_NOPAVesionMatch;
        private string Z_SOSSE_DBNoFound;
        private string Z_SOSSE_VersionNotSupport;
        private string Z_NoPermission;
        private string Z_SOSSE_TemplateFolder;
        private string Z_SOSSE_TempldteInfoFooter;
        private string FCurrentParsingDatabase;
        private string FCurrentParsingUser;
        private bool UserChanging;
        private string prevYellowContent;
        private Dictionary<CollectSource, Dictionary<string, bool>> OKConnection;
        private Dictionary<string, Dictionary<string, object>> DBValues;
        private Dictionary<string, ConnectionPrivilege> LatestPriv;
        private Dictionary<string, Dictionary<string, List<SnapshotStat>>> PASelectSnaphots;
        private Dictionary<string, Dictionary<string, List<SnapshotStat>>> SQLProfileSelectSnaphots;
        private Dictionary<string, Dictionary<string, List<SnapshotStat>>> FTotalSnapshots;
        private bool IsInstallSQLServerToolsMatch;
        private Dictionary<string, List<string>> DBAndUserFromOtherModule;
        private Dictionary<string, bool> ValidPA;
        private Dictionary<string, bool> ValidPAVersion;
        private Dictionary<string, int> ValidSoSSE;
        private Dictionary<string, bool> ValidPlanCache;

        public ucUIACriteriaInputMidUI()
        {
            Z_Reset_ResetCollectError = UIAString.ToStateMessage(SetState.SCErrorResetCollect) + ". (\\{0\\})";
            Z_Reset_ResetResultError = UIAString.ToStateMessage(SetState.SCErrorResetResult) + ". (\\{0\\})";
            Z_SourceDesc = " - Specify the criteria for collecting a SQL Workload from the ";
            Z_ScanDesc = " - Scan Code for SQL for which to Optimize Indexes.";

            Z_NOPAFound = @"No Performance Analysis tables were found.";
            Z_NOPAVesionMatch = "Please make sure that the PA repository version is 7.0 or above.";

            Z_SOSSE_DBNoFound = "This database is not a Spotlight repository, please select another one.";
            Z_SOSSE_VersionNotSupport = "Optimize Indexes only support Spotlight on SQL Server Enterprise 9.0.0 or later.";
            Z_NoPermission = @"The user does not have permission to perform this action.";

            Z_SOSSE_TemplateFolder = "Optimize Indexes - Trace Templates";
            Z_SOSSE_TempldteInfoFooter = "SP:StmtCompleted \r\nSQL:StmtCompleted";

            FCurrentParsingDatabase = string.Empty;
            FCurrentParsingUser = string.Empty;
            UserChanging = true;
            prevYellowContent = "";
            OKConnection = new Dictionary<CollectSource, Dictionary<string, bool>>();
            DBValues = new Dictionary<string, Dictionary<string, object>>();
            LatestPriv = new Dictionary<string, ConnectionPrivilege>();
            PASelectSnaphots = new Dictionary<string, Dictionary<string, List<SnapshotStat>>>();
            SQLProfileSelectSnaphots = new Dictionary<string, Dictionary<string, List<SnapshotStat>>>();
            FTotalSnapshots = new Dictionary<string, Dictionary<string, List<SnapshotStat>>>();
            IsInstallSQLServerToolsMatch = true;
            DBAndUserFromOtherModule = new Dictionary<string, List<string>>();
            ValidPA = new Dictionary<string, bool>();
            ValidPAVersion = new Dictionary<string, bool>();
            ValidSoSSE = new Dictionary<string, int>();
            ValidPlanCache = new Dictionary<string, bool>();
            InitializeComponent();
            if (!DesignMode)
            {
                foreach (CollectSource c in TCommon.EnumValues<CollectSource>())
                    OKConnection[c] = new Dictionary<string, bool>();
                SetupConnectionEdit(ucChooseConnectionSource);
                TConnectionManager.OnConnected += TConnectionManager_OnConnected;
                ucChooseConnectionSource.lkpConnection.EditValueChanging += ucChooseConnectionSource_OnSelectedGroupChanging;
                ucChooseConnectionSource.lkpConnection.EditValueChanged += ucChooseConnectionSource_OnSelectedGroupChanged;
                ucDbaseUserList.LueDatabse.EditValueChanging += ucDbaseUserList_SelectedDBChanging;
                ucDbaseUserList.LueDatabse.EditValueChanged += ucDbaseUserList_SelectedDBChanged;
                ucCriteriaTimeChart1.OnGetFieldName += ucCriteriaChart1_OnGetFieldName;
                ucCriteriaTimeChart1.OnGetDataType += ucCriteriaChart_OnGetDataType;
                ucCriteriaTimeChart1.OnGetToolTip += ucCriteriaTimeChart1_OnGetToolTip;
                ucCriteriaTimeChart1.OnRefreshChart += ucCriteriaChart1_OnRefreshChart;
                ucCriteriaTimeChart1.OnSelectionChanged += ucCriteriaTimeChart1_OnSelectionChanged;
                ucCriteriaTimeChart1.OnDateChanged += ucCriteriaTimeChart1_OnDateChanged;
                ucCriteriaTimeChart1.SetMaxNumOfSeries(12);
                ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.CPU, true);
                ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.IO, true);
                ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.DiskReads, true);
                ucCriteriaTimeChart1.ToggleShowTotal(false);
                ucCriteriaTimeChart1.OnGetFormSnapshots += ucCriteriaTimeChart1_OnGetFormSnapshots;
                ucCriteriaTimeChart1.OnGetSnapshotsLinkText += ucCriteriaTimeChart1_OnGetSnapshotsLinkText;
                ucCriteriaTimeChart1.OnUpdateSelectedSnapshot += ucCriteriaTimeChart1_OnUpdateSelectedSnapshot;
                ucCriteriaTimeChart1.OnGetViewGridToolTip += ucCriteriaTimeChart1_OnGetViewGridToolTip;
                ucCriteriaTimeChart1.OnShowSnapshotsLinkEnalbe += ucCriteriaTimeChart1_OnShowSnapshotsLinkEnalbe;
                ucCriteriaTimeChart1.OnReviewDateChanged += ucCriteriaTimeChart1_OnReviewDateChanged;
                ucCriteriaTimeChart1.OnSelectDateComboxEnable += ucCriteriaTimeChart1_OnSelectDateComboxEnable;
                ucCriteriaTimeChart1.ComboBoxDateEdit.QueryPopUp += ComboBoxDateEdit_QueryPopUp;

                ucCriteriaItemChart1.OnGetFieldName += ucCriteriaChart1_OnGetFieldName;
                ucCriteriaItemChart1.OnGetDataType += ucCriteriaChart_OnGetDataType;
                ucCriteriaItemChart1.OnGetToolTip += ucCriteriaItemChart1_OnGetToolTip;
                ucCriteriaItemChart1.OnRefreshChart += ucCriteriaChart1_OnRefreshChart;
                ucCriteriaItemChart1.OnSelectionChanged += ucCriteriaItemChart1_OnSelectionChanged;
                ucCriteriaItemChart1.SetMaxNumOfSeries(6);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.CPU, true);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.IO, true);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.Time, true);
                ucCriteriaItemChart1.ToggleShowTotal(false);

                ucCriteriaSQLProfiler.OnDateChanged += ucCriteria_OnDateChanged;
                ucCriteriaSQLProfiler.OnDropDownEditValueChanged += dropdown_EditValueChanged;
                ucCriteriaSQLProfiler.OnGetDBValuesArgument += ucCriteria_OnGetDBValuesArgument;
                ucCriteriaSQLProfiler.OnGetSelectSnaphots += ucCriteriaAWR1_OnGetSelectSnaphots;
                ucCriteriaSQLProfiler.OnClearSelectSnaps += ucCriteriaAWR1_OnClearSelectSnaps;
                ucCriteriaSQLProfiler.OnClearSQLProfileDateTime += ucCriteriaPA1_OnClearPADateTime;
                string presentDirectory = string.Empty;
                presentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                if (!String.IsNullOrEmpty(presentDirectory) && (presentDirectory.LastIndexOf(System.IO.Path.DirectorySeparatorChar) != presentDirectory.Length - 1)) 
                    presentDirectory += Path.DirectorySeparatorChar;
                string templateFolder = presentDirectory + Z_SOSSE_TemplateFolder + System.IO.Path.DirectorySeparatorChar;
                ToolTipItem item = new ToolTipItem();
                String tooltipString = string.Format(rcUIA.Z_SOSSE_TemplateHints, templateFolder);
                item.Text = tooltipString;
                lblIcon.SuperTip.Items.Clear();
                lblIcon.SuperTip.Items.Add(item);
                lblIcon.SuperTip.Items.AddTitle(Z_SOSSE_TempldteInfoFooter);
                ucCriteriaPA1.OnGetSelectSnaphots += ucCriteriaPA1_OnGetSelectSnaphots;
                ucCriteriaPA1.OnClearSelectSnaps += ucCriteriaPA1_OnClearSelectSnaps;
                ucCriteriaPA1.OnClearPADateTime += ucCriteriaPA1_OnClearPADateTime;
                ucCriteriaPA1.OnDropDownEditValueChanged += dropdown_EditValueChanged;
                ucCriteriaPA1.OnGetDBKeyValuesArgument += ucCriteria_OnGetDBKeyValuesArgument;
                ucDbaseUserList.SelectedSchemaChanged += ucDbaseUserList_SelectedSchemaChanged;
                ucCriteriaPlanCache.OnSGAValueQuery += ucCriteriaSGA1_OnSGAValueQuery;
                ucCriteriaPlanCache.OnGetDBKeyValuesArgument += ucCriteria_OnGetDBKeyValuesArgument;
                ucCriteriaPlanCache.OnPlanCacheConnProfileChanged += ucCriteriaPlanCache_OnPlanCacheConnProfileChanged;
                ucCriteriaPlanCache.OnLoadDBStatistic += ucCriteriaPlanCache_OnLoadDBStatistic;
                ucCriteriaPlanCache.OnSupportPlanCache += IsSupportedPlanCache;
                ucCriteriaSoSSE.OnGetDBValuesArgument += ucCriteriaSoSSE_OnGetDBValuesArgument;
                ucCriteriaSoSSE.OnDropDownEditValueChanged += ucCriteriaSoSSE_OnDropDownEditValueChanged;
                lblLoaction.Text = C_ProfileSource;
                if (BaseUserControlObj != null)
                {
                    Clear();
                    Endisable();
                }
                InitHelp();
                IsInstallSQLServerTools = ConnAsmHelper.IsTraceAPIAvailable;
                CustomFontUtil.Subscribe(CustomFontUserType.PlanCmpCtrl, this);
            }
        }

        private object ucCriteriaChart_OnGetDataType()
        {
            Dictionary<CriteriaGraphData, string> res = new Dictionary<CriteriaGraphData, string>();
            foreach (CriteriaGraphData CGD in SQLWorkloadUtil.AllCriteriaGraphDataEnumerable(CriteriaGraphData.None))
            {
                res.Add(CGD, SQLWorkloadString.ActualStatDataTypeFormatStr(FSource, CGD));
            }
            return res;

        }

        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (!IsDisposed)
            {
                textEditWorkloadName.Font = font;
                ucChooseConnectionSource.lkpConnection.Properties.AppearanceDisabled.Font =
                    ucChooseConnectionSource.lkpConnection.Properties.AppearanceDropDown.Font =
                        ucChooseConnectionSource.lkpConnection.Properties.AppearanceFocused.Font =
                            ucChooseConnectionSource.lkpConnection.Properties.AppearanceReadOnly.Font =
                                ucChooseConnectionSource.lkpConnection.Properties.Appearance.Font =
                                    ucChooseConnectionSource.lkpConnection.Font = font;
                ucDbaseUserList.LueDatabse.Properties.AppearanceDisabled.Font =
                    ucDbaseUserList.LueDatabse.Properties.AppearanceDropDown.Font =
                        ucDbaseUserList.LueDatabse.Properties.AppearanceFocused.Font =
                            ucDbaseUserList.LueDatabse.Properties.AppearanceReadOnly.Font =
                                ucDbaseUserList.LueDatabse.Properties.Appearance.Font =
                                    ucDbaseUserList.LueDatabse.Font = font;
                ucDbaseUserList.UserEditor.Properties.AppearanceDisabled.Font =
                    ucDbaseUserList.UserEditor.Properties.AppearanceDropDown.Font =
                        ucDbaseUserList.UserEditor.Properties.AppearanceFocused.Font =
                            ucDbaseUserList.UserEditor.Properties.AppearanceReadOnly.Font =
                                ucDbaseUserList.UserEditor.Properties.Appearance.Font =
                                    ucDbaseUserList.UserEditor.Font = font;
            }
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            TConnectionManager.OnConnected -= TConnectionManager_OnConnected;
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ucCriteriaTimeChart1_OnReviewDateChanged(DateTime aNewDate)
        {
            if (CurrentSet != null && CurrentSet.CollectCriteria != null && FTotalSnapshots.Count > 0 && !UIAState.IsSetupStage(CurrentSet.State))
            {
                if (CurrentSet.CollectCriteria.Source == CollectSource.PerformanceAnalysisDatabase)
                {
                    List<SnapshotStat> query;
                    TryGetStoredDateSelectSnaphotsPA(FTotalSnapshots, GetSourceConnectionProfile(),
                                                     "PASnaphots",
                                                     CurrentSet.CollectCriteria.PADBValue,
                                                     CurrentSet.CollectCriteria.DBUserValue,
                                                     CurrentSet.CollectCriteria.ProgramValue,
                                                     CurrentSet.CollectCriteria.PAClientInfoValue,
                                                     aNewDate.ToShortDateString(),
                                                     out query);
                    ucCriteriaTimeChart1.SetDate(aNewDate);
                    PopulateTimeChart(query, null, aNewDate);
                }
                else if (CurrentSet.CollectCriteria.Source == CollectSource.SSSQLProfiler)
                {
                    List<SnapshotStat> query;
                    TryGetStoredDateSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(),
                                                          "SQLProSnaphots",
                                                          CurrentSet.CollectCriteria.SQLProfileDatabase, CurrentSet.CollectCriteria.SQLProfileUser,
                                                          CurrentSet.CollectCriteria.SQLProfileApplication,
                                                          aNewDate.ToShortDateString(),
                                                          out query);
                    ucCriteriaTimeChart1.SetDate(aNewDate);
                    PopulateTimeChart(query, CurrentSet.CollectCriteria.ProfilerSummary, aNewDate);
                }
            }
            else
                DateChanged();
        }

    }
}
