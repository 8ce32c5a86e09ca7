// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A database (or statement kind) offered in the criteria, and whether it is included.</summary>
    public class CriteriaDatabase
    {
        public CriteriaDatabase() { }

        public CriteriaDatabase(string aDatabase, bool aInclude)
        {
            Database = aDatabase;
            Include = aInclude;
        }

        public string Database { get; set; }
        public bool Include { get; set; }
    }
}
