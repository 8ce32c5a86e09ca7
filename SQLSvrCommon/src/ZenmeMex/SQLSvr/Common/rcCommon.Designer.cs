// The strings and images of ZenmeMex.SQLSvr.Common that its files read as rcCommon.X (TSqlsvrCommon and
// others load the same resource by name). No copy of this class shipped; written from its callers.
namespace ZenmeMex.SQLSvr.Common {
    public class rcCommon {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal rcCommon() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.SQLSvr.Common.rcCommon", typeof(rcCommon).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Job Wizard Quest PARepository Select Hint.
        /// </summary>
        public static string AddJobWizardQuestPARepository_SelectHint {
            get { return ResourceManager.GetString("AddJobWizardQuestPARepository_SelectHint", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Complex SQL.
        /// </summary>
        public static string Complex_SQL {
            get { return ResourceManager.GetString("Complex_SQL", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Current Database.
        /// </summary>
        public static string CurrentDatabase {
            get { return ResourceManager.GetString("CurrentDatabase", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Current Schema.
        /// </summary>
        public static string CurrentSchema {
            get { return ResourceManager.GetString("CurrentSchema", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Databases.
        /// </summary>
        public static string Databases {
            get { return ResourceManager.GetString("Databases", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Default In DBSchema List.
        /// </summary>
        public static string DefaultInDBSchemaList {
            get { return ResourceManager.GetString("DefaultInDBSchemaList", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Guide For Temp Table.
        /// </summary>
        public static string GuideForTempTable {
            get { return ResourceManager.GetString("GuideForTempTable", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Inline Functions.
        /// </summary>
        public static string InlineFunctions {
            get { return ResourceManager.GetString("InlineFunctions", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Invalid SQL.
        /// </summary>
        public static string Invalid_SQL {
            get { return ResourceManager.GetString("Invalid_SQL", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to The key does not exist..
        /// </summary>
        public static string KeyNotExist {
            get { return ResourceManager.GetString("KeyNotExist", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Limited user.
        /// </summary>
        public static string LimitedUser {
            get { return ResourceManager.GetString("LimitedUser", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Link Execute All Record Text.
        /// </summary>
        public static string Link_Execute_AllRecord_Text {
            get { return ResourceManager.GetString("Link_Execute_AllRecord_Text", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Link Execute First Record Text.
        /// </summary>
        public static string Link_Execute_FirstRecord_Text {
            get { return ResourceManager.GetString("Link_Execute_FirstRecord_Text", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Link Get Plan Text.
        /// </summary>
        public static string Link_GetPlan_Text {
            get { return ResourceManager.GetString("Link_GetPlan_Text", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Link Virtual Execution Plan Text.
        /// </summary>
        public static string Link_VirtualExecutionPlan_Text {
            get { return ResourceManager.GetString("Link_VirtualExecutionPlan_Text", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Not connected.
        /// </summary>
        public static string NotConnect {
            get { return ResourceManager.GetString("NotConnect", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Object By Schema.
        /// </summary>
        public static string ObjectBySchema {
            get { return ResourceManager.GetString("ObjectBySchema", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Open Trace Files.
        /// </summary>
        public static string OpenTraceFiles {
            get { return ResourceManager.GetString("OpenTraceFiles", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to The path is not valid..
        /// </summary>
        public static string Options_InvalidPath {
            get { return ResourceManager.GetString("Options_InvalidPath", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_NULL_DFLT_ON OFF.
        /// </summary>
        public static string Para_Value_SetAnsiNullDfltOff {
            get { return ResourceManager.GetString("Para_Value_SetAnsiNullDfltOff", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_NULL_DFLT_ON ON.
        /// </summary>
        public static string Para_Value_SetAnsiNullDfltOn {
            get { return ResourceManager.GetString("Para_Value_SetAnsiNullDfltOn", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_NULLS OFF.
        /// </summary>
        public static string Para_Value_SetAnsiNullOff {
            get { return ResourceManager.GetString("Para_Value_SetAnsiNullOff", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_NULLS ON.
        /// </summary>
        public static string Para_Value_SetAnsiNullOn {
            get { return ResourceManager.GetString("Para_Value_SetAnsiNullOn", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_PADDING OFF.
        /// </summary>
        public static string Para_Value_SetAnsiPaddingOff {
            get { return ResourceManager.GetString("Para_Value_SetAnsiPaddingOff", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_PADDING ON.
        /// </summary>
        public static string Para_Value_SetAnsiPaddingOn {
            get { return ResourceManager.GetString("Para_Value_SetAnsiPaddingOn", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_WARNINGS OFF.
        /// </summary>
        public static string Para_Value_SetAnsiWarningsOff {
            get { return ResourceManager.GetString("Para_Value_SetAnsiWarningsOff", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET ANSI_WARNINGS ON.
        /// </summary>
        public static string Para_Value_SetAnsiWarningsOn {
            get { return ResourceManager.GetString("Para_Value_SetAnsiWarningsOn", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET CURSOR_CLOSE_ON_COMMIT OFF.
        /// </summary>
        public static string Para_Value_SetCursorCloseOnCommitOff {
            get { return ResourceManager.GetString("Para_Value_SetCursorCloseOnCommitOff", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET CURSOR_CLOSE_ON_COMMIT ON.
        /// </summary>
        public static string Para_Value_SetCursorCloseOnCommitOn {
            get { return ResourceManager.GetString("Para_Value_SetCursorCloseOnCommitOn", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET QUOTED_IDENTIFIER OFF.
        /// </summary>
        public static string Para_Value_SetQuotedIdentifierOff {
            get { return ResourceManager.GetString("Para_Value_SetQuotedIdentifierOff", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SET QUOTED_IDENTIFIER ON.
        /// </summary>
        public static string Para_Value_SetQuotedIdentifierOn {
            get { return ResourceManager.GetString("Para_Value_SetQuotedIdentifierOn", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Use database default.
        /// </summary>
        public static string Para_Value_UseDatabaseDefault {
            get { return ResourceManager.GetString("Para_Value_UseDatabaseDefault", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to {\rtf1\ansi Plan Control Rewrite No Act Execution Plan Msg}.
        /// </summary>
        public static string PlanControl_Rewrite_NoActExecutionPlanMsg_RTF {
            get { return ResourceManager.GetString("PlanControl_Rewrite_NoActExecutionPlanMsg_RTF", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to {\rtf1\ansi Plan Control Rewrite Other No SQLText Input Msg}.
        /// </summary>
        public static string PlanControl_Rewrite_Other_NoSQLTextInputMsg_RTF {
            get { return ResourceManager.GetString("PlanControl_Rewrite_Other_NoSQLTextInputMsg_RTF", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to {\rtf1\ansi Plan Control Rewrite SQLDetail No SQLText Input Msg}.
        /// </summary>
        public static string PlanControl_Rewrite_SQLDetail_NoSQLTextInputMsg_RTF {
            get { return ResourceManager.GetString("PlanControl_Rewrite_SQLDetail_NoSQLTextInputMsg_RTF", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Plan Information Caption.
        /// </summary>
        public static string PlanInformation_Caption {
            get { return ResourceManager.GetString("PlanInformation_Caption", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Plan Information Note Missing Index RTF.
        /// </summary>
        public static string PlanInformation_Note_MissingIndexRTF {
            get { return ResourceManager.GetString("PlanInformation_Note_MissingIndexRTF", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Plan Information Tooltip Missing Index.
        /// </summary>
        public static string PlanInformation_Tooltip_MissingIndex {
            get { return ResourceManager.GetString("PlanInformation_Tooltip_MissingIndex", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Plan Missing Index Script Info.
        /// </summary>
        public static string Plan_MissingIndex_ScriptInfo {
            get { return ResourceManager.GetString("Plan_MissingIndex_ScriptInfo", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Power user.
        /// </summary>
        public static string PowerUser {
            get { return ResourceManager.GetString("PowerUser", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Pref Comm Data Dir Select Folder To Find SQLFor Data Folder.
        /// </summary>
        public static string PrefCommDataDirSelectFolderToFindSQLForDataFolder {
            get { return ResourceManager.GetString("PrefCommDataDirSelectFolderToFindSQLForDataFolder", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Pref Comm Data Dir Select Folder To Optimize For Data Folder.
        /// </summary>
        public static string PrefCommDataDirSelectFolderToOptimizeForDataFolder {
            get { return ResourceManager.GetString("PrefCommDataDirSelectFolderToOptimizeForDataFolder", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Pref Comm Data Dir Select Folder To Optimize Indexes For Data Folder.
        /// </summary>
        public static string PrefCommDataDirSelectFolderToOptimizeIndexesForDataFolder {
            get { return ResourceManager.GetString("PrefCommDataDirSelectFolderToOptimizeIndexesForDataFolder", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Pref Comm Data Dir Select Folder To Plan Guides For Data Folder.
        /// </summary>
        public static string PrefCommDataDirSelectFolderToPlanGuidesForDataFolder {
            get { return ResourceManager.GetString("PrefCommDataDirSelectFolderToPlanGuidesForDataFolder", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Pref Comm Data Dir Select Folder To Scan For Data Folder.
        /// </summary>
        public static string PrefCommDataDirSelectFolderToScanForDataFolder {
            get { return ResourceManager.GetString("PrefCommDataDirSelectFolderToScanForDataFolder", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to The folder does not exist. Create it?.
        /// </summary>
        public static string PrefDataDirConfirmToCreateFolder {
            get { return ResourceManager.GetString("PrefDataDirConfirmToCreateFolder", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Problematic SQL.
        /// </summary>
        public static string Problematic__SQL {
            get { return ResourceManager.GetString("Problematic__SQL", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Procedures.
        /// </summary>
        public static string Procedures {
            get { return ResourceManager.GetString("Procedures", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SQL Azure user.
        /// </summary>
        public static string SQLAzureUser {
            get { return ResourceManager.GetString("SQLAzureUser", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Scalar Functions.
        /// </summary>
        public static string ScalarFunctions {
            get { return ResourceManager.GetString("ScalarFunctions", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to  WITH (SORT_IN_TEMPDB = ON).
        /// </summary>
        public static string Schema_RebuildIndex_WithOption {
            get { return ResourceManager.GetString("Schema_RebuildIndex_WithOption", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Select Connection Desc Database.
        /// </summary>
        public static string SelectConnectionDesc_Database {
            get { return ResourceManager.GetString("SelectConnectionDesc_Database", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Select Connection Window Connection Status.
        /// </summary>
        public static string SelectConnectionWindowConnectionStatus {
            get { return ResourceManager.GetString("SelectConnectionWindowConnectionStatus", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Enter the password to connect..
        /// </summary>
        public static string SelectWindowEnterPasswordToConnect {
            get { return ResourceManager.GetString("SelectWindowEnterPasswordToConnect", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to SQL Server Authentication.
        /// </summary>
        public static string SelectWindowSQLServerAuthentication {
            get { return ResourceManager.GetString("SelectWindowSQLServerAuthentication", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Windows Authentication.
        /// </summary>
        public static string SelectWindowWindowsAuthentication {
            get { return ResourceManager.GetString("SelectWindowWindowsAuthentication", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Server Broswer Abort Button Text.
        /// </summary>
        public static string ServerBroswerAbortButtonText {
            get { return ResourceManager.GetString("ServerBroswerAbortButtonText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Server Broswer Refresh Button Text.
        /// </summary>
        public static string ServerBroswerRefreshButtonText {
            get { return ResourceManager.GetString("ServerBroswerRefreshButtonText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Server Browser Complete Status.
        /// </summary>
        public static string ServerBrowserCompleteStatus {
            get { return ResourceManager.GetString("ServerBrowserCompleteStatus", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Domain: .
        /// </summary>
        public static string ServerBrowserDomainNameFilterText {
            get { return ResourceManager.GetString("ServerBrowserDomainNameFilterText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to  to .
        /// </summary>
        public static string ServerBrowserFromIpToIp {
            get { return ResourceManager.GetString("ServerBrowserFromIpToIp", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to IP address: .
        /// </summary>
        public static string ServerBrowserIPAddressFilterText {
            get { return ResourceManager.GetString("ServerBrowserIPAddressFilterText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Server Browser No Filter Text.
        /// </summary>
        public static string ServerBrowserNoFilterText {
            get { return ResourceManager.GetString("ServerBrowserNoFilterText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Servers found: .
        /// </summary>
        public static string ServerBrowserRowCountLableText {
            get { return ResourceManager.GetString("ServerBrowserRowCountLableText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Server Browser Searching Status.
        /// </summary>
        public static string ServerBrowserSearchingStatus {
            get { return ResourceManager.GetString("ServerBrowserSearchingStatus", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Simple SQL.
        /// </summary>
        public static string Simple_SQL {
            get { return ResourceManager.GetString("Simple_SQL", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Select source code files.
        /// </summary>
        public static string TCommonAddJobSourceCodebyFileTitle {
            get { return ResourceManager.GetString("TCommonAddJobSourceCodebyFileTitle", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tab Page Virtual Plan Text.
        /// </summary>
        public static string TabPageVirtualPlanText {
            get { return ResourceManager.GetString("TabPageVirtualPlanText", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Table Functions.
        /// </summary>
        public static string TableFunctions {
            get { return ResourceManager.GetString("TableFunctions", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Triggers.
        /// </summary>
        public static string Triggers {
            get { return ResourceManager.GetString("Triggers", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tun Lab Connection Is Envalid.
        /// </summary>
        public static string TunLabConnectionIsEnvalid {
            get { return ResourceManager.GetString("TunLabConnectionIsEnvalid", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to {0} ({1}).
        /// </summary>
        public static string TunLabNameFormat {
            get { return ResourceManager.GetString("TunLabNameFormat", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tun Lab Name Is Envalid.
        /// </summary>
        public static string TunLabNameIsEnvalid {
            get { return ResourceManager.GetString("TunLabNameIsEnvalid", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tun Lab Name Is Exists.
        /// </summary>
        public static string TunLabNameIsExists {
            get { return ResourceManager.GetString("TunLabNameIsExists", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Views.
        /// </summary>
        public static string Views {
            get { return ResourceManager.GetString("Views", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Z UIANot Support2k.
        /// </summary>
        public static string Z_UIANotSupport2k {
            get { return ResourceManager.GetString("Z_UIANotSupport2k", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to Z UIANot Support SQLAzure.
        /// </summary>
        public static string Z_UIANotSupportSQLAzure {
            get { return ResourceManager.GetString("Z_UIANotSupportSQLAzure", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to btn Update Virtual Execution Plan Text.
        /// </summary>
        public static string btnUpdateVirtualExecutionPlanText {
            get { return ResourceManager.GetString("btnUpdateVirtualExecutionPlanText", resourceCulture); }
        }
        public static System.Drawing.Bitmap qso_index {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("qso_index", resourceCulture); }
        }
        public static System.Drawing.Bitmap qso_warning_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("qso_warning_16", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to qsoss No SQLText Input Msg.
        /// </summary>
        public static string qsoss_NoSQLTextInputMsg {
            get { return ResourceManager.GetString("qsoss_NoSQLTextInputMsg", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to qsoss No SQLText Input Msg Plan Control.
        /// </summary>
        public static string qsoss_NoSQLTextInputMsg_PlanControl {
            get { return ResourceManager.GetString("qsoss_NoSQLTextInputMsg_PlanControl", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to qsoss No Virtual Plan Msg.
        /// </summary>
        public static string qsoss_NoVirtualPlanMsg {
            get { return ResourceManager.GetString("qsoss_NoVirtualPlanMsg", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to &lt;Items&gt;&lt;Item&gt;&lt;ItemName&gt;CPU&lt;/ItemName&gt;&lt;ItemValue&gt;CPU&lt;/ItemValue&gt;&lt;/Item&gt;&lt;Item&gt;&lt;ItemName&gt;Duration&lt;/ItemName&gt;&lt;ItemValue&gt;Duration&lt;/ItemValue&gt;&lt;/Item&gt;&lt;Item&gt;&lt;ItemName&gt;Logical IO&lt;/ItemName&gt;&lt;ItemValue&gt;LogicalIO&lt;/ItemValue&gt;&lt;/Item&gt;&lt;Item&gt;&lt;ItemName&gt;Physical IO&lt;/ItemName&gt;&lt;ItemValue&gt;PhysicalIO&lt;/ItemValue&gt;&lt;/Item&gt;&lt;Item&gt;&lt;ItemName&gt;Executions&lt;/ItemName&gt;&lt;ItemValue&gt;Executions&lt;/ItemValue&gt;&lt;/Item&gt;&lt;/Items&gt;.
        /// </summary>
        public static string recordstat {
            get { return ResourceManager.GetString("recordstat", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string strAll {
            get { return ResourceManager.GetString("strAll", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to str Create Temp Table Successful.
        /// </summary>
        public static string strCreateTempTableSuccessful {
            get { return ResourceManager.GetString("strCreateTempTableSuccessful", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to str Fail Request.
        /// </summary>
        public static string strFailRequest {
            get { return ResourceManager.GetString("strFailRequest", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to str Fail Request Error.
        /// </summary>
        public static string strFailRequestError {
            get { return ResourceManager.GetString("strFailRequestError", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to str Open Script.
        /// </summary>
        public static string strOpenScript {
            get { return ResourceManager.GetString("strOpenScript", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to str Schema.
        /// </summary>
        public static string strSchema {
            get { return ResourceManager.GetString("strSchema", resourceCulture); }
        }
        /// <summary>
        ///   Looks up a localized string similar to str User.
        /// </summary>
        public static string strUser {
            get { return ResourceManager.GetString("strUser", resourceCulture); }
        }
    }
}
