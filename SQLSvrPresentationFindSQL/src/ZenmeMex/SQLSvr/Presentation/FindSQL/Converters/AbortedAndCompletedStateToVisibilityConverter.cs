namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    /// <summary>
    /// Converts a SetState to a Visibility if the SetState is Aborted or search is completed.
    /// Otherwise return Visibility.Collapsed
    /// </summary>
    public class AbortedAndCompletedStateToVisibilityConverter : IValueConverter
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
            // Stays false unless the state check below passes, so an unrecognised input gives the
            // invisible value (or the visible one when Inverted is set).
            bool visible = false;
            // Null or an unrecognised value type keeps this default, which the checks below treat
            // like any other state rather than as an error.
            SetState setState = SetState.None;
            if (value is SetDataModel)
            {
                var sdm = value as SetDataModel;
                // A SetDataModel whose Set is null throws here; the null test only covers the
                // cast.
                if (sdm != null) setState = sdm.Set.State;
            }
            else if (value is Set)
            {
                var set = value as Set;
                if (set != null) setState = set.State;   
            }
            else if (value is SetState)
            {
                // The enum is round-tripped through its name; if parsing fails, TryParse leaves
                // setState at the default value of SetState, not at the initial value set above.
                Enum.TryParse(value.ToString(), out setState);
            }
            // Aborted and completed searches share one visibility, so results stay on screen after
            // a user abort.
            if (FindSQLUtil.IsAborted(setState) || FindSQLUtil.IsSearchComplete(setState))
            {
                visible = true;
            }
            else
            {
                visible = false;
            }

            // Inverted swaps the two outcomes, so one class can show a panel in the finished
            // states and hide it otherwise, or the reverse.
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
