// Stand-in for the Oracle database server and its client, which can't be had here: System.Data.OracleClient's
// OracleException. Its message is the ORA- error of the stand-in, or SQLite's own message for SQL it cannot run.
using System.Data.Common;

namespace System.Data.OracleClient
{
    public sealed class OracleException : DbException
    {
        internal OracleException(string aMessage, Exception aInner = null) : base(aMessage, aInner) { }
    }
}
