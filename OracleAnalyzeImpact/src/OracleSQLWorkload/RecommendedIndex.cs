// Written for the build: no copy came with the source (ZenmeMex.Oracle.SQLWorkload is missing). The Oracle workload's
// recommended index and its keyed list, which Analyze Impact names: the SQL Server workload's RecommendedIndex (016)
// with the members whose SQL or storage is Oracle's (the index script, the tablespace), and a list keyed by its ID.
using System.Collections.Generic;
using System.Linq;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using TDBAccessHelper = ZenmeMex.Oracle.Common.TDBAccessHelper;

namespace ZenmeMex.Oracle.SQLWorkload
{
    public class RecommendedIndex : ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex, IUpdate<RecommendedIndex>
    {
        public RecommendedIndex()
        {
        }

        public RecommendedIndex(string aID) : base(aID)
        {
        }

        /// <summary>The index as the SQL Server workload reads it from the engine's XML, held as the Oracle one.</summary>
        public RecommendedIndex(ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex aIndex) : base(aIndex.ID)
        {
            NumSQL = aIndex.NumSQL;
            NumOfTotalSQLPercent = aIndex.NumOfTotalSQLPercent;
            IndexObject = aIndex.IndexObject;
            SQLs = aIndex.SQLs;
            SQLIDs = aIndex.SQLIDs;
        }

        /// <summary>As the twin's: merging through IUpdate changes nothing.</summary>
        public void Update(RecommendedIndex aIndex)
        {
        }

        public new RecommendedIndex IDCopy()
        {
            return new RecommendedIndex(ID);
        }

        /// <summary>The tablespace the index is created in ("" for the user's default); the storage the twin calls its file group.</summary>
        public string Tablespace
        {
            get { return FileGroup; }
            set { FileGroup = value; }
        }

        /// <summary>The index's kind in Analyze Impact's words (bitmap, unique, non-unique), not the twin's SQL Server ones.</summary>
        public new string IndexTypeString
        {
            get
            {
                return ZenmeMex.Oracle.AnalyzeImpact.AIMString.ToDisplayText(Type == TIndexType.DB_BITMAP ? ZenmeMex.Oracle.Common.TIndexType.Bitmap
                    : Type == TIndexType.UniqueNonclustered || Type == TIndexType.UniqueClustered || Type == TIndexType.DB_UNIQUE ? ZenmeMex.Oracle.Common.TIndexType.Unique : ZenmeMex.Oracle.Common.TIndexType.NonUnique);
            }
        }

        /// <summary>
        /// Oracle's script of the index: DROP INDEX for one the analysis drops, else CREATE [UNIQUE|BITMAP] INDEX on the
        /// table's columns (descending ones marked DESC), in its tablespace when one is set.
        /// </summary>
        public new string IndexScript
        {
            get
            {
                string name = (string.IsNullOrEmpty(Schema) ? "" : TDBAccessHelper.DBObjConvert(Schema) + ".") + TDBAccessHelper.DBObjConvert(Name);
                if (DropScript)
                    return "DROP INDEX " + name + ";";
                string kind = Type == TIndexType.DB_BITMAP ? "BITMAP " : Type == TIndexType.UniqueNonclustered || Type == TIndexType.UniqueClustered || Type == TIndexType.DB_UNIQUE ? "UNIQUE " : "";
                string table = (string.IsNullOrEmpty(TableSchema) ? "" : TDBAccessHelper.DBObjConvert(TableSchema) + ".") + TDBAccessHelper.DBObjConvert(TableName);
                string columns = string.Join(", ", (Columns ?? new List<TIndexColumn>()).Select(c => TDBAccessHelper.DBObjConvert(c.Name) + (c.Order == TColumnOrder.Desc ? " DESC" : "")));
                return "CREATE " + kind + "INDEX " + name + " ON " + table + " (" + columns + ")" + (string.IsNullOrEmpty(Tablespace) ? "" : " TABLESPACE " + TDBAccessHelper.DBObjConvert(Tablespace)) + ";";
            }
        }
    }

    public class RecommendedIndexes : IListDictionary<RecommendedIndex>
    {
        public void AddRange(IEnumerable<RecommendedIndex> indexes)
        {
            foreach (RecommendedIndex index in indexes)
                Store(index, Found.Replace, NotFound.Add);
        }
    }
}
