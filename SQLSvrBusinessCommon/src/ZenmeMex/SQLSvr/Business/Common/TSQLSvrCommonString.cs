/*
 * Converts between the business enums and text: statement types both ways, scanner text to and
 * from scannable object types, index types to display text, UIAction from its name, and engine
 * time strings to and from DateTime. Most converters fall back to an empty string or an Unknown
 * member rather than throwing. ToUIAction uses Enum.Parse and throws on bad input. The date
 * helpers catch conversion and format errors and fall back to DEFAULT_DATETIME.
 */
using System;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public static class TSQLSvrCommonString
    {
        public static String Z_SEPARATOR_COMMA = ", ";
        public static String Z_FunctionalBased = "Functional-Based";

        /// <summary>
        /// Exact, case-sensitive match on the names SQLStatementTypeToString writes, so null,
        /// "select" or "SelectInto" all give Unknow.
        /// </summary>
        public static TSQLStatementType StringToSQLStatementType(String aSQLStatementType)
        {
            switch (aSQLStatementType)
            {
                case "Select":
                    return TSQLStatementType.Select;
                case "Delete":
                    return TSQLStatementType.Delete;
                case "Update":
                    return TSQLStatementType.Update;
                case "Insert":
                    return TSQLStatementType.Insert;
                case "Merge":
                    return TSQLStatementType.Merge;
                case "Unknown":
                    return TSQLStatementType.Unknow;
                default:
                    return TSQLStatementType.Unknow;
            }
        }

        /// <summary>
        /// SelectInto through DropIndex fall to default and come back as "Unknown", so a round trip
        /// through StringToSQLStatementType turns e.g. CreateTable into Unknow.
        /// </summary>
        public static String SQLStatementTypeToString(TSQLStatementType aSQLStatementType)
        {
            switch (aSQLStatementType)
            {
                case TSQLStatementType.Select:
                    return "Select";
                case TSQLStatementType.Delete:
                    return "Delete";
                case TSQLStatementType.Update:
                    return "Update";
                case TSQLStatementType.Insert:
                    return "Insert";
                case TSQLStatementType.Merge:
                    return "Merge";
                case TSQLStatementType.Unknow:
                    return "Unknown";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Extension method; unlike SQLStatementTypeToString it gives "" rather than "Unknown" for
        /// Unknow and for every unlisted member.
        /// </summary>
        public static String ToDisplayText(this TSQLStatementType type)
        {
            switch (type)
            {
                case TSQLStatementType.Select: return "Select";
                case TSQLStatementType.Insert: return "Insert";
                case TSQLStatementType.Update: return "Update";
                case TSQLStatementType.Delete: return "Delete";
                case TSQLStatementType.Merge: return "Merge";
                case TSQLStatementType.Unknow: return "";
                default: return "";
            }
        }

        /// <summary>
        /// Gives singular names, e.g. Procedures gives "Procedure"; a value outside the enum gives
        /// "".
        /// </summary>
        /// <summary>The object type a scanner field names (the enum member's name, any case); None for any other text.</summary>
        public static TScannableObjectTypes ToTScannableObjectTypes(string aValue)
        {
            TScannableObjectTypes result;
            // With ignoreCase set, TryParse also accepts numeric text, e.g. "3" gives
            // TableFunctions; on failure default(TScannableObjectTypes) is InlineFunctions, the
            // zero member.
            return Enum.TryParse(aValue, true, out result) ? result : default(TScannableObjectTypes);
        }

        /// <summary>
        /// Unlike the TSQLStatementType overload this is not an extension method, so it is called
        /// as TSQLSvrCommonString.ToDisplayText(value); the names it returns match
        /// TCommonScanJobSubType members such as Procedure and View.
        /// </summary>
        public static String ToDisplayText(TScannableObjectTypes type)
        {
            switch (type)
            {
                case TScannableObjectTypes.InlineFunctions : return "InlineFunction"; 
                case TScannableObjectTypes.Procedures      : return "Procedure";      
                case TScannableObjectTypes.ScalarFunctions : return "ScalarFunction"; 
                case TScannableObjectTypes.TableFunctions  : return "TableFunction";  
                case TScannableObjectTypes.Trigger      : return "Trigger";      
                case TScannableObjectTypes.Views           : return "View";           
                default: return "";
            }
        }

        /// <summary>
        /// Case-sensitive Enum.Parse that also accepts numeric text; it throws on null or an
        /// unmatched name rather than returning None.
        /// </summary>
        public static UIAction ToUIAction(string value)
        {
            return (UIAction)Enum.Parse(typeof(UIAction), value);
        }

        #region ToIDisplayText
        /// <summary>
        /// Only the four plain and unique kinds get text; XML, spatial, column-store and the DB_
        /// members all give "".
        /// </summary>
        public static String ToDisplayText(TIndexType t)
        {
            switch (t)
            {
                case TIndexType.Nonclustered        : return "Nonclustered";
                case TIndexType.Clustered           : return "Clustered";
                case TIndexType.UniqueNonclustered  : return "Unique Nonclustered";
                case TIndexType.UniqueClustered     : return "Unique Clustered";
                case TIndexType.None                : return "";
                default                             : return "";
            }
        }
        #endregion ToDisplayText

        #region EngineTimeToDateTime
        /// <summary>
        /// new DateTime() equals DateTime.MinValue and is what EngineTimeToDateTime returns when
        /// conversion fails.
        /// </summary>
        public static DateTime DEFAULT_DATETIME = new DateTime();
        public static DateTime EngineTimeToDateTime(string s)
        {
            DateTime ret = DEFAULT_DATETIME;
            // Any exception from the conversion is caught, so null or unparsable text returns
            // DEFAULT_DATETIME instead of throwing.
            try
            {
                ret = TBaseCommon.StrToDateTimeWithConversion(s);
            }
            catch { }

            return ret;
        }
        #endregion EngineTimeToDateTime

        #region DateTimeToFullString
        public static string DateTimeToFullString(DateTime aDateTime)
        {
            // Starts from DEFAULT_DATETIME in the same pattern, so the result keeps that shape
            // even if formatting fails. "/" and "tt" follow the current culture, e.g. 14:05:09
            // gives "2:05:09 PM" under en-US.
            string ret = DEFAULT_DATETIME.ToString("M/d/yyyy h:mm:ss tt");
            try
            {
                ret = aDateTime.ToString("M/d/yyyy h:mm:ss tt");
            }
            catch { }
            return ret;
        }
        #endregion DateTimeToFullString
    }
}
