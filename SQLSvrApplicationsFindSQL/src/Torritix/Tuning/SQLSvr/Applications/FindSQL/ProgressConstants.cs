namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    using System;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    /// <summary>
    /// Provides constants used with the progress operations. This class cannot be inherited.
    /// </summary>
    public static class ProgressConstants
    {
        /// <summary>
        /// An operation string denoting to load the all search-related information.
        /// </summary>
        public const string ProgressKey_LoadAllSearches = "LoadAllSearches";
        /// <summary>
        /// An operation string denoting to load the dashboard.
        /// </summary>
        public const string ProgressKey_LoadDashboard = "LoadDashboard";
        /// <summary>
        /// An operation string denoting to load the information of most expensive SQL management.
        /// </summary>
        public const string ProgressKey_LoadMostExpensiveSessionDetail = "LoadMostExpensiveSessionDetail";
        /// <summary>
        /// An operation string denoting to load the information of most expensive SQL list.
        /// </summary>
        public const string ProgressKey_LoadMostExpensiveSQLList = "LoadMostExpensiveSQLList";
        /// <summary>
        /// An operation string denoting to load the detail information for an item.
        /// </summary>
        public const string ProgressKey_LoadDetail = "LoadDetail";
        /// <summary>
        /// An operation string denoting to load the detail child list for an item.
        /// </summary>
        public const string ProgressKey_LoadDetailChildList = "LoadDetailChildList";
        /// <summary>
        /// An operation string denoting to prepare the SQL which will be sent to SQL management.
        /// </summary>
        public const string ProgressKey_PrepareSQLToSend = "PrepareSQLToSend";
        /// <summary>
        /// An operation string denoting to load the SQL text.
        /// </summary>
        public const string ProgressKey_LoadSQLText = "LoadSQLText";
        /// <summary>
        /// An operation string denoting to start the collection operation.
        /// </summary>
        public const string ProgressKey_StartCollect = "StartCollect";

        /// <summary>
        /// An operation string denoting to load the classification.
        /// </summary>
        public const string ProgressKey_LoadClassification = "LoadClassification";

        /// <summary>
        /// Gets the operation message of working
        /// </summary>
        /// <param name="aCommand">The command instance for current operation.</param>
        /// <returns>
        /// The operation message of working, if have. Otherwise, Return null value or empty string.
        /// </returns>
        /// <exception cref="System.NotImplementedException">
        /// Thrown when the command cannot be recognizable.
        /// </exception>
        public static string GetOperationMessage_Working(FindSQLCommand aCommand)
        {
            // Stays null only until a case assigns it; every listed command sets a message and
            // every other command throws, so the method never returns null.
            string messageTemplate = null;
            switch (aCommand)
            {
                case FindSQLCommand.LoadAllSearches:
                    messageTemplate = rcString.StatusBar_LoadingSearches;
                    break;
                // CollectSearches has a working message but no matching ProgressKey constant in
                // this class; the switch is keyed by FindSQLCommand, not by the ProgressKey
                // strings.
                case FindSQLCommand.CollectSearches:
                    messageTemplate = rcString.StatusBar_CollectingSearches;
                    break;
                case FindSQLCommand.LoadDashboard:
                    messageTemplate = rcString.StatusBar_LoadingDashboard;
                    break;
                case FindSQLCommand.LoadSearchHistory:
                    messageTemplate = rcString.StatusBar_LoadingChartInformation;
                    break;
                case FindSQLCommand.GetSQL: case FindSQLCommand.LoadBatchSQLList: case FindSQLCommand.LoadDBObjList:
                case FindSQLCommand.LoadMostExpensiveSQLList:
                    messageTemplate = rcString.StatusBar_LoadingBatcheList;
                    break;
                // The session-detail command shows the database-object-list message, while
                // LoadMostExpensiveDbObjDetail below shows the object-detail message; the name of
                // each command and its message do not line up one to one.
                case FindSQLCommand.LoadSetting:
                case FindSQLCommand.LoadMostExpensiveSessionDetail:
                    messageTemplate = rcString.StatusBar_LoadingDatabaseObjectList;
                    break;
                // The SQL-detail command of the most expensive view shows the SQL-list message,
                // which differs from LoadSQLDetail's detail message below.
                case FindSQLCommand.LoadMostExpensiveSQLDetail:
                    messageTemplate = rcString.StatusBar_LoadingSQLList;
                    break;
                case FindSQLCommand.LoadMostExpensiveBatchDetail:
                    messageTemplate = rcString.StatusBar_LoadingBatchDetail;
                    break;
                case FindSQLCommand.LoadMostExpensiveDbObjDetail:
                    messageTemplate = rcString.StatusBar_LoadingObjectDetail;
                    break;
                case FindSQLCommand.GetPlanDetail: case FindSQLCommand.GetPlanDetailBatch: case FindSQLCommand.GetPlanDetailObject:
                case FindSQLCommand.LoadSQLDetail:
                    messageTemplate = rcString.StatusBar_LoadingSQLLDetail;
                    break;
                case FindSQLCommand.GetSelectedSQLsText:
                case FindSQLCommand.PrepareSQLToSend:
                    messageTemplate = rcString.StatusBar_PreparingSQLToSend;
                    break;
                // LoadSearchText and LoadSQLText share the same query-text message, so the status
                // bar cannot tell these two tasks apart.
                case FindSQLCommand.LoadSearchText:
                    messageTemplate = rcString.StatusBar_LoadingQueryText;
                    break;
                // Keep this message in line with the LoadSearchText case if one of them changes.
                case FindSQLCommand.GetSQLText: case FindSQLCommand.GetBatchText:
                case FindSQLCommand.LoadSQLText:
                    messageTemplate = rcString.StatusBar_LoadingQueryText;
                    break;
                // Object text is reported as a DDL script rather than as query text.
                case FindSQLCommand.GetObjectText:
                case FindSQLCommand.LoadObjectText:
                    messageTemplate = rcString.StatusBar_LoadingDDLScript;
                    break;

                // LoadClassification has a ProgressKey constant and a case in both lookups; a new
                // command needs the same three entries.
                case FindSQLCommand.FINDSQL_GET_SET_CLASSIFICATION_SUMMARY:
                case FindSQLCommand.LoadClassification:
                    messageTemplate = rcString.StatusBar_LoadingClassification;
                    break;
                default:
                    // Any command with no case here, including a newly added FindSQLCommand
                    // member, throws instead of showing a blank status bar, so each new command
                    // needs a case here and in GetOperationMessage_Completed.
                    throw new NotImplementedException();
            }
            return messageTemplate;
        }

        /// <summary>
        /// Gets the operation message of completed.
        /// </summary>
        /// <param name="aCommand">The command instance for current operation.</param>
        /// <returns>
        /// The operation message of completed, if have. Otherwise, Return null value or empty string.
        /// </returns>
        /// <exception cref="System.NotImplementedException">
        /// Thrown when the command cannot be recognizable.
        /// </exception>
        public static string GetOperationMessage_Completed(FindSQLCommand aCommand)
        {
            // As with the working message, no listed command leaves this null; callers get either
            // an empty string or an exception.
            string messageTemplate = null;
            switch (aCommand)
            {
                // Every completed case returns an empty string, which clears the status-bar text
                // once a task ends; a command given a non-empty value here would leave that text
                // shown after completion.
                case FindSQLCommand.LoadAllSearches:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.CollectSearches:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadDashboard:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadSearchHistory:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.GetSQL: case FindSQLCommand.LoadBatchSQLList: case FindSQLCommand.LoadDBObjList:
                case FindSQLCommand.LoadMostExpensiveSQLList:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadSetting:
                case FindSQLCommand.LoadMostExpensiveSessionDetail:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadMostExpensiveSQLDetail:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadMostExpensiveBatchDetail:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadMostExpensiveDbObjDetail:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.GetPlanDetail: case FindSQLCommand.GetPlanDetailBatch: case FindSQLCommand.GetPlanDetailObject:
                case FindSQLCommand.LoadSQLDetail:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.GetSelectedSQLsText:
                case FindSQLCommand.PrepareSQLToSend:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.LoadSearchText:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.GetSQLText: case FindSQLCommand.GetBatchText:
                case FindSQLCommand.LoadSQLText:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.GetObjectText:
                case FindSQLCommand.LoadObjectText:
                    messageTemplate = string.Empty;
                    break;
                case FindSQLCommand.FINDSQL_GET_SET_CLASSIFICATION_SUMMARY:
                case FindSQLCommand.LoadClassification:
                    messageTemplate = string.Empty;
                    break;
                // The completed lookup throws for the same commands as the working lookup, so the
                // two switches must list the same set of commands or a task could start with a
                // message and then fail when it ends.
                default:
                    throw new NotImplementedException();
            }
            return messageTemplate;
        }
    }
}
