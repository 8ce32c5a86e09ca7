/*
 * Turns a HelpTopics value into a help id and attaches it to a Windows Forms control through a
 * HelpProvider. ConvertHelpTopics maps the enum to a topic name with a fixed switch. GetHelpId
 * then looks that name up, upper-cased, in a DataTable built from an embedded resource entry and
 * returns the row's HelpId. The table lives in a static field that GetHelpId fills on first use,
 * so callers need not call init first. AssignHelpTopic chains these steps and passes the result to
 * THelpSystem.linkHelpProvider. A missing help file, an unmapped topic or a topic absent from the
 * table is logged to the HelpFile category; the two lookups return an empty string rather than
 * throwing.
 */
using System;

using System.Resources;
using System.Reflection;
using System.IO;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	/// Every member is static, so the cached table is shared by the whole process rather than kept
	/// per form or per provider.
	/// </summary>
	public class THelpFile
	{
		/// <summary>
		/// Null until init runs; GetHelpId calls init when it finds it null, and reads the Topic
		/// and HelpId columns of its rows by name.
		/// </summary>
		private static DataTable dtConst;

		// Initialize Data Table from Help Constant resource file
		public static void init()
		{
			// The base name must match the embedded rsHelpConst resource of this assembly; a
			// mismatch surfaces from GetObject as a MissingManifestResourceException, not from
			// this constructor.
			ResourceManager rm = new ResourceManager("ZenmeMex.SQLSvr.Common.rsHelpConst", Assembly.GetExecutingAssembly());
			object obj = rm.GetObject("BSSCDefault");
			// Calling init again rebuilds the table and replaces the shared one.
			dtConst = ZenmeMex.Common.THelpSystem.ConvertConstToDataTable(obj);
		}

		/// <summary>
		/// Maps each handled HelpTopics value to the topic name used as the lookup key in the
		/// constants table. The name can differ from the member (SQLLabDesc gives
		/// New_in_This_Release), and several members can share one name. Any value without a case,
		/// including an integer cast to HelpTopics, reaches default, logs an error and returns an
		/// empty string.
		/// </summary>
		public static string ConvertHelpTopics(HelpTopics aTopic)
		{
			string tempHelpId = "";
			switch (aTopic)
			{
				case HelpTopics.Pref_General_Options:
					tempHelpId = "General_Options";
					break;
				case HelpTopics.Pref_SQL_Classification_Options:
					tempHelpId = "SQL_Classification_Options";
					break;
				case HelpTopics.Pref_ANSI_SQL_Options:
					tempHelpId = "ANSI_SQL_Options";
					break;
				case HelpTopics.Pref_Execution_Plan_Options:
					tempHelpId = "Execution_Plan_Options";
					break;
				case HelpTopics.Pref_Test_for_Scalability_Options:
					tempHelpId = "Test_for_Scalability_Options";
					break;
				case HelpTopics.Pref_Directory_Setup_Options:
					tempHelpId = "Directory_Setup_Options";
					break;
				case HelpTopics.Pref_Database_Setting_Options:
					tempHelpId = "Database_Setting_Options";
					break;
				case HelpTopics.Pref_Appearance:
					tempHelpId = "Appearance";
					break;
				case HelpTopics.Create_New_Optimizer_Sessions:
					tempHelpId = "Create_New_Optimizer_Sessions";
					break;
				case HelpTopics.SQLLabDesc:
					tempHelpId = "New_in_This_Release";
					break;
				case HelpTopics.Intelligence_Options_Optimizer:
					tempHelpId = "Intelligence_Options_Optimizer";
					break;
				case HelpTopics.Pref_Optimization_Options:
					tempHelpId = "Optimization_Options";
					break;
				case HelpTopics.Pref_Hints_Options:
					tempHelpId = "Hints_Options";
					break;
				case HelpTopics.Pref_Quota_Options:
					tempHelpId = "Quota_Options";
					break;
				case HelpTopics.Pref_Result_Options:
					tempHelpId = "Result_Options";
					break;
				case HelpTopics.Pref_Index_Intelligence_Options:
					tempHelpId = "Intelligence_Options_IndExp";
					break;
				case HelpTopics.Pref_Index_Options:
					tempHelpId = "Index_Options";
					break;
				case HelpTopics.Pref_Index_Setting:
					tempHelpId = "Index_Settings";
					break;
				case HelpTopics.Pref_Batch_Run_Options:
					tempHelpId = "Batch_Run_Options";
					break;
				case HelpTopics.Pref_Execution_Method_Options:
					tempHelpId = "Execution_Method_Options";
					break;
				case HelpTopics.Pref_Order_and_Termination_Options:
					tempHelpId = "Order_and_Termination_Options";
					break;
				case HelpTopics.Pref_Best_Alternative_Criteria_Options:
					tempHelpId = "Best_Alternative_Criteria_Options";
					break;
                case HelpTopics.Pref_Memory_Threshold_Options:
                    tempHelpId = "Memory_Threshold_Options";
                    break;
				case HelpTopics.Intelligence_Options_Plan_Control:
					tempHelpId = "Intelligence_Options_Plan_Control";
					break;
				case HelpTopics.Parameterization_Options:
					tempHelpId = "Parameterization_Options";
					break;
				case HelpTopics.Deploy_Plan_Guides:
					tempHelpId = "Deploy_Plan_Guides";
					break;
				case HelpTopics.View_Bind_Variables_PlanControl:
					tempHelpId = "View_Bind_Variables";
					break;
				case HelpTopics.Pref_Scan_SQL_Options:
					tempHelpId = "Scan_SQL_Options";
					break;
				case HelpTopics.Manage_Plan_Guides_Options:
					tempHelpId = "Manage_Plan_Guides_Options";
					break;
				// Both members fall through to the same topic name.
				case HelpTopics.Create_Manage_Plan_Guides_Session:
				case HelpTopics.PlanGuideDesc:
					tempHelpId = "Create_Manage_Plan_Guides_Session";
					break;
				case HelpTopics.Manage_Plan_Guides:
					tempHelpId = "Manage_Plan_Guides";
					break;
				case HelpTopics.Manage_Plan_Guide_Query_Text:
					tempHelpId = "Send_to_Optimize_SQL";
					break;
				case HelpTopics.Manage_Plan_Guide_Detail_Info:
					tempHelpId = "Viewing_Guide_Details";
					break;
				//CommonTuning dialogs
				case HelpTopics.Connect_to_SQL_Server:
					tempHelpId = "Connect_to_SQL_Server";
					break;
				case HelpTopics.Select_Connection:
					tempHelpId = "Select_Connection";
					break;
				case HelpTopics.Select_Connectio_PlanControl:
					tempHelpId = "Select_Connection_Plan_Control";
					break;
				case HelpTopics.Select_Connection_PlanGuides:
					tempHelpId = "Select_Connection_Plan_Guides";
					break;
				case HelpTopics.Get_Execution_Plans:
					tempHelpId = "Get_Execution_Plans";
					break;
				case HelpTopics.About_Execution_Plan_SQLRewrite:
					tempHelpId = "About_Execution_Plans_SQL_Rewrite";
					break;
				case HelpTopics.About_Execution_Plan_PlanControl:
					tempHelpId = "About_Execution_Plans_Plan_Control";
					break;
				case HelpTopics.View_SQL_Information_Optimizer:
					tempHelpId = "View_SQL_Information_Optimizer";
					break;
				case HelpTopics.View_SQL_Information_SQLRewrite:
					tempHelpId = "View_SQL_Information_SQL_Rewrite";
					break;
				case HelpTopics.View_SQL_Information_PlanControl:
					tempHelpId = "View_SQL_Information_Plan_Control";
					break;
				case HelpTopics.View_Missing_Indexes:
					tempHelpId = "View_Missing_Indexes";
					break;
				case HelpTopics.View_Execution_Statistics_SQLRewrite:
					tempHelpId = "View_Execution_Statistics_SQL_Rewrite";
					break;
				case HelpTopics.View_Execution_Statistics_PlanControl:
					tempHelpId = "View_Execution_Statistics";
					break;
				case HelpTopics.View_Schema_Information_SQLRewrite:
					tempHelpId = "View_Schema_Information_SQL_Rewrite";
					break;
				case HelpTopics.View_Schema_Information_PlanControl:
					tempHelpId = "View_Schema_Information";
					break;
				case HelpTopics.View_Cursor_and_Parameter_Settings:
					tempHelpId = "View_Cursor_Settings_and_Bind_Variables";
					break;
				case HelpTopics.Generate_Optimize_SQL_Resolution_Reports:
					tempHelpId = "Generate_Optimize_SQL_Resolution_Reports";
					break;
				case HelpTopics.Compare_SQL_Statements:
					tempHelpId = "Compare_SQL_Statements";
					break;
				case HelpTopics.Compare_PlanControl:
					tempHelpId = "Compare_Execution_Plan_Alternatives";
					break;
				case HelpTopics.Optimize_SQL_Used_in_Cursors:
					tempHelpId = "Optimize_SQL_Used_in_Cursors";
					break;
				case HelpTopics.Retrieve_Run_Results_SQLRewrite:
					tempHelpId = "Retrieve_Run_Results";
					break;
				case HelpTopics.Retrieve_Run_Results_PlanControl:
					tempHelpId = "Retrieve_Run_Results_Plan_Control";
					break;
				case HelpTopics.Optimize_SQL_Statements:
					tempHelpId = "Optimize_SQL_Statements";
					break;
				case HelpTopics.SQL_Text_SQLRewrite:
					tempHelpId = "Alternative_SQL_Text";
					break;
				case HelpTopics.SQL_Text_PlanControl:
					tempHelpId = "Original_SQL_Text";
					break;
				case HelpTopics.SQL_Selector_SQL_Rewrite:
					tempHelpId = "SQL_Selector_Workflow_SQL_Rewrite";
					break;
				case HelpTopics.SQL_Selector_Plan_Control:
					tempHelpId = "SQL_Selector_Workflow_Plan_Control";
					break;
				case HelpTopics.Session_Batch_Run_SQL_Rewrite:
					tempHelpId = "Session_Batch_Run_Criteria_SQL_Rewrite";
					break;
				case HelpTopics.Session_Batch_Run_Plan_Control:
					tempHelpId = "Session_Batch_Run_Criteria_Plan_Control";
					break;
				case HelpTopics.Review_Alternatives_SQLRewrite:
					tempHelpId = "Review_Alternatives_SQL_Rewrite";
					break;
				case HelpTopics.Review_Plans_PlanControl:
					tempHelpId = "Review_Plans";
					break;
				case HelpTopics.Set_Bind_Variables_SQLRewrite:
					tempHelpId = "Set_Bind_Variables_SQL_Rewrite";
					break;
				case HelpTopics.Set_Bind_Variables_PlanControl:
					tempHelpId = "Set_Bind_Variables_Plan_Control";
					break;
				case HelpTopics.About_Temporary_Tables_SQLRewrite:
					tempHelpId = "About_Temporary_Tables";
					break;
				// Shares its topic name with the SQLRewrite variant above, so both open the same
				// help page.
				case HelpTopics.About_Temporary_Tables_PlanControl:
					tempHelpId = "About_Temporary_Tables";
					break;
				case HelpTopics.About_Temporary_Tables_ScanSQL:
					tempHelpId = "About_Temporary_Tables_Scan_SQL";
					break;
				case HelpTopics.Test_for_Scalability:
					tempHelpId = "Create_Temporary_Tables";
					break;
				case HelpTopics.Execute_Index_Alternatives:
					tempHelpId = "Execute_Index_Alternatives";
					break;
				case HelpTopics.Generate_Group_Summary_Reports:
					tempHelpId = "Generate_Group_Summary_Reports";
					break;
				case HelpTopics.Manage_Groups:
					tempHelpId = "Manage_Groups";
					break;
				case HelpTopics.View_SQL_Information_Scanner:
					tempHelpId = "View_SQL_Information_Scanner";
					break;
				case HelpTopics.Manage_Scan_Jobs:
					tempHelpId = "Manage_Scan_Jobs";
					break;
				case HelpTopics.View_SQL_Classification:
					tempHelpId = "View_SQL_Classification";
					break;
				case HelpTopics.Scan_Welcome_Page:
					tempHelpId = "Scan_SQL";
					break;
				case HelpTopics.Support_Bundle:
					tempHelpId = "Support_Bundle";
					break;
				case HelpTopics.Send_to_Optimize_SQL:
					tempHelpId = "Send_to_SQL_Optimizer";
					break;
                case HelpTopics.Open_Optimizer_Sessions:
                    tempHelpId = "Open_Optimizer_Sessions";
                    break;
				case HelpTopics.About_Execution_Plan_Scanner:
					tempHelpId ="About_Execution_Plan_Scanner";
					break;
				case HelpTopics.About_Optimize_Indexes:
					tempHelpId = "About_Optimize_Indexes";
					break;
				case HelpTopics.Create_Index_Scripts:
					tempHelpId = "Create_Index_Scripts";
					break;
				case HelpTopics.Optimize_Indexes_for_SQL_Profiler_Trace_Files_or_Trace_Tables:
					tempHelpId = "Optimize_Indexes_for_SQL_Profiler_Trace_Files_or_Trace_Tables";
					break;
				case HelpTopics.Optimize_Indexes_for_Performance_Analysis_Repository:
					tempHelpId = "Optimize_Indexes_for_Performance_Analysis_Repository";
					break;
				case HelpTopics.Optimize_Indexes_for_Plan_Cache:
					tempHelpId = "Optimize_Indexes_for_Plan_Cache";
					break;
				case HelpTopics.Optimize_Indexes_from_Scanned_Code_Workload:
					tempHelpId = "Optimize_Indexes_from_Scanned_Code_Workload";
					break;
				case HelpTopics.Optimize_Indexes_for_Spotlight_Statistics_Repository:
					tempHelpId = "Optimize_Indexes_for_Spotlight_Statistics_Repository_Workload";
					break;
				case HelpTopics.Generate_Report_OI:
					tempHelpId = "Generate_Report_OI";
					break;
				case HelpTopics.Select_a_SQL_Workload_Source:
					tempHelpId = "Select_a_SQL_Workload_Source";
					break;
				case HelpTopics.View_Optimize_Indexes_Results:
					tempHelpId = "View_Optimize_Indexes_Results";
					break;
				case HelpTopics.Optimize_Indexes_SQL_Profiler_trace_files_tables:
					tempHelpId = "Optimize_Indexes_SQL_Profiler_trace_files_tables";
					break;
				case HelpTopics.Select_Connections_Optimize_Indexes:
					tempHelpId = "Select_Connections_Optimize_Indexes";
					break;
				case HelpTopics.About_Execution_Plan_OptIndex:
					tempHelpId = "About_Execution_Plans_Optimize_Indexes";
					break;
				case HelpTopics.Select_Connection_Find_SQL:
                    tempHelpId = "Select_Connection_Find_SQL";
					break;

				default:
					tempHelpId = "";
					break;
			}
			// The empty string is the not-found signal that GetHelpId checks for; it returns early
			// on it, so an unmapped topic is logged only once.
			if (tempHelpId == "")
			{
				TBaseLogMessage.SendError(LogCategory.HelpFile, "Topic not handle - " + aTopic.ToString());
			}
			return tempHelpId;
		}

		/// <summary>
		/// Enum overload: converts the topic to a name first, then defers to the string overload
		/// for the table lookup.
		/// </summary>
		public static string GetHelpId(HelpTopics aTopic)
		{
			//Code to convert a topic constant to a help string
			string strTopic = ConvertHelpTopics(aTopic);
			return GetHelpId(strTopic);
		}
		/// <summary>
		/// Returns the HelpId of the first row whose Topic equals the upper-cased name, or an empty
		/// string when the name is empty or not found. strTopic must not be null, because ToUpper
		/// is called on it.
		/// </summary>
		public static string GetHelpId(string strTopic)
		{
			//Code to convert a topic constant to a help string
			string HelpId = "";

			// Returning here, before init, avoids loading the resource just to reject an unmapped
			// topic.
			if (strTopic == "")
			{
				//Error: empty topic string 
				return "";
			}

			if (dtConst==null)
			{
				//helpconstant table not init
				init();
			}

			// Linear scan that stops at the first match, so a duplicate Topic row never overrides
			// an earlier one. Only the input is upper-cased, so the table must hold upper-case
			// topics: General_Options matches only a row whose Topic is GENERAL_OPTIONS.
			for (int i = 0; i < dtConst.Rows.Count; i++)
			{
				if (dtConst.Rows[i]["Topic"].ToString() == strTopic.ToUpper())
				{
					HelpId = dtConst.Rows[i]["HelpId"].ToString();
					break;
				}
			}
			// Reached either with no matching row or with a match whose HelpId is empty or DBNull,
			// because DBNull.ToString returns an empty string; both cases are logged the same way.
			if (HelpId == "")
			{
				TBaseLogMessage.SendError(LogCategory.HelpFile, "Topic ID not found - " + strTopic);
			}
			return HelpId;
		}


		/*
		 * Name: AssignHelpTopic
		 * Objective: Assign the help topis for each control
		*/
		public static void AssignHelpTopic(HelpProvider hp, Control sender, HelpTopics aTopic)
		{
			// A missing file, or a null HelpNamespace, for which File.Exists returns false, is
			// only logged; the topic is still mapped and linked below.
			if (!File.Exists(hp.HelpNamespace))
			{
				//error
				TBaseLogMessage.SendError(LogCategory.HelpFile, "Help file does not exist: " + hp.HelpNamespace);
			}

			//Map to constants
			string HelpConst = "";
			HelpConst = THelpFile.GetHelpId(aTopic);


			// HelpConst is an empty string here when the topic was unmapped or absent from the
			// table, and it is passed on unchanged.
			ZenmeMex.Common.THelpSystem.linkHelpProvider(hp, sender, HelpConst);
		}
	}
}
