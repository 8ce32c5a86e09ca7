namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>What the login of a profile may do on its server, as read by <see cref="TConnectionManager.GetPrivilege"/>.</summary>
    public struct ConnectionPrivilege
    {
        public AllModulePrivilege PrivAllModule;
        public ServerRolePrivilege ServerRolePriv;
        public DatabaseRolePrivilege DatabaseRolePriv;
        public RunResult PrivRunResult;

        public struct AllModulePrivilege
        {
            public DBVersions Version;
        }

        public struct ServerRolePrivilege
        {
            public bool IsSysAdmin;
            public bool HasPriv_ViewServerState;
        }

        /// <summary>Roles in the session's database (the profile's login database, else the login's default).</summary>
        public struct DatabaseRolePrivilege
        {
            public bool IsDBOwner;
            public bool IsDBDDLAdmin;
        }

        public struct RunResult
        {
            public bool IsSQLAzure;
        }
    }
}
