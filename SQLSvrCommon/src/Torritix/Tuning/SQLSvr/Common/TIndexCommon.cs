/*
 * Shared helpers for the index XML and its display. The file provides tag-name and version-string
 * constants, enum-to-text conversions, XML writing helpers, and decoding of TIndexStatus flag
 * sets. The text conversions come in pairs (ParseTColumnOrder/TColumnOrderToText,
 * ParseTIndexType/TIndexTypeToText, ParseDBVersions/TDBVersionsToText) that invert each other for
 * the listed values, with unlisted values collapsing to a fallback. The XML writers pass every
 * value through ToStringConversion, so booleans and DateTimes are written in one fixed form. The
 * two status decoders share an ordered member list, built on first access, and a cache of
 * Description texts, both held in static fields.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Business.Common;
using rs = ZenmeMex.SQLSvr.Common.rsUserIndex;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Holds only static and constant members; no instance state exists.
    /// </summary>
    public sealed class TIndexCommon
    {
        #region Indexer common functions
        /// <summary>
        /// Element and attribute names for the index XML. XML names are case-sensitive, so
        /// C_XMLTAG_Database and C_XMLTAG_DataBase name different tags. C_XMLTAG_idx_id and
        /// C_XMLTAG_id both hold "id".
        /// </summary>
        public const string C_XMLTAG_Column = "Column";
        public const string C_XMLTAG_Order = "Order";
        public const string C_XMLTAG_Database = "Database";
        public const string C_XMLTAG_DataBase = "DataBase";
        public const string C_XMLTAG_Schema = "Schema";
        public const string C_XMLTAG_Columns = "Columns";
        public const string C_XMLTAG_Name = "Name";
        public const string C_XMLTAG_IndexObj = "IndexObj";
        public const string C_XMLTAG_idx_id = "id";
        public const string C_XMLTAG_Options = "Options";
        public const string C_XMLTAG_FillFactor = "FillFactor";
        public const string C_XMLTAG_PadIndex = "PadIndex";
        public const string C_XMLTAG_IgnoreDupKey = "IgnoreDuplicate";
        public const string C_XMLTAG_StatisticsNorecompute = "Recompute";
        public const string C_XMLTAG_Online = "Online";
        public const string C_XMLTAG_AllowRowLocks = "RowLocks";
        public const string C_XMLTAG_AllowPageLocks = "PageLocks";
        public const string C_XMLTAG_MaxDop = "ParallelDegree";
        public const string C_XMLTAG_FilterConditionString = "FilterConditionValue";
        public const string C_XMLTAG_FilterCondition = "FilterCondition";
        public const string C_XMLTAG_FileGroup = "FileGroup";
        public const string C_XMLTAG_SortInTempDB = "SortInTempDB";
        public const string C_XMLTAG_TableObj = "TableObj";
        public const string C_XMLTAB_Message = "Message";
        public const string C_XMLTAB_IndexScripts_Exec = "Scripts_Exec";
        public const string C_XMLTAB_IndexScripts = "Scripts";
        public const string C_XMLTAG_value = "value";
        public const string C_XMLTAG_RefId = "RefId";
        public const string C_XMLTAG_IncludeColumns = "IncludeColumns";
        public const string C_XMLTAG_IncludeColumn = "IncludeColumn";
        public const string C_XMLTAG_renamed = "renamed";
        public const string C_XMLTAG_UIaction = "UIaction";
        public const string C_XMLTAG_ref_count = "ref_count";
        public const string C_XMLTAG_error = "error";
        public const string C_XMLTAG_DropScript = "DropScript";
        public const string C_XMLTAG_dbversion = "dbversion";
        public const string C_XMLTAG_type = "type";
        public const string C_XMLTAG_id = "id";
        
        // Note: Any change in this string need to match the below XSD enumeration value
        public const string C_DBVERSION_BEFORE2000 = "Before2000";
        /// <summary>
        /// Each version string is written by TDBVersionsToText and read back by ParseDBVersions,
        /// which matches case-sensitively. C_DBVERSION_2012RCO is the text used for
        /// DBVersions.SQL2012.
        /// </summary>
        public const string C_DBVERSION_2000 = "2000";
        public const string C_DBVERSION_2005 = "2005";
        public const string C_DBVERSION_2005SP2 = "2005SP2";
        public const string C_DBVERSION_2008 = "2008";
        public const string C_DBVERSION_2008R2 = "2008R2";
        public const string C_DBVERSION_SQLAZURE = "SQLAzure";
        public const string C_DBVERSION_NONE = "None";
        public const string C_DBVERSION_2008R2SP1 = "2008R2SP1";
        public const string C_DBVERSION_2012RCO = "2012RCO";

        /// <summary>
        /// Type objects cached for the reflection lookup in GetTIndexStatusMsg.
        /// </summary>
        private static readonly Type TypeDescriptionAttribute = typeof(System.ComponentModel.DescriptionAttribute);
        private static readonly Type TypeTIndexStatus = typeof(TIndexStatus);
        /// <summary>
        /// Description text per status member, filled on demand by GetTIndexStatusMsg. A member
        /// without a Description attribute is stored as null, so the reflection runs at most once
        /// per member.
        /// </summary>
        private static readonly Dictionary<TIndexStatus, string> DictTIndexStatusMsg = new Dictionary<TIndexStatus, string>();
        private static List<TIndexStatus> FListTIndexStatus = null;
        /// <summary>
        /// All TIndexStatus members in the order the status decoders report them. That is the order
        /// of Enum.GetValues (ascending underlying value), with ActualError taken out and re-added
        /// at the end. The list is built on first access and reused afterwards.
        /// </summary>
        private static List<TIndexStatus> ListTIndexStatus
        {
            get
            {
                if (FListTIndexStatus == null)
                {
                    // ActualError has to be at the last item
                    FListTIndexStatus = new List<TIndexStatus>((TIndexStatus[]) Enum.GetValues(TypeTIndexStatus));
                    FListTIndexStatus.Remove(TIndexStatus.ActualError);
                    FListTIndexStatus.Add(TIndexStatus.ActualError);
                }
                return FListTIndexStatus;
            }
        }

        /// <summary>
        /// Reads the DescriptionAttribute on the enum field named by status. It relies on status
        /// being a single named member, as ListTIndexStatus supplies. A combined flag value's
        /// ToString is a comma-separated list, not a field name, so GetField would return null for
        /// it.
        /// </summary>
        private static string GetTIndexStatusMsg(TIndexStatus status)
        {
            if (!DictTIndexStatusMsg.ContainsKey(status))
            {
                System.Reflection.FieldInfo fi = TypeTIndexStatus.GetField(status.ToString());
                var DesAttrs = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(TypeDescriptionAttribute, false);
                DictTIndexStatusMsg[status] = (DesAttrs.Length > 0) ? DesAttrs[0].Description : null;
            }
            return DictTIndexStatusMsg[status];
        }

        /// <summary>
        /// Sentinel numbers. DefaultTimeSpan at the end of the class passes DefaultInt as its
        /// milliseconds argument.
        /// </summary>
        public const int DefaultInt = -1;
        public const int DefaultClearInt = -2;
        public const double DefaultDouble = -1.0;

        /// <summary>
        /// Convert a string to its corresponding TColumnOrder value.
        /// </summary>
        /// <param name="s">s is ensured to have only two valid values in schema, i.e."ASC" or "DESC"</param>
        /// <returns></returns>
        public static TColumnOrder ParseTColumnOrder(string s)	
		{
			// The match is exact and case-sensitive. "asc", an empty string or null all fall to
			// default and yield TColumnOrder.None.
			switch ( s)
			{
                case "ASC":  return TColumnOrder.Asc;
                case "DESC": return TColumnOrder.Desc;
                default: return TColumnOrder.None;
			}
		}

        /// <summary>
        /// Inverse of ParseTColumnOrder. None and any other unlisted value give "", which parses
        /// back to None, so the round trip holds for every case.
        /// </summary>
        public static string TColumnOrderToText(TColumnOrder co)
        {
            switch(co)
            {
                case TColumnOrder.Asc:
                    return "ASC";
                case TColumnOrder.Desc:
                    return "DESC";
                default:
                    return "";
            }
        }

		// It will return true for null, so don't care about reference and value type anymore
        public static bool Exist(object aObject)
        {
            // The argument is never inspected. Each ...IfExist writer below therefore always takes
            // its writing branch, and a null value is written as "" by ToStringConversion.
            return true;
        }

        /// <summary>
        /// Text form used by all the XML writers. Null becomes "", and a bool becomes lower-case
        /// "true" or "false" instead of .NET's "True"/"False". A DateTime goes through
        /// TCommon.DateTimeToStrWithConversion, and anything else, strings included, uses its own
        /// ToString.
        /// </summary>
        public static string ToStringConversion(object aObject)
        {
            if (aObject == null)
            {
                return "";
            }

            if (aObject is DateTime)
            {
                return ZenmeMex.Common.TCommon.DateTimeToStrWithConversion((DateTime)aObject);
            }
            else if (aObject is bool)
            {
                return ((bool)aObject).ToString().ToLower();
            }
            else if (aObject is string)
            {
                return aObject.ToString();
            }
            else
            {
                return aObject.ToString();
            }
        }

        /// <summary>
        /// Writes aObject as attribute tag on the element currently open. Per XmlWriter rules, it
        /// must be called after WriteStartElement and before any content is written to that
        /// element.
        /// </summary>
        public static void WriteAttributeStringIfExist(XmlWriter writer, string tag, object aObject)
        {
            if (TIndexCommon.Exist(aObject))
            {
                writer.WriteAttributeString(tag, TIndexCommon.ToStringConversion(aObject));
            }
            else
            {
                throw new Exception("LabXML-->WriteAttributeStringIfExist aObject does not exist");
            }
        }

        /// <summary>
        /// Writes the text, after TXMLOperator.HtmlEncode, as a CDATA section inside whichever
        /// element is currently open on writer.
        /// </summary>
        public static void WriteAsCDataWithHTMLEncodeIfExist(XmlWriter writer, object aObject)
        {
            if (Exist(aObject))
            {
                writer.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(ToStringConversion(aObject)));
            }
        }

        /// <summary>
        /// Like the method above, but it wraps the CDATA section in its own tag element. A null
        /// value reaches HtmlEncode as "", and the element is still written.
        /// </summary>
        public static void WriteAsCDataWithHTMLEncodeInElementIfExist(XmlWriter writer, string tag, object aObject)
        {
            if (Exist(aObject))
            {
                writer.WriteStartElement(tag);
                writer.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(ToStringConversion(aObject)));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Convert local string into RTF string.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="aTrailSpace">Adding Space after the Unicode character or not.</param>
        /// <returns></returns>
        public static string EscapeUnicodeInRtf(string s, bool aTrailSpace)
        {
            string tSpace = aTrailSpace ? " " : "";
            StringBuilder r = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // UTF-16 code units up to 0x7F are copied unchanged. Every other unit is escaped
                // on its own, so a surrogate pair becomes two escapes.
                if (c <= 0x7f)	// ASCII + control, normal C# char will handle it, append as is
                {
                    r.Append(c);
                }
                else
                {
                    r.Append(@"\u" + Convert.ToUInt32(c) + "?" + tSpace);
                }
            }
            return r.ToString();
        }

        /// <summary>
        /// Accepts only the four upper-case texts written by TIndexTypeToText. Any other text,
        /// including lower case, throws. "NONCLUSTERED" maps to TIndexType.Nonclustered.
        /// </summary>
        public static TIndexType ParseTIndexType(string s)
        {
            // A null string matches no case and also reaches the throw below.
            switch (s)
            {
                case "CLUSTERED": return TIndexType.Clustered;
                case "NONCLUSTERED": return TIndexType.Nonclustered;
                case "UNIQUECLUSTERED": return TIndexType.UniqueClustered;
                case "UNIQUENONCLUSTERED": return TIndexType.UniqueNonclustered;
            }
            throw new Exception("Error in LabXML.ParseTIndexType function. Invalid Index Type: " + s);
        }

        /// <summary>
        /// Unlisted types fall back to "NONCLUSTERED", which parses back as TIndexType.Nonclustered, so
        /// they do not round-trip.
        /// </summary>
        public static string TIndexTypeToText(TIndexType type)
        {
            switch (type)
            {
                case TIndexType.Clustered:
                    return "CLUSTERED";
                case TIndexType.Nonclustered:
                    return "NONCLUSTERED";
                case TIndexType.UniqueClustered:
                    return "UNIQUECLUSTERED";
                case TIndexType.UniqueNonclustered:
                    return "UNIQUENONCLUSTERED";
                default:
                    return "NONCLUSTERED";
            }
        }

        // warning: Here SQLAzure will be converted to MSSQLAzure in project related code
        public static string TDBVersionsToText(DBVersions aDBVersion)
        {
            // SQL7 is written as "Before2000" and SQL2012 as "2012RCO". Unknown and any unlisted
            // value give "None", which ParseDBVersions turns back into Unknown.
            switch (aDBVersion)
            {
                case DBVersions.SQL7:
                    return C_DBVERSION_BEFORE2000;
                case DBVersions.SQL2000:
                    return C_DBVERSION_2000;
                case DBVersions.SQL2005:
                    return C_DBVERSION_2005;
                case DBVersions.SQL2005SP2:
                    return C_DBVERSION_2005SP2;
                case DBVersions.SQL2008:
                    return C_DBVERSION_2008;
                case DBVersions.SQL2008R2:
                    return C_DBVERSION_2008R2;
                case DBVersions.SQLAzure:
                    return C_DBVERSION_SQLAZURE;
                case DBVersions.SQL2008R2SP1:
                    return C_DBVERSION_2008R2SP1;
                case DBVersions.SQL2012:
                    return C_DBVERSION_2012RCO;

                case DBVersions.Unknown:
                default:
                    return C_DBVERSION_NONE;
            }
        }

        // wanring: here "SQLAzure" will be converted to DBVersions.SQLAzure in project related code
        public static DBVersions ParseDBVersions(string aStrDBVersion)
        {
            // Exact, case-sensitive match against the constants above. Any other text, including
            // null, gives DBVersions.Unknown.
            switch (aStrDBVersion)
            {
                case C_DBVERSION_BEFORE2000:
                    return DBVersions.SQL7;
                case C_DBVERSION_2000:
                    return DBVersions.SQL2000;
                case C_DBVERSION_2005:
                    return DBVersions.SQL2005;
                case C_DBVERSION_2005SP2:
                    return DBVersions.SQL2005SP2;
                case C_DBVERSION_2008:
                    return DBVersions.SQL2008;
                case C_DBVERSION_2008R2:
                    return DBVersions.SQL2008R2;
                case C_DBVERSION_SQLAZURE:
                    return DBVersions.SQLAzure;
                case C_DBVERSION_2008R2SP1:
                    return DBVersions.SQL2008R2SP1;
                case C_DBVERSION_2012RCO:
                    return DBVersions.SQL2012;

                case C_DBVERSION_NONE:
                default:
                    return DBVersions.Unknown;
            }
        }

        #endregion

        #region TIndexStatus Functions
        /// <summary>
        /// Reduces a flag set to one severity, checked in fixed precedence. ActualError gives
        /// Error; otherwise any of the four conflict flags gives Warning; otherwise NoColumn or
        /// NoTable gives Incomplete; otherwise the result is None. For example, SameColumn |
        /// NoTable yields Warning, and ActualError | NoTable yields Error.
        /// </summary>
        public static TIndexStatusType IndexStatusType(TIndexStatus IndexStatus)
        {
            if (Is(IndexStatus, TIndexStatus.ActualError))
                return TIndexStatusType.Error;

            if (Is(IndexStatus, TIndexStatus.SameColumnOrder) || Is(IndexStatus, TIndexStatus.SameColumn) || Is(IndexStatus, TIndexStatus.SameObjectName)
                || Is(IndexStatus, TIndexStatus.VersionConflict))
                return TIndexStatusType.Warning;

            if (Is(IndexStatus, TIndexStatus.NoColumn) || Is(IndexStatus, TIndexStatus.NoTable))
                return TIndexStatusType.Incomplete;

            return TIndexStatusType.None;
        }
        
        /// <summary>
        /// True when every bit of target is set in source. A multi-bit target needs all of its bits
        /// present, and a zero target is true for any source.
        /// </summary>
        public static bool Is(TIndexStatus source, TIndexStatus target)
        {
            return (source & target) == target;
        }

        /// <summary>
        /// Convert TIndexStatus to a list of RTF IndexStatus string 
        /// </summary>
        /// <param name="aStatus"></param>
        /// <returns></returns>
        public static IEnumerable<string>
            TIndexStatusToRTFString(TIndexStatus aStatus)
        {
            // Yields the rs resource text for each member set in aStatus, in ListTIndexStatus
            // order, so the ActualError text always comes last. Members without a case here get an
            // empty string and are skipped. As an iterator, nothing runs until the caller
            // enumerates the result.
            foreach (TIndexStatus status in ListTIndexStatus)
            {
                if ((aStatus & status) == status)
                {
                    string tempStatusMsg = string.Empty;
                    switch (status)
                    {
                        case TIndexStatus.NoTable:
                            tempStatusMsg = rs.RTFIndexStatus_NoTable;
                            break;
                        case TIndexStatus.NoColumn:
                            tempStatusMsg = rs.RTFIndexStatus_NoColumn;
                            break;
                        case TIndexStatus.SameObjectName:
                            tempStatusMsg = rs.RTFIndexStatus_SameObjectName;
                            break;
                        case TIndexStatus.SameColumnOrder:
                            tempStatusMsg = rs.RTFIndexStatus_SameColumnOrder;
                            break;
                        case TIndexStatus.ActualError:
                            tempStatusMsg = rs.RTFIndexStatus_ActualError;
                            break;
                        case TIndexStatus.SameColumn:
                            tempStatusMsg = rs.RTFIndexStatus_SameColumn;
                            break;
                        case TIndexStatus.VersionConflict:
                            tempStatusMsg = rs.RTFIndexStatus_VersionConflict;
                            break;
                        default:
                            tempStatusMsg = string.Empty;
                            break;
                    }
                    if (!string.IsNullOrEmpty(tempStatusMsg))
                    {
                        yield return tempStatusMsg;
                    }
                }
            }
        }

        /// <summary>
        /// Convert TIndexStatus to a list of messages, further parsed by client methods
        /// </summary>
        /// <param name="aStatus"></param>
        /// <returns></returns>
        public static IEnumerable<string>
            TIndexStatusToMessage(TIndexStatus aStatus)
        {
            // Same walk as TIndexStatusToRTFString, but each text comes from the member's
            // Description attribute via GetTIndexStatusMsg. Members with no description or an
            // empty one are skipped, and the results are produced only as the caller enumerates.
            foreach (TIndexStatus status in ListTIndexStatus)
            {
                if ((aStatus & status) == status)
                {
                    string s = GetTIndexStatusMsg(status);
                    if (!string.IsNullOrEmpty(s))
                    {
                        yield return s;
                    }
                }
            }
        }

        #endregion

        #region TLabSession and TLabScenario UIAction Functions
        /// <summary>
        /// Exact, case-sensitive match on the action name. "None", compared through
        /// C_DBVERSION_NONE, which holds the same text, gives None, and so does any unknown string.
        /// A null aStr throws NullReferenceException at the first Equals call.
        /// </summary>
        public static TLabSessionAndScenarioUIAction
            ToTLabSessionAndScenarioUIAction(string aStr)
        {
            if (aStr.Equals("Add"))
            {
                return TLabSessionAndScenarioUIAction.Add;
            }
            else if (aStr.Equals("Clear"))
            {
                return TLabSessionAndScenarioUIAction.Clear;
            }
            else if (aStr.Equals("Delete"))
            {
                return TLabSessionAndScenarioUIAction.Delete;
            }
            else if (aStr.Equals("Modify"))
            {
                return TLabSessionAndScenarioUIAction.Modify;
            }
            else if (aStr.Equals("ClearAllRecords"))
            {
                return TLabSessionAndScenarioUIAction.ClearAllRecords;
            }
            else if (aStr.Equals(C_DBVERSION_NONE))
            {
                return TLabSessionAndScenarioUIAction.None;
            }
            return TLabSessionAndScenarioUIAction.None;
        }
        #endregion
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, the value with a tick count of zero.
        /// </summary>
        public static System.DateTime DefaultDateTime = new System.DateTime();
        /// <summary>
        /// Passes DefaultInt as the milliseconds argument, so the span is minus one millisecond,
        /// which is -10000 ticks.
        /// </summary>
        public static System.TimeSpan DefaultTimeSpan = new TimeSpan(0, 0, 0, 0, DefaultInt);
    }
}
