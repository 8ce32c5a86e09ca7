/*
 * Holds a long list of string names. Most values equal the constant name with the "Z_" prefix
 * removed, so Z_Gens is "Gens", but some entries break that rule in letter case or wording, or
 * share their value with another constant; those are noted where they occur. Two numeric settings
 * are kept as digit strings, and one entry is a single comma. The class keeps no state. Every
 * member is const and copied into callers at compile time, so changing a value means rebuilding
 * everything that uses it.
 */
using System;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Several values appear under more than one name, such as "Stat", "Name" and "Value"; code
    /// that tests a string against one of these constants also matches the others, so before
    /// changing such a value, check every constant that shares it.
    /// </summary>
    public static class AIMXMLConsts
    {

        #region POSSIBLE ATTRIBUTE

        /// <summary>
        /// Every value in this region is its constant name without the "Z_" prefix, from
        /// Z_AnalyzeType through Z_Series.
        /// </summary>
        public const string Z_AnalyzeType = "AnalyzeType";

        public const string Z_BestGen = "BestGen";

        public const string Z_BitmapProbabilityMethod = "BitmapProbabilityMethod";

        public const string Z_Charts = "Charts";

        public const string Z_CollectedSQLID = "CollectedSQLID";

        /// <summary>
        /// The value is lower case, as in its name; Z_length, Z_offset and Z_order below share this
        /// style, while most entries start with a capital.
        /// </summary>
        public const string Z_count = "count";

        public const string Z_DDL = "DDL";
        
        public const string Z_DetailsPurged = "DetailsPurged";

        public const string Z_DropScript = "DropScript";

        public const string Z_DWDegreePct = "DWDegreePct";

        public const string Z_ExecutionNo = "ExecutionNo";

        public const string Z_FileOrObject = "FileOrObject";

        public const string Z_Functional = "Functional";

        public const string Z_FunctionalIndex = "FunctionalIndex";

        public const string Z_GAStarted = "GAStarted";

        public const string Z_Linkup = "Linkup";

        public const string Z_noNext = "noNext";

        public const string Z_SQLAreaStats = "SQLAreaStats";
        public const string Z_AWRSQLSummary = "AWRSQLSummary";


        /// <summary>
        /// Z_SQLImprovedMerge sits apart from the other SQLImproved entries further down but
        /// follows the same naming.
        /// </summary>
        public const string Z_SQLImprovedMerge = "SQLImprovedMerge";


        public const string Z_IndexAll = "IndexAll";

        public const string Z_IndexSingleBitmap = "IndexSingleBitmap";

        public const string Z_IndexSingleBTree = "IndexSingleBTree";

        public const string Z_IndexCompositeBitmap = "IndexCompositeBitmap";

        public const string Z_IndexCompositeBTree = "IndexCompositeBTree";

        public const string Z_IndexObj = "IndexObj";

        public const string Z_InitializeTime = "InitializeTime";

        public const string Z_length = "length";

        public const string Z_MonthDays = "MonthDays";
        
        public const string Z_offset = "offset";
        
        public const string Z_order = "order";

        public const string Z_PAActionKey = "PAActionKey";

        public const string Z_PAActionValue = "PAActionValue";

        public const string Z_PAClientInfoKey = "PAClientInfoKey";

        public const string Z_PAClientInfoValue = "PAClientInfoValue";

        public const string Z_PAModuleKey = "PAModuleKey";

        public const string Z_PAModuleValue = "PAModuleValue";

        public const string Z_Password = "Password";

        public const string Z_PathOrOwner = "PathOrOwner";

        public const string Z_Percent = "Percent";

        public const string Z_Percentage = "Percentage";

        public const string Z_Series = "Series";

        #region Monitoring Phase II

        /// <summary>
        /// Both settings hold digits as text, so arithmetic needs a parse first: parsing this value
        /// gives 100, and parsing Y_EACH_SQLS gives 20.
        /// </summary>
        public const string Y_EACH_GENS = "100"; // must be string

        public const string Y_EACH_SQLS = "20"; // must be string

        #endregion Monitoring Phase II

        #endregion

        #region ATTRIBUTE

        /// <summary>
        /// Inside this region most values still equal the constant name without "Z_", but several
        /// pairs differ only by letter case and must stay separate.
        /// </summary>
        public const string Z_Action = "Action";

        /// <summary>
        /// Z_column holds "column" and Z_Column holds "Column", so a comparison that ignores case
        /// would treat them as one name; the same holds for Z_id and Z_Id, Z_percent and Z_Percent,
        /// Z_status and Z_Status, Z_type and Z_Type, Z_time and Z_Time, Z_key and Z_Key, Z_category
        /// and Z_Category, and Z_userignored and Z_UserIgnored.
        /// </summary>
        public const string Z_column = "column";

        public const string Z_Column = "Column";

        public const string Z_Columns = "Columns";

        public const string Z_CurrentStartTime = "CurrentStartTime";

        public const string Z_CurrentEndTime = "CurrentEndTime";

        public const string Z_DayOfWeek = "DayOfWeek";

        public const string Z_DBObjName = "DBObjName";

        public const string Z_DBObjSchema = "DBObjSchema";

        public const string Z_DBObjType = "DBObjType";

        public const string Z_Duration = "Duration";

        public const string Z_enable = "enable";

        public const string Z_AdvancedOption = "AdvancedOption";

        public const string Z_AllowDrop = "AllowDrop";

        public const string Z_Added = "Added";

        public const string Z_CollectCriteria = "CollectCriteria";

        public const string Z_Commands = "Commands";

        public const string Z_Command = "Command";

        public const string Z_ConnectionProfile = "ConnectionProfile";

        public const string Z_Cost = "Cost";

        public const string Z_CPU = "CPU";

        public const string Z_CreateTime = "CreateTime";

        public const string Z_Date = "Date";

        public const string Z_DMLOverhead = "DMLOverhead";

        public const string Z_each = "each";

        public const string Z_Empty = "Empty";

        public const string Z_EndDate = "EndDate";

        public const string Z_ErrorMessage = "ErrorMessage";

        /// <summary>
        /// The value is "err_code", with an underscore and in lower case, unlike the CamelCase
        /// name.
        /// </summary>
        public const string Z_Err_code = "err_code";

        public const string Z_ErrPara = "ErrPara";

        /// <summary>
        /// Z_Every is "Every" while Z_each above is "each"; they are different words, and the first
        /// letters are also cased differently.
        /// </summary>
        public const string Z_Every = "Every";

        public const string Z_ScannedSQL = "ScannedSQL";

        public const string Z_ScannedSQLs = "ScannedSQLs";

        public const string Z_FileName = "FileName";

        public const string Z_from = "from";

        public const string Z_Gen = "Gen";

        public const string Z_Gens = "Gens";
        public const string Z_GenCounters = "GenCounters";

        public const string Z_Goal = "Goal";

        public const string Z_Host = "Host";

        public const string Z_id = "id";

        public const string Z_Id = "Id";

        public const string Z_IdleMinute = "IdleMinute";

        public const string Z_Ignored = "Ignored";

        public const string Z_ImprovedPlanStat = "ImprovedPlanStat";

        public const string Z_ImprovedPlan = "ImprovedPlan";
        
        public const string Z_ImprovedDBMSXPlan = "ImprovedDBMSXPlan";

        public const string Z_SQLImprovedAll = "SQLImprovedAll";

        public const string Z_SQLImprovedDelete = "SQLImprovedDelete";

        public const string Z_SQLImprovedInsert = "SQLImprovedInsert";

        public const string Z_SQLImprovedSelect = "SQLImprovedSelect";

        public const string Z_SQLImprovedUpdate = "SQLImprovedUpdate";


        public const string Z_Index = "Index";

        public const string Z_Indexes = "Indexes";

        public const string Z_Instance = "Instance";

        public const string Z_InstanceValue = "InstanceValue";

        public const string Z_IO = "IO";

        public const string Z_Key = "Key";
        public const string Z_KeyValues = "KeyValues";

        public const string Z_LastExeTime = "LastExeTime";

        public const string Z_LastGetPlanTime = "LastGetPlanTime";

        public const string Z_LastModified = "LastModified";

        public const string Z_LastStart = "LastStart";

        public const string Z_LastEnd = "LastEnd";

        public const string Z_RecentSorting = "RecentSorting";
               
        public const string Z_Datatype = "Datatype";

        public const string Z_Datatypes = "Datatypes";

        public const string Z_line = "line";

        public const string Z_MaxLenCompositeIndex = "MaxLenCompositeIndex";

        public const string Z_MaxNumIndex = "MaxNumIndex";

        public const string Z_Mode = "Mode";

        public const string Z_Module = "Module";

        public const string Z_Month = "Month";

        public const string Z_MonthDay = "MonthDay";

        public const string Z_MonthDayInsteadOfMonthWeekDay = "MonthDayInsteadOfMonthWeekDay";

        public const string Z_Months = "Months";

        public const string Z_Name = "Name";

        public const string Z_NextStartTime = "NextStartTime";

        public const string Z_NumIndex = "NumIndex";

        public const string Z_NumSQL = "NumSQL";

        public const string Z_NumOfTotalSQLPercent = "NumOfTotalSQLPercent";

        public const string Z_node = "node";

        public const string Z_num = "num";

        public const string Z_numofexe = "numofexe";

        public const string Z_SQLInfo = "SQLInfo";

        public const string Z_SQLKey = "SQLKey";

        public const string Z_orgsqlstatus = "orgsqlstatus";

        public const string Z_lastsqlstatus = "lastsqlstatus";

        public const string Z_DBUser = "DBUser";

        public const string Z_DBUserValue = "DBUserValue";

        public const string Z_percent = "percent";

        public const string Z_GetAttempt = "GetAttempt";

        public const string Z_PercentGoal = "PercentGoal";

        public const string Z_PlanStat = "PlanStat";

        public const string Z_ProcessDuration = "ProcessDuration";

        public const string Z_Program = "Program";

        public const string Z_ProgramValue = "ProgramValue";

        public const string Z_Progress = "Progress";
        
        /// <summary>
        /// The four entries after Z_Projection do not follow the prefix rule: their values are the
        /// short words "Stat", "Name", "Orig" and "Proj", and "Stat" and "Name" are the same text
        /// as Z_Stat and Z_Name.
        /// </summary>
        public const string Z_Projection = "Projection";
        public const string Z_ProjectionStat = "Stat";
        public const string Z_ProjectionName = "Name";
        public const string Z_ProjectionOrig = "Orig";
        public const string Z_ProjectionProj = "Proj";


        public const string Z_ref = "ref";

        public const string Z_RunMode = "RunMode";

        public const string Z_ScanCriteria = "ScanCriteria";

        public const string Z_ScheduleDef = "ScheduleDef";

        public const string Z_SchedulePassword = "SchedulePassword";

        public const string Z_ScheduleUsername = "ScheduleUsername";

        public const string Z_SearchDuration = "SearchDuration";

        public const string Z_SearchTimeCounters = "SearchTimeCounters";

        public const string Z_SinceLastImprove = "SinceLastImprove";

        public const string Z_Source = "Source";

        public const string Z_SourceConnectionProfile = "SourceConnectionProfile";

        public const string Z_SourceSchema = "SourceSchema";

        public const string Z_TimeBasedActualStat = "TimeBasedActualStat";

        public const string Z_OriginalConnectionProfile = "OriginalConnectionProfile";

        public const string Z_OriginalSchema = "OriginalSchema";

        /// <summary>
        /// The value is "SnapshotConnectionProfile", not "ComparedConnectionProfile", so when
        /// tracing where it is used, search for the value rather than the constant name.
        /// </summary>
        public const string Z_ComparedConnectionProfile = "SnapshotConnectionProfile";

        /// <summary>
        /// Likewise, this constant holds "SnapshotSchema", not text that follows its name.
        /// </summary>
        public const string Z_ComparedSchema = "SnapshotSchema";
        
        public const string Z_SourceType = "SourceType";

        public const string Z_SQLCounters = "SQLCounters";

        public const string Z_StagnantDuration = "StagnantDuration";

        public const string Z_StartDate = "StartDate";

        public const string Z_StartTime = "StartTime";

        public const string Z_Stat = "Stat";

        public const string Z_Statistics = "Statistics";

        public const string Z_systemignoredtype = "systemignoredtype";

        public const string Z_PlanStatStatus = "PlanStatStatus";
        
        public const string Z_CollectedSQLPlanStatStatus = "CollectedSQLPlanStatStatus";

        public const string Z_Table = "Table";

        public const string Z_TableIndexes = "TableIndexes";

        public const string Z_TableObj = "TableObj";

        public const string Z_Tablespace = "Tablespace";

        public const string Z_Tablespaces = "Tablespaces";

        public const string Z_SearchTotal = "SearchTotal";

        public const string Z_Type = "Type";

        public const string Z_SQLUsedAll = "SQLUsedAll";

        public const string Z_UserData = "UserData";

        public const string Z_UserIgnored = "UserIgnored";

        public const string Z_TotalCount = "TotalCount";

        public const string Z_TotalProcessed = "TotalProcessed";

        public const string Z_Schema = "Schema";

        public const string Z_Scope = "Scope";

        public const string Z_Set = "Set";

        public const string Z_Sets = "Sets";

        public const string Z_Snap = "Snap";

        public const string Z_SnapIds = "SnapIds";

        public const string Z_SnapIdsTotal = "SnapIdsTotal";

        public const string Z_Snaps = "Snaps";

        public const string Z_SQL = "SQL";

        public const string Z_Merged = "Merged";

        public const string Z_SQLs = "SQLs";

        public const string Z_SQLTextShort = "SQLTextShort";

        public const string Z_SQLText = "SQLText";

        public const string Z_ExplainPlan = "ExplainPlan";

        public const string Z_Plan = "Plan";

        public const string Z_DBMSXPlan = "DBMSXPlan";

        public const string Z_ActualPlan = "ActualPlan";

        public const string Z_stage = "stage";

        public const string Z_status = "status";

        public const string Z_Status = "Status";

        public const string Z_ExitDef = "ExitDef";

        public const string Z_Time = "Time";

        public const string Z_to = "to";

        public const string Z_type = "type";

        public const string Z_UIaction = "UIaction";

        public const string Z_userignored = "userignored";

        public const string Z_Value = "Value";

        public const string Z_Values = "Values";

        public const string Z_LastReviewedTime = "LastReviewedTime";

        public const string Z_ResultTime = "ResultTime";
        
        public const string Z_Week = "Week";

        public const string Z_WeekDay = "WeekDay";

        public const string Z_WeekDays = "WeekDays";

        public const string Z_XML = "XML";

        #region From Oracle CRT

        /// <summary>
        /// In this region values again mostly match the names, but the session-parameter and
        /// post-description entries use values that differ from their names, as noted below.
        /// </summary>
        public const string Z_RequestId = "RequestId";
        public const string Z_PARALLEL = "PARALLEL";
        public const string Z_degree = "degree";
        public const string Z_instances = "instances";
        public const string Z_COMPRESS = "COMPRESS";
        public const string Z_key = "key";
        public const string Z_REVERSE = "REVERSE";

        public const string Z_Options = "Options";

        public const string Z_SessionParametersOriginal = "SessionParametersOriginal";
        public const string Z_SessionParametersNew = "SessionParametersNew";
        /// <summary>
        /// Z_SessionParameter is "Parameter", and Z_ParameterName and Z_ParameterValue are "Name"
        /// and "Value", the same text as Z_Name and Z_Value.
        /// </summary>
        public const string Z_SessionParameter = "Parameter";
        public const string Z_ParameterName = "Name";
        public const string Z_ParameterValue = "Value";
        /// <summary>
        /// "Quoted" drops the "Parameter" part of its name, as the name and value entries above do.
        /// </summary>
        public const string Z_ParameterQuoted = "Quoted";

        public const string Z_AnalyzeCriteria = "AnalyzeCriteria";
        public const string Z_Snapshots = "Snapshots";
        public const string Z_Snapshot = "Snapshot";
        public const string Z_SnapshotDef = "SnapshotDef";
        public const string Z_SnapshotType = "SnapshotType";
        public const string Z_ValidatePlanStatus = "ValidatePlanStatus";
        public const string Z_Logs = "Logs";
        public const string Z_Log = "Log";
        public const string Z_time = "time";
        public const string Z_category = "category";
        public const string Z_Header = "Header";
        /// <summary>
        /// Z_HeaderCode is "headercode" and Z_DetailCode below is "detailcode", both all lower
        /// case, while the matching Para entries keep CamelCase.
        /// </summary>
        public const string Z_HeaderCode = "headercode";
        public const string Z_HeaderPara = "HeaderPara";
        public const string Z_Detail = "Detail";
        public const string Z_DetailCode = "detailcode";
        public const string Z_DetailPara = "DetailPara";
        public const string Z_Impacts = "Impacts";
        public const string Z_Impact = "Impact";
        public const string Z_TimeBasedCharts = "TimeBasedCharts";
        public const string Z_TimeBasedProjection = "TimeBasedProjection";
        public const string Z_StructureData = "StructureData";
        public const string Z_TimeslotRefSQL = "TimeslotRefSQL";
        public const string Z_TimeslotRefIndex = "TimeslotRefIndex";
        public const string Z_RollbackProfiles = "RollbackProfiles";
        public const string Z_RollbackProfile = "RollbackProfile";
        public const string Z_Rollbacks = "Rollbacks";
        public const string Z_Rollback = "Rollback";
        public const string Z_PostDescription = "PostDescription";
        /// <summary>
        /// The value is "post_description_code", written with underscores, unlike the name.
        /// </summary>
        public const string Z_PostDescriptionCode = "post_description_code";
        public const string Z_PostDescriptionPara = "PostDescriptionPara";
        public const string Z_PostError = "PostError";
        public const string Z_DifferenceSummary = "DifferenceSummary";
        public const string Z_Category = "Category";
        public const string Z_SubCategory = "SubCategory";
        public const string Z_DBInfos = "DBInfos";
        public const string Z_DBInfo = "DBInfo";
        public const string Z_DateTimeOld = "DateTimeOld";
        public const string Z_DateTimeNew = "DateTimeNew";
        public const string Z_DBErrorOld = "DBErrorOld";
        public const string Z_DBErrorNew = "DBErrorNew";
        public const string Z_FieldNames = "FieldNames";
        public const string Z_FieldNameOld = "FieldNameOld";
        public const string Z_FieldNameNew = "FieldNameNew";
        /// <summary>
        /// Lower-case "diff", unlike the CamelCase entries around it.
        /// </summary>
        public const string Z_diff = "diff";
        public const string Z_Items = "Items";
        public const string Z_Item = "Item";
        public const string Z_ItemName = "ItemName";
        public const string Z_ItemValues = "ItemValues";
        public const string Z_ItemValue = "ItemValue";
        public const string Z_ImpactSummary = "ImpactSummary";
        public const string Z_PlanChange = "PlanChange";
        public const string Z_Structure = "Structure";
        /// <summary>
        /// Z_CostOnly and Z_Invalid below have the same text as the CostOnly and Invalid members of
        /// ImpactSQLOutcome, so calling ToString on those members gives these strings.
        /// </summary>
        public const string Z_CostOnly = "CostOnly";
        public const string Z_HasCostToNoCost = "HasCostToNoCost";
        public const string Z_NoCostToHasCost = "NoCostToHasCost";
        public const string Z_Invalid = "Invalid";
        /// <summary>
        /// Z_Affected holds "AffectedAll" and Z_Analyzed holds "AnalyzedAll"; the "All" suffix is
        /// in the values only, not in the names.
        /// </summary>
        public const string Z_Affected = "AffectedAll";
        public const string Z_Analyzed = "AnalyzedAll";
        public const string Z_NoChange = "NoChange";
        /// <summary>
        /// This is the same text as AnalyzeImpReportConsts.All.
        /// </summary>
        public const string Z_All = "All";
        public const string Z_AffectedSQLStatus = "AffectedSQLStatus";
        public const string Z_SQLError = "SQLError";
        public const string Z_Script = "Script";
        public const string Z_Remark = "Remark";
        public const string Z_PreScript = "PreScript";
        public const string Z_PostScript = "PostScript";
        public const string Z_AskRevalidate = "AskRevalidate";
        public const string Z_Revalidate = "Revalidate";
        public const string Z_OriginalSQL = "OriginalSQL";
        public const string Z_Outlines = "Outlines";

        #endregion  From Oracle CRT

        /// <summary>
        /// The value is a single comma character.
        /// </summary>
        public const string Z_CommarSplitter = ",";

        public const string Z_itemNameDefault=""; //is an empty string

        #endregion

    }
}
