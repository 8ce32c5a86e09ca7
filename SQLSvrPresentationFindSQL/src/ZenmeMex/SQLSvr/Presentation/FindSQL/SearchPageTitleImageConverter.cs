/*
 * Chooses the title image for a search page by source type, loading a plan cache or SQL Profiler
 * PNG from this assembly's resources as a BitmapImage; other source types throw.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
        /// <summary>
        /// Search Page Title Image 
        /// </summary>
        public class SearchPageTitleImageConverter : IValueConverter
    {
        private const SourceType Clone_DefaultSourceType = SourceType.None;

        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SourceType type = Clone_DefaultSourceType;
            // A null value fails at ToString before any image is chosen.
            Enum.TryParse(value.ToString(), out type);
            switch (type)
            {
                case SourceType.PlanCache:
                    // The relative component URI names the assembly and a path inside it, so the
                    // PNG must be built into that assembly as a resource; a new BitmapImage is
                    // created on every call.
                    return new BitmapImage(new Uri("/ZenmeMex.SQLSvr.Presentation.FindSQL;component/Images/qso_FindPlanCache.png", UriKind.Relative)) as BitmapImage;
                case SourceType.SQLProfiler:
                    return new BitmapImage(new Uri("/ZenmeMex.SQLSvr.Presentation.FindSQL;component/Images/qso_FindSQLProfiler.png", UriKind.Relative)) as BitmapImage;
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
