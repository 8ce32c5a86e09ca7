using System;
using System.Windows.Data;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;


namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Remark column of TraceSelectionWindow is filled with tips help the database administrator, like the error causing the source 
    /// not valid, or invalid columns list.
    /// </summary>
    public class RemarkContentMessage :IValueConverter
    {
        /// <summary>
        /// IValueConvert member.
        /// </summary>
        /// <param name="value">the value of current cell.</param>
        /// <param name="targetType">the target type of current cell.</param>
        /// <param name="parameter">unused.</param>
        /// <param name="culture">the culture.</param>
        /// <returns>the string of Remark content.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a TraceSource, including null, leaves the remark cell blank
            // instead of failing the binding.
            if (value is TraceSource)
            {
                TraceSource source = value as TraceSource;
                // Only the error types listed below produce a remark; any other error type,
                // including one with no error, falls to the default and shows nothing.
                switch (source.ErrorType)
                {
                    // A missing column is reported differently for files and tables; every source
                    // type other than File gets the table message.
                    case ErrorType.Column:
                        //
                        // When source type is trace file, using the trace file missing columns message, otherwise the trace table one.
                        //
                        return source.SourceType == TraceSourceType.FilePath ? rcFindSQL.strTraceFileMissingColumnMessage : rcFindSQL.strTraceTableMissingColumn;
                    case ErrorType.Format:
                        //
                        // Format of path.
                        //
                        return rcFindSQL.strTraceFileUnformat;
                    case ErrorType.OutOfRange:
                        //
                        // Trace not in root.
                        //
                        return rcFindSQL.strTraceFileNonRootFileMessage;
                    // Blank text rather than null keeps the cell empty without the binding falling
                    // back to its own null handling.
                    default:
                        return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// IValueConvert member.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The remark column is display only, so a two-way binding on it would throw here.
            throw new NotImplementedException();
        }
    }
}
