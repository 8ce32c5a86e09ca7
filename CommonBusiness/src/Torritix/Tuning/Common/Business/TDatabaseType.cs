namespace Torritix.Tuning.Common.Business
{    
    /// <summary>
    ///The database type that can be used in Inspector;
    /// </summary>
    public enum TDatabaseType
    {
        /// <summary>
        /// None (0) is the default for an unset type.
        /// </summary>
        None,
        Oracle,
        SQL_Server,
        Sybase,
        DB2UDB,
        DB2ZOS
    }

}
