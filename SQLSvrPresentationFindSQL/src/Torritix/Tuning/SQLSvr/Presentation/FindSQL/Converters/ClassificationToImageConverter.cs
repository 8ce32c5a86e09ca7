/*
 * Picks an application-level image resource for a TClassificationType so a view can show an icon
 * for each SQL classification. None yields null, so no image is shown. Any other input type also
 * yields null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Business.Common;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 轉換 TClassificationType TO Image Resource
    /// </summary>
    class ClassificationToImageConverter : IValueConverter {
        #region IValueConverter 成員
        /// <summary>
        /// 轉換 TClassificationType TO Image Resource
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            object result = null;

            // A null value or any non-enum value skips the switch and returns null.
            if (value is TClassificationType) {
                TClassificationType classificationType = (TClassificationType)value;

                switch (classificationType) {
                    case TClassificationType.None:
                        result = null;
                        break;
                    case TClassificationType.Problematic:
                        // Application.Current.FindResource throws
                        // ResourceReferenceKeyNotFoundException if the key is absent from the
                        // application resources, so each key here must be defined there.
                        result = Application.Current.FindResource("qso_SQLClassificationProblematic");
                        break;
                    case TClassificationType.Complex:
                        result = Application.Current.FindResource("qso_SQLClassificationComplex");
                        break;
                    case TClassificationType.Easy:
                        result = Application.Current.FindResource("qso_SQLClassificationSimple");
                        break;
                    case TClassificationType.Invalid:
                        result = Application.Current.FindResource("qso_SQLClassificationInvalid");
                        break;
                    default:
                        // An enum member not listed above throws, so adding a classification means
                        // adding a case and a resource key.
                        throw new NotImplementedException();
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
