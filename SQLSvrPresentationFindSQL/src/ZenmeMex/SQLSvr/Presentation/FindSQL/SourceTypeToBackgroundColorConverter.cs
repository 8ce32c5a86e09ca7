/*
 * Gives each source type its own background brush, one RGB colour for plan cache searches and
 * another for SQL Profiler searches, and throws for anything else.
 */
using System;
using System.Windows.Data;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using System.Windows.Media;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
        /// <summary>
        /// Source Type to Background Color
        /// </summary>
        public class SourceTypeToBackgroundColorConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var colorType = SourceType.None;
            // Parsing the text accepts a SourceType or its name; a null value fails at ToString.
            Enum.TryParse(value.ToString(), out colorType);
            switch (colorType)
            {
                case SourceType.PlanCache:
                    // A new SolidColorBrush is built on each call, so every binding gets its own
                    // unfrozen brush instance.
                    return new SolidColorBrush(Color.FromRgb(253, 252, 244));
                case SourceType.SQLProfiler:
                    return new SolidColorBrush(Color.FromRgb(247, 247, 247));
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
