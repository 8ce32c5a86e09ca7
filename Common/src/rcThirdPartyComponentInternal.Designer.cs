#pragma warning disable 1591

namespace ZenmeMex.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rcThirdPartyComponentInternal {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rcThirdPartyComponentInternal() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenmeMex.Common.rcThirdPartyComponentInternal", typeof(rcThirdPartyComponentInternal).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Actipro_Dock_ActiveFiles {
            get {
                return ResourceManager.GetString("Actipro_Dock_ActiveFiles", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_AutoHide {
            get {
                return ResourceManager.GetString("Actipro_Dock_AutoHide", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_Cancel {
            get {
                return ResourceManager.GetString("Actipro_Dock_Cancel", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_Close {
            get {
                return ResourceManager.GetString("Actipro_Dock_Close", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_Dockable {
            get {
                return ResourceManager.GetString("Actipro_Dock_Dockable", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_Floating {
            get {
                return ResourceManager.GetString("Actipro_Dock_Floating", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_Hide {
            get {
                return ResourceManager.GetString("Actipro_Dock_Hide", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_MoveToNextTabGroup {
            get {
                return ResourceManager.GetString("Actipro_Dock_MoveToNextTabGroup", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_MoveToPreviousTabGroup {
            get {
                return ResourceManager.GetString("Actipro_Dock_MoveToPreviousTabGroup", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_NewHorizontalTabGroup {
            get {
                return ResourceManager.GetString("Actipro_Dock_NewHorizontalTabGroup", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_NewVerticalTabGroup {
            get {
                return ResourceManager.GetString("Actipro_Dock_NewVerticalTabGroup", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_Options {
            get {
                return ResourceManager.GetString("Actipro_Dock_Options", resourceCulture);
            }
        }
        
        internal static string Actipro_Dock_TabbedDocument {
            get {
                return ResourceManager.GetString("Actipro_Dock_TabbedDocument", resourceCulture);
            }
        }
        
        internal static string Actipro_NextWindowNavForm_ActiveFiles {
            get {
                return ResourceManager.GetString("Actipro_NextWindowNavForm_ActiveFiles", resourceCulture);
            }
        }
        
        internal static string Actipro_NextWindowNavForm_ActiveToolWindows {
            get {
                return ResourceManager.GetString("Actipro_NextWindowNavForm_ActiveToolWindows", resourceCulture);
            }
        }
        
        internal static string DevExpress_Chart_IncreaseTheChartSSizeToViewItsLayout {
            get {
                return ResourceManager.GetString("DevExpress_Chart_IncreaseTheChartSSizeToViewItsLayout", resourceCulture);
            }
        }
        
        internal static string DevExpress_ExportProgressWindow_Cancel {
            get {
                return ResourceManager.GetString("DevExpress_ExportProgressWindow_Cancel", resourceCulture);
            }
        }
        
        internal static string DevExpress_ExportProgressWindow_Title {
            get {
                return ResourceManager.GetString("DevExpress_ExportProgressWindow_Title", resourceCulture);
            }
        }
        
        internal static string DevExpress_Filter_EnterAValue {
            get {
                return ResourceManager.GetString("DevExpress_Filter_EnterAValue", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_And {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_And", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_BeginsWith {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_BeginsWith", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_Contains {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_Contains", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_DoesNotContain {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_DoesNotContain", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_DoesNotEqual {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_DoesNotEqual", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_EndsWith {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_EndsWith", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_Equals {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_Equals", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsAnyOf {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsAnyOf", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsBetween {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsBetween", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsBlank {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsBlank", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsGreaterThan {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsGreaterThan", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsGreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsGreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsLessThan {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsLessThan", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsLessThanOrEqualTo {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsLessThanOrEqualTo", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsLike {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsLike", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsNoneOf {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsNoneOf", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsNotBetween {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsNotBetween", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsNotBlank {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsNotBlank", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsNotLike {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsNotLike", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsNotNull {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsNotNull", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_IsNull {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_IsNull", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_ToString_Between {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_ToString_Between", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_ToString_In {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_ToString_In", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_ToString_IsNotNull {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_ToString_IsNotNull", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterClause_ToString_IsNull {
            get {
                return ResourceManager.GetString("DevExpress_FilterClause_ToString_IsNull", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToString_NotLike {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToString_NotLike", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_Contains {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_Contains", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_EndsWith {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_EndsWith", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_DateAndTimeOperators {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_DateAndTimeOperators", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsBeyondThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsBeyondThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisMonth {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisMonth", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsEarlierThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLastWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLastWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisMonth {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisMonth", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsLaterThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsNextWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsNextWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsPriorThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsPriorThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsToday {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsToday", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsTomorrow {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsTomorrow", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsYesterday {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsDateTime_IsYesterday", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_IsNullOrEmpty {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_IsNullOrEmpty", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_Operator_And {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_Operator_And", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_Operator_Like {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_Operator_Like", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_Operator_Not {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_Operator_Not", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_Operator_Or {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_Operator_Or", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterCriteria_ToStringFunction_StartsWith {
            get {
                return ResourceManager.GetString("DevExpress_FilterCriteria_ToStringFunction_StartsWith", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterGroup_And {
            get {
                return ResourceManager.GetString("DevExpress_FilterGroup_And", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterGroup_NotAnd {
            get {
                return ResourceManager.GetString("DevExpress_FilterGroup_NotAnd", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterGroup_NotOr {
            get {
                return ResourceManager.GetString("DevExpress_FilterGroup_NotOr", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterGroup_Or {
            get {
                return ResourceManager.GetString("DevExpress_FilterGroup_Or", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterMenu_AddANewParameter {
            get {
                return ResourceManager.GetString("DevExpress_FilterMenu_AddANewParameter", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterMenu_AddCondition {
            get {
                return ResourceManager.GetString("DevExpress_FilterMenu_AddCondition", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterMenu_AddGroup {
            get {
                return ResourceManager.GetString("DevExpress_FilterMenu_AddGroup", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterMenu_ClearAll {
            get {
                return ResourceManager.GetString("DevExpress_FilterMenu_ClearAll", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterMenu_RemoveGroup {
            get {
                return ResourceManager.GetString("DevExpress_FilterMenu_RemoveGroup", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_BeyondThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_BeyondThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_EarlierThisMonth {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_EarlierThisMonth", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_EarlierThisWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_EarlierThisWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_EarlierThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_EarlierThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_FilterByASpecificDate {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_FilterByASpecificDate", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_LastWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_LastWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_LaterThisMonth {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_LaterThisMonth", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_LaterThisWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_LaterThisWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_LaterThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_LaterThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_NextWeek {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_NextWeek", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_PriorToThisYear {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_PriorToThisYear", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_ShowAll {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_ShowAll", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_ShowEmpty {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_ShowEmpty", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_Today {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_Today", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_Tomorrow {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_Tomorrow", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterOutlookDateText_Yesterday {
            get {
                return ResourceManager.GetString("DevExpress_FilterOutlookDateText_Yesterday", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_Actions {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_Actions", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_AddsANewConditionToThisGroup {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_AddsANewConditionToThisGroup", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_AddsANewItemToTheList {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_AddsANewItemToTheList", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_CompareWithAValueAnotherFieldSValue {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_CompareWithAValueAnotherFieldSValue", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_RemovesThisCondition {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_RemovesThisCondition", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_UseTheDeleteOrSubtractKey {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_UseTheDeleteOrSubtractKey", resourceCulture);
            }
        }
        
        internal static string DevExpress_FilterToolTip_UseTheInsertOrAddKey {
            get {
                return ResourceManager.GetString("DevExpress_FilterToolTip_UseTheInsertOrAddKey", resourceCulture);
            }
        }
        
        internal static string DevExpress_Msg_CreatingDocument {
            get {
                return ResourceManager.GetString("DevExpress_Msg_CreatingDocument", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_CharacterSet {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_CharacterSet", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_CSVExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_CSVExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_DifferentFiles {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_DifferentFiles", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_Export {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_Export", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_ExportDocument {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_ExportDocument", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_ExportMode {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_ExportMode", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_ExportValuesUsingTheirFormat {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_ExportValuesUsingTheirFormat", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_HTMLExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_HTMLExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_ImageExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_ImageExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_MHTExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_MHTExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_PDFExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_PDFExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_QuoteStringsWithSeparators {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_QuoteStringsWithSeparators", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_RTFExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_RTFExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_SelectAFolderToSaveTheExportedDocumentTo {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_SelectAFolderToSaveTheExportedDocumentTo", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_SingleFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_SingleFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_SingleFilePageByPage {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_SingleFilePageByPage", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_TextExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_TextExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_TextSeparator {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_TextSeparator", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Export_XLSExportOptions {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Export_XLSExportOptions", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_AnyExceptExtractingPages {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_AnyExceptExtractingPages", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_Certificate {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_Certificate", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_CommentingFillingInFormFieldsAndSigningExistingSignatureFields {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_CommentingFillingInFormFieldsAndSigningExistingSi" +
                        "gnatureFields", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ConfirmationPasswordDoesNotMatchPleaseStartOverAndEnterThePasswordAgain {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ConfirmationPasswordDoesNotMatchPleaseStartOverAn" +
                        "dEnterThePasswordAgain", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ConfirmDocumentOpenPassword {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ConfirmDocumentOpenPassword", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ConfirmPermissionsPassword {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ConfirmPermissionsPassword", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ContactInfo {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ContactInfo", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ConvertImagesToJpeg {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ConvertImagesToJpeg", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_DigitalSignature {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_DigitalSignature", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_DocumentOpenPaSsword {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_DocumentOpenPaSsword", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_FillingInFormFieldsAndSigningExistingSignatureFields {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_FillingInFormFieldsAndSigningExistingSignatureFie" +
                        "lds", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_HighResolution {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_HighResolution", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_InsertingDeletingAndRotatingPages {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_InsertingDeletingAndRotatingPages", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_Issuer {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_Issuer", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_Location {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_Location", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_LowResolution150Dpi {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_LowResolution150Dpi", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_None {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_None", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_NullText {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_NullText", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_PasswordSecurity {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_PasswordSecurity", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_PermissionsPassword {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_PermissionsPassword", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_PleaseConfirmTheDocumentOpenPasswordBeSureToMakeANoteOfThePasswordItWillBeRequiredToOpenTheDocument {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_PleaseConfirmTheDocumentOpenPasswordBeSureToMakeA" +
                        "NoteOfThePasswordItWillBeRequiredToOpenTheDocument", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_PleaseConfirmThePermissionsPasswordBeSureToMakeANoteOfThePasswordYouWillNeedItToChangeTheseSettingsInTheFuture {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_PleaseConfirmThePermissionsPasswordBeSureToMakeA" +
                        "NoteOfThePasswordYouWillNeedItToChangeTheseSettingsInTheFuture", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_RawDataMode {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_RawDataMode", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_Reason {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_Reason", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ShowPrintDialogOnOpen {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ShowPrintDialogOnOpen", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_TAB {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_TAB", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_ExportOption_ValidFrom0DTo1D {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_ExportOption_ValidFrom0DTo1D", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileFilterNativeFormat {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileFilterNativeFormat", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileFilterXLSXDocument {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileFilterXLSXDocument", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileFilterXPSDocument {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileFilterXPSDocument", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileType_CSVFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileType_CSVFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileType_HTMLFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileType_HTMLFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileType_MHTFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileType_MHTFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileType_PDFFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileType_PDFFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileType_RTFFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileType_RTFFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_FileType_XLSFile {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_FileType_XLSFile", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Menu_ExportTo {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Menu_ExportTo", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_Menu_PageSetUp {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_Menu_PageSetUp", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_Behind {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_Behind", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_CONFIDENTIAL {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_CONFIDENTIAL", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_COPY {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_COPY", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_DONOTCOPY {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_DONOTCOPY", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_DRAFT {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_DRAFT", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_EVALUATION {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_EVALUATION", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_InFront {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_InFront", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_ORIGINAL {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_ORIGINAL", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_Pages {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_Pages", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_PERSONAL {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_PERSONAL", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_TOPSECRET {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_TOPSECRET", resourceCulture);
            }
        }
        
        internal static string DevExpress_Print_Preview_WaterForm_URGENT {
            get {
                return ResourceManager.GetString("DevExpress_Print_Preview_WaterForm_URGENT", resourceCulture);
            }
        }
        
        internal static string DevExpress_PrinterStatus_Ready {
            get {
                return ResourceManager.GetString("DevExpress_PrinterStatus_Ready", resourceCulture);
            }
        }
        
        internal static string DevExpress_Tree_DragAndDropColumnsHereToCustomizeLayout {
            get {
                return ResourceManager.GetString("DevExpress_Tree_DragAndDropColumnsHereToCustomizeLayout", resourceCulture);
            }
        }
        
        internal static string DevExpress_WaitForm_Caption {
            get {
                return ResourceManager.GetString("DevExpress_WaitForm_Caption", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
