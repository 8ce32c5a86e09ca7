/*
 * Three display styles for a percentage column; Percentage is the default.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels
{
    public enum PercentageColumnViewStyle
    {
        Percentage, Value, ValueAndPercentage
    }
}
