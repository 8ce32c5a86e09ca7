using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.SQLSvr.Presentation.Common.Converters;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 轉換 TClassificationType TO 中文
    /// </summary>
    class ClassificationToStringConverter : IValueConverter {
        /// <summary>
        /// 轉換 TClassificationType TO 中文
        /// </summary>
        ClassificationTypeToString FTypeToSting = new ClassificationTypeToString();
        #region IValueConverter 成員
        /// <summary>
        /// 轉換 TClassificationType TO 中文
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            string result = string.Empty;

            // The result stays empty unless value is a TClassificationType and not a
            // ClassificationTypeCounter.
            if (!(value is ClassificationTypeCounter) && (value is TClassificationType)) {
                TClassificationType classificationType = (TClassificationType)value;
                // Passes on the caller's targetType, parameter and culture, and casts the result,
                // so the inner converter must return a string or null.
                result = (string)FTypeToSting.Convert(classificationType, targetType, parameter, culture);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
