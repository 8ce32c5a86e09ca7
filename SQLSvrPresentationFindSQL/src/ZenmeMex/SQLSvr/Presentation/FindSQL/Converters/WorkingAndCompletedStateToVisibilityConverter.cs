namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    /// <summary>
    /// Converts a SetState to a Visibility if the SetState is Working or Completed.
    /// Otherwise return Visibility.Collapsed
    /// </summary>
    public class WorkingAndCompletedStateToVisibilityConverter : IValueConverter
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
            // Null or unrecognised input keeps this default state.
            SetState setState = SetState.None;
            if (value is SetDataModel)
            {
                var sdm = value as SetDataModel;
                // A SetDataModel whose Set is null throws here.
                if (sdm != null) setState = sdm.Set.State;
            }
            else if (value is Set)
            {
                var set = value as Set;
                if (set != null) setState = set.State;   
            }
            else if (value is SetState)
            {
                // A failed parse gives the default value of SetState.
                Enum.TryParse(value.ToString(), out setState);
            }
            // Running, aborting and completed searches count as visible, so the bound element
            // stays shown from start to finish and is hidden only before start, on error, and
            // after an abort.
            if (FindSQLUtil.IsStartSearch(setState) || FindSQLUtil.IsAborting(setState) || FindSQLUtil.IsSearchComplete(setState))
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
