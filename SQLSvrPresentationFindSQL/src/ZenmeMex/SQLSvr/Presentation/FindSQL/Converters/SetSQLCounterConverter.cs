namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    /// <summary>
    ///  A converter to show a set's SQL Counters.
    /// </summary>
    public class SetSQLCounterConverter : IValueConverter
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
            // A raw int is taken as a count already worked out; -1 marks no count, and that gives
            // an empty string.
            if (value is int)
            {
                var sqlCounter = (int)value;
                if (sqlCounter != -1)
                {
                    // The count is formatted first with the binding culture's group separators,
                    // for example 12345 as "12,345", and then put into the resource pattern.
                    return string.Format(rcFindSQL.strSQL, string.Format(culture.NumberFormat, "{0:n0}", sqlCounter));
                }
                else
                {
                    return string.Empty;
                }
            }

            // Only Set, SetDataModel and SQLCounters are recognised; anything else, null included,
            // falls through to the zero text.
            Set searchSet = null;
            SQLCounters currentSQLCounters = null;
            if (value is SQLCounters)
            {
                currentSQLCounters = value as SQLCounters;
            }
            else if (value is Set)
            {
                searchSet = value as Set;
            }
            else if (value is SetDataModel)
            {
                var sdm = value as SetDataModel;
                // A SetDataModel whose Set is null takes the same path as a value with no set.
                if (sdm != null) searchSet = sdm.Set;
            }

            if (searchSet != null)
            {
                // Errored or aborted searches show no count at all instead of a partial one.
                if (FindSQLUtil.IsErrorSearch(searchSet.State) || FindSQLUtil.IsAborted(searchSet.State))
                {
                    return string.Empty;
                }
                else
                {
                    if (searchSet.SQLCounters != null)
                    {
                        return string.Format(
                            rcFindSQL.strSQL,
                            string.Format(culture.NumberFormat, "{0:n0}", searchSet.SQLCounters.ALL));
                    }
                    else
                    {
                        // Zero is put into the pattern without culture formatting, which makes no
                        // difference for 0.
                        return string.Format(rcFindSQL.strSQL, 0);
                    }
                }
            }
            else if (currentSQLCounters != null)
            {
                return string.Format(rcFindSQL.strSQL, string.Format(culture.NumberFormat, "{0:n0}", currentSQLCounters.ALL));
            }
            else
            {
                return string.Format(rcFindSQL.strSQL, 0);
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
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion 
    }
}
