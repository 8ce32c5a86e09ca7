/*
 * WPF value converters that turn find-SQL criteria objects into short display strings, or into
 * collections, for data binding. The profiler summary converter lists the trace sources, then
 * appends the filter text from the static method of the filter converter, so binding code and
 * direct callers share the same formatting. The plan-cache converters describe the database filter
 * and the number-of-SQL choice. Every ConvertBack throws, so these converters only support one-way
 * bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Data;

using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.Common.Applications.DataModels;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Commonn Converter
    /// </summary>
    public class BaseCriteriaDisplayShotConverter : IValueConverter
    {
        /// <summary>
        /// Profiler criteria produce a sources-plus-filter summary, a Set produces its last
        /// collection time, and any other value, including null, falls through to an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            StringBuilder dispStr = new StringBuilder();
            if (value is SQLProfilerCriteria)
            {
                SQLProfilerCriteria critera = value as SQLProfilerCriteria;
                if (CollectionUtils.HasElement(critera.TraceSources))
                {
                    string and = string.Empty;
                    foreach (TraceSource traceSource in critera.TraceSources)
                    {
                        // The length is checked before appending, so a long path can push the text
                        // past 100 characters; the truncation at the end trims it.
                        if (dispStr.Length >= 100)
                        {
                            break;
                        }

                        and = string.Empty;
                        // The two-space separator goes only between entries, never before the
                        // first one.
                        if (dispStr.Length != 0)
                        {
                            and = "  ";
                        }
                        dispStr.Append(and);

                        // A source whose type is neither FilePath nor TraceTable adds only the
                        // separator and no text.
                        if (traceSource.SourceType == TraceSourceType.FilePath)
                        {
                            dispStr.Append(traceSource.SourcePath);
                        }
                        else if (traceSource.SourceType == TraceSourceType.TraceTable)
                        {
                            // A trace table is shown as database.schema.table, with each part
                            // passed through BracketString.
                            dispStr.Append(String.Format("{0}.{1}.{2}", TDBAccessHelper.BracketString(traceSource.DatabaseName),
                                                                TDBAccessHelper.BracketString(traceSource.SchemaName),
                                                                TDBAccessHelper.BracketString(traceSource.TraceTableName)));
                        }
                    }
                }

                // The separator is added even when the filter text turns out empty, so the result
                // can end in two spaces.
                if (dispStr.Length > 0)
                {
                    dispStr.Append("  ");
                }

                //Filter
                if (dispStr.Length < 100)
                {
                    dispStr.Append(BaseCriteriaToProfilerFilterConverter.ConvertToDisplayProfilerFilter(critera));
                }

                // Only text longer than 100 characters is cut. For example, 130 characters become
                // the first 100 plus "...", which is 103 in all. Text of exactly 100 characters is
                // returned whole.
                if (dispStr.Length > 100)
                {
                    return dispStr.ToString().Substring(0, 100) + "...";
                }

                return dispStr.ToString();
            }
            else if (value is Set)
            {
                Set set = value as Set;
                if (set != null)
                {
                    // The time is formatted with DateTime's default ToString, not with the culture
                    // argument passed to the converter.
                    return "Last collected at " + set.LastStartTime.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The binding must be one-way, because converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Commonn Converter
    /// </summary>
    public class BaseCriteriaToProfilerConverter : IValueConverter
    {
        /// <summary>
        /// This hands the trace source collection to the target, for example a list. Any value that
        /// is not profiler criteria, null included, is returned unchanged.
        /// </summary>
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            SQLProfilerCriteria critera = value as SQLProfilerCriteria;
            if(critera != null)
            {
                return critera.TraceSources;
            }
            
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Commonn Converter
    /// </summary>
    public class BaseCriteriaToProfilerFilterConverter : IValueConverter
    {
        #region Static Method
        /// <summary>
        /// Builds the filter text from a flat list that holds one root node. The root supplies the
        /// joining word and every other node is one condition.
        /// </summary>
        public static string ConvertToDisplayProfilerFilter(object aCriteria)
        {
            SQLProfilerCriteria critera = aCriteria as SQLProfilerCriteria;
            if (critera != null && CollectionUtils.HasElement(critera.FilterCriteria))
            {
                // SingleOrDefault throws InvalidOperationException if more than one node is marked
                // as root. If no node is the root, the result is empty.
                FilterCriteria rootCriteria = critera.FilterCriteria.SingleOrDefault(f => f.IsRootNood);
                if (rootCriteria != null)
                {
                    StringBuilder filterStr = new StringBuilder();
                    // Conditions are written in list order, and the root node itself is skipped by
                    // reference.
                    foreach (FilterCriteria fc in critera.FilterCriteria)
                    {
                        if (!object.ReferenceEquals(fc, rootCriteria))
                        {
                            if (filterStr.Length == 0)
                            {
                                // The first condition has no joining word. For example, type
                                // "Like", name "TextData" and value "x" give: Like ([TextData],
                                // 'x').
                                filterStr.Append(string.Format("{1} ([{0}], '{2}')", fc.OperatorName.DisplayName, fc.OperatorType.DisplayName, fc.OperatorValue));
                            }
                            else
                            {
                                // Each later condition is prefixed with the root's action name.
                                // With action "And", the text continues: And Like ([TextData],
                                // 'y').
                                filterStr.Append(string.Format(" {0} {2} ([{1}], '{3}')", new object[] { rootCriteria.ActionName.DisplayName, fc.OperatorName.DisplayName, fc.OperatorType.DisplayName, fc.OperatorValue }));
                            }
                        }
                    }

                    // A list holding only the root yields an empty string, not an empty condition.
                    if (filterStr.Length > 0)
                    {
                        return filterStr.ToString();
                    }
                }
            }

            return string.Empty;
        }
        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertToDisplayProfilerFilter(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Commonn Converter
    /// </summary>
    public class BaseCriteriaToPlanCacheDBFilterConverter : IValueConverter
    {
        #region Static Method
        /// <summary>
        /// Returns the enum text of the database filter. For selected databases, the included names
        /// follow in parentheses. Null input, non-plan-cache input, or an unlisted filter value
        /// returns an empty string.
        /// </summary>
        public static string ConvertToPlanCacheDisplayDBFilter(object aCriteria)
        {
            string DBFilter = string.Empty;

            PlanCacheCriteria critera = aCriteria as PlanCacheCriteria;
            if (critera != null)
            {
                if(critera.DatabaseFilter == CriteriaDatabaseFilter.All_Databases
                   || critera.DatabaseFilter == CriteriaDatabaseFilter.System)
                {
                    DBFilter = critera.DatabaseFilter.EnumToStr();
                }
                else if(critera.DatabaseFilter == CriteriaDatabaseFilter.Selected_Databases)
                {
                    DBFilter = critera.DatabaseFilter.EnumToStr();
                    if (CollectionUtils.HasElement(critera.DatabaseList))
                    {
                        StringBuilder includeSpecifiedDBL = new StringBuilder();
                        foreach (CriteriaDatabase entity in critera.DatabaseList)
                        {
                            // Databases whose Include flag is false are left out of the list.
                            if (entity.Include)
                            {
                                includeSpecifiedDBL.Append(entity.Database);
                                includeSpecifiedDBL.Append(", ");
                            }
                        }

                        // This removes the trailing ", " left after the last name. Databases A and
                        // B build "A, B, " and become "A, B", giving the enum text followed by "
                        // (A, B)".
                        if (includeSpecifiedDBL.Length > 2)
                        {
                            includeSpecifiedDBL.Remove(includeSpecifiedDBL.Length - 2, 2);
                        }

                        // When no database is included, only the enum text is returned, with no
                        // empty parentheses.
                        if (includeSpecifiedDBL.Length > 0)
                        {
                            DBFilter += string.Format(" ({0})", includeSpecifiedDBL.ToString());
                        }
                    }
                }
            }

            return DBFilter;
        }
        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertToPlanCacheDisplayDBFilter(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Commonn Converter
    /// </summary>
    public class BaseCriteriaToPlanCacheNumSQLFilterConverter : IValueConverter
    {
        #region Static Method
        public static string ConvertToDisplayNumSQLFilter(object aCriteria)
        {
            string numSQLFilter = string.Empty;

            PlanCacheCriteria critera = aCriteria as PlanCacheCriteria;
            if (critera!=null)
            { 
                // Values other than the two handled cases leave the text empty.
                switch (critera.NumberOfSQLFilter)
                {
                    case CriteriaNumberOfSQLFilter.AllSQL:
                        // All-SQL uses a resource string rather than literal text.
                        numSQLFilter = rcFindSQL.SessionCriteria_AllSQL;
                        break;
                    case CriteriaNumberOfSQLFilter.TopNSQL:
                        // The top-N case shows the row count and the ordering value. For example,
                        // 10 rows by a sort value gives "Top 10 SQL by", followed by that value's
                        // ToString text.
                        numSQLFilter = string.Format("Top {0} SQL by {1}", critera.RetrieveRows, critera.RetrieveRowsBy);
                        break;
                }
            }

            return numSQLFilter;
        }
        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertToDisplayNumSQLFilter(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
