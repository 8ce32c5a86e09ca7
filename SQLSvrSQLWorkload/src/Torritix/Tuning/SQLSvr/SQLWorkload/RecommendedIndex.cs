/*
 * Wraps one TIndexObject, which either constructor creates, and exposes its name, schema, table,
 * file group, drop flag and columns as properties that read and write that object directly. It
 * also holds a WorkloadSQLs collection, an ID list, and count and percentage figures for the
 * index. Script text starts from ConstructIdxName, which normalises the name. The creation path
 * clones the index object before renaming it. IndexScript and
 * ConstructIndexScriptWithOtherIndexName choose deletion or creation from DropScript.
 */
using System.Collections.Generic;
using System.Text;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLWorkload;
using DevExpress.XtraGrid.Columns;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class RecommendedIndex : UniqueID, IUpdate<RecommendedIndex>
    {
        string FID;
        public override string ID { get { return FID; } set { FID = value; } }
        public string Name
        {
            // Name lives on the index object; if IndexObject is set to null, this and the other
            // pass-through properties throw NullReferenceException.
            get { return IndexObject.Name; }
            set { IndexObject.Name = value; }
        }
        TIndexObject FIndexObject;
        public TIndexObject IndexObject { get { return FIndexObject; } set { FIndexObject = value; } }
        public TIndexType Type { get { return IndexObject.Type; } }

        public string Schema { get { return FIndexObject.Schema; } set { FIndexObject.Schema = value; } }
        /// <summary>
        /// The table name, table schema and Columns come from the table object held by the index
        /// object, not from fields of this class.
        /// </summary>
        public string TableName { get { return FIndexObject.TableObject.Name; } }
        public string TableSchema { get { return FIndexObject.TableObject.Schema; } }        
        public string FileGroup { get { return FIndexObject.Options.FileGroup; } set { FIndexObject.Options.FileGroup = value; } }
        public List<TIndexColumn> Columns { get { return FIndexObject.TableObject.Columns; } }
        
        int FNumSQL;
        public int NumSQL { get { return FNumSQL; } set { FNumSQL = value; } }
        double FNumOfTotalSQLPercent;
        public double NumOfTotalSQLPercent { get { return FNumOfTotalSQLPercent; } set { FNumOfTotalSQLPercent = value; } }

        public bool DropScript { get { return FIndexObject.DropScript; } set { FIndexObject.DropScript = value; } }

        public WorkloadSQLs SQLs;
        public List<string> SQLIDs;

        int FLength;
        public int Length { get { return FLength; } set { FLength = value; } }
        int FOffset;
        public int Offset { get { return FOffset; } set { FOffset = value; } }

        /// <summary>
        /// Uses the generated, filtered name with formatting on and line breaks allowed (aNoNewLine
        /// false).
        /// </summary>
        public string IndexScript
        {
            get
            {
                if (this.DropScript)
                {
                    return ConstructIndexDeletionScript(false, true);

                }
                else
                {
                    return ConstructIndexCreationScript(false, true);
                }
            }
        }

        public int ExtraScriptLengthOfLinebreak;

        /// <summary>
        /// Gives a display form of DropScript: Yes when the flag is set, otherwise No.
        /// </summary>
        public string DropScriptString
        {
            get
            {
                string dropScript = string.Empty;
                if (DropScript)
                    dropScript = "Yes";
                else
                    dropScript = "No";
                return dropScript;
            }
        }

        public string TableSchemaDotTableName
        {
            get { return TableSchema + "." + TableName; }
        }

        public string SchemaDotIndexName
        {
            get { return Schema + "." + Name; }
        }

        /// <summary>
        /// Both constructors create the index object and both lists, so the pass-through properties
        /// and SQLs work as soon as the object is built.
        /// </summary>
        public RecommendedIndex()
        {
            FIndexObject = new TIndexObject();
            SQLs = new WorkloadSQLs();
            SQLIDs = new List<string>();
        }

        public RecommendedIndex(string aID)
        {
            ID = aID;
            FIndexObject = new TIndexObject();
            SQLs = new WorkloadSQLs();
            SQLIDs = new List<string>();
        }

        /// <summary>
        /// Carries over only the ID; the copy gets a fresh, empty index object and empty SQL lists.
        /// </summary>
        public RecommendedIndex IDCopy()
        {
            RecommendedIndex Result = new RecommendedIndex();
            Result.ID = ID;
            return Result;
        }

        public void Update(RecommendedIndex aIndex)
        {
        }

        /// <summary>
        /// Joins the column names with a comma and a space and appends DESC to descending columns,
        /// so A ascending and B descending give "A, B DESC". The result is an empty string when
        /// TCommon.HasElement finds no columns.
        /// </summary>
        public string ColumnsString
        {
            get
            {
                string ColumnString = "";
                if (TCommon.HasElement(Columns))
                {
                    List<string> Items = new List<string>();
                    foreach (TIndexColumn Column in Columns)
                    {
                        if (Column.Order == TColumnOrder.DESC)
                            Items.Add(Column.Name.ToString() + " DESC");
                        else
                            Items.Add(Column.Name.ToString());
                    }
                    ColumnString = SQLWorkloadString.ConcatElement(Items, ", ");
                }
                return ColumnString;
            }
        }
        /// <summary>
        /// Builds the same list but joins it with the RTF paragraph mark \par, so in rich text each
        /// column after the first starts on a new line.
        /// </summary>
        public string ColumnsStringWithRTFFormat
        {
            get
            {
                string ColumnString = "";
                if (TCommon.HasElement(Columns))
                {
                    List<string> Items = new List<string>();
                    foreach (TIndexColumn Column in Columns)
                    {
                        if (Column.Order == TColumnOrder.DESC)
                            Items.Add(Column.Name.ToString() + " DESC");
                        else
                            Items.Add(Column.Name.ToString());
                    }
                    ColumnString = SQLWorkloadString.ConcatElement(Items, ",\\par  ");
                }
                return ColumnString;
            }
        }

        public string IndexTypeString
        {
            get
            {
                string IndexTypeString = TSQLSvrCommonString.ToDisplayText(Type);

                return IndexTypeString;
            }
        }

        /// <summary>
        /// Builds the bare name in three steps. Spaces become underscores, the name then goes
        /// through TDBAccessHelper.QuotationAndBracketString, and double quotes, parentheses,
        /// pipes, single quotes and spaces are removed from the result. Square brackets survive
        /// this step. For example, "my idx(1)" becomes "my_idx(1)" before quoting and loses its
        /// parentheses afterwards.
        /// </summary>
        public string ConstructIdxName()
        {
            var indexNameBuilder = new StringBuilder();
            indexNameBuilder.Append(TDBAccessHelper.QuotationAndBracketString(Name.Replace(' ', '_')));
            string indexName = indexNameBuilder.ToString().Replace("\"", "").Replace("(", "").Replace(")", "").Replace("|", "").Replace("'", "").Replace(" ", "");
            return indexName;
        }

        public bool IsReferenceToSameTable(RecommendedIndex aComapre)
        {
            bool res = false;

            return res;
        }
        public string ConstructIndexDeletionScript(string aIndexName, bool aNoNewLine, bool aFormatted)
        {
            StringBuilder Result = new StringBuilder();

            return Result.ToString();
        }
        /// <summary>
        /// Deletion uses ConstructIdxName as it stands, without the extra character filter that the
        /// creation path applies.
        /// </summary>
        public string ConstructIndexDeletionScript(bool aNoNewLine, bool aFormatted)
        {
            return ConstructIndexDeletionScript(ConstructIdxName(), aNoNewLine, aFormatted);
        }

        /// <summary>
        /// Renames a clone, so a script built under another name leaves this index's own Name
        /// unchanged; the static TIndexObject builder produces the text.
        /// </summary>
        public string ConstructIndexCreationScript(string aIndexName, bool aNoNewLine, bool aFormatted)
        {
            TIndexObject idxObj = IndexObject.Clone();
            idxObj.Name = aIndexName;
            return TIndexObject.ConstructIndexCreationScript(idxObj, aNoNewLine, aFormatted);
        }
        /// <summary>
        /// After ConstructIdxName, a regex drops every character outside ASCII letters, digits and
        /// underscore, so "[my_idx1]" becomes "my_idx1".
        /// </summary>
        public string ConstructIndexCreationScript(bool aNoNewLine, bool aFormatted)
        {
            string indexName = ConstructIdxName();
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9_]");
            indexName = r.Replace(indexName, "");
            return ConstructIndexCreationScript(indexName, aNoNewLine, aFormatted);
        }

        /// <summary>
        /// Uses the given name with no filtering and picks deletion or creation from DropScript, as
        /// IndexScript does.
        /// </summary>
        public string ConstructIndexScriptWithOtherIndexName(string aIndexName)
        {
            if (DropScript)
            {
                return ConstructIndexDeletionScript(aIndexName, false, true);
            }
            else
            {
                return ConstructIndexCreationScript(aIndexName, false, true);
            }
        }
    }
}
