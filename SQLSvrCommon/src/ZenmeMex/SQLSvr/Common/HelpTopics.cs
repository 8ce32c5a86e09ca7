/*
 * Enumerates the help topics the program can open, grouped by screen: preferences, optimizer and
 * plan guide screens, scanning, connection and result views, and index optimization. No member
 * sets a value, so each member's value is its position, starting with None at 0. Inserting or
 * reordering members shifts every value after them.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum HelpTopics
    {
        /// <summary>
        /// None has the value 0, so an unset HelpTopics field holds it.
        /// </summary>
        None,

        //general preferences options
        Pref_General_Options,
        /// <summary>
        /// Pref_General_Options is 1 and this is 2; the numbering runs on through the blank lines
        /// and comments between groups.
        /// </summary>
        Pref_SQL_Classification_Options,

        //rewrite preferences options
        Pref_ANSI_SQL_Options,
        Pref_Execution_Plan_Options,
        Pref_Test_for_Scalability_Options,
        Pref_Directory_Setup_Options,
        Pref_Database_Setting_Options,
        Pref_Appearance,

        //Optimizer preferences options
        Intelligence_Options_Optimizer,
        Pref_Optimization_Options,
        Pref_Hints_Options,
        Pref_Quota_Options,
        Pref_Result_Options,
        Pref_Index_Intelligence_Options,
        Pref_Index_Options,
        Pref_Index_Setting,
        Pref_Batch_Run_Options,
        Pref_Execution_Method_Options,
        Pref_Order_and_Termination_Options,
        Pref_Best_Alternative_Criteria_Options,

        //SQL Lab
        SQLLabDesc, 

        //Plan Guide topics
        PlanGuideDesc,
        Create_New_Optimizer_Sessions,
        Intelligence_Options_Plan_Control,
        Parameterization_Options,
        Deploy_Plan_Guides,
        View_Bind_Variables_PlanControl,
        Manage_Plan_Guides_Options,
        Create_Manage_Plan_Guides_Session,
        Manage_Plan_Guides,
        Manage_Plan_Guide_Query_Text,
        Manage_Plan_Guide_Detail_Info,
        Pref_Memory_Threshold_Options,

        /// <summary>
        /// Select_Connection and its suffixed variants below are separate members, so each screen
        /// names its own connection topic.
        /// </summary>
        Pref_Scan_SQL_Options,
        Connect_to_SQL_Server,

        Select_Connection,
        Select_Connectio_PlanControl,
        Select_Connection_PlanGuides,
        Get_Execution_Plans,
        
        /// <summary>
        /// Topics ending in _SQLRewrite, _PlanControl, _Scanner or _OptIndex are distinct values
        /// for the same subject on different screens, so a caller must pick the one for its own
        /// screen.
        /// </summary>
        About_Execution_Plan_SQLRewrite,
        About_Execution_Plan_PlanControl,
        
        View_Cursor_and_Parameter_Settings,
        View_Execution_Statistics_SQLRewrite,
        View_Execution_Statistics_PlanControl,
        View_Schema_Information_SQLRewrite,
        View_Schema_Information_PlanControl,
        View_SQL_Information_Optimizer,
        View_SQL_Information_SQLRewrite,
        View_SQL_Information_PlanControl,
        View_Missing_Indexes,
        Optimize_SQL_Statements,
        SQL_Text_SQLRewrite,
        SQL_Text_PlanControl,
        Review_Alternatives_SQLRewrite,
        Review_Plans_PlanControl,
        Generate_Optimize_SQL_Resolution_Reports,
        Compare_SQL_Statements,
        Compare_PlanControl,
        Optimize_SQL_Used_in_Cursors,
        Retrieve_Run_Results_SQLRewrite,
        Retrieve_Run_Results_PlanControl,

        SQL_Selector_SQL_Rewrite,
        SQL_Selector_Plan_Control,
        Session_Batch_Run_SQL_Rewrite,
        Session_Batch_Run_Plan_Control,
        Set_Bind_Variables_SQLRewrite,
        Set_Bind_Variables_PlanControl,
        About_Temporary_Tables_SQLRewrite,
        About_Temporary_Tables_PlanControl,
        About_Temporary_Tables_ScanSQL,
        Test_for_Scalability,
        Execute_Index_Alternatives,
        Generate_Group_Summary_Reports,
        Manage_Groups,
        View_SQL_Information_Scanner,
        Manage_Scan_Jobs,
        View_SQL_Classification,
        Support_Bundle,
        Scan_Welcome_Page,
        Send_to_Optimize_SQL,
        About_Execution_Plan_Scanner,
        Open_Optimizer_Sessions,
        Show_or_Hide_Column_Attributes,
        Show_or_Hide_Index_Attributes,
        Show_or_Hide_Table_Attributes,
        Generate_Scanned_SQL_Reports,

        /// <summary>
        /// Index optimization topics, with one topic for each workload source.
        /// </summary>
        About_Optimize_Indexes,
        Create_Index_Scripts,        
        Optimize_Indexes_for_SQL_Profiler_Trace_Files_or_Trace_Tables,
        Optimize_Indexes_for_Performance_Analysis_Repository,        
        Optimize_Indexes_for_Plan_Cache,
        Optimize_Indexes_from_Scanned_Code_Workload,
        Optimize_Indexes_for_Spotlight_Statistics_Repository,
        Generate_Report_OI,
        Select_a_SQL_Workload_Source,
        View_Optimize_Indexes_Results,

        Optimize_Indexes_SQL_Profiler_trace_files_tables,
        Select_Connections_Optimize_Indexes,
        About_Execution_Plan_OptIndex,
        /// <summary>
        /// The trailing comma is legal C#; appending members after this line is the only change
        /// that leaves every existing value as it is.
        /// </summary>
        Select_Connection_Find_SQL,
    }
}
