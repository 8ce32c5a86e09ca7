namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Object Type
    /// </summary>
    public enum TObjectType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknow = -1,
        /// <summary>
        /// All object types
        /// </summary>
        AllObjectTypes = 0,
        /// <summary>
        /// Check Constraint
        /// </summary>
        CheckConstraint,
        /// <summary>
        /// Default
        /// </summary>
        Default,
        /// <summary>
        /// Foreign Key Constraint
        /// </summary>
        ForeignKeyConstraint,
        /// <summary>
        /// Log
        /// </summary>
        Log,
        /// <summary>
        /// Scalar Function
        /// </summary>
        ScalarFunction,
        /// <summary>
        /// Inlined Table Function
        /// </summary>
        InLinedTableFunction,
        /// <summary>
        /// Stored Procedure
        /// </summary>
        StoredProcedure,
        /// <summary>
        /// Primary Key Constraint
        /// </summary>
        PrimaryKeyConstraint,
        /// <summary>
        /// Replication Filter Procedure
        /// </summary>
        ReplicationFilterStoredProcedure,
        /// <summary>
        /// System Table
        /// </summary>
        SystemTable,
        /// <summary>
        /// Table Function
        /// </summary>
        TableFunction,
        /// <summary>
        /// Trigger
        /// </summary>
        Trigger,
        /// <summary>
        /// User Table
        /// </summary>
        UserTable,
        /// <summary>
        /// Unique Constraint
        /// </summary>
        UniqueConstraint,
        /// <summary>
        /// View
        /// </summary>
        View,
        /// <summary>
        /// Rule
        /// </summary>
        Rule,
        /// <summary>
        /// Extended Stored Procedure
        /// </summary>
        ExtendedStoredProcedure,
        /// <summary>
        /// CLR Aggregate Function
        /// </summary>
        CLRAggregateFunction,
        /// <summary>
        /// CLR Stored Procedure
        /// </summary>
        CLRStoredProcedure,
        /// <summary>
        /// CLR Scalar Function
        /// </summary>
        CLRScalarFunction,
        /// <summary>
        /// CLR Table Function
        /// </summary>
        CLRTableFunction,
        /// <summary>
        /// CLR Trigger
        /// </summary>
        CLRTrigger,

        /// <summary>
        /// Members without explicit values are numbered in order after CLRTrigger, so inserting or
        /// reordering members shifts every later value.
        /// </summary>
        ServiceQueue,
        Synonym,
        /// <summary>
        /// Internal Table
        /// </summary>
        InternalTable,

        /// <summary>
        /// PlanGuide and TableType take sequential values; stored numbers depend on this ordering.
        /// </summary>
        PlanGuide,

        /// <summary>
        /// Starting from Unknow = -1 and AllObjectTypes = 0, CheckConstraint is 1 and each later
        /// member adds one.
        /// </summary>
        TableType,
        /// <summary>
        /// Sequence Object
        /// </summary>
        SequenceObject,
    }
}
