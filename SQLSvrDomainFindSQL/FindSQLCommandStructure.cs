using ZenmeMex.Common.Applications;

namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    /// <summary>A Find SQL command sent to its engine controller.</summary>
    public class FindSQLCommandStructure : WPFCommandStructure<FindSQLCommand>
    {
    }
}
