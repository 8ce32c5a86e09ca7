namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    /// <summary>
    /// Convert source type to Collapsed or Visible
    /// </summary>
    public class SourceTypeToProgressBarVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Define IsProgressBarMarquee;
        /// </summary>
        private bool FIsProgressBarMarquee;

        /// <summary>
        /// Gets or sets a value indicating whether to bool.
        /// </summary>
        [DefaultValue(false)]
        public bool IsProgressBarMarquee
        {
            get { return FIsProgressBarMarquee; }
            set { FIsProgressBarMarquee = value; }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotImplementedException">not implement.</exception>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws on ToString before any visibility is chosen.
            var source = SourceType.PlanCache;
            Enum.TryParse(value.ToString(), out source);
            
            // Collapsed
            var v = Visibility.Collapsed;
            // The two switches are mirror images: the determinate bar is shown for plan-cache
            // searches, where a percentage is known, and the marquee bar for profiler or trace
            // searches, which have no fixed end.
            if (!IsProgressBarMarquee)
            {
                 switch (source)
                 {
                     case SourceType.PlanCache:
                         v = Visibility.Visible;
                         break;
                     case SourceType.SQLProfiler:
                         v = Visibility.Collapsed;
                         break;
                     default:
                         // A source type other than the two handled ones throws instead of hiding
                         // the bar, so adding one needs a case in both switches.
                         throw new NotImplementedException();
                 }
            }
            else
            {
                switch (source)
                {
                     case SourceType.PlanCache:
                         v = Visibility.Collapsed;
                         break;
                     case SourceType.SQLProfiler:
                         v = Visibility.Visible;
                         break;
                     default:
                         throw new NotImplementedException();
                 }
            }

            return v;
        }
       
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotImplementedException">not implement.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
