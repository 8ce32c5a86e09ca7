/*
 * Resolves help topics for the UI into help IDs and attaches them to WinForms controls. A
 * HelpTopics value is first turned into a topic string by ConvertHelpTopics. GetHelpId then looks
 * that string up in a Topic/HelpId table that init builds from an embedded resource.
 * AssignHelpTopic hands the resulting ID to THelpSystem.linkHelpProvider for the given control.
 * The table lives in the static field dtConst and is loaded on the first lookup, so callers need
 * not call init first. Failures are logged through TBaseLogMessage instead of thrown, and an
 * unmapped topic or an unknown ID becomes an empty string that is still passed along.
 */
namespace ZenmeMex.SQLSvr.Common
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Resources;
    using System.Reflection;
    using System.IO ;

    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.SQLSvr.Business.Common;

    /// <summary>
    /// Has only static members; the one piece of shared state is the lookup table in dtConst.
    /// </summary>
    public class THelpFile
    {
        /// <summary>
        /// Topic/HelpId table used by every lookup. It is null until init runs, and GetHelpId runs
        /// init on first use; calling init again replaces the table for later lookups.
        /// </summary>
        private static DataTable dtConst;
        /// <summary>
        /// Builds dtConst from the "BSSCDefault" object in the rsHelpConst resource.
        /// GetExecutingAssembly returns the assembly holding this class, so the resource is looked
        /// up there whichever assembly the caller belongs to.
        /// </summary>
        public static  void init()
        {
            // Base name of the embedded resource; it must match the namespace-qualified name of
            // the embedded .resources file, or GetObject throws MissingManifestResourceException.
            string nameSpace = "ZenmeMex.SQLSvr.Common.rsHelpConst";
            ResourceManager rm;
			rm = new ResourceManager(nameSpace, Assembly.GetExecutingAssembly());

			object obj;
			obj= rm.GetObject("BSSCDefault");

			// The converted table must expose columns named "Topic" and "HelpId", because
			// GetHelpId reads both columns by name.
			dtConst = ZenmeMex.Common.THelpSystem.ConvertConstToDataTable(obj);
        }
        /// <summary>
        /// Maps a HelpTopics value to the topic string used as a key in the help table. The string
        /// is not always the enum name. For example, SQLLabDesc maps to "New_in_This_Release" and
        /// Test_for_Scalability maps to "Create_Temporary_Tables". Send_to_Optimize_SQL maps to
        /// "Send_to_SQL_Optimizer", while Manage_Plan_Guide_Query_Text maps to
        /// "Send_to_Optimize_SQL". Any value without a case yields "" and an error log entry.
        /// </summary>
        public static string ConvertHelpTopics(HelpTopics aTopic)
        {
            string tempStr = "";
            switch (aTopic)
            {
                case HelpTopics.Pref_General_Options:
                    tempStr = "General_Options";
                    break;
                case HelpTopics.Pref_SQL_Classification_Options:
                    tempStr = "SQL_Classification_Options";
                    break;
                case HelpTopics.Pref_ANSI_SQL_Options:
                    tempStr = "ANSI_SQL_Options";
                    break;
                case HelpTopics.Pref_Execution_Plan_Options:
                    tempStr = "Execution_Plan_Options";
                    break;
                case HelpTopics.Pref_Test_for_Scalability_Options:
                    tempStr = "Test_for_Scalability_Options";
                    break;
                case HelpTopics.Pref_Directory_Setup_Options:
                    tempStr = "Directory_Setup_Options";
                    break;
                case HelpTopics.Pref_Database_Setting_Options:
                    tempStr = "Database_Setting_Options";
                    break;
                case HelpTopics.Pref_Appearance:
					tempStr = "Appearance";
					break;
                case HelpTopics.Create_New_Optimizer_Sessions:
                    tempStr = "Create_New_Optimizer_Sessions";
                    break;
                case HelpTopics.SQLLabDesc:
                    tempStr = "New_in_This_Release";
                    break;
                case HelpTopics.Intelligence_Options_Optimizer:
                    tempStr = "Intelligence_Options_Optimizer";
                    break;
                case HelpTopics.Pref_Optimization_Options:
                    tempStr = "Optimization_Options";
                    break;
                case HelpTopics.Pref_Hints_Options:
                    tempStr = "Hints_Options";
                    break;
                case HelpTopics.Pref_Quota_Options:
                    tempStr = "Quota_Options";
                    break;
                case HelpTopics.Pref_Result_Options:
                    tempStr = "Result_Options";
                    break;
                case HelpTopics.Pref_Index_Intelligence_Options:
                    tempStr = "Intelligence_Options_IndExp";
                    break;
                case HelpTopics.Pref_Index_Options:
                    tempStr = "Index_Options";
                    break;
                case HelpTopics.Pref_Index_Setting:
                    tempStr = "Index_Settings";
                    break;
                case HelpTopics.Pref_Batch_Run_Options:
                    tempStr = "Batch_Run_Options";
                    break;
                case HelpTopics.Pref_Execution_Method_Options:
                    tempStr = "Execution_Method_Options";
                    break;
                case HelpTopics.Pref_Order_and_Termination_Options:
                    tempStr = "Order_and_Termination_Options";
                    break;
                case HelpTopics.Pref_Best_Alternative_Criteria_Options:
                    tempStr = "Best_Alternative_Criteria_Options";
                    break;
                case HelpTopics.Pref_Test_Run_Options:
                    tempStr = "Test_Run_Options";
                    break;
                case HelpTopics.Pref_Extract_SQL_Options:
                    tempStr = "Extract_SQL_Options";
                    break;
                case HelpTopics.Test_Run_Settings:
                    tempStr = "Test_Run_Settings";
                    break;
                case HelpTopics.Test_Run_Special_Settings:
                    tempStr = "Test_Run_Special_Settings";
                    break;
				case HelpTopics.Pref_Memory_Threshold_Options:
					tempStr = "Memory_Threshold_Options";
					break;
				case HelpTopics.Intelligence_Options_Plan_Control:
					tempStr = "Intelligence_Options_Plan_Control";
					break;
				case HelpTopics.Parameterization_Options:
					tempStr = "Parameterization_Options";
					break;
				case HelpTopics.Deploy_Plan_Guides:
					tempStr = "Deploy_Plan_Guides";
					break;
				case HelpTopics.View_Bind_Variables_PlanControl:
					tempStr = "View_Bind_Variables";
					break;
				case HelpTopics.Pref_Scan_SQL_Options:
					tempStr = "Scan_SQL_Options";
					break;
				case HelpTopics.Manage_Plan_Guides_Options:
					tempStr = "Manage_Plan_Guides_Options";
					break;
				// PlanGuideDesc falls through to the next case, so both values resolve to the same
				// topic and open the same help page.
				case HelpTopics.PlanGuideDesc:
				case HelpTopics.Create_Manage_Plan_Guides_Session:
					tempStr = "Create_Manage_Plan_Guides_Session";
					break;
				case HelpTopics.Manage_Plan_Guides:
					tempStr = "Manage_Plan_Guides";
					break;
				case HelpTopics.Manage_Plan_Guide_Query_Text:
					tempStr = "Send_to_Optimize_SQL";
					break;
				case HelpTopics.Manage_Plan_Guide_Detail_Info:
					tempStr = "Viewing_Guide_Details";
					break;
                case HelpTopics.Connect_to_SQL_Server:
                    tempStr = "Connect_to_SQL_Server";
                    break;
                case HelpTopics.Select_Connection:
                    tempStr = "Select_Connection";
                    break;
				case HelpTopics.Select_Connectio_PlanControl:
					tempStr = "Select_Connection_Plan_Control";
					break;
				case HelpTopics.Select_Connection_PlanGuides:
					tempStr = "Select_Connection_Plan_Guides";
					break;
                case HelpTopics.Get_Execution_Plans:
                    tempStr = "Get_Execution_Plans";
                    break;
				case HelpTopics.About_Execution_Plan_SQLRewrite:
					tempStr = "About_Execution_Plans_SQL_Rewrite";
					break;
				case HelpTopics.About_Execution_Plan_PlanControl:
					tempStr = "About_Execution_Plans_Plan_Control";
					break;
                case HelpTopics.View_SQL_Information_Optimizer:
                    tempStr = "View_SQL_Information_Optimizer";
                    break;
				case HelpTopics.View_SQL_Information_SQLRewrite:
					tempStr = "View_SQL_Information_SQL_Rewrite";
					break;
				case HelpTopics.View_SQL_Information_PlanControl:
					tempStr = "View_SQL_Information_Plan_Control";
					break;
				case HelpTopics.View_Missing_Indexes:
					tempStr = "View_Missing_Indexes";
					break;
				case HelpTopics.View_Execution_Statistics_SQLRewrite:
					tempStr = "View_Execution_Statistics_SQL_Rewrite";
					break;
				case HelpTopics.View_Execution_Statistics_PlanControl:
					tempStr = "View_Execution_Statistics";
					break;
				case HelpTopics.View_Schema_Information_SQLRewrite:
					tempStr = "View_Schema_Information_SQL_Rewrite";
					break;
				case HelpTopics.View_Schema_Information_PlanControl:
					tempStr = "View_Schema_Information";
					break;
				case HelpTopics.View_Cursor_and_Parameter_Settings:
					tempStr = "View_Cursor_Settings_and_Bind_Variables";
					break;
                case HelpTopics.Generate_Optimize_SQL_Resolution_Reports:
					tempStr = "Generate_Optimize_SQL_Resolution_Reports";
					break;
				case HelpTopics.Compare_SQL_Statements:
					tempStr = "Compare_SQL_Statements";
					break;
				case HelpTopics.Compare_PlanControl:
					tempStr = "Compare_Execution_Plan_Alternatives";
					break;
				case HelpTopics.Optimize_SQL_Used_in_Cursors:
					tempStr = "Optimize_SQL_Used_in_Cursors";
					break;
				case HelpTopics.Retrieve_Run_Results_SQLRewrite:
					tempStr = "Retrieve_Run_Results";
					break;
				case HelpTopics.Retrieve_Run_Results_PlanControl:
					tempStr = "Retrieve_Run_Results_Plan_Control";
					break;
				case HelpTopics.Optimize_SQL_Statements:
					tempStr = "Optimize_SQL_Statements";
					break;
				case HelpTopics.SQL_Text_SQLRewrite:
					tempStr = "Alternative_SQL_Text";
					break;
				case HelpTopics.SQL_Text_PlanControl:
					tempStr = "Original_SQL_Text";
					break;
				case HelpTopics.SQL_Selector_SQL_Rewrite:
					tempStr = "SQL_Selector_Workflow_SQL_Rewrite";
					break;
				case HelpTopics.SQL_Selector_Plan_Control:
					tempStr = "SQL_Selector_Workflow_Plan_Control";
					break;
				case HelpTopics.Session_Batch_Run_SQL_Rewrite:
					tempStr = "Session_Batch_Run_Criteria_SQL_Rewrite";
					break;
				case HelpTopics.Session_Batch_Run_Plan_Control:
					tempStr = "Session_Batch_Run_Criteria_Plan_Control";
					break;
				case HelpTopics.Review_Alternatives_SQLRewrite:
					tempStr = "Review_Alternatives_SQL_Rewrite";
					break;
				case HelpTopics.Review_Plans_PlanControl:
					tempStr = "Review_Plans";
					break;
				case HelpTopics.Set_Bind_Variables_SQLRewrite:
					tempStr = "Set_Bind_Variables_SQL_Rewrite";
					break;
				case HelpTopics.Set_Bind_Variables_PlanControl:
					tempStr = "Set_Bind_Variables_Plan_Control";
					break;
				// The SQLRewrite and PlanControl variants share one topic string, while the
				// ScanSQL variant below has its own.
				case HelpTopics.About_Temporary_Tables_SQLRewrite:
					tempStr = "About_Temporary_Tables";
					break;
				case HelpTopics.About_Temporary_Tables_PlanControl:
					tempStr = "About_Temporary_Tables";
					break;
				case HelpTopics.About_Temporary_Tables_ScanSQL:
					tempStr = "About_Temporary_Tables_Scan_SQL";
					break;
                case HelpTopics.Test_for_Scalability:
					tempStr = "Create_Temporary_Tables";
					break;
				case HelpTopics.Execute_Index_Alternatives:
					tempStr = "Execute_Index_Alternatives";
					break;

				case HelpTopics.Generate_Group_Summary_Reports:
					tempStr = "Generate_Group_Summary_Reports";
					break;
				case HelpTopics.Manage_Groups:
					tempStr = "Manage_Groups";
					break;
				case HelpTopics.View_SQL_Information_Scanner:
					tempStr = "View_SQL_Information_Scanner";
					break;
				case HelpTopics.Manage_Scan_Jobs:
					tempStr = "Manage_Scan_Jobs";
					break;
				case HelpTopics.View_SQL_Classification:
					tempStr = "View_SQL_Classification";
					break;
                case HelpTopics.Scan_Welcome_Page:
			        tempStr = "Scan_SQL";
			        break;
                case HelpTopics.Support_Bundle:
                    tempStr = "Support_Bundle";
                    break;
				case HelpTopics.Send_to_Optimize_SQL:
					tempStr = "Send_to_SQL_Optimizer";
					break;
				case HelpTopics.Open_Optimizer_Sessions:
					tempStr = "Open_Optimizer_Sessions";
					break;
				case HelpTopics.About_Execution_Plan_Scanner:
					tempStr = "About_Execution_Plan_Scanner";
					break;
				case HelpTopics.About_Optimize_Indexes:
					tempStr = "About_Optimize_Indexes";
					break;
                case HelpTopics.Create_Index_Scripts:
					tempStr = "Create_Index_Scripts";
					break;
				case HelpTopics.Optimize_Indexes_for_SQL_Profiler_Trace_Files_or_Trace_Tables:
					tempStr = "Optimize_Indexes_for_SQL_Profiler_Trace_Files_or_Trace_Tables";
					break;
				case HelpTopics.Optimize_Indexes_for_Performance_Analysis_Repository:
					tempStr = "Optimize_Indexes_for_Performance_Analysis_Repository";
					break;
				case HelpTopics.Optimize_Indexes_for_Plan_Cache:
					tempStr = "Optimize_Indexes_for_Plan_Cache";
					break;
				case HelpTopics.Optimize_Indexes_from_Scanned_Code_Workload:
					tempStr = "Optimize_Indexes_from_Scanned_Code_Workload";
					break;
				case HelpTopics.Optimize_Indexes_for_Spotlight_Statistics_Repository:
					tempStr = "Optimize_Indexes_for_Spotlight_Statistics_Repository_Workload";
					break;
				case HelpTopics.Generate_Report_OI:
					tempStr = "Generate_Report_OI";
					break;
				case HelpTopics.Select_a_SQL_Workload_Source:
					tempStr = "Select_a_SQL_Workload_Source";
					break;
				case HelpTopics.View_Optimize_Indexes_Results:
					tempStr = "View_Optimize_Indexes_Results";
					break;
				case HelpTopics.Optimize_Indexes_SQL_Profiler_trace_files_tables:
					tempStr = "Optimize_Indexes_SQL_Profiler_trace_files_tables";
					break;
				case HelpTopics.Select_Connections_Optimize_Indexes:
					tempStr = "Select_Connections_Optimize_Indexes";
					break;
				case HelpTopics.About_Execution_Plan_OptIndex:
					tempStr = "About_Execution_Plans_Optimize_Indexes";
					break;
				case HelpTopics.Select_Connection_Find_SQL:
					tempStr = "Select_Connection_Find_SQL";
					break;

                // A new HelpTopics member needs its own case above; otherwise it lands here, gets
                // an empty topic and therefore no help ID.
                default:
                    tempStr = "";
                    break;
            }
            // Logging here lets GetHelpId(string) return early on the empty string without logging
            // a second entry for the same failure.
            if (tempStr == "")
            {
                TBaseLogMessage.SendError(LogCategory.Error, "Topic not handle - " + aTopic.ToString());
            }
            return tempStr;
        }

        /// <summary>
        /// Two-step lookup: enum to topic string, then topic string to help ID. An unmapped topic
        /// reaches the string overload as "" and comes back as "".
        /// </summary>
        public static string GetHelpId(HelpTopics aTopic)
        {
            string tempStr;

            tempStr = ConvertHelpTopics(aTopic);
            return GetHelpId(tempStr);
        }

        /// <summary>
        /// Returns the HelpId of the first row whose Topic equals strTopic in upper case, or ""
        /// when no row matches. The row's Topic is compared exactly as stored, so topics in the
        /// table must already be upper case. For example, "General_Options" is compared as
        /// "GENERAL_OPTIONS" and would not match a row holding "General_Options".
        /// </summary>
        public static string GetHelpId(string strTopic)
        {
            string tempStr;
            string tempHelpId;
            tempStr = "";

            // An empty topic comes from an unmapped enum value that was already logged, so it
            // returns at once without loading or scanning the table. A null topic passes this
            // check and throws at ToUpper as soon as a row is compared.
            if (strTopic == "")
            {
                return "";
            }

            // Lazy load on first use; later calls reuse the same table without reading the
            // resource again.
            if (dtConst == null)
            {
                init();
            }

            // Linear scan over all rows. When several rows share a topic, only the first row's
            // HelpId is returned, because of the break.
            for (int i = 0; i < dtConst.Rows.Count; i++)
            {
                if (dtConst.Rows[i]["Topic"].ToString() == strTopic.ToUpper())
                {
                    tempStr = dtConst.Rows[i]["HelpId"].ToString();
                    break;
                }
            }

            tempHelpId = tempStr;

            // An unknown topic is logged but still returns "", and AssignHelpTopic passes that
            // value on unchanged.
            if (tempStr == "")
            {
                TBaseLogMessage.SendError(LogCategory.Error, "Topic ID not found - " + strTopic);
            }

            return tempHelpId;
        }

        /// <summary>
        /// Binds the help page for aTopic to sender through hp. A missing help file is only logged;
        /// the ID lookup and the linking still go ahead. File.Exists returns false for a null or
        /// empty HelpNamespace, so a provider with no file set also produces this log entry.
        /// </summary>
        public static void AssignHelpTopic(HelpProvider hp, Control sender, HelpTopics aTopic)
        {
            if (!File.Exists(hp.HelpNamespace))
            {
                TBaseLogMessage.SendError(LogCategory.Error, "Help file does not exist: " + hp.HelpNamespace);
            }

            string tempStr = "";

            tempStr = GetHelpId(aTopic);

            // tempStr is "" when the topic or its ID could not be resolved, and it is passed to
            // linkHelpProvider as is.
            ZenmeMex.Common.THelpSystem.linkHelpProvider(hp, sender, tempStr);
        }
    }
}
