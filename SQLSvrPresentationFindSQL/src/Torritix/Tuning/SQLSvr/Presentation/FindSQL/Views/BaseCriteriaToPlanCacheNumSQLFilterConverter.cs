/*
 * Turns a PlanCacheCriteria's SQL-count filter into display text through the static
 * ConvertToDisplayNumSQLFilter, which Convert forwards to; any other input, or a filter value not
 * in the switch, gives an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.Common.Foundation.Utils;
using Torritix.Tuning.SQLSvr.Domain.Common;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views
{
    using Torritix.Tuning.SQLSvr.Domain.FindSQL;

    public class BaseCriteriaToPlanCacheNumSQLFilterConverter : IValueConverter
    {
        public static string ConvertToDisplayNumSQLFilter(object aCriteria)
        {
            string retValue = string.Empty;
            var lcriteria = aCriteria as PlanCacheCriteria;
            if (lcriteria != null)
            {
                switch (lcriteria.NumberOfSQLFilter)
                {
                    case CriteriaNumberOfSQLFilter.AllSQL:
                        // AllSQL uses the rcFindSQL resource string rather than a literal.
                        retValue = rcFindSQL.SessionCriteria_AllSQL;
                        break;
                    case CriteriaNumberOfSQLFilter.TopSQL:
                        // Example: RetrieveRows 25 gives "Top 25 SQL by " followed by the string
                        // form of RetrieveRowsBy.
                        retValue = string.Format("Top {0} SQL by {1}", lcriteria.RetrieveRows, lcriteria.RetrieveRowsBy);
                        break;
                }
               
            }
            return retValue;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertToDisplayNumSQLFilter(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // One-way converter; writing back throws.
            throw new NotImplementedException();
        }

    }

   

}
