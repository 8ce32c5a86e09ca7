/*
 * Hands a SQLProfilerCriteria's TraceSources collection to the binding in place of the criteria
 * itself; any other value, null included, is returned unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.Common.Foundation.Utils;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views
{
    public class BaseCriteriaToProfilerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var lcriteria = value as SQLProfilerCriteria;
            if (lcriteria != null) return lcriteria.TraceSources;
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // One-way converter; writing back throws.
            throw new NotImplementedException();
        }
    }
}
