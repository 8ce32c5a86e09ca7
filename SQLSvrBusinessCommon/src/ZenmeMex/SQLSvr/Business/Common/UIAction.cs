namespace ZenmeMex.SQLSvr.Business.Common
{
    /// <summary>
    /// Values are parsed from text by member name, so renaming a member breaks stored or passed
    /// strings.
    /// </summary>
    public enum UIAction
    {
        None,

        Add,
        Delete,
        Modify,
        Clear,

        Load,
        // Workload SQL actions that WorkloadSQLs.StoreByUIAction and WorkloadSQL.Update read.
        IgnoreSystem,
        IgnoreUser,
        IncludeIgnoredSQL,
        ImprovedSQL,
    }
}
