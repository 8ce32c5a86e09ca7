/*
 * Decides, for a multi-binding, whether the elapsed-time stamp is shown on the search text. It
 * returns true only for a Profiler source whose state FindSQLUtil.IsStartSearch accepts. The set
 * can arrive as a SetDataModel or a Set, and any other first value throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 搜尋文字上的進度TimeStamp是否顯示（SourceType:Profiler and SetState:Working）
    /// </summary>
    public class SearchToIsShowSearchingTimeMultiValueConverter : IMultiValueConverter {
        #region IMultiValueConverter 成員

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // values must hold at least one element; an empty array throws
            // IndexOutOfRangeException.
            object arg = values[0];
            Domain.FindSQL.SetState setState = SetState.Ready;
            SourceType sourceType = SourceType.PlanCache;

            if ((arg is Applications.FindSQL.DataModels.SetDataModel)) {
                Applications.FindSQL.DataModels.SetDataModel dataModel = (Applications.FindSQL.DataModels.SetDataModel)arg;
                setState = dataModel.Set.State;
                // The source type comes from the data model itself, while the state comes from its
                // wrapped Set.
                sourceType = dataModel.SSourceType;
            }
            else if ((arg is Domain.FindSQL.Models.Set)) {
                Domain.FindSQL.Models.Set setModel = (Domain.FindSQL.Models.Set)arg;
                setState = setModel.State;
                sourceType = setModel.SSourceType;
            }
            else {
                // Null, UnsetValue and any other type end here, so the binding must always supply
                // a set object.
                throw new System.InvalidCastException("Convert data is not a correct Set object.");
            }

            if (sourceType == SourceType.Profiler && FindSQLUtil.IsStartSearch(setState)) {
                return true;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
}
