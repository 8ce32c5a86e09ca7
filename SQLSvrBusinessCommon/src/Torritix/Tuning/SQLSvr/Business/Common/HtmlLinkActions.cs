namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Html link actions for sql tuning
    /// </summary>
    public enum HtmlLinkActions
    {
        /// <summary>
        /// Unknow
        /// </summary>
        Unknow,
        /// <summary>
        /// Select operation
        /// </summary>
        SelectOperation,
        /// <summary>
        /// Excluding deleted rows
        /// </summary>
        ExcludingDeleted,
        /// <summary>
        /// Excluding inserted rows
        /// </summary>
        ExcludingInserted,
        /// <summary>
        /// Selected operator Count
        /// </summary>
        SelectOperCount,
        /// <summary>
        /// Selected table access and scan count
        /// </summary>
        SelectObjCount,
        /// <summary>
        /// Selected rows of estimated row operator count
        /// </summary>
        SelectEstRows,
        /// <summary>
        /// Selected rows of estimated row and avgrowsize>500
        /// </summary>
        SelectEstRowsAvgRowsSize,
        /// <summary>
        /// Estimated rows of nested loops
        /// </summary>
        NestedLoopsEstRows
    }
}
