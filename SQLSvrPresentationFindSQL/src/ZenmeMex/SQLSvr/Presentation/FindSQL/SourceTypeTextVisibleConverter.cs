/*
 * Decides whether a text element shows for a source type: collapsed for plan cache searches,
 * visible for SQL Profiler searches.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
    /// <summary>
    /// Source Type to Text Visibility
    /// </summary>
    public class SourceTypeTextVisibleConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SourceType type = SourceType.None;
            // The value's text is parsed, so it must not be null; any type other than the two
            // sources, None included, throws below.
            Enum.TryParse(value.ToString(), out type);
            switch (type)
            {
                case SourceType.PlanCache:
                    // Collapsed rather than Hidden also removes the element from layout.
                    return Visibility.Collapsed;
                case SourceType.SQLProfiler:
                    return Visibility.Visible;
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
