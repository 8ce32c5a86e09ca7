// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A collected database object (procedure, function, trigger) and the statements in it.</summary>
    public class DBObject : BatchSQL
    {
        public DBObject() { }

        public DBObject(string aID) : base(aID) { }

        /// <summary>The object's name as the charts show it.</summary>
        public string DisplayObjectName => SQLName;
    }
}
