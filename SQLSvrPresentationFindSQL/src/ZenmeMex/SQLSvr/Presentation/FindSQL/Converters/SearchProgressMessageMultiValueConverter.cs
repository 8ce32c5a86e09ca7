namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    /// <summary>
    ///  Converts a search progress message.
    /// </summary>
    public class SearchProgressMessageMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to a value for the binding target. 
        /// The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the MultiBinding produce. The value DependencyProperty.UnsetValue indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// Returns a search progress message.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty array is rejected; when values[0] is DependencyProperty.UnsetValue,
            // null or any other type than SetDataModel, an empty string is returned.
            if (values.Length == 0)
            {
                throw new InvalidCastException("Expect the first is a SetDataModel.");
            }

            string result = string.Empty;
            var sdm = values[0] as SetDataModel;
            if (sdm == null)
            {
                return result;
            }

            // Only the Collecting and CollectionAborting states produce text; every other state
            // returns an empty string.
            if (sdm.Set.State == SetState.Collecting)
            {
                string secondPart = string.Empty;
                switch (sdm.Set.SSourceType)
                {
                    case SourceType.PlanCache:
                        var percent = 0.0;
                        if (sdm.Set.Progress != null)
                        {
                            // Progress.Percent is on a 0 to 100 scale, while the "p0" format
                            // multiplies by 100, so it is divided first; for example 37 becomes
                            // 0.37, shown as "37 %" or "37%" depending on the current culture.
                            percent = sdm.Set.Progress.Percent / 100.0;
                        }

                        // Without a Progress object the message shows 0%.
                        secondPart = percent.ToString("p0");
                        break;
                    case SourceType.SQLProfiler:
                        // Elapsed time is the current clock time minus the start's time of day
                        // only, so a collection that began on an earlier day shows a wrong value,
                        // and the H format wraps after 24 hours.
                        secondPart = string.Format("{0:H:mm:ss}", DateTime.Now.Subtract(sdm.Set.LastStartTime.TimeOfDay));
                        break;
                    default:
                        // Any source other than PlanCache or SQLProfilerOrTraceFile throws while
                        // the search is collecting, so a new source type needs a case here.
                        throw new NotImplementedException("SearchProgressMessageConverter cannot handle current source type search.");
                }

                // Example: the collecting label, then " - ", then "42%" or "0:05:13".
                result = string.Join(" - ", rcFindSQL.strCollectingSQL, secondPart);
            }
            else if (sdm.Set.State == SetState.CollectionAborting)
            {
                result = rcFindSQL.strCollectedAborting;
            }

            return result;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the data binding engine passes to the MultiBinding.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        /// <exception cref="System.NotImplementedException">not implement.</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
