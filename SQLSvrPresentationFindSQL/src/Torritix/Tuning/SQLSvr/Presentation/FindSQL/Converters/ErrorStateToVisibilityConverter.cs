/*
 * Maps a SetState or a Set to a Visibility that is shown only for the states
 * FindSQLUtil.IsErrorSearch accepts, with an optional inversion. Unlike the other state
 * converters, a SetDataModel is not unwrapped here and falls through as SetState.Ready, like null
 * or any other type.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 派工是否為錯誤狀態
    /// </summary>
    public class ErrorStateToVisibilityConverter : IValueConverter {
        /// <summary>
        /// When true, error states collapse and all other states show.
        /// </summary>
        bool FInverted;
        public bool Inverted { get => FInverted; set => FInverted = value; }

        private Visibility FInvisibleValue = Visibility.Collapsed;
        /// <summary>
        /// Readonly and never assigned, so it holds Visibility.Visible, the enum's default value.
        /// </summary>
        readonly Visibility FVisibleValue;

        #region IValueConverter 成員
        /// <summary>
        /// 任意資料型態 TO Visibility，派工狀態 TO Visibility
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            bool FIsSpecifiedState = false;
            SetState FSetState = SetState.Ready;

            // Only a SetState or a Set is read; anything else leaves the state at Ready.
            if ((value is SetState)) {
                Enum.TryParse(value.ToString(), out FSetState);
            }
            else if ((value is Set)) {
                Set item = (value as Set);

                if (item != null) {
                    FSetState = item.State;
                }
            }

            // The visible or collapsed decision rests entirely on FindSQLUtil.IsErrorSearch for
            // the resolved state.
            if (FindSQLUtil.IsErrorSearch(FSetState)) {
                FIsSpecifiedState = true;
            }
            else {
                FIsSpecifiedState = false;
            }

            if (Inverted) {
                FIsSpecifiedState = !FIsSpecifiedState;
            }

            if (FIsSpecifiedState) {
                return FVisibleValue;
            }
            else {
                return FInvisibleValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
