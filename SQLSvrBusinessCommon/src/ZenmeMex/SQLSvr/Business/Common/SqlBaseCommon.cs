/*
 * Gathers shared types for the SQL Server business layer: a message callback, the classification,
 * edition and scan-job enums, the product-information record, and enums for index types, statement
 * types, object types, workflow commands, lab modules and main-tab actions. The types hold no
 * behaviour of their own. Other code switches on their values or turns them into text, as
 * TSQLSvrCommonString does for TSQLStatementType and TIndexType. Most members take implicit values
 * from their place in the list, so inserting a member in the middle shifts the number of every
 * member after it.
 */
using System;
using System.Data;

namespace ZenmeMex.SQLSvr.Business.Common
{
    /// <summary>
    /// Callback that receives one text message and returns nothing, so a handler cannot send an
    /// answer back.
    /// </summary>
    public delegate void DataBrowserHelperMessageHandler(string aMessage);

    /// <summary>
    /// Values are fixed explicitly from 0 to 4, so reordering members keeps their numbers; Default
    /// is 4, not 0, so default(TClassificationType) is Problematic.
    /// </summary>
    public enum TClassificationType
    {
        /// <summary> Attention Required, more manual tuning </summary>
        Problematic = 0,
        /// <summary> Need Simple tuning whilst cant auto-tune </summary>
        Complex = 1,	
        /// <summary> Can auto-tune </summary>
        Simple = 2,		
        /// <summary> low I/O or medium I/O and no row operations </summary>
        Invalid = 3,
        /// <summary> Unknown (Default value) </summary>
        Default = 4		
    }


    /// <summary>
    /// Production is the zero value, so a default ProductInfoRec has peEdition set to Production.
    /// </summary>
    public enum TProductEdition
    {
        Production, Trial, Beta
    }

    /// <summary>
    /// Plain struct of product metadata and data directories; every string field is null in a
    /// default instance until it is assigned.
    /// </summary>
    public struct ProductInfoRec
    {
        public string   strUpgradedFromVersion;

        public string   strProductID;
        public string   strProductName;
        public TProductEdition  peEdition;
        public string   strInstallPath;
        public string   strVersion;
        public string   strBuildNumber;

        public string   strLabDataDirectory;
        public string   strQueueDataDirectory;
        public string   strScannerDataDirectory;
        public string   strInspectorDataDirectory;
        public string   strAnalyzerDataDirectory;

        public string   strExplainPlanXMLDirectory;
        public string   strLayoutFileDirectory;
    }

    /// <summary>
    /// NOTAssigned is -1 and Unknown is 0, so default(TCommonScanJobSubType) is Unknown rather than
    /// NOTAssigned; later members count up from Default = 1 to Database = 14.
    /// </summary>
    public enum TCommonScanJobSubType
    {
        NOTAssigned = -1,
        Unknown = 0,
        Default,
        InlineFunction,
        Procedure,
        Rule,
        ScalarFunction,
        TableFunction,
        Trigger,
        View,
        Binary,
        Cobol,
        TraceFile,
        TraceTable,
        Table,
        Database,
    }

    /// <summary>
    /// The first five members count up from -5 (QSO_41GAR = -5 ... QSO_42GAR_Sub9 = -1), so they
    /// sort below QSOSS650 = 0; QSOSS650 to QSOSS950 run from 0 to 11, and QSOSSX00 is pinned at
    /// 100.
    /// </summary>
    public enum TMigrationSupportedVersion
    {
        QSO_41GAR = -5, QSO_42GAR_Sub6, QSO_42GAR_Sub7, QSO_42GAR, QSO_42GAR_Sub9,
        QSOSS650 = 0,
        QSOSS651,
        QSOSS65Or66,
        QSOSS660,
        QSOSS661,
        QSOSS700,
        QSOSS710,
        QSOSS750,
        QSOSS800,
        QSOSS850,
        QSOSS900,
        QSOSS950,
        QSOSSX00 = 100,
    }


    #region Index
    /// <summary>
    /// Nonclustered is 0 and therefore the default, not None, which is 7;
    /// TSQLSvrCommonString.ToDisplayText gives text only for the first four members.
    /// </summary>
    public enum TIndexType
    {
        Nonclustered, 
        Clustered,
        UniqueNonclustered, 
        UniqueClustered,
        PrimaryXml,
        SecondaryXml,
        Spatial,
        None,
        ColumnStore,
        // Used by Optimize Indexes (017).
        DB_BITMAP, DB_NOT_UNIQUE, DB_UNIQUE, DB_UNKNOWN,
    }
    #endregion Index

    #region SQLStatementType
    /// <summary>
    /// Select is 0, so a default TSQLStatementType is Select; Unknow is last at 10, so any member
    /// added before it changes its number. The string converters in TSQLSvrCommonString map only
    /// Select through Merge and Unknow, so SelectInto and the DDL members come back as Unknown.
    /// </summary>
    public enum TSQLStatementType 
	{
        Select = 0, 
		Delete, 
		Update,  
		Insert,  
        Merge,
        SelectInto,
        CreateTable,
        CreateIndex,
        DropTable,
        DropIndex,
		Unknow 
	}
    #endregion SQLStatementType

    #region ObjectType
    /// <summary>
    /// Unknow is -1 and AllObjectTypes is 0, so a default value means all object types rather than
    /// unknown; the rest count up from CheckConstraint = 1.
    /// </summary>
    public enum TObjectType
    {
        Unknow = -1,
        AllObjectTypes = 0,
        CheckConstraint,
        Default,
        ForeignKeyConstraint,
        Log,
        ScalarFunction,
        InLinedTableFunction,
        StoredProcedure,
        PrimaryKeyConstraint,
        ReplicationFilterStoredProcedure,
        SystemTable,
        TableFunction,
        Trigger,
        UserTable,
        UniqueConstraint,
        View,
        Rule,
        ExtendedStoredProcedure,
        CLRAggregateFunction,
        CLRStoredProcedure,
        CLRScalarFunction,
        CLRTableFunction,
        CLRTrigger,
        ServiceQueue,
        Synonym,
        InternalTable,
        PlanGuide,
        TableType,
        SequenceObject,
    };
    #endregion ObjectType

    /// <summary>
    /// Members are grouped by comment: opening tabs, activating tabs, navigator items, dialogs and
    /// commands. Every value is implicit, counting from home = 0, so inserting a member renumbers
    /// all the members after it.
    /// </summary>
    public enum WorkflowControllerCommandType
    {
        //Open tabitem
        home,
        open_opt_queue,
        open_scanner,
        open_inspector,
        open_lab,
        open_cross_index_analyzer,
        open_pvt,
        open_outline_mgr,

        //Current tabitem
        active_opt_queue,
        active_scanner,
        active_inspector,
        active_lab,
        active_cross_index_analyzer,
        active_pvt,
        active_outline_mgr,
        active_home,
        active_support,
        active_report,
        active_uia,


        //from left navigator menu
        optimize,
        scanner,
        advisor,
        recommend_indexes,
        tune,
        configchangeadvisor,
        createindexadvisor,
        unusedindexadvisor,
        migrationadvisor,
        develop,
        execute,
        generateddl,
        indexadvisor,
        voe,
        topsql,
        

        //Open dialog and setup controls
        OpenGIFromInsp,
        OpenGIFromScan,
        OpenGIFromPVT,

        SaveJobToRepFromInsp,
        SaveSQLToRepFromInsp,
        SaveJobToRepFromScan,
        SaveSQLToRepFromScan,
        SaveSQLToRepFromUIA,

        SubmitSQLToPVTFromSQLab,
        SubmitSQLToPVTFromQueue,

        SubmitSQLToIndexImpactFromSQLab,
        SubmitSQLToIndexImpactFromGI,


        //Commands
        Program_Terminate,
        Program_Check_Working,
        Program_Check_Modified,
        Program_UpdateCS_Setting,

        OpenInspJobInInspFromScanner,
        OpenInspSQLInInspFromScanner,


        OptimizeSQLinSQLabFromScanner,
        OptimizeSQLinPlanControlFromScanner,


        OptimizeSQLinSQLabFromInspector,
        OptimizeSQLinSQLabFromAnalyzer,


        OptimizeSQLinQueueFromScanner,
        OptimizeSQLinQueueFromInspector,
        OptimizeSQLinQueueFromAnalyzer,


        OpenMgrPGInMgrPGsFromSQLLab,

        OpenOptQueueAltFromLab,
        RefreshOptQueue,
        UpdateOptQBestOptCriterion,

        CloseSQLabPage,

        OpenInspSQLInInspFromUIA,
        OpenInspSQLInInspFromAIM,

        OptimizeSQLinSQLLabFromUIA,
        OptimizeSQLinSQLLabPlanControlFromUIA,
        OptimizeSQLinQueueFromUIA,

        open_uia,
        open_uia_from_pa,

        OpenPreferencesWindow_QueueExeCriteria,
        OpenPreferencesWindow_OptimizeOptimizeIL,
        OpenPreferencesWindow_OptimizeIndexIL,
        OpenPreferencesWindow_OptimizePlanControlIL,
        OpenPreferencesWindow_ParameterizedPlanControl,

        //SendToLab
        SendToLab,
        SendToLabRewrite,
        SendToLabPlanControl,


        OptimizeSQLinSQLabFromPlanGuidManager,
        OptimizePlanGuideinSQLLablFromPlanGuideManager,

        OptimizeSQLinSQLLabFromFindSQL,
        OptimizeSQLinSQLLabPlanControlFromFindSQL,


        //OpenGI
        OpenGIFromFindSQL,

        //Find SQL: send statements to Optimize Indexes, undo that workflow, load a capture
        SendToUIA,
        RollbackFindSQLWorkflow,
        LoadCapture,
        // Used by Optimize Indexes (017).
        LaunchLab, StartWorkflowFromUIAToSQLTuningLab, StartWorkflowToPlanControl, WorkflowUnderlyingControlQuit, SendToUIAEngine, GetWorkflowStatusByJob, WorkflowToUIAFromSQLInspector, WorkflowToUIAFromSQLOptimizer, WorkflowToUIAFromIntegration, WorkflowToUIAFromScheduler, MoveToNextJob, CloseAll, WorkflowUnderlyingControlIsAllowMonitor, WorkflowToUIAMonitorSQLSvr,
    }

    /// <summary>
    /// Home is 0 and so the default; an unset module reads as Home, not Blank, which is 8.
    /// </summary>
    public enum LabModules
    {
        Home,
        FindSQL,
        Scanner,
        SQLTuning,
        ManagePlanGuides,
        UIA,
        Reports,
        Support,
        /// <summary>
        /// When none of the following tab modules is able to provide
        /// context sensitive help, eg. the software is in splash screen.
        /// </summary>
        Blank,
    }
    
    /// <summary>
    /// Support bundle and community tab each have a Show and a Hide member; all values are
    /// implicit, counting from ShowConnection = 0.
    /// </summary>
    public enum MainTabActions
    {
        ShowConnection,
        ShowPrefernces,

        UpdatePreferencesILevel,

        ShowHelp,

        ShowPrefernces_QueueExeCriteria,
        ShowPrefernces_OptimizeOptimizeIL,
        ShowPrefernces_OptimizeIndexIL,
        ShowPrefernces_OptimizePlanControlIL,
        ShowPrefernces_Parameterized,

        GotoSQLOptimizerCommunity,
        GotoToadWorld,

        ShowSupportBundle,
        HideSupportBundle,

        ShowExperienceFeedback,

        ShowCommunityTab,
        HideCommunityTab,

        ShowReleaseNote,

        ShowLicensing,
        ShowAbout,
    }
}
