/*
 * Static helpers for writing index definitions as XML and RTF text. They convert values to
 * attribute and CDATA text, translate index type, column order and database version enums to fixed
 * strings and back, and turn a bitwise TIndexStatus into a severity and into per-flag messages.
 * The message methods share a lazily built list of TIndexStatus values, with ActualError moved to
 * the end, and a cache of each value's Description attribute. Unrecognized strings map to a
 * default value, except in ParseTIndexType, which throws.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

using ZenmeMex.Common;
using rs = ZenmeMex.SQLSvr.Common.rsUserIndex;
using ZenmeMex.Common.Business.DebugLog;
using System.Reflection;
using System.ComponentModel;
using ZenmeMex.Common.Config;

namespace ZenmeMex.SQLSvr.Common
{
	public sealed class TIndexCommon
	{
		/// <summary>
		/// Equals DateTime.MinValue, since the parameterless constructor sets zero ticks.
		/// </summary>
		public static DateTime DefaultDateTime = new DateTime();//default value of DateTime
		/// <summary>
		/// Minus one millisecond, because DefaultInt is -1; as a const it already has its value
		/// when this static field is initialized.
		/// </summary>
		public static TimeSpan DefaultTimeSpan = new TimeSpan(0, 0, 0, 0, DefaultInt);

		public static bool Exist(object aObject)
		{
			return true;
		}


		// Converting a .NET object to its corresponding string when writing it into an XML Document.
		public static string ToStringConversion(object aObject)
		{
			// Null becomes an empty string, so a null value is written as an empty attribute or an
			// empty CDATA section instead of throwing.
			if (aObject == null)
				return "";

			if (aObject is DateTime)
			{
				return TCommon.DateTimeToStrWithConversion((DateTime)aObject);
			}

			// bool.ToString gives True or False; lower-casing writes true or false, the form XML
			// Schema booleans use.
			if (aObject is bool)
				return ((bool)aObject).ToString().ToLower();

			if (aObject is string)
				return (aObject).ToString();

			return aObject.ToString();
		}

		/// <summary>
		/// Adds the attribute to the element currently open on writer, so it must be called after
		/// WriteStartElement and before any content of that element.
		/// </summary>
		public static void WriteAttributeStringIfExist(XmlWriter writer, string tag, object aObject)
		{
			if (Exist(aObject))
				writer.WriteAttributeString(tag, ToStringConversion(aObject));
			else
				throw new Exception("LabXML-->WriteAttributeStringIfExist aObject does not exist");
		}

		/// <summary>
		/// HTML-encodes the converted text and writes it as a CDATA section inside whatever element
		/// is currently open.
		/// </summary>
		public static void WriteAsCDataWithHTMLEncodeIfExist(XmlWriter writer, object aObject)
		{
			if (Exist(aObject))
				writer.WriteCData(TXMLOperator.HtmlEncode(ToStringConversion(aObject)));
		}

		/// <summary>
		/// Like WriteAsCDataWithHTMLEncodeIfExist, but opens and closes its own tag element around
		/// the CDATA, leaving the writer at the depth it started at.
		/// </summary>
		public static void WriteAsCDataWithHTMLEncodeInElementIfExist(XmlWriter writer, string tag, object aObject)
		{
			if (Exist(aObject))
			{
				writer.WriteStartElement(tag);
				writer.WriteCData(TXMLOperator.HtmlEncode(ToStringConversion(aObject)));
				writer.WriteEndElement();
			}
		}

		public static string EscapeUnicodeInRtf(string s, bool aTrailSpace)
		{
			string tailSpace = aTrailSpace ? " " : "";
			StringBuilder sb = new StringBuilder();
			foreach (char c in s)
			{
				if (c < Convert.ToChar(128))
					sb.Append(c);//no change
				else
					sb.Append("\\u" + Convert.ToUInt32(c) + "?" + tailSpace);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Exact, case-sensitive match on the four names TIndexTypeToText writes; any other string,
		/// null included, throws.
		/// </summary>
		public static TIndexType ParseTIndexType(string s)
		{
			switch (s)
			{
				case "CLUSTERED": return TIndexType.Cluster;
				case "NONCLUSTERED": return TIndexType.NonCluster;
				case "UNIQUECLUSTERED": return TIndexType.UniqueCluster;
				case "UNIQUENONCLUSTERED": return TIndexType.UniqueNonCluster;
				default:
					throw new Exception("Error in LabXML.ParseTIndexType function. Invalid Index Type: " + s);
			}
		} //end function ParseTIndexType

		/// <summary>
		/// An undefined enum value falls back to NONCLUSTERED instead of failing.
		/// </summary>
		public static string TIndexTypeToText(TIndexType type)
		{
			switch (type)
			{
				case TIndexType.Cluster: return "CLUSTERED";
				case TIndexType.NonCluster: return "NONCLUSTERED";
				case TIndexType.UniqueCluster: return "UNIQUECLUSTERED";
				case TIndexType.UniqueNonCluster: return "UNIQUENONCLUSTERED";
				default: return "NONCLUSTERED";
			}
		}

		/// <summary>
		/// Any string other than ASC or DESC, including empty or null, gives None, which
		/// TColumnOrderToText writes back as an empty string, so the round trip is stable.
		/// </summary>
		public static TColumnOrder ParseTColumnOrder(string s)
		{
			switch (s)
			{
				case "ASC": return TColumnOrder.Asc;
				case "DESC": return TColumnOrder.Desc;
				default: return TColumnOrder.None;
			}
		} //end function ParseTColumnOrder

		public static string TColumnOrderToText(TColumnOrder co)
		{
			switch (co)
			{
				case TColumnOrder.Asc: return "ASC";
				case TColumnOrder.Desc: return "DESC";
				default: return "";
			}
		}


		public const int DefaultInt = -1;
		public const int DefaultClearInt = -2;
		public const double DefaultDouble = -1.0;

		//CONST for writing XML
		public const string C_XMLTAG_Column = "Column";
		public const string C_XMLTAG_Order = "Order";
		/// <summary>
		/// XML names are case-sensitive, so Database and DataBase are two distinct tags;
		/// C_XMLTAG_idx_id and C_XMLTAG_id hold the same text.
		/// </summary>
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
		/// <summary>
		/// Shared by TDBVersionsToText and ParseDBVersions, so changing one value changes both what
		/// is written and what is accepted.
		/// </summary>
		public const string C_DBVERSION_BEFORE2000 = "Before2000";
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
		/// Checks severity from highest to lowest, so ActualError beats the warning flags, which
		/// beat NoColumn and NoTable: NoTable combined with SameColumn gives Warning.
		/// </summary>
		public static TIndexStatusType IndexStatusType(TIndexStatus IndexStatus)
		{
			if (Is(IndexStatus, TIndexStatus.ActualError))
				return TIndexStatusType.Error;
			if (Is(IndexStatus, TIndexStatus.SameColumnOrder)
				|| Is(IndexStatus, TIndexStatus.SameColumn)
				|| Is(IndexStatus, TIndexStatus.SameObjectName)
                || Is(IndexStatus, TIndexStatus.VersionConflict))
				return TIndexStatusType.Warning;
			if (Is(IndexStatus, TIndexStatus.NoColumn)
				|| Is(IndexStatus, TIndexStatus.NoTable))
				return TIndexStatusType.Incomplete;

			return TIndexStatusType.None;
		}

		private static List<TIndexStatus> FListTIndexStatus = null;

		/// <summary>
		/// Built on first access and reused afterwards, in the order Enum.GetValues returns, which
		/// is ascending by value.
		/// </summary>
		private static List<TIndexStatus> ListTIndexStatus
		{
			get
			{
				if (FListTIndexStatus == null)
				{
					FListTIndexStatus = new List<TIndexStatus>((TIndexStatus[])Enum.GetValues(TypeTIndexStatus));

					FListTIndexStatus.Remove(TIndexStatus.ActualError);//this is checked in a different way, see Engine.CheckStatus						
					FListTIndexStatus.Add(TIndexStatus.ActualError);//ensure last in order so its message will be the last one
				}
				return FListTIndexStatus;
			}
		}

		private static Type TypeDescriptionAttribute = typeof(DescriptionAttribute);
		private static Type TypeTIndexStatus = typeof(TIndexStatus);
		/// <summary>
		/// Caches each status's Description text, or null when it has none, so reflection runs once
		/// per status value.
		/// </summary>
		private static Dictionary<TIndexStatus, String> DictTIndexStatusMsg= new Dictionary<TIndexStatus,string>();


		/// <summary>
		/// Finds the enum field by name, which works for the declared members that ListTIndexStatus
		/// holds, the only values passed in here.
		/// </summary>
		private static string GetTIndexStatusMsg(TIndexStatus status)
		{
			if( !DictTIndexStatusMsg.ContainsKey(status))
			{
				FieldInfo field = TypeTIndexStatus.GetField(status.ToString());
				DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(TypeDescriptionAttribute, false);
				DictTIndexStatusMsg[status] = attributes.Length > 0 ? attributes[0].Description : null;
			}
			return DictTIndexStatusMsg[status];
		}

		/// <summary>
		/// True when every bit of target is set in source, whatever other bits source has: with
		/// source = NoTable combined with SameColumn, Is(source, NoTable) is true.
		/// </summary>
		public static bool Is(TIndexStatus source, TIndexStatus target)
		{
			return (source & target) == target;
		}

		/// <summary>
		/// Yields the RTF resource text of each set flag in ListTIndexStatus order, so
		/// ActualError's text comes last; flags without a case or with empty text add nothing.
		/// Being an iterator, it runs only when enumerated and rescans on each enumeration.
		/// </summary>
		public static IEnumerable<String> TIndexStatusToRTFString(TIndexStatus aStatus)
		{
			foreach (var status in ListTIndexStatus)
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
						yield return tempStatusMsg;
				}			
			}
		}

		/// <summary>
		/// Same walk as TIndexStatusToRTFString, but the text comes from each flag's Description
		/// attribute, and flags without one are skipped.
		/// </summary>
		public static IEnumerable<String> TIndexStatusToMessage(TIndexStatus aStatus)
		{
			foreach (var status in ListTIndexStatus)
			{
				if ((aStatus & status) == status)
				{
					var msg = GetTIndexStatusMsg(status);
					if (!string.IsNullOrEmpty(msg))
						yield return msg;
				}
			}
		}

		public static string TDBVersionsToText(DBVersions aDBVersion)
		{
			switch (aDBVersion)
			{
				case DBVersions.Ver_Before2000:
					return C_DBVERSION_BEFORE2000;
				case DBVersions.Ver_2000:
					return C_DBVERSION_2000;
				case DBVersions.Ver_2005:
					return C_DBVERSION_2005;
				case DBVersions.Ver_2005SP2:
					return C_DBVERSION_2005SP2;
				case DBVersions.Ver_2008:
					return C_DBVERSION_2008;
                case DBVersions.Ver_2008R2:
                    return C_DBVERSION_2008R2;
                case DBVersions.Ver_SQLAzure:
                    return C_DBVERSION_SQLAZURE;
                case DBVersions.Ver_2008R2SP1:
                    return C_DBVERSION_2008R2SP1;
                case DBVersions.Ver_2012RCO:
                    return C_DBVERSION_2012RCO;
                case DBVersions.None:
                default:
                    return C_DBVERSION_NONE;
			}
		}

		/// <summary>
		/// Matching is case-sensitive; null or unknown text gives DBVersions.None, so parsing
		/// TDBVersionsToText output restores each member named in that switch.
		/// </summary>
		public static DBVersions ParseDBVersions(string aStrDBVersion)
		{
			switch (aStrDBVersion)
			{
				case C_DBVERSION_BEFORE2000:
					return DBVersions.Ver_Before2000;
				case C_DBVERSION_2000:
					return DBVersions.Ver_2000;
				case C_DBVERSION_2005:
					return DBVersions.Ver_2005;
				case C_DBVERSION_2005SP2:
					return DBVersions.Ver_2005SP2;
				case C_DBVERSION_2008:
					return DBVersions.Ver_2008;
                case C_DBVERSION_2008R2:
                    return DBVersions.Ver_2008R2;
                case C_DBVERSION_SQLAZURE:
                    return DBVersions.Ver_SQLAzure;
                case C_DBVERSION_2008R2SP1:
                    return DBVersions.Ver_2008R2SP1;
                case C_DBVERSION_2012RCO:
                    return DBVersions.Ver_2012RCO;
                case C_DBVERSION_NONE:
                default:
                    return DBVersions.None;
			}
		}


		/// <summary>
		/// Convert from external statuses to external labels
		/// Added, NewSessionMode, TTableDef
		/// </summary>
		/// <param name="aStr">xml content</param>
		/// <returns></returns>
		public static TLabSessionAndScenarioUIAction ToTLabSessionAndScenarioUIAction(string aStr)
		{
			// aStr must not be null, because Equals is called on it; every match is exact and
			// case-sensitive.
			if (aStr.Equals("Add"))//ETABLEDEF_STATUS_ADDED = new value
				return TLabSessionAndScenarioUIAction.Add;
			if (aStr.Equals("Clear"))//ETABLEDEF_STATUS_CLEAR = clear/ cleared
				return TLabSessionAndScenarioUIAction.Clear;
			if (aStr.Equals("Delete"))//ETABLEDEF_STATUS_DELETE = clear/ cleared
				return TLabSessionAndScenarioUIAction.Delete;
			if (aStr.Equals("Modify"))//ETABLEDEF_STATUS_MODIFY = modify/ modified
				return TLabSessionAndScenarioUIAction.Modify;
			if (aStr.Equals("ClearAllRecords"))//ETABLEDEF_STATUS_DELETE_RECORD =DeleteAllRecords
				return TLabSessionAndScenarioUIAction.ClearAllRecords;
			if (aStr.Equals("ClearFirstRecord"))//ETABLEDEF_STATUS_DELETE_FIRST_RECORD =ClearFirstRecord
				return TLabSessionAndScenarioUIAction.ClearFirstRecord;
			// The text None maps to the same result as any unmatched string below.
			if (aStr.Equals(TIndexCommon.C_DBVERSION_NONE))//ETABLEDEF_STATUS_FALSE_UPDATE = this is false update, no change, DirtyFlag = false
				return TLabSessionAndScenarioUIAction.None;
			return TLabSessionAndScenarioUIAction.None;
		}
	}
}
