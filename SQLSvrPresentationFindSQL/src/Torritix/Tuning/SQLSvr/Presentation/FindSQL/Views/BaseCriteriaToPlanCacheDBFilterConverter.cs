/*
 * Turns a PlanCacheCriteria's database filter into display text through the static
 * ConvertToPlanCacheDisplayDBFilter, which Convert calls and which other code can call without a
 * binding. AnyDB and CurrentDB show only the enum's EnumToStr text; SpecificDB adds the included
 * database names in parentheses.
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
    using Torritix.Tuning.SQLSvr.Domain.FindSQL;

    public class BaseCriteriaToPlanCacheDBFilterConverter : IValueConverter
    {
        public static string ConvertToPlanCacheDisplayDBFilter(object aCriteria)
        {
            string retValue = string.Empty;
            var lcriteria = aCriteria as PlanCacheCriteria;
            // Any other object, including null, and any filter value the switch does not handle
            // give an empty string.
            if (lcriteria != null)
            {
                switch (lcriteria.DatabaseFilter)
                {
                    case CriteriaDatabaseFilter.AnyDB:
                    case CriteriaDatabaseFilter.CurrentDB:
                        retValue = lcriteria.DatabaseFilter.EnumToStr();
                        break;
                    case CriteriaDatabaseFilter.SpecificDB:
                        retValue = lcriteria.DatabaseFilter.EnumToStr(); 
                        if (CollectionUtils.HasElement(lcriteria.DatabaseList))
                        {
                            var databaseList = new StringBuilder();
                            foreach (CriteriaDatabase csd in lcriteria.DatabaseList)
                            {

                                // Only databases marked Include are listed; excluded entries in
                                // DatabaseList are skipped.
                                if(csd.Include)
                                {
                                    databaseList.Append(csd.Database);
                                    databaseList.Append(", ");
                                }
                            }
                            // Every appended name is followed by ", ", so the trailing separator
                            // is trimmed. Example: with A and B included and C excluded the
                            // builder holds "A, B, ", trimmed to "A, B", giving the enum text
                            // followed by " (A, B)".
                            if (databaseList.Length > 2)
                            {
                                databaseList.Remove(databaseList.Length - 2, 2); // remove last chars, ", "
                            }
                            // With no included database the result stays the bare enum text,
                            // without empty parentheses.
                            if (databaseList.Length > 0)
                            {
                                retValue = retValue + string.Format(" ({0})", databaseList.ToString());
                            }
                        }
                        break;
                }

            }
            return retValue;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertToPlanCacheDisplayDBFilter(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // One-way converter; writing back throws.
            throw new NotImplementedException();
        }

    }

   

}
