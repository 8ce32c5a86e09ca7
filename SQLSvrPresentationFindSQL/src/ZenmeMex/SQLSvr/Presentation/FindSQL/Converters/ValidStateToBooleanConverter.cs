namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    /// <summary>
    /// Converts a SetState to a boolean if the search is complete.
    /// </summary>
    public class ValidStateToBooleanConverter : IValueConverter
    {
        #region IValueConverter Members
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
            // Null or an unrecognised type keeps this default, so the result is true only if
            // IsSearchComplete accepts CollectionInitialization.
            SetState setState = SetState.None;
            if (value is SetDataModel)
            {
                var sdm = value as SetDataModel;
                // A SetDataModel whose Set is null throws here.
                if (sdm != null) setState = sdm.Set.State;
            }
            else if (value is Set)
            {
                var setInput = value as Set;
                if (setInput != null) setState = setInput.State;
            }
            else if (value is SetState)
            {
                // The name is parsed back into the enum; if that fails, setState becomes the
                // default value of SetState.
                Enum.TryParse(value.ToString(), out setState);
            }

            // Only a completed search enables the bound control.
            if (FindSQLUtil.IsSearchComplete(setState))
            {
                return true;
            }

            return false;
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
        #endregion 
    }
}
