/*
 * Data types for impact-analysis results: rollback scripts per connection and schema, per-category
 * counts and before/after detail grids of database differences, recommended-index overrides, and
 * the Impact record with its summary. An Impact and a DBDifferenceDetail each merge a newer
 * instance into themselves through Update. List-like members are appended to, single values are
 * replaced only when the incoming one is set, and difference grids are merged column by column.
 * The Impacts collection adds elements by ID through Store, and ImpactSummary reduces its counts
 * to one outcome.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	/// <summary>
	/// Rollback scripts for one connection profile and schema; each RollbackData keeps a script,
	/// its description and any error text.
	/// </summary>
	public class RollbackProfile
	{
		public string ConnectionProfile;
		public string Schema;
		public List<RollbackData> Items;
	}

	public class RollbackData
	{
		public string Script;
		public string Desc;
		public string Error;
	}

	/// <summary>
	/// One row of the difference summary: the count of differences for a category or subcategory,
	/// with a ParentID.
	/// </summary>
	public class DBDifferenceCounter : UniqueID
	{
		private string FID;
		public override string ID
		{
			get
			{
				return FID;
			}
			set
			{
				FID = value;
			}
		}

		private string FParentID;
		public string ParentID
		{
			get
			{
				return FParentID;
			}
			set
			{
				FParentID = value;
			}
		}

		private DBDifferenceCategory FCategory;
		public DBDifferenceCategory Category
		{
			get
			{
				return FCategory;
			}
			set
			{
				FCategory = value;
			}
		}

		private DBDifferenceSubCategory FSubCategory;
		public DBDifferenceSubCategory SubCategory
		{
			get
			{
				return FSubCategory;
			}
			set
			{
				FSubCategory = value;
			}
		}

		/// <summary>
		/// Shows the subcategory when it is known and falls back to the category text otherwise.
		/// </summary>
		public string DisplayCategory
		{
			get
			{
				if (FSubCategory != DBDifferenceSubCategory.Unknown)
				{
					return FSubCategory.ToDisplayText(true);
				}
				return FCategory.ToDisplayText(true);
			}
		}

		private int FCounter;
		public int Counter
		{
			get
			{
				return FCounter;
			}
			set
			{
				FCounter = value;
			}
		}

		public string DisplayCounter
		{
			get
			{
				return FCounter.ToDisplay();
			}
		}
	}

	public class DBDifferenceDetails : IListDictionary<DBDifferenceDetail>
	{
	}

	/// <summary>
	/// Holds one difference category as two grids, Old for before and New for after, each mapping
	/// column name to item name to value, plus a per-item flag in ItemToDiff.
	/// </summary>
	public class DBDifferenceDetail : UniqueID, IUpdate<DBDifferenceDetail>
	{
		private string FID;
		public override string ID
		{
			get
			{
				return FID;
			}
			set
			{
				FID = value;
			}
		}

		public DBDifferenceCategory Category;
		public DBDifferenceSubCategory SubCategory;
		public DateTime DateTimeOld;
		public DateTime DateTimeNew;
		public string ErrorOld;
		public string ErrorNew;
		public List<string> ColumnNamesOld;
		public List<string> ColumnNamesNew;
		public List<string> UniqueColumnNames;
		public List<string> UniqueItemNames;
		public Dictionary<string, Boolean> ItemToDiff;
		public Dictionary<string, Dictionary<string, string>> ColumnToItemToValueOld;
		public Dictionary<string, Dictionary<string, string>> ColumnToItemToValueNew;

		public void Update(DBDifferenceDetail another)
		{
			// A detail of a different category or subcategory is ignored, leaving this instance
			// unchanged.
			if (Category == another.Category && SubCategory == another.SubCategory)
			{
				UpdateColumnToItemToValue(ColumnToItemToValueOld, another.ColumnToItemToValueOld);
				UpdateColumnToItemToValue(ColumnToItemToValueNew, another.ColumnToItemToValueNew);
				// Flags from the other detail overwrite same-named items and add new ones; items
				// present only here keep their flags.
				foreach (KeyValuePair<string, Boolean> pair in another.ItemToDiff)
				{
					ItemToDiff[pair.Key] = pair.Value;
				}
			}
		}

		/// <summary>
		/// Merges both column lists into one sorted list without duplicates; e.g. old [B, A] and
		/// new [A, C] give [A, B, C].
		/// </summary>
		public void BuildUniqueColumnNames()
		{
			SortedDictionary<string, string> columnNameSet = new SortedDictionary<string, string>();
			foreach (string columnName in ColumnNamesOld)
			{
				columnNameSet[columnName] = columnName;
			}
			foreach (string columnName in ColumnNamesNew)
			{
				columnNameSet[columnName] = columnName;
			}
			UniqueColumnNames = new List<string>(columnNameSet.Keys);
		}

		public void BuildUniqueItemNames()
		{
			SortedDictionary<string, string> itemNameSet = new SortedDictionary<string, string>();
			// Item names come from the first column of each side only, so every column is expected
			// to hold the same items, and ColumnToItemToValueOld must contain ColumnNamesOld[0]
			// (likewise for New).
			if (ColumnNamesOld.Count > 0)
			{
				foreach (string itemName in ColumnToItemToValueOld[ColumnNamesOld[0]].Keys)
				{
					itemNameSet[itemName] = itemName;
				}
			}
			if (ColumnNamesNew.Count > 0)
			{
				foreach (string itemName in ColumnToItemToValueNew[ColumnNamesNew[0]].Keys)
				{
					itemNameSet[itemName] = itemName;
				}
			}
			UniqueItemNames = new List<string>(itemNameSet.Keys);
		}

		public void Store(string item, bool b)
		{
			ItemToDiff[item] = b;
		}

		public void Store(DBDifferenceType type, string column, string item, string value)
		{
			var columnToItemToValue = GetColumnToItemToValue(type);
			// Creates a column's inner dictionary on first use; storing the same column and item
			// again overwrites the earlier value.
			if (!columnToItemToValue.ContainsKey(column))
			{
				columnToItemToValue[column] = new Dictionary<string, string>();
			}
			columnToItemToValue[column][item] = value;
		}

		private static void UpdateColumnToItemToValue(Dictionary<string, Dictionary<string, string>> self, Dictionary<string, Dictionary<string, string>> another)
		{
			foreach (string columnName in another.Keys)
			{
				// An existing column is updated item by item, keeping items that only this side
				// has.
				if (self.ContainsKey(columnName))
				{
					foreach (string itemName in another[columnName].Keys)
					{
						self[columnName][itemName] = another[columnName][itemName];
					}
				}
				else
				{
					// A new column takes the other detail's inner dictionary itself, so both
					// details share that object afterwards.
					self[columnName] = another[columnName];
				}
			}
		}

		public List<string> GetColumns(DBDifferenceType type)
		{
			switch (type)
			{
				case DBDifferenceType.Before:
					return ColumnNamesOld;
				case DBDifferenceType.After:
					return ColumnNamesNew;
			}
			// Types other than Before and After return null.
			return default(List<string>);
		}

		public Dictionary<string, Dictionary<string, string>> GetColumnToItemToValue(DBDifferenceType type)
		{
			switch (type)
			{
				case DBDifferenceType.Before:
					return ColumnToItemToValueOld;
				case DBDifferenceType.After:
					return ColumnToItemToValueNew;
			}
			return default(Dictionary<string, Dictionary<string, string>>);
		}
	}

	public class Impacts : IListDictionary<Impact>
	{
		/// <summary>
		/// AddRange and Update differ only in the Found option passed to Store, which governs an
		/// element whose ID is already present.
		/// </summary>
		public void AddRange(IEnumerable<Impact> eles)
		{
			foreach (Impact ele in eles)
			{
				Store(ele, Found.None, NotFound.Add);
			}
		}

		public void Update(IEnumerable<Impact> eles)
		{
			foreach (Impact ele in eles)
			{
				Store(ele, Found.Replace, NotFound.Add);
			}
		}
	}

	/// <summary>
	/// A recommended-index list tied to one schema and table.
	/// </summary>
	public class TableIndexes : RecommendedIndexes
    {
        public string Schema;
        public string Table;
    }
    public class ScriptUserData
	{
		/// <summary>
		/// Keyed by index ID; adding the same ID again replaces the earlier entry.
		/// </summary>
		private Dictionary<string, RecommendedIndex> CustomizedIndexes = new Dictionary<string, RecommendedIndex>();
        public IEnumerable<RecommendedIndex> EnumerableIndexes()
		{
			foreach (RecommendedIndex i in CustomizedIndexes.Values)
			{
				yield return i;
			}
		}

        public void AddIndexCustomValue(RecommendedIndex aIndex)
        {
            // The stored entry is a separate object holding only ID, Name, Schema and Tablespace
            // of the given index.
            RecommendedIndex idx = new RecommendedIndex();
			idx.ID = aIndex.ID;
			idx.Name = aIndex.Name;
			idx.Schema = aIndex.Schema;
			idx.Tablespace = aIndex.Tablespace;
			CustomizedIndexes[idx.ID] = idx;
        }

        public RecommendedIndex GetIndexCustomValue(string ID)
        {
            RecommendedIndex idx;
			// When the ID is absent, TryGetValue leaves idx at its default value, which is then
			// returned.
			CustomizedIndexes.TryGetValue(ID, out idx);
			return idx;
        }
	}

	public class Impact : UniqueID, IUpdate<Impact>, IHasPlanStatProjectionStat
	{
		private string FID;
		public override string ID
		{
			get
			{
				return FID;
			}
			set
			{
				FID = value;
			}
		}

		private WorkloadSQLs FSQLs;
		public WorkloadSQLs SQLs
		{
			get
			{
				return FSQLs;
			}
			set
			{
				FSQLs = value;
			}
		}

		private TimeslotedStats FStat;
		public TimeslotedStats Stat
		{
			get
			{
				return FStat;
			}
			set
			{
				FStat = value;
			}
		}

		private TimeslotedProjections FPlanStatAsProjection;
		public TimeslotedProjections PlanStatAsProjection
		{
			get
			{
				return FPlanStatAsProjection;
			}
			set
			{
				FPlanStatAsProjection = value;
			}
		}

		private TimeslotedProjections FProjectionStats;
		public TimeslotedProjections ProjectionStats
		{
			get
			{
				return FProjectionStats;
			}
			set
			{
				FProjectionStats = value;
			}
		}

		public ZenmeMex.Oracle.SQLWorkload.RecommendedIndexes Indexes;
		public bool DetailsPurged;

        public TableIndexes TableIndexes;

		//custom value data for repeating this analysis
		public ScriptUserData ScriptUserData;

		/// <summary>
		/// DEFAULT_DATETIME marks an impact that was never reviewed; Reviewed compares against it.
		/// </summary>
		public DateTime LastReviewedTime = TOracleCommon.DEFAULT_DATETIME;

		public TimeslotedRefIDs TimeslotedSQLIDs;

		public TimeslotedRefIDs TimeslotedIndexIDs;

		public bool Reviewed
		{
			get
			{
				bool result = false;
				if (LastReviewedTime != TOracleCommon.DEFAULT_DATETIME)
				{
					result = true;
				}
				return result;
			}
		}

		public List<DBDifferenceCounter> DBDifferenceSummary;
		public DBDifferenceDetails DBDifferenceDetails;
		public ImpactSummary Summary;

		/// <summary>
		/// Copies only the ID, giving a key-only instance.
		/// </summary>
		public Impact IDCopy()
		{
			Impact result = new Impact();
			result.ID = ID;
			return result;
		}

		/// <summary>
		/// Merges a newer impact into this one; members left null in aImpact keep their current
		/// value here.
		/// </summary>
		public void Update(Impact aImpact)
		{
			if (aImpact.Indexes != null)
			{
				// Indexes, SQLs and TableIndexes are appended to rather than replaced, so the
				// matching member here must already be non-null when aImpact carries one.
				Indexes.AddRange(aImpact.Indexes);
			}
			// The sentinel time means unset in aImpact, so it never clears an existing review
			// time.
			if (aImpact.LastReviewedTime != TOracleCommon.DEFAULT_DATETIME)
            {
                LastReviewedTime = aImpact.LastReviewedTime;
            }
			if (aImpact.ProjectionStats != null)
			{
				ProjectionStats = aImpact.ProjectionStats;
			}
			if (aImpact.PlanStatAsProjection != null)
			{
				PlanStatAsProjection = aImpact.PlanStatAsProjection;
			}
			if (aImpact.ScriptUserData != null)
			{
				ScriptUserData = aImpact.ScriptUserData;
			}
			if (aImpact.SQLs != null)
			{
				SQLs.AddRange(aImpact.SQLs);
			}
			if (aImpact.TimeslotedSQLIDs != null)
			{
				TimeslotedSQLIDs = aImpact.TimeslotedSQLIDs;
			}
			if (aImpact.TimeslotedIndexIDs != null)
			{
				TimeslotedIndexIDs = aImpact.TimeslotedIndexIDs;
			}
			if (aImpact.TableIndexes != null)
			{
				TableIndexes.AddRange(aImpact.TableIndexes);
			}
			if (aImpact.Stat != null)
			{
				Stat = aImpact.Stat;
			}
			if (aImpact.Summary != null)
			{
				Summary = aImpact.Summary;
			}
			if (aImpact.DBDifferenceSummary != null)
			{
				DBDifferenceSummary = aImpact.DBDifferenceSummary;
			}
			if (aImpact.DBDifferenceDetails != null)
			{
				// Each incoming detail goes through Store with Found.Replace and NotFound.Add, as
				// in Impacts.Update; DBDifferenceDetails here must be non-null.
				foreach (DBDifferenceDetail detail in aImpact.DBDifferenceDetails)
				{
					DBDifferenceDetails.Store(detail, Found.Replace, NotFound.Add);
				}
			}
		}

		public ProjectionStats CostAndProjection
		{
			get
			{
				// Null unless both the cost statistics and the projection statistics are present;
				// only their totals are combined.
				if (Stat != null && ProjectionStats != null)
				{
					return SQLWorkloadUtil.CombineCostAndProjection(Stat.Total, ProjectionStats.Total);
				}
				return null;
			}
		}
	}

	public class ImpactSummary
	{
		public int AnalyzedSQL;
		public int AffectedSQL;
		public int NoChange;
		public int Invalid;
		public int Structure;
		public int CostOnly;
		public int StructureBecomeHasCost;
		public int CostOnlyBecomeHasCost;
		public int StructureBecomeNoCost;
		public int CostOnlyBecomeNoCost;
		public int DefinedIndex;
		public int AffectedIndex;
		/// <summary>
		/// Counts per statement type; a type that was never set reads as 0 through GetAffectedSQL.
		/// </summary>
		private Dictionary<TSQLStatementType, int> FAffectedSQLPerType = new Dictionary<TSQLStatementType, int>();
		public int GetAffectedSQL(TSQLStatementType type)
		{
			if (FAffectedSQLPerType.ContainsKey(type))
			{
				return FAffectedSQLPerType[type];
			}
			return 0;
		}
		public void SetAffectedSQL(TSQLStatementType type, int value)
		{
			FAffectedSQLPerType[type] = value;
		}

		public ImpactSummaryOutcome Outcome()
		{
			// This check comes first, so zero affected SQL gives NoImpact even when Structure is
			// positive; e.g. AffectedSQL 5 with Structure 0 gives JustCostOnlyOrInvalid, and with
			// Structure 2 gives HasStructureChange.
			if (AffectedSQL == 0)
			{
				return ImpactSummaryOutcome.NoImpact;
			}
			if (Structure > 0)
			{
				return ImpactSummaryOutcome.HasStructureChange;
			}
			return ImpactSummaryOutcome.JustCostOnlyOrInvalid;
		}
	}

	public class ScriptData
	{
		public string Content;
		public string Remark;

		public bool HasContent()
		{
			// False for null, empty or whitespace-only content; e.g. a string of spaces trims to
			// empty.
			return !(string.IsNullOrEmpty(Content) || string.IsNullOrEmpty(Content.Trim()));
		}
	}
}
