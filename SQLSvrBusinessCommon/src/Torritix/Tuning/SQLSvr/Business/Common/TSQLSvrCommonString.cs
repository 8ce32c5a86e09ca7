using System;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// TSQLSvrCommonString helper class
    /// </summary>
    public static class TSQLSvrCommonString
    {
        /// <summary>
        /// A custom pattern formatted with the current culture, e.g. 3/7/2024 2:05:09 PM.
        /// </summary>
        private const string Z_FullDateTimeFormat = "M/d/yyyy h:mm:ss tt";

        /// <summary>
        /// Convert string to TSQLStatementType
        /// </summary>
        /// <param name="aSQLStatementType">statement type text</param>
        /// <returns>statement type</returns>
        public static TSQLStatementType StringToSQLStatementType(string aSQLStatementType)
        {
            // "Unknown" and any text not listed, such as "SelectInto" or "CreateTable", map to
            // Unknow, so those values do not round-trip through text.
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
                default:
                    // The enum member is spelled Unknow while its text form is "Unknown".
                    return TSQLStatementType.Unknow;
            }
        }

        /// <summary>
        /// Convert TSQLStatementType to string
        /// </summary>
        /// <param name="aSQLStatementType">statement type</param>
        /// <returns>statement type text</returns>
        public static string SQLStatementTypeToString(TSQLStatementType aSQLStatementType)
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
                default:
                    // SelectInto and the DDL statement types also fall through to "Unknown".
                    return "Unknown";
            }
        }

        /// <summary>
        /// Display text of a statement type
        /// </summary>
        /// <param name="type">statement type</param>
        /// <returns>display text</returns>
        public static string ToDisplayText(TSQLStatementType type)
        {
            // Unlike SQLStatementTypeToString, unlisted types give an empty string rather than
            // "Unknown".
            switch (type)
            {
                case TSQLStatementType.Select:
                    return "Select";
                case TSQLStatementType.Insert:
                    return "Insert";
                case TSQLStatementType.Update:
                    return "Update";
                case TSQLStatementType.Delete:
                    return "Delete";
                case TSQLStatementType.Merge:
                    return "Merge";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Display text of a scannable object type
        /// </summary>
        /// <param name="type">scannable object type</param>
        /// <returns>display text</returns>
        public static string ToDisplayText(TScannableObjectTypes type)
        {
            // The text is singular ("Procedure" for Procedures, and so on) and is not parsed back
            // here.
            switch (type)
            {
                case TScannableObjectTypes.InlineFunctions:
                    return "InlineFunction";
                case TScannableObjectTypes.Procedures:
                    return "Procedure";
                case TScannableObjectTypes.ScalarFunctions:
                    return "ScalarFunction";
                case TScannableObjectTypes.TableFunctions:
                    return "TableFunction";
                case TScannableObjectTypes.Trigger:
                    return "Trigger";
                case TScannableObjectTypes.Views:
                    return "View";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Convert string to UIAction
        /// </summary>
        /// <param name="value">name of the action</param>
        /// <returns>UI action</returns>
        public static UIAction ToUIAction(string value)
        {
            // Same behaviour as TSQLSvrCommonXml.ToUIAction: it throws on null or unknown names.
            return (UIAction)Enum.Parse(typeof(UIAction), value);
        }

        /// <summary>
        /// Display text of an index type
        /// </summary>
        /// <param name="t">index type</param>
        /// <returns>display text</returns>
        public static string ToDisplayText(TIndexType t)
        {
            switch (t)
            {
                // PrimaryXml, SecondaryXml, Spatial and None all produce an empty string.
                case TIndexType.Nonclustered:
                    return "Nonclustered";
                case TIndexType.Clustered:
                    return "Clustered";
                case TIndexType.UniqueNonclustered:
                    return "Unique Nonclustered";
                case TIndexType.UniqueClustered:
                    return "Unique Clustered";
                case TIndexType.None:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Convert engine time text to DateTime, DEFAULT_DATETIME when it can't be converted
        /// </summary>
        /// <param name="s">engine time text</param>
        /// <returns>date time</returns>
        public static DateTime EngineTimeToDateTime(string s)
        {
            // Any conversion failure, including null input, gives DEFAULT_DATETIME, which is
            // DateTime.MinValue, because the exception is swallowed.
            DateTime result = DEFAULT_DATETIME;
            try
            {
                result = TBaseCommon.StrToDateTimeWithConversion(s);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Convert DateTime to full date time text
        /// </summary>
        /// <param name="aDateTime">date time</param>
        /// <returns>full date time text</returns>
        public static string DateTimeToFullString(DateTime aDateTime)
        {
            // The fallback is the formatted DEFAULT_DATETIME, "1/1/0001 12:00:00 AM" under an
            // invariant-style calendar.
            string result = DEFAULT_DATETIME.ToString(Z_FullDateTimeFormat);
            try
            {
                result = aDateTime.ToString(Z_FullDateTimeFormat);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Comma separator
        /// </summary>
        public static string Z_SEPARATOR_COMMA = ", ";

        /// <summary>
        /// Functional-Based text
        /// </summary>
        public static string Z_FunctionalBased = "Functional-Based";

        /// <summary>
        /// Default date time
        /// </summary>
        public static DateTime DEFAULT_DATETIME = default(DateTime);
    }
}
