/*
 * Builds a one-line summary of a find-SQL criteria object for display. For SQLProfilerCriteria it
 * lists the trace sources, then appends the text from
 * BaseCriteriaToProfilerFilterConverter.ConvertToDisplayProfilerFilter, and caps the whole at 100
 * characters plus "..."; for Set it reports the last start time; anything else yields an empty
 * string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.Common.Foundation.Utils;
using System.Text;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Convert to show short title of criteria, use in the tabControl, command parameter, navigation path, etc.
    /// </summary>
    public class BaseCriteriaDisplayShotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var lreturn = new StringBuilder();
            if (value is SQLProfilerCriteria)
            {
                var lcriteria = value as SQLProfilerCriteria;
                if (CollectionUtils.HasElement(lcriteria.TraceSources))
                {
                    // The length limit is checked before each source, not after, so one source can
                    // run past 100: at length 90, a 40-character path gives 132, and the loop
                    // stops at the next source.
                    foreach (var source in lcriteria.TraceSources)
                    {
                        //Short enough, break;
                        if (lreturn.Length >= 100) break;
                        string lprefix = string.Empty;
                        // Two spaces separate sources; the first one gets no prefix.
                        if (lreturn.Length != 0) lprefix = "  ";
                        lreturn.Append(lprefix);
                        if (source.SourceType == TraceSourceType.File)
                        {
                            lreturn.Append(source.SourcePath);
                        }
                        else
                            if (source.SourceType == TraceSourceType.Table)
                            {
                                // Table sources show database, schema and table name, each passed
                                // through TDBAccessHelper.BracketString and joined with dots.
                                lreturn.Append(
                                    string.Format("{0}.{1}.{2}",
                                                  TDBAccessHelper.BracketString(source.DatabaseName),
                                                  TDBAccessHelper.BracketString(source.SchemaName),
                                                  TDBAccessHelper.BracketString(source.TraceTableName)));
                            }
                    }

                }
                if (lreturn.Length > 0)
                    lreturn.Append("  ");
                // The filter text is skipped when the sources already fill 100 characters, and the
                // cut below applies to whatever was appended. Example: sources of 95 characters
                // plus the separator make 97, and a 30-character filter makes 127, which is
                // returned as the first 100 characters followed by "...", 103 in total.
                if (lreturn.Length < 100)
                    lreturn.Append(BaseCriteriaToProfilerFilterConverter.ConvertToDisplayProfilerFilter(lcriteria));

                //Still bin enough, cut it, add '...'
                if (lreturn.Length > 100)
                    return lreturn.ToString(0, 100) + "...";
                else
                return lreturn.ToString();
            }
            else
                if (value is Set)
                {
                    var lcriteria = value as Set;
                    if (lcriteria != null)
                        return "Last collected at " + lcriteria.LastStartTime;
                }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // Conversion is one-way; a binding that writes back throws here.
            throw new NotImplementedException();
        }
    }
}
