/*
 * Supplies the start-new-search text for a source type, with plan cache and SQL Profiler variants
 * and a general string. Unlike the sibling converters, it falls back to the general string instead
 * of throwing for null or unknown values.
 */
using System;
using System.Windows.Data;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
    /// <summary>
    /// Source Type to New Search Link Text
    /// </summary>
        public class SourceTypeToNewSearchLinkTextConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SourceType sourceType;
            // The null check comes before ToString, and a failed parse skips the switch; both
            // cases end at the general string below.
            if (value != null && Enum.TryParse(value.ToString(), out sourceType))
            {
                switch (sourceType)
                {
                    case SourceType.PlanCache:
                        return rcFindSQL.PlanCache_StartNewSearch;
                    case SourceType.SQLProfiler:
                        return rcFindSQL.SQLProfiler_StartNewSearch;
                    default:
                        // Named values besides the two sources, such as None, also get the general
                        // text.
                        return rcFindSQL.StartNewSearch;
                }
            }
            return rcFindSQL.StartNewSearch;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
