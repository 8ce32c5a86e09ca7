/*
 * Shows a connection profile name as its server name by handing the text to
 * TConnectionManager.ReverseConnectionServerNameString.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 轉換 ConnectionProfile Name TO ServerName
    /// </summary>
    public class ConnectionProfileConverter : IValueConverter {
        #region IValueConverter 成員

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // A null value gives an empty string; any other object is converted through its
            // ToString text.
            if (value != null) {
                return TConnectionManager.ReverseConnectionServerNameString(value.ToString());
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
}
