namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Converters
{
    using System;
    using System.Windows.Data;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
  
    /// <summary>
    /// Converter to convert source type to in the current Current Task
    /// Current Task [Search]
    /// Current Task [Search - Plan Cache]
    /// Or Current Task [Search - SQL Profiler / Trace File]
    /// </summary>
    public class SourceTypeConverter : IValueConverter
    {
        /// <summary>
        /// View SQLProfilerStringEnd.
        /// </summary>
        private string FSQLProfilerStringEnd;

        /// <summary>
        ///  bind to SQLProfilerStringEnd.
        /// </summary>
        public string SQLProfilerStringEnd
        {
            get
            {
                return FSQLProfilerStringEnd;
            }

            set
            {
                FSQLProfilerStringEnd = value;
            }
        }

        /// <summary>
        ///     View PlanCacheStringEnd.
        /// </summary>
        private string FPlanCacheStringEnd;

        /// <summary>
        ///  bind to PlanCacheStringEnd.
        /// </summary>
        public string PlanCacheStringEnd
        {
            get
            {
                return FPlanCacheStringEnd;
            }

            set
            {
                FPlanCacheStringEnd = value;
            }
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
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws on ToString; a string that does not parse ends up as the default
            // value of SourceType.
            SourceType source = SourceType.PlanCache;
            Enum.TryParse(value.ToString(), out source);

            // A suffix is appended only when it has visible characters, so a whitespace-only
            // setting gives the bare display name.
            if (source == SourceType.SQLProfiler && !string.IsNullOrWhiteSpace(SQLProfilerStringEnd))
            {
                return FindSQLString.SourceTypeToDisplayName(source) + SQLProfilerStringEnd;
            }

            if (source == SourceType.PlanCache && !string.IsNullOrWhiteSpace(PlanCacheStringEnd))
            {
                return FindSQLString.SourceTypeToDisplayName(source) + PlanCacheStringEnd;
            }

            // Any other source type, or an empty suffix, gives only the display name.
            return FindSQLString.SourceTypeToDisplayName(source);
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
