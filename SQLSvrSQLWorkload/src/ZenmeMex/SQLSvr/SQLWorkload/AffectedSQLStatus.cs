namespace ZenmeMex.SQLSvr.SQLWorkload
{
    /// <summary>
    /// sql status
    /// </summary>
    public enum AffectedSQLStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// OK
        /// </summary>
        OK,

        /// <summary>
        /// OK contaminated
        /// </summary>
        OKContaminated,

        /// <summary>
        /// No index
        /// </summary>
        NoIndex,

        /// <summary>
        /// No index contaminated
        /// </summary>
        NoIndexContaminated,

        /// <summary>
        /// Cost Change
        /// </summary>
        CostChangeOnly,

        /// <summary>
        /// Invalid
        /// </summary>
        Invalid,
        AffectedSQLImpactChanged,
        ExecutionFailuredOnWorkloadDB,
        ModuleRemoved,
        NotAffected,
        PlanRemoved,
        SQLSavedInSQLWorkloadRepository,
    }
}
