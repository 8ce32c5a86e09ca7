/*
 * Sets up the criteria-input page used to choose where a SQL workload is collected from. The
 * constructor first fills the user-facing message strings and allocates the per-connection caches.
 * It then wires the connection chooser, the database/user list, the time and item charts and the
 * source-specific criteria controls (profiler trace, PA, plan cache, SoSSE) to handlers in this
 * partial class. UseCustomFont pushes a chosen font into the three lookup editors, and Dispose
 * undoes the static subscriptions made here. When the time chart's review date changes, the
 * matching cached snapshots are looked up for the current source and the chart is redrawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using System.Data.SqlClient;
using Torritix.Tuning.SQLSvr.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region private filed 

        /// <summary>
        /// Read-only, so they can be assigned only in the constructor: the state message text for a
        /// failed collect reset or result reset, followed by a suffix that carries a {0}
        /// placeholder.
        /// </summary>
        private readonly string Z_Reset_ResetCollectError;
        private readonly string Z_Reset_ResetResultError;

        #region Descriptions

        /// <summary>
        /// Fixed English texts assigned once in the constructor; Z_SOSSE_TemplateFolder also serves
        /// as the folder name when the constructor builds the template-directory tooltip.
        /// </summary>
        private string Z_SourceDesc;
        private string Z_ScanDesc;
        private string Z_NOPAFound;
        private string Z_NOPAVesionMatch;
        private string Z_SOSSE_DBNoFound;
        private string Z_SOSSE_VersionNotSupport;
        private string Z_NoPermission;
        private string Z_SOSSE_TemplateFolder;
        private string Z_SOSSE_TempldteInfoFooter;

        #endregion

        #region Parsing Info

        /// <summary>
        /// Start as empty strings rather than null, so code reading them before any parse sees an
        /// empty value.
        /// </summary>
        private string FCurrentParsingDatabase;
        private string FCurrentParsingUser;

        #endregion

        #region  Components

        /// <summary>
        /// Starts as true in the constructor; prevYellowContent starts as an empty string.
        /// </summary>
        private bool UserChanging;
        private string prevYellowContent;
        /// <summary>
        /// Outer key is a CollectSource, inner key a string. Outside design mode the constructor
        /// creates an inner dictionary for every CollectSource value, so indexing by any source
        /// finds a dictionary.
        /// </summary>
        private Dictionary<CollectSource, Dictionary<string, bool>> OKConnection;

        #endregion

        private Dictionary<string, Dictionary<string, object>> DBValues;

        private Dictionary<string, ConnectionPrivilege> LatestPriv;

        /// <summary>
        /// Snapshot caches nested by two string keys. FTotalSnapshots is searched when the review
        /// date changes, using the keys "PASnaphots" or "SQLProSnaphots" together with the criteria
        /// values and the date.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<SnapshotStat>>> PASelectSnaphots;

        private Dictionary<string, Dictionary<string, List<SnapshotStat>>> SQLProfileSelectSnaphots;

        private Dictionary<string, Dictionary<string, List<SnapshotStat>>> FTotalSnapshots;

        /// <summary>
        /// Initialised to true, while IsInstallSQLServerTools starts false and is later overwritten
        /// with the trace API availability.
        /// </summary>
        private bool IsInstallSQLServerToolsMatch;

        private Dictionary<string, List<string>> DBAndUserFromOtherModule;

        #region PA/Spotlight Valid Info

        private Dictionary<string, bool> ValidPA;
        private Dictionary<string, bool> ValidPAVersion;
        /// <summary>
        /// Holds an int per key, unlike the bool maps beside it.
        /// </summary>
        private Dictionary<string, int> ValidSoSSE;

        #endregion

        #region Plan Cache Valid Info

        private Dictionary<string, bool> ValidPlanCache;

        #endregion

        #endregion

        /// <summary>
        /// The caches are allocated before InitializeComponent and before any handler is attached,
        /// so a handler that fires during setup never meets a null dictionary.
        /// </summary>
        public ucUIACriteriaInputMidUI()
        {
            Z_Reset_ResetCollectError = UIAString.ToStateMessage(SetState.SCErrorResetCollect) + ". (\\{0\\})";
            Z_Reset_ResetResultError = UIAString.ToStateMessage(SetState.SCErrorResetResult) + ". (\\{0\\})";
            Z_SourceDesc = " - Specify the criteria for collecting a SQL Workload from the ";
            Z_ScanDesc = " - Scan Code for SQL for which to Optimize Indexes.";

            Z_NOPAFound = "No Performance Analysis tables were found.";
            Z_NOPAVesionMatch = "Please make sure that the PA repository version is 7.0 or above.";
            Z_SOSSE_DBNoFound = "This database is not a Spotlight repository, please select another one.";
            Z_SOSSE_VersionNotSupport = "Optimize Indexes only support Spotlight on SQL Server Enterprise 9.0.0 or later.";
            Z_NoPermission = "The user does not have permission to perform this action.";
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

            IsInstallSQLServerTools = false;
            IsInstallSQLServerToolsMatch = true;

            DBAndUserFromOtherModule = new Dictionary<string, List<string>>();

            ValidPA = new Dictionary<string, bool>();
            ValidPAVersion = new Dictionary<string, bool>();
            ValidSoSSE = new Dictionary<string, int>();
            ValidPlanCache = new Dictionary<string, bool>();


            // Creates the designer controls. Every control referenced below exists only after this
            // call, so the wiring must come after it.
            InitializeComponent();
            if (!DesignMode)
            {
                // Gives each enum value its own empty inner dictionary, for example
                // OKConnection[CollectSource.SQLProfilerTrace] becomes a new empty map.
                foreach (CollectSource source in TCommon.EnumValues<CollectSource>())
                {
                    OKConnection[source] = new Dictionary<string, bool>();
                }

                SetupConnectionEdit(ucChooseConnectionSource);
                // TConnectionManager.OnConnected is a static event, so it holds a reference to
                // this control until Dispose removes the handler.
                TConnectionManager.OnConnected += new TConnectionManager.void_ConnectionProfile(TConnectionManager_OnConnected);
                // The connection and database lookups each get a Changing handler, raised before
                // the new value is committed, and a Changed handler, raised after it.
                ucChooseConnectionSource.lkpConnection.EditValueChanging += new ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                ucChooseConnectionSource.lkpConnection.EditValueChanged += new EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                ucDbaseUserList.LueDatabse.EditValueChanging += new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                ucDbaseUserList.LueDatabse.EditValueChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);

                // Both charts share the field-name, data-type and refresh handlers but have their
                // own tooltip and selection handlers. Each shows Duration, Reads and Writes with
                // totals hidden; the time chart allows 12 series and the item chart 6.
                ucCriteriaTimeChart1.OnGetFieldName += new OnGetFieldNameHandler(ucCriteriaChart1_OnGetFieldName);
                ucCriteriaTimeChart1.OnGetDataType += new delegate_GetDataType(ucCriteriaChart_OnGetDataType);
                ucCriteriaTimeChart1.OnGetToolTip += new OnGetToolTipHandler(ucCriteriaTimeChart1_OnGetToolTip);
                ucCriteriaTimeChart1.OnRefreshChart += new EventHandler(ucCriteriaChart1_OnRefreshChart);
                ucCriteriaTimeChart1.OnSelectionChanged += new EventHandler(ucCriteriaTimeChart1_OnSelectionChanged);
                ucCriteriaTimeChart1.OnDateChanged += new EventHandler(ucCriteriaTimeChart1_OnDateChanged);

                ucCriteriaTimeChart1.SetMaxNumOfSeries(12);
                ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.Duration, true);
                ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.Reads, true);
                ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.Writes, true);
                ucCriteriaTimeChart1.ToggleShowTotal(false);

                // Snapshot-related callbacks exist only on the time chart; QueryPopUp on its date
                // combo is handled by ComboBoxDateEdit_QueryPopUp.
                ucCriteriaTimeChart1.OnGetFormSnapshots += new ucWorkloadChartTimeslotSS.delegate_ListSnapshots(ucCriteriaTimeChart1_OnGetFormSnapshots);
                ucCriteriaTimeChart1.OnGetSnapshotsLinkText += new ucWorkloadChartTimeslotSS.delegate_SnapshotsListText(ucCriteriaTimeChart1_OnGetSnapshotsLinkText);
                ucCriteriaTimeChart1.OnUpdateSelectedSnapshot += new ucWorkloadChartTimeslotSS.Delategate_Void(ucCriteriaTimeChart1_OnUpdateSelectedSnapshot);
                ucCriteriaTimeChart1.OnGetViewGridToolTip += new ucWorkloadChartTimeslotSS.delegate_SnapshotsListText(ucCriteriaTimeChart1_OnGetViewGridToolTip);
                ucCriteriaTimeChart1.OnShowSnapshotsLinkEnalbe += new ucWorkloadChartTimeslotSS.delegate_SnapshotsListLinkEnalbe(ucCriteriaTimeChart1_OnShowSnapshotsLinkEnalbe);
                ucCriteriaTimeChart1.OnReviewDateChanged += new delegate_DateChanged(ucCriteriaTimeChart1_OnReviewDateChanged);
                ucCriteriaTimeChart1.OnSelectDateComboxEnable += new ucWorkloadChartTimeslotSS.delegate_SnapshotsListLinkEnalbe(ucCriteriaTimeChart1_OnSelectDateComboxEnable);
                ucCriteriaTimeChart1.ComboBoxDateEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(ComboBoxDateEdit_QueryPopUp);

                ucCriteriaItemChart1.OnGetFieldName += new OnGetFieldNameHandler(ucCriteriaChart1_OnGetFieldName);
                ucCriteriaItemChart1.OnGetDataType += new delegate_GetDataType(ucCriteriaChart_OnGetDataType);
                ucCriteriaItemChart1.OnGetToolTip += new OnGetToolTipHandler(ucCriteriaItemChart1_OnGetToolTip);
                ucCriteriaItemChart1.OnRefreshChart += new EventHandler(ucCriteriaChart1_OnRefreshChart);
                ucCriteriaItemChart1.OnSelectionChanged += new EventHandler(ucCriteriaItemChart1_OnSelectionChanged);

                ucCriteriaItemChart1.SetMaxNumOfSeries(6);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.Duration, true);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.Reads, true);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.Writes, true);
                ucCriteriaItemChart1.ToggleShowTotal(false);

                // The profiler criteria shares dropdown_EditValueChanged with the PA criteria, and
                // its OnClearSQLProfileDateTime is routed to the PA handler
                // ucCriteriaPA1_OnClearPADateTime.
                ucCriteriaSQLProfiler.OnDateChanged += new EventHandler(ucCriteria_OnDateChanged);
                ucCriteriaSQLProfiler.OnDropDownEditValueChanged += new CriteriaUtil.CriteriaChangedHandler(dropdown_EditValueChanged);
                ucCriteriaSQLProfiler.OnGetDBValuesArgument += new CriteriaUtil.GetDBValuesArgumentHandler(ucCriteria_OnGetDBValuesArgument);
                ucCriteriaSQLProfiler.OnGetSelectSnaphots += new delegateSelectSnapshot(ucCriteriaAWR1_OnGetSelectSnaphots);
                ucCriteriaSQLProfiler.OnClearSelectSnaps += new EventHandler(ucCriteriaAWR1_OnClearSelectSnaps);
                ucCriteriaSQLProfiler.OnClearSQLProfileDateTime += new EventHandler(ucCriteriaPA1_OnClearPADateTime);

                #region 'Optimize Indexes' Tool Tips

                // Adds a separator only when the base directory is non-empty and its last
                // character is not one. For example, a base of "C:\App" becomes "C:\App\", giving
                // "C:\App\Optimize Indexes - Trace Templates\". An empty base leaves just the
                // folder name followed by a separator.
                string baseDirString = string.Empty;
                baseDirString = AppDomain.CurrentDomain.BaseDirectory;
                if (!string.IsNullOrEmpty(baseDirString) && baseDirString.LastIndexOf(Path.DirectorySeparatorChar) != baseDirString.Length - 1)
                    baseDirString += Path.DirectorySeparatorChar;
                string ad_TemplateDir = baseDirString + Z_SOSSE_TemplateFolder + Path.DirectorySeparatorChar;
                ToolTipItem toolTipItem1 = new ToolTipItem();
                // rcUIA.Z_SOSSE_TemplateHints is a format string whose {0} receives the template
                // directory built above.
                string tooltip = string.Format(rcUIA.Z_SOSSE_TemplateHints, ad_TemplateDir);
                toolTipItem1.Text = tooltip;

                // Clears any designer items first so the icon's tip holds only the hint text,
                // followed by the title built from the two statement event names.
                lblIcon.SuperTip.Items.Clear();
                lblIcon.SuperTip.Items.Add(toolTipItem1);
                lblIcon.SuperTip.Items.AddTitle(Z_SOSSE_TempldteInfoFooter);

                #endregion

                ucCriteriaPA1.OnGetSelectSnaphots += new delegateSelectSnapshot(ucCriteriaPA1_OnGetSelectSnaphots);
                ucCriteriaPA1.OnClearSelectSnaps += new EventHandler(ucCriteriaPA1_OnClearSelectSnaps);
                ucCriteriaPA1.OnClearPADateTime += new EventHandler(ucCriteriaPA1_OnClearPADateTime);
                ucCriteriaPA1.OnDropDownEditValueChanged += new CriteriaUtil.CriteriaChangedHandler(dropdown_EditValueChanged);
                // The PA and plan cache criteria both use ucCriteria_OnGetDBKeyValuesArgument,
                // while the profiler criteria uses the non-key variant.
                ucCriteriaPA1.OnGetDBKeyValuesArgument += new CriteriaUtil.GetDBKeyValuesArgumentHandler(ucCriteria_OnGetDBKeyValuesArgument);
                ucDbaseUserList.SelectedSchemaChanged += new EventHandler(ucDbaseUserList_SelectedSchemaChanged);

                ucCriteriaPlanCache.OnSGAValueQuery += new CriteriaUtil.SGAValueChangedHandler(ucCriteriaSGA1_OnSGAValueQuery);
                ucCriteriaPlanCache.OnGetDBKeyValuesArgument += new CriteriaUtil.GetDBKeyValuesArgumentHandler(ucCriteria_OnGetDBKeyValuesArgument);
                ucCriteriaPlanCache.OnPlanCacheConnProfileChanged += new delegate_PlnaCacheConnInfoChanged(ucCriteriaPlanCache_OnPlanCacheConnProfileChanged);
                ucCriteriaPlanCache.OnLoadDBStatistic += new delegate_LoadStatistic(ucCriteriaPlanCache_OnLoadDBStatistic);
                // The plan cache control asks this page, through IsSupportedPlanCache, whether
                // plan cache collection is supported.
                ucCriteriaPlanCache.OnSupportPlanCache += new delegate_SupportPlanCache(IsSupportedPlanCache);

                ucCriteriaSoSSE.OnGetDBValuesArgument += new CriteriaUtil.GetDBValuesArgumentHandler(ucCriteriaSoSSE_OnGetDBValuesArgument);
                ucCriteriaSoSSE.OnDropDownEditValueChanged += new CriteriaUtil.CriteriaChangedHandler(ucCriteriaSoSSE_OnDropDownEditValueChanged);

                lblLoaction.Text = C_ProfileSource;


                // Clear and Endisable run here only when a BaseUserControlObj already exists.
                if (BaseUserControlObj != null)
                {
                    Clear();
                    Endisable();
                }

                InitHelp();
                // Overwrites the false set earlier with whether the trace API is available.
                IsInstallSQLServerTools = ConnAsmHelper.IsTraceAPIAvailable;

                // Registers for font callbacks into UseCustomFont; Dispose calls Unsubscribe to
                // end them.
                CustomFontUtil.Subscribe(CustomFontUserType.UserControl, this);

            }
        }

        /// <summary>
        /// Does nothing once the control is disposed. For the connection lookup, the database
        /// lookup and the user editor, the font is set on the editor, its base appearance and its
        /// disabled, dropdown, focused and read-only appearances. Each local ends up referring to
        /// the editor's own appearance object, so setting Font on the local changes the editor.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font)
        {
            if (!this.IsDisposed)
            {
                this.textEditWorkloadName.Font = font;

                DevExpress.Utils.AppearanceObject app_source_disabled = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_source_dropdown = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_source_focused = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_source_read_only = new DevExpress.Utils.AppearanceObject();
                app_source_disabled = ucChooseConnectionSource.lkpConnection.Properties.AppearanceDisabled;
                app_source_dropdown = ucChooseConnectionSource.lkpConnection.Properties.AppearanceDropDown;
                app_source_focused = ucChooseConnectionSource.lkpConnection.Properties.AppearanceFocused;
                app_source_read_only = ucChooseConnectionSource.lkpConnection.Properties.AppearanceReadOnly;
                this.ucChooseConnectionSource.lkpConnection.Properties.Appearance.Font
                    = this.ucChooseConnectionSource.lkpConnection.Font = font;
                app_source_read_only.Font = app_source_focused.Font =
                    app_source_dropdown.Font = app_source_disabled.Font = font;

                DevExpress.Utils.AppearanceObject app_dbase_disabled = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_dbase_dropdown = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_dbase_focused = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_dbase_read_only = new DevExpress.Utils.AppearanceObject();
                app_dbase_disabled = this.ucDbaseUserList.LueDatabse.Properties.AppearanceDisabled;
                app_dbase_dropdown = this.ucDbaseUserList.LueDatabse.Properties.AppearanceDropDown;
                app_dbase_focused = this.ucDbaseUserList.LueDatabse.Properties.AppearanceFocused;
                app_dbase_read_only = this.ucDbaseUserList.LueDatabse.Properties.AppearanceReadOnly;
                this.ucDbaseUserList.LueDatabse.Properties.Appearance.Font
                    = this.ucDbaseUserList.LueDatabse.Font = font;
                app_dbase_disabled.Font = app_dbase_focused.Font =
                    app_dbase_dropdown.Font = app_dbase_read_only.Font = font;

                DevExpress.Utils.AppearanceObject app_user_disabled = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_user_dropdown = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_user_focused = new DevExpress.Utils.AppearanceObject();
                DevExpress.Utils.AppearanceObject app_user_read_only = new DevExpress.Utils.AppearanceObject();
                app_user_disabled = this.ucDbaseUserList.UserEditor.Properties.AppearanceDisabled;
                app_user_dropdown = this.ucDbaseUserList.UserEditor.Properties.AppearanceDropDown;
                app_user_focused = this.ucDbaseUserList.UserEditor.Properties.AppearanceFocused;
                app_user_read_only = this.ucDbaseUserList.UserEditor.Properties.AppearanceReadOnly;
                this.ucDbaseUserList.UserEditor.Properties.Appearance.Font
                    = this.ucDbaseUserList.UserEditor.Font = font;
                app_user_read_only.Font = app_user_focused.Font =
                    app_user_dropdown.Font = app_user_disabled.Font = font;

            }
        }

        /// <summary>
        /// For each CriteriaGraphData value yielded by
        /// AllCriteriaGraphDataEnumerable(CriteriaGraphData.PhysicalReads), maps the value to the
        /// data-type format string for the current FSource. The map is returned as object to match
        /// the delegate's return type, and both charts use it.
        /// </summary>
        private object ucCriteriaChart_OnGetDataType()
        {
            Dictionary<CriteriaGraphData, string> dataType = new Dictionary<CriteriaGraphData, string>();
            foreach (CriteriaGraphData i in SQLWorkloadUtil.AllCriteriaGraphDataEnumerable(CriteriaGraphData.PhysicalReads))
            {
                dataType.Add(i, SQLWorkloadString.ActualStatDataTypeFormatStr(FSource, i));
            }
            return dataType;
        }

        /// <summary>
        /// Unsubscribes from the font utility and the static connection event whether or not
        /// disposing is true. A fresh delegate with the same target and method compares equal, so
        /// -= removes the handler added in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            TConnectionManager.OnConnected -= new TConnectionManager.void_ConnectionProfile(TConnectionManager_OnConnected);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses cached snapshots only when a current set with collect criteria exists,
        /// FTotalSnapshots is non-empty and the set is past the setup stage; otherwise it falls
        /// back to DateChanged. Within the cached path, only the PA repository and SQL Profiler
        /// trace sources redraw; any other source does nothing.
        /// </summary>
        private void ucCriteriaTimeChart1_OnReviewDateChanged(DateTime aNewDate)
        {
            if (CurrentSet != null && CurrentSet.CollectCriteria != null
                && FTotalSnapshots.Count > 0 && !UIAState.IsSetupStage(CurrentSet.State))
            {
                if (CurrentSet.CollectCriteria.Source == CollectSource.PerformanceAnalysisRepository)
                {
                    List<SnapshotStat> lss;
                    // The lookup uses the PA database, user, program and client-info values, plus
                    // the date as ToShortDateString text, so the date part of the key depends on
                    // the current culture's short date format.
                    TryGetStoredDateSelectSnaphotsPA(
                        FTotalSnapshots,
                        GetSourceConnectionProfile(),
                        "PASnaphots",
                        CurrentSet.CollectCriteria.PADBValue,
                        CurrentSet.CollectCriteria.DBUserValue,
                        CurrentSet.CollectCriteria.ProgramValue,
                        CurrentSet.CollectCriteria.PAClientInfoValue,
                        aNewDate.ToShortDateString(),
                        out lss);

                    // The chart's date is set before PopulateTimeChart redraws it with the list
                    // returned through lss; no profiler summary is passed for PA.
                    ucCriteriaTimeChart1.SetDate(aNewDate);
                    PopulateTimeChart(lss, null, aNewDate);
                }
                else if (CurrentSet.CollectCriteria.Source == CollectSource.SQLProfilerTrace)
                {
                    List<SnapshotStat> lss;
                    // The profiler lookup uses the profile location rather than the source
                    // connection, and the profiler database, user and application values.
                    TryGetStoredDateSQLProfSelectSnaphots(
                        FTotalSnapshots,
                        GetProfileLocation(),
                        "SQLProSnaphots",
                        CurrentSet.CollectCriteria.SQLProfileDatabase,
                        CurrentSet.CollectCriteria.SQLProfileUser,
                        CurrentSet.CollectCriteria.SQLProfileApplication,
                        aNewDate.ToShortDateString(),
                        out lss);
                    ucCriteriaTimeChart1.SetDate(aNewDate);
                    // Unlike the PA path, passes the criteria's ProfilerSummary along with the
                    // snapshot list.
                    PopulateTimeChart(lss, CurrentSet.CollectCriteria.ProfilerSummary, aNewDate);
                }
            }
            else
                DateChanged();
        }

    }
}
