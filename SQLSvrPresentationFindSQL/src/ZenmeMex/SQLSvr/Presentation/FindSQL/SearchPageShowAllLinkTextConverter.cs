/*
 * Picks the show-all link text for a search page from its source type, returning the plan cache or
 * SQL Profiler resource string; the conversion is one-way.
 */
using System;
using System.Windows.Data;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
    /// <summary>
    /// Search Page Show All Link Converter
    /// </summary>
        public class SearchPageShowAllLinkTextConverter : IValueConverter
    {
        private const SourceType Clone_DefaultSourceType = SourceType.None;

        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SourceType type = Clone_DefaultSourceType;
            // Parsing the value's text lets both a SourceType and its name reach the switch;
            // TryParse replaces the initial constant even on failure, so an unparsable value
            // arrives as the enum's default.
            Enum.TryParse(value.ToString(), out type);
            switch (type)
            {
                case SourceType.PlanCache:
                    return rcFindSQL.PlanCacheShowAllSearchLink_Text;
                case SourceType.SQLProfiler:
                    return rcFindSQL.SQLProfilerShowAllSearchLink_Text;
                default:
                    throw new NotImplementedException();
            }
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
