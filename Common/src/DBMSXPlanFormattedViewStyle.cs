/*
 * Six plan view styles, vsBasic through vsNone, numbered 0 to 5.
 */
namespace ZenmeMex.Common
{
    public enum DBMSXPlanFormattedViewStyle
    {
        vsBasic     = 0,
        vsSerial    = 1,
        vsAdvanced  = 2,
        vsTypical   = 3,
        vsAll       = 4,
        vsNone      = 5
    }
}
