namespace ZenmeMex.Oracle.ConnectionPoolWrapper
{
    /// <summary>What the login of an Oracle profile may read, as TDBAccessHelper.GetDatabasePrivilege finds it.</summary>
    public struct ConnectionPrivilege
    {
        public AllModulesPrivilege PrivAllModules;
        public UIAPrivilege PrivUIA;

        public struct AllModulesPrivilege
        {
            /// <summary>Major version of the database (9, 10, 11, ...).</summary>
            public int Version;
        }

        /// <summary>Access to the workload sources: the SGA (V$SQLAREA), AWR (DBA_HIST_*) and the Foglight PA repository.</summary>
        public struct UIAPrivilege
        {
            public PrivAccess SGA;
            public PrivAccess AWR;
            public PrivAccess FoglightPA;
            public bool AWRDBAHistSQLSummary;
        }
    }
}
