/*
 * Three format choices for a column setting; None is the default.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public enum ColumnSettingsFormat
    {
        None,
        DateTimeFromMillisecond,
        DateTimeFromMircrosecond
    }
}
