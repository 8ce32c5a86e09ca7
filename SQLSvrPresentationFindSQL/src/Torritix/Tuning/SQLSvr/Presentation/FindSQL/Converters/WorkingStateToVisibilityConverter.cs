/*
 * Turns a search set, its data model or a bare SetState into a Visibility. It is visible while
 * FindSQLUtil reports the search as started or aborting, with an optional inversion. The state is
 * resolved from whichever of the three inputs arrives, and any other input is handled as
 * SetState.Ready.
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
    /// 派工或是被中止的狀態TO Visibility
    /// </summary>
    public class WorkingStateToVisibilityConverter : IValueConverter {
        /// <summary>
        /// When true, running and aborting sets collapse and every other state shows.
        /// </summary>
        bool FInverted;
        public bool Inverted { get => FInverted; set => FInverted = value; }

        private Visibility FInvisibleValue = Visibility.Collapsed;
        /// <summary>
        /// Readonly and never assigned, so it holds Visibility.Visible, the enum's default.
        /// </summary>
        readonly Visibility FVisibleValue;

        #region IValueConverter 成員
        /// <summary>
        /// 轉換 TSetState TO Visibility，派工狀態 TO Visibility
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            bool FIsSpecifiedState = false;
            SetState FSetState = SetState.Ready;

            // A SetDataModel is checked first and unwrapped to its Set's state; unmatched types
            // keep Ready.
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

            // Completed and aborted sets fail this test, so the element collapses as soon as the
            // search stops.
            if (FindSQLUtil.IsStartSearch(FSetState) || FindSQLUtil.IsAborting(FSetState)) {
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
