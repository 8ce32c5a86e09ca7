/*
 * Models one SQL Server index definition as a TIndexObject: its table, key and included columns,
 * options, status and the scenarios that reference it. The object can be cloned, merged from
 * another instance, saved to and loaded from an IndexObj XML element, and turned into a CREATE
 * INDEX script. It also renders RTF and tooltip text for the index grid from resource templates.
 * The DBVersion setter keeps the options in step with the target server version.
 * IndexUIEventArgument carries a UI action with its data. TSessionUIData keeps one index per
 * scenario and table for a later reload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using System.Linq;
using System.IO;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Immutable payload for an index UI event: the action, an untyped data object, and the index
    /// count captured before the event, all fixed at construction.
    /// </summary>
    public class IndexUIEventArgument
    {
        private ucVirtualIndex.TAction FAction;
        public ucVirtualIndex.TAction Action => this.FAction;

        private object FData;
        public object Data => this.FData;

        private int FIndexCountBeforeEvent = 0;
        public int IndexCountBeforeEvent => this.FIndexCountBeforeEvent;

        public IndexUIEventArgument(ucVirtualIndex.TAction aAction, object aData, int aCount)
        {
            this.FAction = aAction;
            this.FData = aData;
            this.FIndexCountBeforeEvent = aCount;
        }

    }

    public class TIndexObject : TBaseIndexObject
    {
        /// <summary>
        /// Returns a new instance filled by Copy. The table, options and both lists are duplicated,
        /// so later edits to the clone do not reach this object.
        /// </summary>
        public TIndexObject Clone()
        {
            TIndexObject lv_Result = new TIndexObject();

            TIndexObject.Copy(this, lv_Result);

            return lv_Result;
        }

        /// <summary>
        /// Overwrites the target's state with the source's. TableObject and Options are cloned, and
        /// IncludedColumns and ReferenceByScenarios get new lists. Strings and enum values are
        /// assigned directly. Schema, UIAction and DropScript are left as the target had them. Both
        /// arguments must be non-null and have a TableObject and Options, or the clone calls throw.
        /// </summary>
        public static void Copy(TIndexObject from, TIndexObject to)
        {
            to.ID = from.ID;

            to.Type = from.Type;
            to.Name = from.Name;

            to.TableObject = from.TableObject.Clone();

            // Writes the backing field rather than the DBVersion property, so no option conversion
            // runs; the options cloned at the end already belong to the source's version.
            to.FDBVersion = from.FDBVersion;

            to.IndexStatus = from.IndexStatus;
            to.FIndexReferenceCount = from.FIndexReferenceCount;
            to.FIncludedColumns = new List<string>(from.FIncludedColumns);
            // FilterConditionString is stored inside Options. This line writes into the target's
            // current Options, which the clone at the end then replaces with a copy of the
            // source's options carrying the same string.
            to.FilterConditionString = from.FilterConditionString;
            to.ReferenceByScenarios = new List<int>(from.FReferenceByScenarios);

            to.RenamedByUser = from.RenamedByUser;

            to.ErrorMessage = from.ErrorMessage;

            to.IndexScripts = from.IndexScripts;
            to.IndexScriptsExec = from.IndexScriptsExec;

            to.IsNameBracketed = from.IsNameBracketed;
            
            to.Options = from.Options.Clone();
        }
        private string FSchema = string.Empty;
        public string Schema
        {
            get { return this.FSchema; }
            set { this.FSchema = value; }
        }
        /// <summary>
        /// Compares included-column sets, ignoring order. Only A's DBVersion is checked: below
        /// SQL2005 the method returns true without looking at the columns. Lookup runs one way
        /// only, so with duplicates A = [a, a] and B = [a, b] also count as the same.
        /// </summary>
        public static bool HasSameIncludeColumns(TIndexObject A, TIndexObject B)
        {
            if (A.DBVersion < DBVersions.SQL2005)
                return true;

            if (A.IncludedColumns.Count != B.IncludedColumns.Count)
                return false;

            if (A.IncludedColumns.Count == 0)
                return true;

            foreach (string column in A.IncludedColumns)
            {
                if (!B.IncludedColumns.Contains(column))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Merges another index into this one instead of replacing it wholesale. Blank or unset
        /// source values (Unknown version, None type, empty Schema, Name and scripts, an empty
        /// reference list) keep this object's values. Status, error message, filter, reference
        /// count and UI action are always taken from the source. TableObject and Options are merged
        /// through their own Assign methods, not replaced.
        /// </summary>
        public void Assign(TIndexObject from)
        {
            this.ID = from.ID;
            // Goes through the DBVersion property, so a real change converts this object's current
            // options before the Options.Assign below copies the source's options over them.
            if (from.DBVersion != DBVersions.Unknown)
                if (this.DBVersion != from.DBVersion)
                    this.DBVersion = from.DBVersion;

            if (from.Type != TIndexType.None)
                this.Type = from.Type;

            if (!String.IsNullOrEmpty(from.Schema))
                this.Schema = from.Schema;

            if (!String.IsNullOrEmpty(from.Name))
                this.Name = from.Name;

            this.TableObject.Assign(from.TableObject);

            // List<T>.Equals compares references, so the copy runs unless both objects share the
            // same list. That check keeps Clear from emptying the very list being read from.
            if (FIncludedColumns.Equals(from.FIncludedColumns) == false)
            {
                FIncludedColumns.Clear();
                foreach (string column in from.FIncludedColumns)
                {
                    FIncludedColumns.Add(column);
                }
            }

            this.FilterConditionString = from.FilterConditionString;
            if (!String.IsNullOrEmpty(from.IndexScripts))
                this.IndexScripts = from.IndexScripts;
            if (!String.IsNullOrEmpty(from.IndexScriptsExec))
                this.IndexScriptsExec = from.IndexScriptsExec;

            this.Options.Assign(from.Options);

            this.FUIAction = from.FUIAction;

            this.FIndexReferenceCount = from.FIndexReferenceCount;

            // An empty source list leaves the existing scenario references in place rather than
            // clearing them.
            if (from.FReferenceByScenarios.Count > 0)
            {
                this.FReferenceByScenarios.Clear();
                foreach (int id in from.FReferenceByScenarios)
                {
                    this.FReferenceByScenarios.Add(id);
                }
            }

            this.IndexStatus = from.IndexStatus;

            this.ErrorMessage = from.ErrorMessage;

            this.RenamedByUser = from.RenamedByUser;
            this.IsNameBracketed = from.IsNameBracketed;
        }
        
        #region IncludedColumns
        /// <summary>
        /// Set in every constructor to an empty list. Copy and Assign expect it to be non-null.
        /// </summary>
        private List<string> FIncludedColumns;
        public List<string> IncludedColumns
        {
            get { return FIncludedColumns; }
            set { FIncludedColumns = value; }
        }
        #endregion
        /// <summary>
        /// Default state: an empty table, Unknown version, no status, reference count -1, empty
        /// lists and scripts, and new options. The version is set through the field, so no
        /// conversion is attempted before Options exists.
        /// </summary>
        public TIndexObject()
        {
            this.TableObject = new TTableObject();
            this.FDBVersion = DBVersions.Unknown;
            this.IndexStatus = TIndexStatus.None;
            this.FIndexReferenceCount = -1;
            this.FIncludedColumns = new List<string>();
            this.ReferenceByScenarios = new List<int>();
            this.RenamedByUser = false;
            this.ErrorMessage  = null;
            this.FIndexScripts = string.Empty;
            this.FIndexScriptsExec = string.Empty;
            this.FIsNameBracketed = false;

            this.Options = new TIndexOption();
        }
        /// <summary>
        /// Builds the defaults first, then fills from XML; FromXML appends to the lists, so
        /// starting empty matters.
        /// </summary>
        public TIndexObject(XmlReader aXML)
            : this()
        {
            FromXML(aXML);
        }
        /// <summary>
        /// Name, schema and database only; schema and database go onto the TableObject, not into
        /// this object's own Schema field.
        /// </summary>
        public TIndexObject(string aName, string aDatabase, string aSchema)
            : this()
        {
            this.Name = aName;
            this.TableObject.Schema = aSchema;
            this.TableObject.Database = aDatabase;
        }
        public TIndexObject(string aName, string aDatabase, string aSchema, TIndexType aType)
            : this()
        {
            this.Name = aName;
            this.TableObject.Schema = aSchema;
            this.TableObject.Database = aDatabase;
            this.Type = aType;
        }

        /// <summary>
        /// Returns true when the current options use settings listed for the given server version.
        /// For SQL7/2000 that means a nonzero AllowPageLocks, AllowRowLocks, Online or
        /// FilterCondition. For the SQL2005 versions it means a nonzero FilterCondition. For
        /// SQLAzure it means FillFactor other than -1, or a nonzero PadIndex or lock setting.
        /// SQL2008 through SQL2014, Unknown and any other value give false.
        /// </summary>
        public bool CheckOptionsBeyond(DBVersions aDBVersion)
        {
            bool lv_Result = false;
            switch (aDBVersion)
            {
                case DBVersions.SQL7:
                case DBVersions.SQL2000:
                    if (FOptions.AllowPageLocks != 0 || FOptions.AllowRowLocks != 0
                        || FOptions.Online != 0 || FOptions.FilterCondition != 0)
                        lv_Result = true;
                    break;
                case DBVersions.SQL2005:
                case DBVersions.SQL2005SP2:
                    if (FOptions.FilterCondition != 0)
                        lv_Result = true;
                    break;
                case DBVersions.SQLAzure:
                    if (FOptions.FillFactor != -1 || FOptions.PadIndex != 0
                        || FOptions.AllowPageLocks != 0 || FOptions.AllowRowLocks != 0)
                        lv_Result = true;
                    break;
                case DBVersions.SQL2008:
                case DBVersions.SQL2008R2:
                case DBVersions.SQL2012:
                case DBVersions.SQL2014:
                    lv_Result = false;
                    break;
                case DBVersions.Unknown:
                    break;
                default:
                    lv_Result = false;
                    break;
            }
            return lv_Result;
        }
        
        private bool FIsNameBracketed;
        public bool IsNameBracketed
        {
            get { return FIsNameBracketed; }
            set { FIsNameBracketed = value; }
        }
        /// <summary>
        /// Builds RTF text for an index from cached template pieces and compares indexes by
        /// definition. Its Equals ignores ID and Name, unlike TIndexObject.Equals, which compares
        /// only ID.
        /// </summary>
        public class TIndexObjectRichTextDisplayer : IEqualityComparer<TIndexObject>
        {
            /// <summary>
            /// Lazily filled caches of the split highlight and normal templates, shared by all
            /// instances and set on first use by FillIndexContentToTemplate.
            /// </summary>
            public static string[] splittedTemplateHighlight;

            public static string[] splittedTemplateNormal;

            /// <summary>
            /// Splits the template at the table-name marker, then splits the remainder at the
            /// column-list marker, giving three pieces. For "A{table}B{columns}D" the result is
            /// ["A", "B", "D"]. Empty pieces are dropped, so the template needs text before,
            /// between and after the markers for the indexes used here to hold.
            /// </summary>
            private static string[] SplitIndexContentTemplate(string template)
            {
                string[] tableSplit = template.Split(new string[] { rsUserIndex.RTFIndexContentTemplate_TableName },
                    StringSplitOptions.RemoveEmptyEntries);
                string[] columnSplit = tableSplit[1].Split(new string[] { rsUserIndex.RTFIndexContentTemplate_ColumnList },
                    StringSplitOptions.RemoveEmptyEntries);

                return new string[] { tableSplit[0], columnSplit[0], columnSplit[1] };
            }

            /// <summary>
            /// The first call splits the template and stores the pieces through the ref parameter.
            /// Later calls reuse those pieces and ignore the template argument, so each cache must
            /// always be paired with the same template. Table and column text are RTF-escaped and
            /// placed between the pieces.
            /// </summary>
            public static string FillIndexContentToTemplate(ref string[] splittedTemplate, string template, string table, string column)
            {
                splittedTemplate = splittedTemplate ?? SplitIndexContentTemplate(template);

                StringBuilder sb = new StringBuilder();

                sb.Append(splittedTemplate[0]);
                sb.Append(TIndexCommon.EscapeUnicodeInRtf(table, true));
                sb.Append(splittedTemplate[1]);
                sb.Append(TIndexCommon.EscapeUnicodeInRtf(column, true));
                sb.Append(splittedTemplate[2]);

                return sb.ToString();
            }

            /// <summary>
            /// Two indexes match when the displayed table name, the column order, the type and
            /// every listed option agree. Name, ID, included columns and status are not compared.
            /// </summary>
            public bool Equals(TIndexObject a, TIndexObject b)
            {
                return a.TableObject.DisplayedTableName == b.TableObject.DisplayedTableName
                    && TTableObject.HasSameColumnOrder(a.TableObject, b.TableObject)
                    && a.Type == b.Type
                    && a.Options.FillFactor == b.Options.FillFactor
                    && a.Options.PadIndex == b.Options.PadIndex
                    && a.Options.MaxDop == b.Options.MaxDop
                    && a.Options.IgnoreDupKey == b.Options.IgnoreDupKey
                    && a.Options.AllowPageLocks == b.Options.AllowPageLocks
                    && a.Options.AllowRowLocks == b.Options.AllowRowLocks
                    && a.Options.StatisticsNorecompute == b.Options.StatisticsNorecompute
                    && a.Options.Online == b.Options.Online
                    && a.Options.FilterConditionString == b.Options.FilterConditionString;
            }

            /// <summary>
            /// Adds up the lengths of the key column names. Columns "Id" and "Name" give 2 + 4 = 6,
            /// whatever their order.
            /// </summary>
            public int GetHashCode(TIndexObject io)
            {
                int result = 0;

                foreach (TIndexColumn c in io.TableObject.Columns)
                {
                    result += c.Name.Length;
                }

                return result;
            }
        }

        /// <summary>
        /// Writes one script per index, each followed by a line break. A null sequence returns an
        /// empty string.
        /// </summary>
        public static string ConstructIndexCreationScript(IEnumerable<TIndexObject> aIdxObjs, bool aNoNewLine, bool aFormatted)
        {
            StringBuilder sb = new StringBuilder();
            if (aIdxObjs != null)
            {
                foreach (TIndexObject idxObj in aIdxObjs)
                {
                    ConstructIndexCreationScript(sb, idxObj, aNoNewLine, aFormatted);
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }

        public static string ConstructIndexCreationScript(TIndexObject aIdxObj, bool aNoNewLine, bool aFormatted)
        {
            StringBuilder sb = new StringBuilder();
            ConstructIndexCreationScript(sb, aIdxObj, aNoNewLine, aFormatted);
            return sb.ToString();
        }

        /// <summary>
        /// Emits CREATE &lt;type&gt; INDEX name ON schema.table (columns), then INCLUDE (...) and
        /// ON filegroup when present. aNoNewLine removes the breaks after the name and table.
        /// aFormatted adds a tab before the column list, a trailing semicolon and two line breaks.
        /// The schema prefix is left out when Schema is empty.
        /// </summary>
        public static void ConstructIndexCreationScript(StringBuilder sbTemp, TIndexObject aIdxObj, bool aNoNewLine, bool aFormatted)
        {
            string lv_NewLine = aNoNewLine ? string.Empty : Environment.NewLine;
            string lv_Indent = aFormatted ? "\t" : string.Empty;
            string lv_FormattedNewLine = aFormatted ? Environment.NewLine : string.Empty;
            string lv_Terminator = aFormatted ? ";" : string.Empty;

            sbTemp = sbTemp ?? new StringBuilder();
            sbTemp.Append("CREATE ");
            sbTemp.Append(aIdxObj.DisplayedType + " ");
            sbTemp.Append("INDEX ");
            // The full name goes through ConstructName, so long names are written whole.
            sbTemp.Append(ConstructName(aIdxObj.Name, aIdxObj.IsNameBracketed) + " " + lv_NewLine);
            sbTemp.Append("ON ");
            if (aIdxObj.TableObject != null && !String.IsNullOrEmpty(aIdxObj.TableObject.Schema))
                sbTemp.Append(ConstructName(aIdxObj.TableObject.Schema, aIdxObj.IsNameBracketed) + ".");

            sbTemp.Append(ConstructName(aIdxObj.TableObject.Name, aIdxObj.IsNameBracketed) + " " + lv_NewLine + lv_Indent + "(");
            if (aIdxObj.TableObject != null && aIdxObj.TableObject.Columns != null && aIdxObj.TableObject.Columns.Count > 0)
            {
                sbTemp.Append(aIdxObj.TableObject.DisplayedColumnsStandard);
                sbTemp.Append(")");
            }

            if (aIdxObj.IncludedColumns != null && aIdxObj.IncludedColumns.Count > 0)
            {
                sbTemp.Append(lv_NewLine + "INCLUDE ");
                sbTemp.Append("(");
                sbTemp.Append(aIdxObj.DisplayedIncludeColumnsStandard);
                sbTemp.Append(")");
            }

            // The literal "<Default>" filegroup is treated as no filegroup, so no ON clause is
            // added.
            if (!String.IsNullOrEmpty(aIdxObj.Options.FileGroup) && !aIdxObj.Options.FileGroup.Equals("<Default>"))
                sbTemp.Append(" ON " + ConstructName(aIdxObj.Options.FileGroup, aIdxObj.IsNameBracketed));

            sbTemp.Append(lv_Terminator);
            sbTemp.Append(lv_FormattedNewLine);
            sbTemp.Append(lv_FormattedNewLine);
        }

        /// <summary>
        /// When the index is marked as bracketed, the name is used as given. Otherwise it goes
        /// through BracketString. The same flag governs schema, table, included columns and
        /// filegroup names.
        /// </summary>
        private static string ConstructName(string aName, bool aIsNameBracketed)
        {
            string lv_Result = string.Empty;
            if (aIsNameBracketed)
                lv_Result = aName;
            else
                lv_Result = TDBAccessHelper.BracketString(aName);
            return lv_Result;
        }

        /// <summary>
        /// Shortens long names for display. A 45-character name becomes its first 40 characters
        /// plus "..." (43 characters) before the bracketing step. A name of exactly 40 characters
        /// is kept whole.
        /// </summary>
        public static string ConstructIdxName(TIndexObject aIdxObj)
        {
            string lv_Result = string.Empty;
            string lv_Name = aIdxObj.Name;
            if (lv_Name.Length > 40)
                lv_Name = lv_Name.Remove(40) + "...";

            lv_Result += ConstructName(lv_Name, aIdxObj.IsNameBracketed);
            return lv_Result;
        }

        /// <summary>
        /// Uses the shared highlight cache, so its pieces always come from the highlight template
        /// resource.
        /// </summary>
        public string DisplayedHighlightedIndexContent => TIndexObjectRichTextDisplayer.FillIndexContentToTemplate(
                ref TIndexObjectRichTextDisplayer.splittedTemplateHighlight, rsUserIndex.RTFIndexContentTemplate_Highlight,
                this.DisplayedTableName, this.DisplayedColumns);

        public string DisplayedIndexContent => TIndexObjectRichTextDisplayer.FillIndexContentToTemplate(
                ref TIndexObjectRichTextDisplayer.splittedTemplateNormal, rsUserIndex.RTFIndexContentTemplate,
                this.DisplayedTableName, this.DisplayedColumns);

        /// <summary>
        /// Maps status to an int code: Error 2, Warning 0, Incomplete 1. Any other status gives 3
        /// when more than one reference exists, else -1. With no error status and reference count 2
        /// the result is 3.
        /// </summary>
        public int DisplayedIndexStatus
        {
            get
            {
                switch (TIndexCommon.IndexStatusType(IndexStatus))
                {
                    case TIndexStatusType.Error:
                        return 2;
                    case TIndexStatusType.Warning:
                        return 0;
                    case TIndexStatusType.Incomplete:
                        return 1;
                    default:
                        return (IndexReferenceCount > 1) ? 3 : -1;
                }
            }
        }

        /// <summary>
        /// Same mapping as DisplayedIndexStatus, except the reference count is never consulted, so
        /// the fallback is always -1.
        /// </summary>
        public int DisplayedIndexStatusStandard
        {
            get
            {
                switch (TIndexCommon.IndexStatusType(IndexStatus))
                {
                    case TIndexStatusType.Error:
                        return 2;
                    case TIndexStatusType.Warning:
                        return 0;
                    case TIndexStatusType.Incomplete:
                        return 1;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// A status type of None always gives -1. Every other type gives 3 when the reference count
        /// exceeds 1, else -1.
        /// </summary>
        public int DisplayedIndexStatus2
        {
            get
            {
                switch (TIndexCommon.IndexStatusType(IndexStatus))
                {
                    case TIndexStatusType.None:
                        return -1;
                    default:
                        return (IndexReferenceCount > 1) ? 3 : -1;
                }
            }
        }

        /// <summary>
        /// Depends only on the reference count. The default of -1 and a count of 1 both give -1.
        /// </summary>
        public int DisplayedIndexStatus2Standard => (IndexReferenceCount > 1) ? 3 : -1;

        /// <summary>
        /// The setter discards its value, so binding edits cannot rename the index this way.
        /// </summary>
        public string DisplayedIndexName
        {
            get { return this.Name; }
            set { }
        }

        public string DisplayedTableName => this.TableObject.DisplayedTableName;

        public string DisplayedColumns => TableObject.DisplayedColumns;

        public string DisplayedColumnsStandard => TableObject.DisplayedColumnsStandard;

        #region IncludedColumns
        /// <summary>
        /// Joins included columns with ", " after passing each through ConstructName; ["a", "b"]
        /// becomes "a, b" plus any bracketing. An empty list gives "".
        /// </summary>
        public string DisplayedIncludeColumnsStandard
        {
            get
            {
                StringBuilder result = new StringBuilder();
                bool first = true;
                foreach (string column in IncludedColumns)
                {
                    if (!first)
                        result.Append(", ");

                    result.Append(TIndexObject.ConstructName(column, IsNameBracketed));
                    first = false;
                }
                return result.ToString();
            }
        }
        #endregion

        /// <summary>
        /// SecondaryXml maps to plain "XML", and None or any unmapped type falls back to
        /// "NONCLUSTERED", so the script always gets a type keyword.
        /// </summary>
        public string DisplayedType
        {
            get
            {
                string lv_Type = null;
                switch (this.Type)
                {
                    case TIndexType.Clustered:
                        lv_Type = "CLUSTERED";
                        break;
                    case TIndexType.Nonclustered:
                        lv_Type = "NONCLUSTERED";
                        break;
                    case TIndexType.UniqueClustered:
                        lv_Type = "UNIQUE CLUSTERED";
                        break;
                    case TIndexType.UniqueNonclustered:
                        lv_Type = "UNIQUE NONCLUSTERED";
                        break;
                    case TIndexType.Spatial:
                        lv_Type = "SPATIAL";
                        break;
                    case TIndexType.PrimaryXml:
                        lv_Type = "PRIMARY XML";
                        break;
                    case TIndexType.SecondaryXml:
                        lv_Type = "XML";
                        break;
                    default:
                        lv_Type = "NONCLUSTERED";
                        break;
                }
                return lv_Type;
            }
        }

        public string DisplayedOptions => this.Options.DisplayedOptions;

        public string DisplayedOptionsStandard => this.Options.DisplayedOptionsStandard;

        public string DisplayedReferenceCount => IndexReferenceCount.ToString();

        /// <summary>
        /// Builds an RTF popup: a header chosen by status type, the status messages joined by
        /// paragraph breaks, the error message if any, then the closing resource text. Status types
        /// other than Error, Warning and Incomplete get no header.
        /// </summary>
        public string PopupStatusMessage
        {
            get
            {
                string lv_MesHeader = "";
                string lv_MesEnd = rsUserIndex.RTFIndexStatusEnd;

                TIndexStatusType lv_statusType = TIndexCommon.IndexStatusType(this.IndexStatus);
                switch (lv_statusType)
                {
                    case TIndexStatusType.Error:
                        lv_MesHeader = DevExpressRichTextEdit.RtfFormat(rsUserIndex.RTFIndexStatusErrorHeader, lv_statusType.ToString());
                        break;
                    case TIndexStatusType.Warning:
                        lv_MesHeader = DevExpressRichTextEdit.RtfFormat(rsUserIndex.RTFIndexStatusWarningHeader, lv_statusType.ToString());
                        break;
                    case TIndexStatusType.Incomplete:
                        lv_MesHeader = DevExpressRichTextEdit.RtfFormat(rsUserIndex.RTFIndexStatusIncompleteHeader, lv_statusType.ToString());
                        break;
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(lv_MesHeader);
                bool first = true;
                foreach (string message in TIndexCommon.TIndexStatusToRTFString(this.IndexStatus))
                {
                    if (first == false)
                        sb.Append(" \\par\\line ");

                    sb.Append(message);
                    first = false;
                }
                if (!String.IsNullOrEmpty(ErrorMessage))
                {
                    sb.Append(" \\line ");
                    // Double CRLFs are replaced first so a blank line becomes one RTF paragraph
                    // break instead of two separate line handlings. "a\r\n\r\nb\r\nc" becomes "a
                    // \par\line b\r\n c" before escaping.
                    sb.Append(TIndexCommon.EscapeUnicodeInRtf(ErrorMessage.Replace("\r\n\r\n", " \\par\\line ").Replace("\r\n", "\r\n "), false));
                    sb.Append(" \\line ");
                }

                sb.Append(lv_MesEnd);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Fixed RTF text for an index referenced by other scenarios, framed by the same header and
        /// end resources as the status popup.
        /// </summary>
        public static string PopupUnlinkMessage
        {
            get
            {
                string lv_MesHeader = DevExpressRichTextEdit.RtfFormat(rsUserIndex.RTFIndexStatusLinkedHeader, "Linked");
                string lv_MesEnd = rsUserIndex.RTFIndexStatusEnd;
                StringBuilder sb = new StringBuilder();
                sb.Append(lv_MesHeader);
                sb.Append(" The index is referenced by other scenarios.");
                sb.Append(lv_MesEnd);
                return sb.ToString();
            }
        }

        public static string PopupUnlinkMessageForGeneratedIndex
        {
            get
            {
                string lv_MesHeader = DevExpressRichTextEdit.RtfFormat(rsUserIndex.RTFIndexStatusLinkedHeader, "Linked");
                string lv_MesEnd = rsUserIndex.RTFIndexStatusEnd;
                StringBuilder sb = new StringBuilder();
                sb.Append(lv_MesHeader);
                sb.Append(" The index is referenced by System.");
                sb.Append(lv_MesEnd);
                return sb.ToString();
            }
        }

        public string TooltipStatusTitle => TIndexCommon.IndexStatusType(IndexStatus).ToString();

        /// <summary>
        /// One line per status message, each ending in a newline, so non-empty content has a
        /// trailing line break.
        /// </summary>
        public string TooltipStatusContent
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in TIndexCommon.TIndexStatusToMessage(this.IndexStatus))
                {
                    sb.AppendLine(s);
                }

                return sb.ToString();
            }
        }

        public static string TooltipUnlinkTitle => "Linked";

        public static string TooltipUnlinkContent => "Referenced by other scenarios.\n(Click to unlink)";

        public static string TooltipUnlinkContentForGeneratedIndex => "Referenced by System.";

        /// <summary>
        /// Linear search of the referencing scenario IDs; an empty list returns false.
        /// </summary>
        public bool HasReference(int aScenarioID)
        {
            foreach (int nID in this.FReferenceByScenarios)
            {
                if (nID == aScenarioID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pairs the index ID with its filegroup from Options.
        /// </summary>
        public TIndexReference ToIndexReference()
        {
            return new TIndexReference(this.ID, this.Options.FileGroup);
        }

        /// <summary>
        /// Serialises to an IndexObj element holding id, status as uint, type and version
        /// attributes, an HTML-encoded Name in CDATA with its renamed flag, the table XML inserted
        /// raw, and the options. FromXML also reads ref_count, UIaction, Scripts and Scripts_Exec,
        /// which this method does not write.
        /// </summary>
        public string ToXML()
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("IndexObj");
                writer.WriteAttributeString("id", TIndexCommon.ToStringConversion(this.ID));
                writer.WriteAttributeString("error", TIndexCommon.ToStringConversion((uint)this.IndexStatus));
                writer.WriteAttributeString("type", TIndexCommon.TIndexTypeToText(this.Type));
                writer.WriteAttributeString("dbversion", TIndexCommon.TDBVersionsToText(this.DBVersion));
                writer.WriteStartElement("Name");
                writer.WriteAttributeString("renamed", RenamedByUser.ToString());
                writer.WriteCData(TXMLOperator.HtmlEncode(this.Name));
                writer.WriteEndElement();
                writer.WriteRaw(this.TableObject.ToXML());
                // The IncludeColumns element is written only when columns exist, so an empty list
                // leaves no element.
                if (this.IncludedColumns.Count > 0)
                {
                    writer.WriteStartElement("IncludeColumns");
                    foreach (string column in this.IncludedColumns)
                    {
                        TXMLOperator.WriteNode(writer, "IncludeColumn", column, true);
                    }
                    writer.WriteEndElement();
                }
                if (this.Options != null)
                    this.Options.ToXML(writer);

                // Scenario IDs are joined with "|", so [3, 7, 12] becomes "3|7|12" and an empty
                // list gives value="". FromXML splits this format back.
                writer.WriteStartElement("RefId");
                string id_list = "";
                foreach (int id in this.FReferenceByScenarios)
                {
                    if (id_list == "")
                        id_list = id.ToString();
                    else
                        id_list = id_list + "|" + id.ToString();
                }
                writer.WriteAttributeString("value", id_list);
                writer.WriteEndElement();

                // Message is always written, with empty CDATA when there is no error, so the
                // element is always present.
                writer.WriteStartElement("Message");
                if (!String.IsNullOrEmpty(this.ErrorMessage))
                {
                    writer.WriteCData(TXMLOperator.HtmlEncode(this.ErrorMessage));
                }
                else
                {
                    writer.WriteCData(TXMLOperator.HtmlEncode(""));
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Positions on IndexObj, then reads node by node and dispatches on element name, setting
        /// attributes and child values on this object. Included columns and scenario IDs are
        /// appended to the existing lists rather than replacing them. If no IndexObj node is found,
        /// nothing changes.
        /// </summary>
        public void FromXML(XmlReader _Reader)
        {
            if (TXMLOperator.gotoNode(_Reader, "IndexObj"))
            {
                do
                {
                    _Reader.MoveToContent();
                    if (_Reader.NodeType == XmlNodeType.Element)
                        if (_Reader.Name.Equals("IndexObj"))
                        {
                            while (_Reader.MoveToNextAttribute()) // Read attributes
                            {
                                if (_Reader.Name == "id")
                                {
                                    int id;
                                    // TryParse yields 0 for a missing or malformed id, so such
                                    // input produces ID 0 instead of an exception.
                                    int.TryParse(_Reader.Value, out id);
                                    this.ID = id;
                                }
                                if (_Reader.Name == "type")
                                {
                                    this.Type = TIndexCommon.ParseTIndexType(_Reader.Value);
                                }
                                if (_Reader.Name == "dbversion")
                                {
                                    this.DBVersion = TIndexCommon.ParseDBVersions(_Reader.Value);
                                }
                                if (_Reader.Name == "error")
                                {
                                    uint lv_Error = 0;
                                    uint.TryParse(_Reader.Value, out lv_Error);
                                    // A malformed status string parses to 0 and is cast to
                                    // TIndexStatus without range checks.
                                    this.IndexStatus = (TIndexStatus)lv_Error;
                                }
                                if (_Reader.Name == "ref_count")
                                {
                                    int refCount;
                                    int.TryParse(_Reader.Value, out refCount);
                                    this.IndexReferenceCount = refCount;
                                }
                                if (_Reader.Name == "UIaction")
                                {
                                    this.UIAction = TIndexCommon.ToTLabSessionAndScenarioUIAction(_Reader.Value);
                                }
                            }
                        }
                        else if (_Reader.Name.Equals("Name"))
                        {
                            while (_Reader.MoveToNextAttribute()) // Read attributes
                            {
                                if (_Reader.Name == "renamed")
                                {
                                    // Compared after ToUpper, so "true", "True" and "TRUE" all set
                                    // the flag, and any other text clears it.
                                    if (_Reader.Value.ToUpper() == "TRUE")
                                    {
                                        RenamedByUser = true;
                                    }
                                    else
                                    {
                                        RenamedByUser = false;
                                    }
                                }
                            }

                            // Steps from the attributes into the element's content so
                            // readNodeValue starts on the CDATA text.
                            _Reader.Read();
                            _Reader.MoveToContent();

                            this.Name = TXMLOperator.readNodeValue(_Reader);
                        }
                        else if (_Reader.Name.Equals("TableObj"))
                        {
                            this.TableObject.FromXML(TXMLOperator.readNodeTreeString(_Reader));
                            // Keeps this object's Schema in step with the schema just loaded into
                            // the table.
                            this.Schema = TableObject.Schema;
                        }
                        else if (_Reader.Name.Equals("IncludeColumn"))
                        {
                            IncludedColumns.Add(TXMLOperator.readNodeValue(_Reader));
                        }
                        else if (_Reader.Name.Equals("Options"))
                        {
                            Options.FromXML(_Reader.ReadSubtree());
                        }
                        else if (_Reader.Name.Equals("RefId"))
                        {
                            _Reader.MoveToNextAttribute(); // Read attributes
                            if (_Reader.Name == "value" && !string.IsNullOrEmpty(_Reader.Value))
                            {
                                string[] ids = _Reader.Value.Split('|');
                                for (int i = 0; i < ids.Length; i++)
                                {
                                    // int.Parse throws FormatException on any non-numeric entry;
                                    // the empty-value check above handles the case where no IDs
                                    // were written.
                                    ReferenceByScenarios.Add(int.Parse(ids[i]));
                                }
                            }
                        }
                        else if (_Reader.Name.Equals("Scripts"))
                        {
                            this.IndexScripts = TXMLOperator.readNodeValue(_Reader);
                        }
                        else if (_Reader.Name.Equals("Scripts_Exec"))
                        {
                            this.IndexScriptsExec = TXMLOperator.readNodeValue(_Reader);
                        }
                        else if (_Reader.Name.Equals("Message"))
                        {
                            this.ErrorMessage = TXMLOperator.readNodeValue(_Reader);
                        }

                }
                while (_Reader.Read());
            }
            _Reader = null;
        }

        /// <summary>
        /// Identity is by ID alone: two objects with the same ID are equal even if every other
        /// field differs. Objects that are not TIndexObject are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is TIndexObject))
                return false;

            return (obj as TIndexObject).ID == this.ID;
        }

        /// <summary>
        /// Assigning a different version also converts the current options to fit it, so Options
        /// must be set before this setter runs with a new value. Assigning the same value does
        /// nothing.
        /// </summary>
        public DBVersions DBVersion
        {
            set
            {
                if (this.FDBVersion != value)
                {
                    this.FDBVersion = value;
                    this.Options.ConvertOptionByDBVersion(this.FDBVersion);
                }
            }
            get
            {
                return this.FDBVersion;
            }
        }

        private DBVersions FDBVersion;

        public TIndexStatus IndexStatus
        {
            set { FIndexStatus = value; }
            get { return FIndexStatus; }
        }

        private TLabSessionAndScenarioUIAction FUIAction;
        public TLabSessionAndScenarioUIAction UIAction
        {
            set { this.FUIAction = value; }
            get { return this.FUIAction; }
        }

        private TIndexStatus FIndexStatus;
        public TTableObject TableObject
        {
            set { FTableObject = value; }
            get { return FTableObject; }
        }
        private TTableObject FTableObject;

        public TIndexOption Options
        {
            set { FOptions = value; }
            get { return FOptions; }
        }
        private TIndexOption FOptions;

        /// <summary>
        /// -1 after construction. ToXML does not write this value, so it survives a round trip only
        /// where a ref_count attribute is present.
        /// </summary>
        public int IndexReferenceCount
        {
            set { FIndexReferenceCount = value; }
            get { return FIndexReferenceCount; }
        }
        private int FIndexReferenceCount;

        public List<int> ReferenceByScenarios
        {
            set { FReferenceByScenarios = value; }
            get { return FReferenceByScenarios; }
        }
        private List<int> FReferenceByScenarios;

        public string IndexScripts
        {
            set { FIndexScripts = value; }
            get { return FIndexScripts; }
        }
        private string FIndexScripts;

        public string IndexScriptsExec
        {
            set { FIndexScriptsExec = value; }
            get { return FIndexScriptsExec; }
        }
        private string FIndexScriptsExec;

        public bool DropScript
        {
            set { this.FDropScript = value; }
            get { return this.FDropScript; }
        }
        private bool FDropScript;

        public bool RenamedByUser
        {
            set
            {
                if (FRenamedByUser != value)
                {
                    FRenamedByUser = value;
                }
            }
            get
            {
                return FRenamedByUser;
            }
        }
        private bool FRenamedByUser;

        #region FilterCondition

        /// <summary>
        /// No field of its own: reads and writes go to Options, so the value follows whichever
        /// TIndexOption is currently assigned.
        /// </summary>
        public string FilterConditionString
        {
            set
            {
                if (this.Options.FilterConditionString != value)
                    this.Options.FilterConditionString = value;
            }
            get { return this.Options.FilterConditionString; }
        }

        #endregion

        public string ErrorMessage
        {
            set { this.FMessage = value; }
            get { return this.FMessage; }
        }
        private string FMessage;
    }

    /// <summary>
    /// Single-slot cache that remembers one index for one scenario, to be handed back only for the
    /// same scenario and table.
    /// </summary>
    public class TSessionUIData
    {
        private int ScenarioIDWithIndexInfo = -1;
        private TIndexObject Index;

        /// <summary>
        /// Returns the stored index only when the scenario ID matches and the table's schema and
        /// name equal the stored index's (ordinal, case-sensitive; the database is not compared). A
        /// scenario mismatch also drops the stored index: after Save(5, x), a Load(6, t) returns
        /// null, and a later Load(5, t) returns null too.
        /// </summary>
        public TIndexObject LoadIndexInfo(int ScenarioID, TTableObject table)
        {
            this.Index = ScenarioIDWithIndexInfo == ScenarioID ? this.Index : null;

            if (this.Index == null 
                || !string.Equals(this.Index.TableObject.Schema, table.Schema)
                || !string.Equals(this.Index.TableObject.Name, table.Name))
                return null;

            return this.Index;
        }

        /// <summary>
        /// Replaces any earlier entry; only the most recent scenario and index are kept.
        /// </summary>
        public void SaveIndexInfo(int ScenarioID, TIndexObject i)
        {
            this.ScenarioIDWithIndexInfo = ScenarioID;
            this.Index = i;
        }
    }
}
