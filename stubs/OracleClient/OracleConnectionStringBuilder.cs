// Stand-in for the Oracle database server and its client, which can't be had here: System.Data.OracleClient's
// OracleConnectionStringBuilder, "Data Source=...;User ID=...;Password=..." (keys case-insensitive).
using System.Data.Common;

namespace System.Data.OracleClient
{
    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OracleConnectionStringBuilder() { }

        public OracleConnectionStringBuilder(string aConnectionString)
        {
            ConnectionString = aConnectionString ?? "";
        }

        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        public string UserID { get { return Get("User ID"); } set { this["User ID"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }

        private string Get(string aKey)
        {
            object value;
            return TryGetValue(aKey, out value) ? Convert.ToString(value) : "";
        }
    }
}
