/*
 * Gives the tooltip text for a trace source image: "Trace File" or "Trace Table" for the matching
 * TraceSourceType, and an empty string for null or any other value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Converters {
    /// <summary>
    /// 轉換 Source Type Image To ToolTip String
    /// </summary>
    public class SourceTypeImageToolTipConverter : IValueConverter {
        /// <summary>
        /// 轉換 Source Type Image To ToolTip String
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null) {
                return string.Empty;
            }

            TraceSourceType trace = TraceSourceType.TraceFile;
            // Parsing the text lets a boxed enum or its name string both work; a failed parse
            // leaves trace at the enum's default value.
            Enum.TryParse(value.ToString(), out trace);

            // Only the two trace kinds have text; every other parsed value gives an empty string.
            switch (trace) {
                case TraceSourceType.TraceFile:
                    return "Trace File";
                case TraceSourceType.TraceTable:
                    return "Trace Table";
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
