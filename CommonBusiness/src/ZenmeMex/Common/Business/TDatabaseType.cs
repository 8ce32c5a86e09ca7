namespace ZenmeMex.Common.Business
{
    /// <summary>The database type.</summary>
    public enum TDatabaseType
    {
        /// <summary>
        /// None is 0, the value before any database type is set.
        /// </summary>
        None,
        Oracle,
        SQL_Server,
        Sybase,
        DB2UDB,
        DB2ZOS,
        // Named by ZenmeMex.Common (009) callers; no member above stands for them.
        MySQL,
        PostgreSQL,
        HANA,
        OracleSqlPlus,
        Common,
        Invalid,
        // Used by Optimize Indexes (017).
        OracleWorkload,
    }
}
