/*
 * Reduces a search set's state to a bool that is true when FindSQLUtil.IsStartSearch accepts it,
 * taking a SetDataModel, a Set or a bare SetState.
 */
using System;
using System.Windows;
using System.Windows.Data;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;


namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
    /// <summary>
    /// Searching State To Boolean Converter
    /// </summary>
    public class SearchingStateToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Completed is the fallback for null or any other type, so such values get whatever
            // IsStartSearch returns for Completed.
            var state = SetState.Completed;

            if (value is SetDataModel)
            {
                var item = value as SetDataModel;
                if (item != null)
                {
                    // A SetDataModel is unwrapped through its Set, which must not be null here.
                    state = item.Set.State;
                }
            }
            else if (value is Set)
            {
                var set = value as Set;
                if (set != null)
                {
                    state = set.State;
                }
            }
            else if (value is SetState )
            {
                // The SetState branch goes through the member's name, which parses back to the
                // same value.
                Enum.TryParse(value.ToString(), out state);
            }
            if (FindSQLUtil.IsStartSearch(state))
                return true;

            return false;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
