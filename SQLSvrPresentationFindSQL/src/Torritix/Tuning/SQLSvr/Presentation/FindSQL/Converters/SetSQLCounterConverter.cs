/*
 * Formats the count of SQL statements in a search set through the rcFindSQL.strSQL format string.
 * It accepts a raw int count, a SQLCounters object, a Set or a SetDataModel, and uses the ALL
 * total where counters exist. Sets in an error or aborted state show nothing, and anything
 * unresolvable shows a count of 0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 派工內 SQL 統計轉換器
    /// </summary>
    public class SetSQLCounterConverter : IValueConverter {
        #region IValueConverter 成員
        /// <summary>
        /// 派工內 SQL 統計(All) 轉換器
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is int) {
                var count = (int)value;
                // -1 is taken as "no count" and gives an empty string; otherwise the number is
                // grouped with the binding's culture, for example 12345 becomes "12,345" under
                // en-US.
                return count == -1 ?
                    string.Empty :
                    string.Format(rcFindSQL.strSQL, string.Format(culture.NumberFormat, "{0:n0}", count));
            }

            Set setValue = null;

            if (value is SQLCounters) {
                // A SQLCounters value is formatted straight from its ALL total, with no state
                // check.
                return string.Format(rcFindSQL.strSQL, string.Format(culture.NumberFormat, "{0:n0}", (value as SQLCounters).ALL));
            }

            if (value is Set) {
                setValue = value as Set;
            }
            else if (value is SetDataModel) {
                SetDataModel dataModel = value as SetDataModel;
                if (dataModel != null) {
                    setValue = dataModel.Set;
                }
            }

            if (setValue != null) {
                // Error and aborted sets hide the count entirely, so no stale total is shown.
                if (FindSQLUtil.IsErrorSearch(setValue.State)
                    || FindSQLUtil.IsAborted(setValue.State)) {
                    return string.Empty;
                }

                if (setValue.SQLCounters != null) {
                    return string.Format(rcFindSQL.strSQL, string.Format(culture.NumberFormat, "{0:n0}", setValue.SQLCounters.ALL));
                }
                else {
                    // Missing counters, and the fallback below, pass a plain 0 without the n0
                    // culture formatting.
                    return string.Format(rcFindSQL.strSQL, 0);
                }
            }
            else {
                return string.Format(rcFindSQL.strSQL, 0);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion IValueConverter 成員
    }
}
