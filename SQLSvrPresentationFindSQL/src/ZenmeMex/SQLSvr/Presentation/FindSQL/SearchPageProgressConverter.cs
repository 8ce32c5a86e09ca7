/*
 * Feeds a progress bar: a Progress object's Percent is turned into an int, and anything else shows
 * as 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZenmeMex.Common.Presentation;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
        /// <summary>
        /// Search Page Progress Converter
        /// </summary>
        public class SearchPageProgressConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var progress = value as Progress;
            if (progress != null)
            {
                return System.Convert.ToInt32(progress.Percent);
            }

            // A null value or a value that is not a Progress falls through to this zero.
            return 0;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A percentage cannot be turned back into a Progress, so only one-way bindings may use
            // this converter.
            throw new NotImplementedException();
        }
    }
}
