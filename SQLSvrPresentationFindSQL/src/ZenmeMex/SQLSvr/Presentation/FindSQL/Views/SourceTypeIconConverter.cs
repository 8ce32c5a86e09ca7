using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ZenmeMex.SQLSvr.Domain.FindSQL;


namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// SourceType column of TraceSelectionWindow is filled with icon of different source type.
    /// </summary>
    public class SourceTypeIconConverter : IValueConverter
    {
        /// <summary>
        /// IValueConvert member.
        /// </summary>
        /// <param name="value">the value of current cell.</param>
        /// <param name="targetType">the target type of current cell.</param>
        /// <param name="parameter">unused.</param>
        /// <param name="culture">the culture.</param>
        /// <returns>the image should be loaded in current cell.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return new BitmapImage(); }

            // The value is matched by its text, so both an enum value and a string name work. If
            // parsing fails, type keeps the enum's default value, and the switch decides which
            // icon that gives.
            Enum.TryParse<TraceSourceType>(value.ToString(), out TraceSourceType type);

            switch (type)
            {
                // Pack URIs relative to the FindSQL presentation assembly; the images must be
                // compiled into that assembly as resources or the icon will not load.
                case TraceSourceType.FilePath: return new BitmapImage(new Uri("/ZenmeMex.SQLSvr.Presentation.FindSQL;component/Images/qso_FindSQLTraceFile.png", UriKind.Relative));
                case TraceSourceType.TraceTable: return new BitmapImage(new Uri("/ZenmeMex.SQLSvr.Presentation.FindSQL;component/Images/qso_FindSQLTraceTables.png", UriKind.Relative));
                // An empty BitmapImage rather than null gives unknown or missing source types a
                // blank icon without a binding error.
                default: return new BitmapImage();
            }
        }

        /// <summary>
        /// IValueConvert member.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Icons are display only; converting back is never expected.
            throw new NotImplementedException();
        }

    }
}
