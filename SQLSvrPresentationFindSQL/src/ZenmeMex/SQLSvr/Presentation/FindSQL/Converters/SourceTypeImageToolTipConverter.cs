namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    /// <summary>
    /// Convert To source type tool tip.
    /// </summary>
    public class SourceTypeImageToolTipConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives no tooltip, since ToString below would throw on it.
            if (value == null)
            {
                return string.Empty;
            }

            var source = TraceSourceType.FilePath;
            // A failed parse sets source to the default value of TraceSourceType, which the switch
            // then handles like any parsed value.
            Enum.TryParse(value.ToString(), out source);
            switch (source)
            {
                case TraceSourceType.FilePath:
                return "Trace File";
                case TraceSourceType.TraceTable:
                return "Trace Table";
                // SQLProfiler and any other source have no tooltip text.
                default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts a value.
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
    }
}
