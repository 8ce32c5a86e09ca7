/*
 * Gives the display name for a SourceType through FindSQLString.SourceTypeToDisplayName. A suffix
 * set in XAML for Profiler or for PlanCache is appended when that suffix is not blank.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 轉換 SourceType To 搜尋類型名稱
    /// </summary>
    public class SourceTypeConverter : IValueConverter {
        string FSQLProfilerStringEnd;
        /// <summary>
        /// Appended only to the Profiler name, and only when not null or whitespace.
        /// </summary>
        public string SQLProfilerStringEnd { get => FSQLProfilerStringEnd; set => FSQLProfilerStringEnd = value; }

        string FPlanCacheStringEnd;
        /// <summary>
        /// Appended only to the PlanCache name, and only when not null or whitespace.
        /// </summary>
        public string PlanCacheStringEnd { get => FPlanCacheStringEnd; set => FPlanCacheStringEnd = value; }

        #region IValueConverter 成員
        /// <summary>
        /// 轉換 SourceType To 搜尋類型名稱
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            SourceType sourceType = SourceType.PlanCache;
            // value must be non-null because ToString is called on it. If parsing fails, TryParse
            // writes the enum's default into sourceType.
            Enum.TryParse(value.ToString(), out sourceType);

            if (sourceType == SourceType.Profiler && !string.IsNullOrWhiteSpace(SQLProfilerStringEnd)) {
                return FindSQLString.SourceTypeToDisplayName(sourceType) + SQLProfilerStringEnd;
            }
            else if (sourceType == SourceType.PlanCache && !string.IsNullOrWhiteSpace(PlanCacheStringEnd)) {
                return FindSQLString.SourceTypeToDisplayName(sourceType) + PlanCacheStringEnd;
            }
            else {
                return FindSQLString.SourceTypeToDisplayName(sourceType);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
