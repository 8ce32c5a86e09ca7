/*
 * Turns a search set, its data model or a bare SetState into a Visibility for WPF bindings. The
 * state is read from whichever of the three arrives, tested with FindSQLUtil for the aborted or
 * search-complete states, optionally inverted, and then returned as the visible or the collapsed
 * value. Any other input, null included, is handled as SetState.Ready. Only the forward direction
 * is supported, since ConvertBack throws.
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
    public class AbortedAndCompletedStateToVisibilityConverter : IValueConverter {
        /// <summary>
        /// Set from XAML through Inverted; when true, the matched states collapse and every other
        /// state shows.
        /// </summary>
        bool FInverted;
        public bool Inverted { get => FInverted; set => FInverted = value; }

        private Visibility FInvisibleValue = Visibility.Collapsed;
        /// <summary>
        /// Readonly and never assigned, so it keeps default(Visibility), which is
        /// Visibility.Visible.
        /// </summary>
        readonly Visibility FVisibleValue;

        #region IValueConverter 成員
        /// <summary>
        /// 轉換 TSetState TO Visibility，派工狀態 TO Visibility
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            bool FIsSpecifiedState = false;
            SetState FSetState = SetState.Ready;

            // The branch order decides which state is used; an unrecognised type leaves the state
            // at Ready.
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
                // Round-trips the boxed enum through its name, so a defined SetState parses back
                // to the same value.
                Enum.TryParse(value.ToString(), out FSetState);
            }

            if (FindSQLUtil.IsAborted(FSetState) || FindSQLUtil.IsSearchComplete(FSetState)) {
                FIsSpecifiedState = true;
            }
            else {
                FIsSpecifiedState = false;
            }

            // Inversion is applied after the state test, so Inverted on an aborted set gives
            // Collapsed.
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
