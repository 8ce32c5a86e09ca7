/*
 * Renders a SQLProfilerCriteria's filter list as one readable expression through the static
 * ConvertToDisplayProfilerFilter, which both Convert and BaseCriteriaDisplayShotConverter call.
 * One item flagged IsRootNood supplies the joining word, and every other item becomes a condition.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.Common.Foundation.Utils;
using System.Text;
using Torritix.Tuning.SQLSvr.Domain.Common;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views
{
    using System.Linq;
    public class BaseCriteriaToProfilerFilterConverter : IValueConverter
    {
        public static string ConvertToDisplayProfilerFilter(object aCriteria)
        {
            var lcriteria = aCriteria as SQLProfilerCriteria;
            if (lcriteria != null && CollectionUtils.HasElement(lcriteria.FilterCriteria))
            {
                // SingleOrDefault returns null when no item is flagged, which leads to an empty
                // string, and throws when more than one item is flagged.
                var lroot = lcriteria.FilterCriteria.SingleOrDefault(f => f.IsRootNood);
                if (lroot != null)
                {
                    StringBuilder lStringBuilder = new StringBuilder();
                    foreach (var item in lcriteria.FilterCriteria)
                    {
                        // The root only supplies ActionName and is never printed as a condition
                        // itself.
                        if (item != lroot)
                        {
                            // The first condition has no leading joiner; later ones are prefixed
                            // with the root's ActionName. Example: non-root items (N1, T1, V1) and
                            // (N2, T2, V2) with root action A give "T1 ([N1], 'V1') A T2 ([N2],
                            // 'V2')", using display names for N, T and A.
                            if (lStringBuilder.Length == 0)
                                lStringBuilder.Append(string.Format("{1} ([{0}], '{2}')", item.OperatorName.DisplayName,
                                                                    item.OperatorType.DisplayName, item.OperatorValue));
                            else
                                lStringBuilder.Append(
                                    string.Format(" {0} {2} ([{1}], '{3}')",
                                                  lroot.ActionName.DisplayName,
                                                  item.OperatorName.DisplayName,
                                                  item.OperatorType.DisplayName,
                                                  item.OperatorValue));
                        }
                    }
                    // A list holding only the root yields the empty string.
                    if (lStringBuilder.Length > 0) return lStringBuilder.ToString();
                }
            }
            return string.Empty;

        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertToDisplayProfilerFilter(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            throw new NotImplementedException();
        }


    }
}
