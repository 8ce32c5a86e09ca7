// Resource class written for the build: no copy of it came with the source. Its strings are
// taken from the doc comments of the same keys in the other resource classes, or are the key names.
namespace ZenmeMex.Common {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class rcPlan {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.Common.rcPlan", typeof(rcPlan).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to AERowsRelativeDiscrepancy.
        /// </summary>
        internal static string AERowsRelativeDiscrepancy {
            get {
                return ResourceManager.GetString("AERowsRelativeDiscrepancy", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ActualPlanRetrievedAfterExecutingTheSQL.
        /// </summary>
        internal static string ActualPlanRetrievedAfterExecutingTheSQL {
            get {
                return ResourceManager.GetString("ActualPlanRetrievedAfterExecutingTheSQL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ClickToViewDefaultPlan.
        /// </summary>
        internal static string ClickToViewDefaultPlan {
            get {
                return ResourceManager.GetString("ClickToViewDefaultPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ClickToViewExecutionPlan.
        /// </summary>
        internal static string ClickToViewExecutionPlan {
            get {
                return ResourceManager.GetString("ClickToViewExecutionPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ClickToViewVirtualPlan.
        /// </summary>
        internal static string ClickToViewVirtualPlan {
            get {
                return ResourceManager.GetString("ClickToViewVirtualPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DBMS_XPlan_Advanced.
        /// </summary>
        internal static string DBMS_XPlan_Advanced {
            get {
                return ResourceManager.GetString("DBMS_XPlan_Advanced", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DBMS_XPlan_All.
        /// </summary>
        internal static string DBMS_XPlan_All {
            get {
                return ResourceManager.GetString("DBMS_XPlan_All", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DBMS_XPlan_Basic.
        /// </summary>
        internal static string DBMS_XPlan_Basic {
            get {
                return ResourceManager.GetString("DBMS_XPlan_Basic", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DBMS_XPlan_Raw.
        /// </summary>
        internal static string DBMS_XPlan_Raw {
            get {
                return ResourceManager.GetString("DBMS_XPlan_Raw", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DBMS_XPlan_Serial.
        /// </summary>
        internal static string DBMS_XPlan_Serial {
            get {
                return ResourceManager.GetString("DBMS_XPlan_Serial", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DBMS_XPlan_Typical.
        /// </summary>
        internal static string DBMS_XPlan_Typical {
            get {
                return ResourceManager.GetString("DBMS_XPlan_Typical", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DefaultPlan.
        /// </summary>
        internal static string DefaultPlan {
            get {
                return ResourceManager.GetString("DefaultPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to EstimatedPlan.
        /// </summary>
        internal static string EstimatedPlan {
            get {
                return ResourceManager.GetString("EstimatedPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to EstimatedPlanGeneratedByTheSHOWPLANCommand.
        /// </summary>
        internal static string EstimatedPlanGeneratedByTheSHOWPLANCommand {
            get {
                return ResourceManager.GetString("EstimatedPlanGeneratedByTheSHOWPLANCommand", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to EstimatedPlanWithHypotheticalIndexesCreated.
        /// </summary>
        internal static string EstimatedPlanWithHypotheticalIndexesCreated {
            get {
                return ResourceManager.GetString("EstimatedPlanWithHypotheticalIndexesCreated", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ExecutionPlan.
        /// </summary>
        internal static string ExecutionPlan {
            get {
                return ResourceManager.GetString("ExecutionPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to GraphicModeFullRangeColor.
        /// </summary>
        internal static string GraphicModeFullRangeColor {
            get {
                return ResourceManager.GetString("GraphicModeFullRangeColor", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to GraphicModeGreyscale.
        /// </summary>
        internal static string GraphicModeGreyscale {
            get {
                return ResourceManager.GetString("GraphicModeGreyscale", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OperatorAndStatistics.
        /// </summary>
        internal static string OperatorAndStatistics {
            get {
                return ResourceManager.GetString("OperatorAndStatistics", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OperatorWithPredicates.
        /// </summary>
        internal static string OperatorWithPredicates {
            get {
                return ResourceManager.GetString("OperatorWithPredicates", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OperatorWithStatistics.
        /// </summary>
        internal static string OperatorWithStatistics {
            get {
                return ResourceManager.GetString("OperatorWithStatistics", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Plan.
        /// </summary>
        internal static string Plan {
            get {
                return ResourceManager.GetString("Plan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanGeneratedByTheEXPLAINPLANCommand.
        /// </summary>
        internal static string PlanGeneratedByTheEXPLAINPLANCommand {
            get {
                return ResourceManager.GetString("PlanGeneratedByTheEXPLAINPLANCommand", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanGeneratedByTheEXPLAINPLANCommandAfterCreatingTheIndexes.
        /// </summary>
        internal static string PlanGeneratedByTheEXPLAINPLANCommandAfterCreatingTheIndexes {
            get {
                return ResourceManager.GetString("PlanGeneratedByTheEXPLAINPLANCommandAfterCreatingTheIndexes", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanGeneratedByTheEXPLAINPLANCommandAfterDefiningTheVirtualIndexes.
        /// </summary>
        internal static string PlanGeneratedByTheEXPLAINPLANCommandAfterDefiningTheVirtualIndexes {
            get {
                return ResourceManager.GetString("PlanGeneratedByTheEXPLAINPLANCommandAfterDefiningTheVirtualIndexes", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_Click0ToCloseThisWindowAndCreateAnUserDefinedAlternativeForMe.
        /// </summary>
        internal static string PlanMsg_Content_Click0ToCloseThisWindowAndCreateAnUserDefinedAlternativeForMe {
            get {
                return ResourceManager.GetString("PlanMsg_Content_Click0ToCloseThisWindowAndCreateAnUserDefinedAlternativeForMe", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_Click0ToRetrieveTheDefaultPlanOfYourExistingTranslation.
        /// </summary>
        internal static string PlanMsg_Content_Click0ToRetrieveTheDefaultPlanOfYourExistingTranslation {
            get {
                return ResourceManager.GetString("PlanMsg_Content_Click0ToRetrieveTheDefaultPlanOfYourExistingTranslation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_ClickOnTheBindValueSetRowsToViewTheActualPlan.
        /// </summary>
        internal static string PlanMsg_Content_ClickOnTheBindValueSetRowsToViewTheActualPlan {
            get {
                return ResourceManager.GetString("PlanMsg_Content_ClickOnTheBindValueSetRowsToViewTheActualPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneAndThenClick0.
        /// </summary>
        internal static string PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneAndThenClick0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneAndThenClick0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneOfTheSQLDetailsTabAndThenClick0.
        /// </summary>
        internal static string PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneOfTheSQLDetailsTabAndThenClick0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_EnterAStatementInTheAlternativeDetailsPaneOfTheSQLDetailsTabAndThenClick0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneAndThenClick0.
        /// </summary>
        internal static string PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneAndThenClick0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneAndThenClick0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneOfTheSQLDetailsTabAndThenClick0.
        /// </summary>
        internal static string PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneOfTheSQLDetailsTabAndThenClick0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_EnterAStatementInTheOriginalSQLPaneOfTheSQLDetailsTabAndThenClick0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_EnterAStatementInTheSQLTextPaneAndThenClick0.
        /// </summary>
        internal static string PlanMsg_Content_EnterAStatementInTheSQLTextPaneAndThenClick0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_EnterAStatementInTheSQLTextPaneAndThenClick0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_EnterAStatementInTheSQLTextPaneOfTheSQLDetailsTabAndThenClick0.
        /// </summary>
        internal static string PlanMsg_Content_EnterAStatementInTheSQLTextPaneOfTheSQLDetailsTabAndThenClick0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_EnterAStatementInTheSQLTextPaneOfTheSQLDetailsTabAndThenClick0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_Here.
        /// </summary>
        internal static string PlanMsg_Content_Here {
            get {
                return ResourceManager.GetString("PlanMsg_Content_Here", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution.
        /// </summary>
        internal static string PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution {
            get {
                return ResourceManager.GetString("PlanMsg_Content_NoteIfThereAreAnyVirtualIndexesDefinedPhysicalIndexesWillBeCreatedBeforeAndDroppedAfterTheSQLExecution", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_The0IsRetrievedBy1.
        /// </summary>
        internal static string PlanMsg_Content_The0IsRetrievedBy1 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_The0IsRetrievedBy1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_ThePlanHasNotBeenRetrievedForTheScenario.
        /// </summary>
        internal static string PlanMsg_Content_ThePlanHasNotBeenRetrievedForTheScenario {
            get {
                return ResourceManager.GetString("PlanMsg_Content_ThePlanHasNotBeenRetrievedForTheScenario", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_ToSeeTheActualPlanOfYourExistingTranslationYouCanCreateAUserDefinedAlternativeAndThenTestRunItNoteThatDoingSoWillHaveThisWindowClosedYouMayChooseRegisterSQLTranslationAgainOnceYouHaveFinishedReviewingTheExistingTranslation.
        /// </summary>
        internal static string PlanMsg_Content_ToSeeTheActualPlanOfYourExistingTranslationYouCanCreateAUserDefinedAlternativeAndThenTestRunItNoteThatDoingSoWillHaveThisWindowClosedYouMayChooseRegisterSQLTranslationAgainOnceYouHaveFinishedReviewingTheExistingTranslation {
            get {
                return ResourceManager.GetString("PlanMsg_Content_ToSeeTheActualPlanOfYourExistingTranslationYouCanCreateAUserDefinedAlternativeAndThenTestRunItNoteThatDoingSoWillHaveThisWindowClosedYouMayChooseRegisterSQLTranslationAgainOnceYouHaveFinishedReviewingTheExistingTranslation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_YouCanGetTheActualPlanByClicking0.
        /// </summary>
        internal static string PlanMsg_Content_YouCanGetTheActualPlanByClicking0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_YouCanGetTheActualPlanByClicking0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0.
        /// </summary>
        internal static string PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0Or1.
        /// </summary>
        internal static string PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0Or1 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_YouCanGetTheExecutionPlanByClicking0Or1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_YouCanGetTheVirtualPlanByClicking0.
        /// </summary>
        internal static string PlanMsg_Content_YouCanGetTheVirtualPlanByClicking0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_YouCanGetTheVirtualPlanByClicking0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Content_YouCanStartAnalyzingSQLByClicking0.
        /// </summary>
        internal static string PlanMsg_Content_YouCanStartAnalyzingSQLByClicking0 {
            get {
                return ResourceManager.GetString("PlanMsg_Content_YouCanStartAnalyzingSQLByClicking0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Title_NoActualPlanAvailable.
        /// </summary>
        internal static string PlanMsg_Title_NoActualPlanAvailable {
            get {
                return ResourceManager.GetString("PlanMsg_Title_NoActualPlanAvailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Title_NoDefaultPlanAvailable.
        /// </summary>
        internal static string PlanMsg_Title_NoDefaultPlanAvailable {
            get {
                return ResourceManager.GetString("PlanMsg_Title_NoDefaultPlanAvailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Title_NoExecutionPlanAvailable.
        /// </summary>
        internal static string PlanMsg_Title_NoExecutionPlanAvailable {
            get {
                return ResourceManager.GetString("PlanMsg_Title_NoExecutionPlanAvailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanMsg_Title_NoVirtualPlanAvailable.
        /// </summary>
        internal static string PlanMsg_Title_NoVirtualPlanAvailable {
            get {
                return ResourceManager.GetString("PlanMsg_Title_NoVirtualPlanAvailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_AdaptivePlanUsed.
        /// </summary>
        internal static string PlanNotes_AdaptivePlanUsed {
            get {
                return ResourceManager.GetString("PlanNotes_AdaptivePlanUsed", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_CardinalityFeedbackUsed.
        /// </summary>
        internal static string PlanNotes_CardinalityFeedbackUsed {
            get {
                return ResourceManager.GetString("PlanNotes_CardinalityFeedbackUsed", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_DynamicSamplingUsed.
        /// </summary>
        internal static string PlanNotes_DynamicSamplingUsed {
            get {
                return ResourceManager.GetString("PlanNotes_DynamicSamplingUsed", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_DynamicSamplingUsedColon.
        /// </summary>
        internal static string PlanNotes_DynamicSamplingUsedColon {
            get {
                return ResourceManager.GetString("PlanNotes_DynamicSamplingUsedColon", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_Level0.
        /// </summary>
        internal static string PlanNotes_Level0 {
            get {
                return ResourceManager.GetString("PlanNotes_Level0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_NoInformationAvailableForThisPlan.
        /// </summary>
        internal static string PlanNotes_NoInformationAvailableForThisPlan {
            get {
                return ResourceManager.GetString("PlanNotes_NoInformationAvailableForThisPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_SQLPlanDirectivesUsed0.
        /// </summary>
        internal static string PlanNotes_SQLPlanDirectivesUsed0 {
            get {
                return ResourceManager.GetString("PlanNotes_SQLPlanDirectivesUsed0", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanNotes_StatisticsFeedbackUsed.
        /// </summary>
        internal static string PlanNotes_StatisticsFeedbackUsed {
            get {
                return ResourceManager.GetString("PlanNotes_StatisticsFeedbackUsed", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanOptions.
        /// </summary>
        internal static string PlanOptions {
            get {
                return ResourceManager.GetString("PlanOptions", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanRetrievedFromTheSQLAreaAfterExecutingTheSQL.
        /// </summary>
        internal static string PlanRetrievedFromTheSQLAreaAfterExecutingTheSQL {
            get {
                return ResourceManager.GetString("PlanRetrievedFromTheSQLAreaAfterExecutingTheSQL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to TestRunSQL.
        /// </summary>
        internal static string TestRunSQL {
            get {
                return ResourceManager.GetString("TestRunSQL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to TextOnlyMode.
        /// </summary>
        internal static string TextOnlyMode {
            get {
                return ResourceManager.GetString("TextOnlyMode", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tooltip_Current.
        /// </summary>
        internal static string Tooltip_Current {
            get {
                return ResourceManager.GetString("Tooltip_Current", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tooltip_SwitchDBMS_XPlanLevel.
        /// </summary>
        internal static string Tooltip_SwitchDBMS_XPlanLevel {
            get {
                return ResourceManager.GetString("Tooltip_SwitchDBMS_XPlanLevel", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tooltip_SwitchTo.
        /// </summary>
        internal static string Tooltip_SwitchTo {
            get {
                return ResourceManager.GetString("Tooltip_SwitchTo", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tooltip_SwitchViewPlan.
        /// </summary>
        internal static string Tooltip_SwitchViewPlan {
            get {
                return ResourceManager.GetString("Tooltip_SwitchViewPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to UpdateDefaultPlan.
        /// </summary>
        internal static string UpdateDefaultPlan {
            get {
                return ResourceManager.GetString("UpdateDefaultPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to UpdateEstimatedPlan.
        /// </summary>
        internal static string UpdateEstimatedPlan {
            get {
                return ResourceManager.GetString("UpdateEstimatedPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to ViewInManagePlan.
        /// </summary>
        internal static string ViewInManagePlan {
            get {
                return ResourceManager.GetString("ViewInManagePlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to VirtualPlan.
        /// </summary>
        internal static string VirtualPlan {
            get {
                return ResourceManager.GetString("VirtualPlan", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup.
        /// </summary>
        internal static string WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup {
            get {
                return ResourceManager.GetString("WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup", resourceCulture);
            }
        }
    }
}
