// Written from 012's callers (Find SQL's own domain): only the members they use.
// Values Find SQL's callers name.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    public enum CriteriaDatabaseFilter
    {
        All_Databases,
        All_User_Databases,
        Selected_Databases,
        /// <summary>The system databases (015's criteria text names it).</summary>
        System
    }
}
