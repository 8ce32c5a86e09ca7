// Processing: the values Find SQL's code (012) names; written from its callers.
namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public enum Processing
    {
        CommandCanceled,
        DashboardClassificationLoaded,
        DashboardLoaded,
        DataBasesRequested,
        Delete,
        DeleteGroupAsync,
        DeleteSearch,
        DeleteServerGroup,
        FindSQL,
        IDataBasesRequested,
        InitializeSqlCmdAsync,
        LazyEnumInstancesAsync,
        OpenFromBookmarkAsync,
        OpenPrevSessionAync,
        OpenSearch,
        OpenSetAsync,
        ReCollectAsync,
        RenameGroupAsync,
        RequestForOpenAsync,
        SingleServer,
        SingleSet,
        ViewDashboard,
        Warehouse,
        // The summary (classification) page drops under these names the marker the dashboard set when it opened it.
        LoadSQLCollection = DashboardLoaded,
        LoadClassificationList = DashboardClassificationLoaded
    }
}
