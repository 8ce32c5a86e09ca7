/*
 * Builds the status line for a search set in a multi-binding. A working set gets the collecting
 * text joined to a progress part, and an aborting set gets the aborting text. Every other state,
 * or a first value that is not a SetDataModel, gets an empty string. The progress part depends on
 * the source: plan-cache searches show a percentage and profiler searches show elapsed clock time.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 派工搜尋進度文字轉換器
    /// </summary>
    public class SearchProgressMessageMultiValueConverter : IMultiValueConverter {
        #region IMultiValueConverter 成員

        /// <summary>
        /// values[0] should be a SetDataModel; any other value, UnsetValue or null gives an empty string.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture) {
            // An empty values array is rejected with an exception rather than an empty string.
            if (values.Length == 0) {
                throw new System.InvalidCastException("Expect the first is a SetDataModel.");
            }

            string resultString = string.Empty;
            // The as cast turns UnsetValue, null or a wrong type into null, and the method then
            // returns the empty string.
            SetDataModel dataModel = values[0] as SetDataModel;
            if (dataModel == null) {
                return resultString;
            }

            if (dataModel.Set.State == SetState.Working) {
                string progressTimeText = string.Empty;
                switch (dataModel.Set.SSourceType) {
                    case SourceType.PlanCache:
                        double progressValue = 0;
                        if (dataModel.Set.Progress != null) {
                            // Percent is scaled from 0–100 to 0–1 for the p0 format; for example,
                            // 45 becomes 0.45, shown as 45 percent with no decimals in the current
                            // culture. A missing Progress shows 0 percent.
                            progressValue = dataModel.Set.Progress.Percent / 100.0;
                        }

                        progressTimeText = progressValue.ToString("p0");
                        break;
                    case SourceType.Profiler:
                        // Subtracting the start's time of day from now and formatting H:mm:ss
                        // gives the elapsed time modulo one day; for example, a start at 14:05:00
                        // viewed at 14:30:10 gives 0:25:10.
                        progressTimeText = string.Format("{0:H:mm:ss}", System.DateTime.Now.Subtract(dataModel.Set.LastStartTime.TimeOfDay));
                        break;
                    default:
                        // Source types other than PlanCache and Profiler throw while a set is
                        // working.
                        throw new System.NotImplementedException("SearchProgressMessageConverter cannot handle current source type search.");
                }

                // The result reads as the collecting text, " - ", and the progress text.
                resultString = string.Join(" - ", rcFindSQL.strCollectingSQL, progressTimeText);
            }
            else if (dataModel.Set.State == SetState.Aborting) {
                resultString = rcFindSQL.strCollectedAborting;
            }

            return resultString;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new System.NotImplementedException();
        }

        #endregion IMultiValueConverter 成員
    }
}
