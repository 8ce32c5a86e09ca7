/*
 * Turns a search set's state into its status text from rcFindSQL. Ready and unknown states give an
 * empty string, and the two waiting states share one text. The Error text can carry an extra
 * suffix set from XAML.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 派工內 SQL 狀態轉換（TSetState to String）
    /// </summary>
    public class StateStringConverter : IValueConverter {
        string FErrorMessageEnd;
        /// <summary>
        /// Appended to the error text only when not null or whitespace; no other state uses it.
        /// </summary>
        public string ErrorMessageEnd { get => FErrorMessageEnd; set => FErrorMessageEnd = value; }

        #region IValueConverter 成員

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            SetState state = SetState.Ready;
            // value must be non-null because ToString is called on it; a boxed SetState parses
            // back from its name.
            Enum.TryParse<SetState>(value.ToString(), out state);

            switch (state) {
                case SetState.Ready:
                    return string.Empty;
                case SetState.WaitingToCollect:
                // WaitingToCollect and Queued are shown as the same ready-to-collect text.
                case SetState.Queued:
                    return rcFindSQL.strReadyCollected;
                case SetState.Working:
                    return rcFindSQL.strCollectingSQL;
                case SetState.Completed:
                    return rcFindSQL.strCollectedSQLCompleted;
                case SetState.Error:
                    if (!string.IsNullOrWhiteSpace(FErrorMessageEnd)) {
                        return rcFindSQL.strCollectederror + FErrorMessageEnd;
                    }
                    else {
                        return rcFindSQL.strCollectederror;
                    }
                case SetState.Aborting:
                    return rcFindSQL.strCollectedAborting;
                case SetState.Aborted:
                    return rcFindSQL.strCollectedAborted;
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion
    }
}
