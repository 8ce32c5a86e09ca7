namespace ZenmeMex.Common {
    /// <summary>
    ///   Provides access to the default message data through strongly-typed resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class rcCommon {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rcCommon() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenmeMex.Common.rcCommon", typeof(rcCommon).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _0Dest1Source23 {
            get {
                return ResourceManager.GetString("_0Dest1Source23", resourceCulture);
            }
        }
        
        public static string AComparer {
            get {
                return ResourceManager.GetString("AComparer", resourceCulture);
            }
        }
        
        public static string AControl {
            get {
                return ResourceManager.GetString("AControl", resourceCulture);
            }
        }
        
        public static string AControlIsNull {
            get {
                return ResourceManager.GetString("AControlIsNull", resourceCulture);
            }
        }
        
        public static string AKey {
            get {
                return ResourceManager.GetString("AKey", resourceCulture);
            }
        }
        
        public static string AKeyAndAMemberNameAreNotASameLength {
            get {
                return ResourceManager.GetString("AKeyAndAMemberNameAreNotASameLength", resourceCulture);
            }
        }
        
        public static string AKeyIsEmpty {
            get {
                return ResourceManager.GetString("AKeyIsEmpty", resourceCulture);
            }
        }
        
        public static string AKeyIsNull {
            get {
                return ResourceManager.GetString("AKeyIsNull", resourceCulture);
            }
        }
        
        public static string AllJobs {
            get {
                return ResourceManager.GetString("AllJobs", resourceCulture);
            }
        }
        
        public static string AllSQL {
            get {
                return ResourceManager.GetString("AllSQL", resourceCulture);
            }
        }
        
        public static string AMemberName {
            get {
                return ResourceManager.GetString("AMemberName", resourceCulture);
            }
        }
        
        public static string AMemberNameIsEmpty {
            get {
                return ResourceManager.GetString("AMemberNameIsEmpty", resourceCulture);
            }
        }
        
        public static string AMemberNameIsNull {
            get {
                return ResourceManager.GetString("AMemberNameIsNull", resourceCulture);
            }
        }
        
        public static string AssemblyInformation {
            get {
                return ResourceManager.GetString("AssemblyInformation", resourceCulture);
            }
        }
        
        public static string ATextStartPosPlusATextLengthIndicatesAPositionNotWithinThisInstanceOrLengthIsEqualToZero {
            get {
                return ResourceManager.GetString("ATextStartPosPlusATextLengthIndicatesAPositionNotWithinThisInstanceOrLengthIsEqualToZ" +
                        "ero", resourceCulture);
            }
        }
        
        public static string BindVariable_BindVar {
            get {
                return ResourceManager.GetString("BindVariable_BindVar", resourceCulture);
            }
        }
        
        public static string BindVariable_NoBindVar {
            get {
                return ResourceManager.GetString("BindVariable_NoBindVar", resourceCulture);
            }
        }
        
        public static string BindVariable_YourSQLStatementDoesNotContainAnyBindVariables {
            get {
                return ResourceManager.GetString("BindVariable_YourSQLStatementDoesNotContainAnyBindVariables", resourceCulture);
            }
        }
        
        public static string BindVarTypeDeny {
            get {
                return ResourceManager.GetString("BindVarTypeDeny", resourceCulture);
            }
        }
        
        public static string BreadCrumbItemSeparator {
            get {
                return ResourceManager.GetString("BreadCrumbItemSeparator", resourceCulture);
            }
        }
        
        public static string ButtonBorderColorDidnotSupportTransparent {
            get {
                return ResourceManager.GetString("ButtonBorderColorDidnotSupportTransparent", resourceCulture);
            }
        }
        
        public static string CallThisFunctionBeforeCallingBeginChangeCurrentItem {
            get {
                return ResourceManager.GetString("CallThisFunctionBeforeCallingBeginChangeCurrentItem", resourceCulture);
            }
        }
        
        public static string CallThisFunctionBeforeCallingBeginUpdatingData {
            get {
                return ResourceManager.GetString("CallThisFunctionBeforeCallingBeginUpdatingData", resourceCulture);
            }
        }
        
        public static string CannotWriteTheDirectoryPleaseChangeOtherPath {
            get {
                return ResourceManager.GetString("CannotWriteTheDirectoryPleaseChangeOtherPath", resourceCulture);
            }
        }
        
        public static string ChineseSimplified {
            get {
                return ResourceManager.GetString("ChineseSimplified", resourceCulture);
            }
        }
        
        public static string ChineseSimplified_ZhCN {
            get {
                return ResourceManager.GetString("ChineseSimplified_ZhCN", resourceCulture);
            }
        }
        
        public static string Class {
            get {
                return ResourceManager.GetString("Class", resourceCulture);
            }
        }
        
        public static string ClearSorting {
            get {
                return ResourceManager.GetString("ClearSorting", resourceCulture);
            }
        }
        
        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }
        
        public static string ComparisonIsNull {
            get {
                return ResourceManager.GetString("ComparisonIsNull", resourceCulture);
            }
        }
        
        public static string ConnectingTo0 {
            get {
                return ResourceManager.GetString("ConnectingTo0", resourceCulture);
            }
        }
        
        public static string ConnectingTo0Error {
            get {
                return ResourceManager.GetString("ConnectingTo0Error", resourceCulture);
            }
        }
        
        public static string ConnectingTo0PleaseWait {
            get {
                return ResourceManager.GetString("ConnectingTo0PleaseWait", resourceCulture);
            }
        }
        
        public static string ConnectionInformation {
            get {
                return ResourceManager.GetString("ConnectionInformation", resourceCulture);
            }
        }
        
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string DatabasePatchInformation {
            get {
                return ResourceManager.GetString("DatabasePatchInformation", resourceCulture);
            }
        }
        
        public static string DATE {
            get {
                return ResourceManager.GetString("DATE", resourceCulture);
            }
        }
        
        public static string DBMSXPlanNotAvailable {
            get {
                return ResourceManager.GetString("DBMSXPlanNotAvailable", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string DefineNewSQLCollection {
            get {
                return ResourceManager.GetString("DefineNewSQLCollection", resourceCulture);
            }
        }
        
        public static string EditorPopUpMenuException {
            get {
                return ResourceManager.GetString("EditorPopUpMenuException", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string EmbeddedResource0NotFound {
            get {
                return ResourceManager.GetString("EmbeddedResource0NotFound", resourceCulture);
            }
        }
        
        public static string EnglishUnitedStates {
            get {
                return ResourceManager.GetString("EnglishUnitedStates", resourceCulture);
            }
        }
        
        public static string EnterTheFollowingBeforeSendingToSupportOrSaving {
            get {
                return ResourceManager.GetString("EnterTheFollowingBeforeSendingToSupportOrSaving", resourceCulture);
            }
        }
        
        public static string EnvironmentVariables {
            get {
                return ResourceManager.GetString("EnvironmentVariables", resourceCulture);
            }
        }
        
        public static string ErrMsg_Engine {
            get {
                return ResourceManager.GetString("ErrMsg_Engine", resourceCulture);
            }
        }
        
        public static string ErrorAtGrdViewConnection_RowCellStyleTheCachRowHandleMustIsCurrentRowHandle {
            get {
                return ResourceManager.GetString("ErrorAtGrdViewConnection_RowCellStyleTheCachRowHandleMustIsCurrentRowHandle", resourceCulture);
            }
        }
        
        public static string ErrorHappensAt {
            get {
                return ResourceManager.GetString("ErrorHappensAt", resourceCulture);
            }
        }
        
        public static string ErrorHappensWhenDisplayingPage {
            get {
                return ResourceManager.GetString("ErrorHappensWhenDisplayingPage", resourceCulture);
            }
        }
        
        public static string ErrorHappensWhenLoadingXMLFromString {
            get {
                return ResourceManager.GetString("ErrorHappensWhenLoadingXMLFromString", resourceCulture);
            }
        }
        
        public static string ErrorOccurredLoadingEmbeddedFontError0 {
            get {
                return ResourceManager.GetString("ErrorOccurredLoadingEmbeddedFontError0", resourceCulture);
            }
        }
        
        public static string ErrorOccursDuringBrowsingDataFromDatabase {
            get {
                return ResourceManager.GetString("ErrorOccursDuringBrowsingDataFromDatabase", resourceCulture);
            }
        }
        
        public static string ExceptionHappensAt {
            get {
                return ResourceManager.GetString("ExceptionHappensAt", resourceCulture);
            }
        }
        
        public static string ExceptionHappensAtClass0Method1Module2Message3 {
            get {
                return ResourceManager.GetString("ExceptionHappensAtClass0Method1Module2Message3", resourceCulture);
            }
        }
        
        public static string ExplainPlan_ViewPlanComparison_Caption_Off {
            get {
                return ResourceManager.GetString("ExplainPlan_ViewPlanComparison_Caption_Off", resourceCulture);
            }
        }
        
        public static string ExplainPlan_ViewPlanComparison_Caption_On {
            get {
                return ResourceManager.GetString("ExplainPlan_ViewPlanComparison_Caption_On", resourceCulture);
            }
        }
        
        public static string ExplainPlan_ViewPlanComparison_Hint_Off {
            get {
                return ResourceManager.GetString("ExplainPlan_ViewPlanComparison_Hint_Off", resourceCulture);
            }
        }
        
        public static string ExplainPlan_ViewPlanComparison_Hint_On {
            get {
                return ResourceManager.GetString("ExplainPlan_ViewPlanComparison_Hint_On", resourceCulture);
            }
        }
        
        public static string ExplainPlaXMLException {
            get {
                return ResourceManager.GetString("ExplainPlaXMLException", resourceCulture);
            }
        }
        
        public static string Font0NotInstalledOnSystem {
            get {
                return ResourceManager.GetString("Font0NotInstalledOnSystem", resourceCulture);
            }
        }
        
        public static string FontFile0NotFound {
            get {
                return ResourceManager.GetString("FontFile0NotFound", resourceCulture);
            }
        }
        
        public static string FrameworkWarningText_ForDB2zOS {
            get {
                return ResourceManager.GetString("FrameworkWarningText_ForDB2zOS", resourceCulture);
            }
        }
        
        public static string FrameworkWarningText_ForSQLSvr {
            get {
                return ResourceManager.GetString("FrameworkWarningText_ForSQLSvr", resourceCulture);
            }
        }
        
        public static string FrameworkWarningTitle_ForSQLSvr {
            get {
                return ResourceManager.GetString("FrameworkWarningTitle_ForSQLSvr", resourceCulture);
            }
        }
        
        public static string GetExplanPlanXMLDirectoryException {
            get {
                return ResourceManager.GetString("GetExplanPlanXMLDirectoryException", resourceCulture);
            }
        }
        
        public static string Google {
            get {
                return ResourceManager.GetString("Google", resourceCulture);
            }
        }
        
        public static string HandleMenuSearch {
            get {
                return ResourceManager.GetString("HandleMenuSearch", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string HelpExecuterException {
            get {
                return ResourceManager.GetString("HelpExecuterException", resourceCulture);
            }
        }
        
        public static string InformationIsMissingInTheSupportBundle {
            get {
                return ResourceManager.GetString("InformationIsMissingInTheSupportBundle", resourceCulture);
            }
        }
        
        public static string InitializeGraphicPathExcption {
            get {
                return ResourceManager.GetString("InitializeGraphicPathExcption", resourceCulture);
            }
        }
        
        public static string InvalidCharactersError_Paste {
            get {
                return ResourceManager.GetString("InvalidCharactersError_Paste", resourceCulture);
            }
        }
        
        public static string InvalidValue {
            get {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }
        
        public static string JapaneseJapan {
            get {
                return ResourceManager.GetString("JapaneseJapan", resourceCulture);
            }
        }
        
        public static string KnowledgeXpert {
            get {
                return ResourceManager.GetString("KnowledgeXpert", resourceCulture);
            }
        }
        
        public static string KoreanKorea {
            get {
                return ResourceManager.GetString("KoreanKorea", resourceCulture);
            }
        }
        
        public static string LicenseInfo_QSO {
            get {
                return ResourceManager.GetString("LicenseInfo_QSO", resourceCulture);
            }
        }
        
        public static string LicenseInfo_QSS {
            get {
                return ResourceManager.GetString("LicenseInfo_QSS", resourceCulture);
            }
        }
        
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        public static string MessageToDisp {
            get {
                return ResourceManager.GetString("MessageToDisp", resourceCulture);
            }
        }
        
        public static string Method {
            get {
                return ResourceManager.GetString("Method", resourceCulture);
            }
        }
        
        public static string Module {
            get {
                return ResourceManager.GetString("Module", resourceCulture);
            }
        }
        
        public static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        public static string NULL {
            get {
                return ResourceManager.GetString("NULL", resourceCulture);
            }
        }
        
        public static string OpenASavedSession {
            get {
                return ResourceManager.GetString("OpenASavedSession", resourceCulture);
            }
        }
        
        public static string OriginalXMLError {
            get {
                return ResourceManager.GetString("OriginalXMLError", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string PlanControl_HelpDefault {
            get {
                return ResourceManager.GetString("PlanControl_HelpDefault", resourceCulture);
            }
        }
        
        public static string PlanControl_HelpOnOperation {
            get {
                return ResourceManager.GetString("PlanControl_HelpOnOperation", resourceCulture);
            }
        }
        
        public static string PlanControl_Link_Execute_Text {
            get {
                return ResourceManager.GetString("PlanControl_Link_Execute_Text", resourceCulture);
            }
        }
        
        public static string PlanControl_Link_ExplainPlan_Text {
            get {
                return ResourceManager.GetString("PlanControl_Link_ExplainPlan_Text", resourceCulture);
            }
        }
        
        public static string PlanControl_Link_SGAPlan_Text {
            get {
                return ResourceManager.GetString("PlanControl_Link_SGAPlan_Text", resourceCulture);
            }
        }
        
        public static string PlanControl_Link_TestRunSQL_Text {
            get {
                return ResourceManager.GetString("PlanControl_Link_TestRunSQL_Text", resourceCulture);
            }
        }
        
        public static string PlanControl_Link_VirtualExplainPlan_Text {
            get {
                return ResourceManager.GetString("PlanControl_Link_VirtualExplainPlan_Text", resourceCulture);
            }
        }
        
        public static string PlanControl_Notes_PlanInformation {
            get {
                return ResourceManager.GetString("PlanControl_Notes_PlanInformation", resourceCulture);
            }
        }
        
        public static string PlanExplorer_Link_AutoAnalyze_Text {
            get {
                return ResourceManager.GetString("PlanExplorer_Link_AutoAnalyze_Text", resourceCulture);
            }
        }
        
        public static string PleaseImplementCodeForCommonGetApplicationPathFromRegeditFunctionForDatabaseType {
            get {
                return ResourceManager.GetString("PleaseImplementCodeForCommonGetApplicationPathFromRegeditFunctionForDatabaseType", resourceCulture);
            }
        }
        
        public static string PM_Analyzer {
            get {
                return ResourceManager.GetString("PM_Analyzer", resourceCulture);
            }
        }
        
        public static string PM_BatchOptimizer {
            get {
                return ResourceManager.GetString("PM_BatchOptimizer", resourceCulture);
            }
        }
        
        public static string PM_FindSQL {
            get {
                return ResourceManager.GetString("PM_FindSQL", resourceCulture);
            }
        }
        
        public static string PM_GlobalIndexing {
            get {
                return ResourceManager.GetString("PM_GlobalIndexing", resourceCulture);
            }
        }
        
        public static string PM_Inspector {
            get {
                return ResourceManager.GetString("PM_Inspector", resourceCulture);
            }
        }
        
        public static string PM_ManagePlanGuides {
            get {
                return ResourceManager.GetString("PM_ManagePlanGuides", resourceCulture);
            }
        }
        
        public static string PM_ManagePlans {
            get {
                return ResourceManager.GetString("PM_ManagePlans", resourceCulture);
            }
        }
        
        public static string PM_Scanner {
            get {
                return ResourceManager.GetString("PM_Scanner", resourceCulture);
            }
        }
        
        public static string PM_SingleOptimizer {
            get {
                return ResourceManager.GetString("PM_SingleOptimizer", resourceCulture);
            }
        }
        
        public static string PM_SQLab {
            get {
                return ResourceManager.GetString("PM_SQLab", resourceCulture);
            }
        }
        
        public static string PM_UIA {
            get {
                return ResourceManager.GetString("PM_UIA", resourceCulture);
            }
        }
        
        public static string PM_Unknown {
            get {
                return ResourceManager.GetString("PM_Unknown", resourceCulture);
            }
        }
        
        public static string PM_UserInput {
            get {
                return ResourceManager.GetString("PM_UserInput", resourceCulture);
            }
        }
        
        public static string ProblemDescription {
            get {
                return ResourceManager.GetString("ProblemDescription", resourceCulture);
            }
        }
        
        public static string ProblemDetails {
            get {
                return ResourceManager.GetString("ProblemDetails", resourceCulture);
            }
        }
        
        public static string PRODUCT_Improvement_Program {
            get {
                return ResourceManager.GetString("PRODUCT_Improvement_Program", resourceCulture);
            }
        }
        
        public static string RenameOptimizationSession {
            get {
                return ResourceManager.GetString("RenameOptimizationSession", resourceCulture);
            }
        }
        
        public static string RequestedEmbeddedFont0NotLoaded {
            get {
                return ResourceManager.GetString("RequestedEmbeddedFont0NotLoaded", resourceCulture);
            }
        }
        
        public static string RequestedFont0NotFoundInPrivateFontCollection {
            get {
                return ResourceManager.GetString("RequestedFont0NotFoundInPrivateFontCollection", resourceCulture);
            }
        }
        
        public static string RestoreFormLayoutException {
            get {
                return ResourceManager.GetString("RestoreFormLayoutException", resourceCulture);
            }
        }
        
        public static string SaveException {
            get {
                return ResourceManager.GetString("SaveException", resourceCulture);
            }
        }
        
        public static string SaveOptimizationSession {
            get {
                return ResourceManager.GetString("SaveOptimizationSession", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string Search_Blogs {
            get {
                return ResourceManager.GetString("Search_Blogs", resourceCulture);
            }
        }
        
        public static string Search_Comments {
            get {
                return ResourceManager.GetString("Search_Comments", resourceCulture);
            }
        }
        
        public static string Search_Content {
            get {
                return ResourceManager.GetString("Search_Content", resourceCulture);
            }
        }
        
        public static string Search_Forums {
            get {
                return ResourceManager.GetString("Search_Forums", resourceCulture);
            }
        }
        
        public static string Search_Groups {
            get {
                return ResourceManager.GetString("Search_Groups", resourceCulture);
            }
        }
        
        public static string Search_Help {
            get {
                return ResourceManager.GetString("Search_Help", resourceCulture);
            }
        }
        
        public static string Search_HelpDocumentation {
            get {
                return ResourceManager.GetString("Search_HelpDocumentation", resourceCulture);
            }
        }
        
        public static string Search_Ideas {
            get {
                return ResourceManager.GetString("Search_Ideas", resourceCulture);
            }
        }
        
        public static string Search_KnowledgeBase {
            get {
                return ResourceManager.GetString("Search_KnowledgeBase", resourceCulture);
            }
        }
        
        public static string Search_Media {
            get {
                return ResourceManager.GetString("Search_Media", resourceCulture);
            }
        }
        
        public static string Search_SearchWeb {
            get {
                return ResourceManager.GetString("Search_SearchWeb", resourceCulture);
            }
        }
        
        public static string Search_Statuses {
            get {
                return ResourceManager.GetString("Search_Statuses", resourceCulture);
            }
        }
        
        public static string Search_ToadWorld {
            get {
                return ResourceManager.GetString("Search_ToadWorld", resourceCulture);
            }
        }
        
        public static string Search_Topics {
            get {
                return ResourceManager.GetString("Search_Topics", resourceCulture);
            }
        }
        
        public static string Search_Users {
            get {
                return ResourceManager.GetString("Search_Users", resourceCulture);
            }
        }
        
        public static string Search_Wikis {
            get {
                return ResourceManager.GetString("Search_Wikis", resourceCulture);
            }
        }
        
        public static string Selectagrouptoproceed {
            get {
                return ResourceManager.GetString("Selectagrouptoproceed", resourceCulture);
            }
        }
        
        public static string Selectajobtoproceed {
            get {
                return ResourceManager.GetString("Selectajobtoproceed", resourceCulture);
            }
        }
        
        public static string Selectascenariotoexecute {
            get {
                return ResourceManager.GetString("Selectascenariotoexecute", resourceCulture);
            }
        }
        
        public static string Selectascenariotoproceed {
            get {
                return ResourceManager.GetString("Selectascenariotoproceed", resourceCulture);
            }
        }
        
        public static string Selectascenariotoregistertranslation {
            get {
                return ResourceManager.GetString("Selectascenariotoregistertranslation", resourceCulture);
            }
        }
        
        public static string SelectaSQLtoproceed {
            get {
                return ResourceManager.GetString("SelectaSQLtoproceed", resourceCulture);
            }
        }
        
        public static string Selectonlyonegrouptoproceed {
            get {
                return ResourceManager.GetString("Selectonlyonegrouptoproceed", resourceCulture);
            }
        }
        
        public static string Selectonlyonejobtoproceed {
            get {
                return ResourceManager.GetString("Selectonlyonejobtoproceed", resourceCulture);
            }
        }
        
        public static string Selectonlyonescenariotoexecute {
            get {
                return ResourceManager.GetString("Selectonlyonescenariotoexecute", resourceCulture);
            }
        }
        
        public static string Selectonlyonescenariotoproceed {
            get {
                return ResourceManager.GetString("Selectonlyonescenariotoproceed", resourceCulture);
            }
        }
        
        public static string SelectonlyoneSQLtoproceed {
            get {
                return ResourceManager.GetString("SelectonlyoneSQLtoproceed", resourceCulture);
            }
        }
        
        public static string SendToBatchOptimizeSQL {
            get {
                return ResourceManager.GetString("SendToBatchOptimizeSQL", resourceCulture);
            }
        }
        
        public static string SendToOptimizeSQLByPlanControl {
            get {
                return ResourceManager.GetString("SendToOptimizeSQLByPlanControl", resourceCulture);
            }
        }
        
        public static string SendToOptimizeSQLBySQLRewrite {
            get {
                return ResourceManager.GetString("SendToOptimizeSQLBySQLRewrite", resourceCulture);
            }
        }
        
        public static string SessionName {
            get {
                return ResourceManager.GetString("SessionName", resourceCulture);
            }
        }
        
        public static string SetEmbeddedFontIsNotFinishedSinceItIsnTBeingUsedCurrentlyFinishLogicToUse {
            get {
                return ResourceManager.GetString("SetEmbeddedFontIsNotFinishedSinceItIsnTBeingUsedCurrentlyFinishLogicToUse", resourceCulture);
            }
        }
        
        public static string SourceLocationHasNotBeenSet {
            get {
                return ResourceManager.GetString("SourceLocationHasNotBeenSet", resourceCulture);
            }
        }
        
        public static string SQL {
            get {
                return ResourceManager.GetString("SQL", resourceCulture);
            }
        }
        
        public static string SQLOptimizerCommunity {
            get {
                return ResourceManager.GetString("SQLOptimizerCommunity", resourceCulture);
            }
        }
        
        public static string StarLine {
            get {
                return ResourceManager.GetString("StarLine", resourceCulture);
            }
        }
        
        public static string SupportBundle_CLOSELine1 {
            get {
                return ResourceManager.GetString("SupportBundle_CLOSELine1", resourceCulture);
            }
        }
        
        public static string SupportBundle_CLOSELine2 {
            get {
                return ResourceManager.GetString("SupportBundle_CLOSELine2", resourceCulture);
            }
        }
        
        public static string SupportBundle_Line0 {
            get {
                return ResourceManager.GetString("SupportBundle_Line0", resourceCulture);
            }
        }
        
        public static string SupportBundle_OPENLine1 {
            get {
                return ResourceManager.GetString("SupportBundle_OPENLine1", resourceCulture);
            }
        }
        
        public static string SupportBundle_OPENLine2 {
            get {
                return ResourceManager.GetString("SupportBundle_OPENLine2", resourceCulture);
            }
        }
        
        public static string SupportBundle_OPENLine3 {
            get {
                return ResourceManager.GetString("SupportBundle_OPENLine3", resourceCulture);
            }
        }
        
        public static string SystemInformation {
            get {
                return ResourceManager.GetString("SystemInformation", resourceCulture);
            }
        }
        
        public static string TheAStartIndexValueIsLessThanZeroOrIsGreaterThanOrEqualToTheNumberOfControlsInTheCollection {
            get {
                return ResourceManager.GetString("TheAStartIndexValueIsLessThanZeroOrIsGreaterThanOrEqualToTheNumberOfControlsInTheColl" +
                        "ection", resourceCulture);
            }
        }
        
        public static string TheATextStartPosValueIsLessThanZeroOrIsGreaterThanOrEqualToTheNumberOfControlsInTheCollection {
            get {
                return ResourceManager.GetString("TheATextStartPosValueIsLessThanZeroOrIsGreaterThanOrEqualToTheNumberOfControlsInTheColl" +
                        "ection", resourceCulture);
            }
        }
        
        public static string ThereAreNoColumnsInTheSelectPullDownList {
            get {
                return ResourceManager.GetString("ThereAreNoColumnsInTheSelectPullDownList", resourceCulture);
            }
        }
        
        public static string ThereAreNoColumnsInTheSELECTPullDownListOrTheFromPullDownList {
            get {
                return ResourceManager.GetString("ThereAreNoColumnsInTheSELECTPullDownListOrTheFromPullDownList", resourceCulture);
            }
        }
        
        public static string ToadWorld {
            get {
                return ResourceManager.GetString("ToadWorld", resourceCulture);
            }
        }
        
        public static string Toolbar_HideCaptionMenuItem {
            get {
                return ResourceManager.GetString("Toolbar_HideCaptionMenuItem", resourceCulture);
            }
        }
        
        public static string Toolbar_HideCaptionMenuItem_Hint {
            get {
                return ResourceManager.GetString("Toolbar_HideCaptionMenuItem_Hint", resourceCulture);
            }
        }
        
        public static string Toolbar_ShowCaptionMenuItem {
            get {
                return ResourceManager.GetString("Toolbar_ShowCaptionMenuItem", resourceCulture);
            }
        }
        
        public static string Toolbar_ShowCaptionMenuItem_Hint {
            get {
                return ResourceManager.GetString("Toolbar_ShowCaptionMenuItem_Hint", resourceCulture);
            }
        }
        
        public static string TopicStringToTopicIdException {
            get {
                return ResourceManager.GetString("TopicStringToTopicIdException", resourceCulture);
            }
        }
        
        public static string TypeAndValueAreNotMatched {
            get {
                return ResourceManager.GetString("TypeAndValueAreNotMatched", resourceCulture);
            }
        }
        
        public static string UcBreadCrumbFItems_CollectionChangedFunctionDidnotHandleTheRefreshActionForAElement {
            get {
                return ResourceManager.GetString("UcBreadCrumbFItems_CollectionChangedFunctionDidnotHandleTheRefreshActionForAElement", resourceCulture);
            }
        }
        
        public static string UnableToLoadGDIFontIntoControl1ForRequestedFont0 {
            get {
                return ResourceManager.GetString("UnableToLoadGDIFontIntoControl1ForRequestedFont0", resourceCulture);
            }
        }
        
        public static string UnableToSendRequestToQuestSQLOptimizer {
            get {
                return ResourceManager.GetString("UnableToSendRequestToQuestSQLOptimizer", resourceCulture);
            }
        }
        
        public static string UnknowError {
            get {
                return ResourceManager.GetString("UnknowError", resourceCulture);
            }
        }
        
        public static string UpdateItemNameException {
            get {
                return ResourceManager.GetString("UpdateItemNameException", resourceCulture);
            }
        }
        
        public static string UseTestRunMultipleInstead {
            get {
                return ResourceManager.GetString("UseTestRunMultipleInstead", resourceCulture);
            }
        }
        
        public static string Warning_Here {
            get {
                return ResourceManager.GetString("Warning_Here", resourceCulture);
            }
        }
        
        public static string WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup {
            get {
                return ResourceManager.GetString("WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup", resourceCulture);
            }
        }
    }
}
