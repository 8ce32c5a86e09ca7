namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    /// <summary>
    /// Converts a search to whether its searching time is shown.
    /// </summary>
    public class SearchToIsShowSearchingTimeMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to a value for the binding target. 
        /// The data binding engine calls this method when it propagates 
        /// the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the MultiBinding produce. 
        /// The value DependencyProperty.UnsetValue indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.InvalidCastException">convert data is not a correct Set object</exception>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the first binding is read; an empty array throws IndexOutOfRangeException, and
            // null or another type throws the InvalidCastException below.
            var obj = values[0];
            SetState setState;
            SourceType sourceType;
            if (obj is SetDataModel)
            {
                var sdm = (SetDataModel)obj;
                setState = sdm.Set.State;
                // The source type is read from the model itself and not from its Set, unlike the
                // state above it.
                sourceType = sdm.SSourceType;
            }
            else if (obj is Set)
            {
                var set = (Set)obj;
                setState = set.State;
                sourceType = set.SSourceType;
            }
            else
            {
                throw new InvalidCastException("Convert data is not a correct Set object.");
            }  

            // The elapsed-time display is only for profiler or trace-file sources while a search
            // is running; plan-cache searches show a percentage instead.
            if (sourceType == SourceType.SQLProfiler && FindSQLUtil.IsStartSearch(setState))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the data binding engine passes to the MultiBinding.</param>
        /// <param name="targetTypes">The array of types to convert to. 
        /// The array length indicates the number and types of values 
        /// that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        /// <exception cref="System.NotImplementedException">not implement</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
