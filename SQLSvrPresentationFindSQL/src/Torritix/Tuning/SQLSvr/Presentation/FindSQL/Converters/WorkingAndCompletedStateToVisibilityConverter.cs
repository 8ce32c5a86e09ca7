/*
 * Turns a search set, its data model or a bare SetState into a Visibility. It is visible when
 * FindSQLUtil reports the search as started, aborting or search-complete, with an optional
 * inversion. The state is resolved in the same three-way order as the sibling state converters,
 * and any other input counts as SetState.Ready.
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
    /// 派工或是完成的狀態TO Visibility
    /// </summary>
    public class WorkingAndCompletedStateToVisibilityConverter : IValueConverter {
        /// <summary>
        /// When true, the started, aborting and completed states collapse and all others show.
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
                // A defined SetState survives the round-trip through its name unchanged.
                Enum.TryParse(value.ToString(), out FSetState);
            }

            // This is the started-or-aborting test of WorkingStateToVisibilityConverter with the
            // search-complete state added, so the element stays visible once a search finishes.
            if (FindSQLUtil.IsStartSearch(FSetState) || FindSQLUtil.IsAborting(FSetState) || FindSQLUtil.IsSearchComplete(FSetState)) {
                FIsSpecifiedState = true;
            }
            else {
                FIsSpecifiedState = false;
            }

            // Inversion is applied after the state test, so an inverted converter collapses for a
            // completed set.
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
