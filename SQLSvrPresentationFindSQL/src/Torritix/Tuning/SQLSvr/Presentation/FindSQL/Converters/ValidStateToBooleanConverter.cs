/*
 * Reports, as a boolean, whether FindSQLUtil.IsSearchComplete accepts a search's state. The state
 * is read from a SetDataModel, a Set or a bare SetState. Any other input, null included, is tested
 * as SetState.Ready.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 搜尋有效狀態是否正確
    /// </summary>
    public class ValidStateToBooleanConverter : IValueConverter {
        #region IValueConverter 成員
        /// <summary>
        /// 轉換 TSetState TO Boolean（是否搜尋完成）
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            SetState FSetState = SetState.Ready;

            // Branch order matters: a SetDataModel is unwrapped to its Set first, and types
            // outside the three leave the state at Ready.
            if ((value is SetDataModel)) {
                SetDataModel item = (value as SetDataModel);

                if (item != null) {
                    FSetState = item.Set.State;
                }
            }
            else if ((value is Set)) {
                Set item = (value as Set);

                if (item != null) {
                    FSetState = item.State;
                }
            }
            else if ((value is SetState)) {
                Enum.TryParse(value.ToString(), out FSetState);
            }

            // The boxed bool returned here is the only output; no inversion option exists on this
            // converter.
            return FindSQLUtil.IsSearchComplete(FSetState);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
