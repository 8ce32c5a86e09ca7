namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    /// <summary>
    /// Converts a SetState to a Visibility if the SetState is error.
    /// Otherwise return Visibility.Collapsed
    /// </summary>
    public class ErrorStateToVisibilityConverter : IValueConverter
    {
        /// <summary>
        ///     Inverted .
        /// </summary>
        private bool FInverted;

        /// <summary>
        ///     VisibleVisibility.
        /// </summary>
        private readonly Visibility FVisibleValue = Visibility.Visible;

        /// <summary>
        ///     InvisibleVisibility.
        /// </summary>
        private Visibility FInvisibleValue = Visibility.Collapsed;

        /// <summary>
        ///  Gets or sets a value indicating whether to bool.
        /// </summary>
        public bool Inverted
        {
            get { return FInverted; }
            set { FInverted = value; }
        }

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
            bool visible = false;
            // Unlike the sibling converters, SetDataModel is not handled here, so a model bound
            // directly keeps this default state.
            SetState setState = SetState.None;

            if (value is SetState)
            {
                // A failed parse resets setState to the default value of SetState, not to the
                // value set above.
                Enum.TryParse(value.ToString(), out setState);
            }
            else if (value is Set)
            {
                var setInput = value as Set;
                // A null Set keeps the default state.
                if (setInput != null) setState = setInput.State;
            }

            // Only the error state is visible by default; Inverted hides the bound element exactly
            // when an error is present.
            if (FindSQLUtil.IsErrorSearch(setState))
            {
                visible = true;
            }
            else
            {
                visible = false;
            }

            if (Inverted)
            {
                visible = !visible;
            }
            if (visible)
            {
                return FVisibleValue;
            }
            return FInvisibleValue;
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
