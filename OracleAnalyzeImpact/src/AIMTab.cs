/*
 * Lists five tabs as an enum whose first member, None, is 0 and so is the default value.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum AIMTab
    {
        None,

        Home,

        SQL,

        Process,

        Impact
    }
}
