namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

    /// <summary>
    /// Convert a connection object to a connection name.
    /// </summary>
    public class ConnectionProfileConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null binding value gives an empty name instead of reaching the connection manager
            // with null.
            if (value != null)
            {
                // The connection object is passed as its ToString text, so the displayed name
                // depends on how that type formats itself.
                return TConnectionManager.ReverseConnectionServerNameString(value.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object.  This method is called only in TwoWay bindings.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotImplementedException">not implement.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

    }
}
