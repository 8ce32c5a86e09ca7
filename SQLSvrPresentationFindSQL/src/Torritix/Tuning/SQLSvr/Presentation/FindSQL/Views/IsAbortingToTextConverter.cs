/*
 * Maps an aborting flag to display text: true gives rcFindSQL.Convert_Aborting and false gives
 * Convert_Abort. The value must be a boxed bool; null or another type makes the cast throw.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views
{
    internal class IsAbortingToTextConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value)
                return rcFindSQL.Convert_Aborting;
            else
                return rcFindSQL.Convert_Abort;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
