namespace ZenmeMex.SQLSvr.Business.Common {
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

    /// <summary>
    /// SQL Server 2012 data access helper library
    /// </summary>
    public class SQLLib2k12 : SQLLib2K8 {

        public SQLLib2k12() { }

        public SQLLib2k12(DBVersions aServerVersion) 
            : base(aServerVersion) { }
    }
}
