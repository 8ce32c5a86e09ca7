/*
 * Chooses which of two progress indicators is visible for a search's SourceType. By default, the
 * determinate progress bar shows for PlanCache and collapses for Profiler. With
 * IsProgressBarMarquee set, the pairing is reversed so the marquee indicator shows only for
 * Profiler. Both modes throw for any other source type.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 轉換 SourceType To ProgressBar Visibility
    /// </summary>
    public class SourceTypeToProgressBarVisibilityConverter : IValueConverter {
        /// <summary>
        /// 是否為進度條（Cache）或圈圈（SQL Profile）
        /// </summary>
        bool FIsProgressBarMarquee;
        /// <summary>
        /// The attribute is metadata only; the backing bool already starts as false, which selects
        /// the determinate-bar mode.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsProgressBarMarquee { get => FIsProgressBarMarquee; set => FIsProgressBarMarquee = value; }

        #region IValueConverter 成員
        /// <summary>
        /// 轉換 SourceType To ProgressBar Visibility
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            SourceType sourceType = SourceType.PlanCache;
            // value must be non-null because ToString is called on it.
            Enum.TryParse(value.ToString(), out sourceType);
            Visibility visibility = Visibility.Collapsed;

            // The two switches are mirror images, so a bar and a marquee bound with opposite flags
            // are never visible together for a known source type.
            if (!IsProgressBarMarquee) {
                switch (sourceType) {
                    case SourceType.PlanCache:
                        visibility = Visibility.Visible;
                        break;
                    case SourceType.Profiler:
                        visibility = Visibility.Collapsed;
                        break;
                    default:
                        // An unlisted SourceType throws here and in the marquee branch, so a new
                        // source type needs a case in both.
                        throw new NotImplementedException();
                }
            }
            else {
                switch (sourceType) {
                    case SourceType.PlanCache:
                        visibility = Visibility.Collapsed;
                        break;
                    case SourceType.Profiler:
                        visibility = Visibility.Visible;
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
