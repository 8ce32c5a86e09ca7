/*
 * Caches table metadata per connection, so repeated lookups for the same table avoid new database
 * queries. Each public method upper-cases the connection string, creates an empty per-connection
 * cache on first use, and passes the assigned DBHelper down to it, so DBHelper must be set before
 * any lookup that reaches the database. Inside a connection, table entries are filled lazily: one
 * load brings a table's columns and index key orders, another its index list. Column relations and
 * index lists are returned only after the connection is marked connected, either by CanConnect or
 * as a side effect of MatchIndexColumnOrder.
 */
using System;

using System.Collections.Generic;


namespace ZenmeMex.SQLSvr.Common
{
	public class TLabConnectionTablesInfos
	{
		private Dictionary<string, TLabTablesInfo> FDBTableInfo;

		private TuningLabDBAccessHelper FDBHelper;
		public TuningLabDBAccessHelper DBHelper
		{
			get
			{
				return FDBHelper;
			}
			set
			{
				FDBHelper = value;
			}
		}

		public TLabConnectionTablesInfos()
		{
			FDBTableInfo = new Dictionary<string, TLabTablesInfo>();
		}

		public void CanConnect(string aConnection)
		{
			// Unlike the other public methods there is no null check here, so a null connection
			// throws on ToUpper.
			aConnection = aConnection.ToUpper();
			EnsureInitialized(aConnection);
			// Because keys are upper-cased, "Server1" and "SERVER1" share one cache and one
			// connected flag.
			FDBTableInfo[aConnection].IsConnected = true;
		}

		public bool MatchIndexName(string aConnection, string database, string schema, string anIndexName)
		{
			if (aConnection == null || schema == null)
			{
				return false;
			}
			aConnection = aConnection.ToUpper();
			EnsureInitialized(aConnection);
			return FDBTableInfo[aConnection].MatchIndexName(DBHelper, database, schema, anIndexName);
		}

		public bool MatchIndexColumnOrder(string aSessionID, string aConnection, string database, string schema, string aTable, List<string> aColumns)
		{
			if (aConnection == null || schema == null)
			{
				return false;
			}
			aConnection = aConnection.ToUpper();
			EnsureInitialized(aConnection);
			return FDBTableInfo[aConnection].MatchIndexColumnOrder(DBHelper, aSessionID, database, schema, aTable, aColumns);
		}

		public List<ColumnIndexRelation> GetColumnIndexRelation(string aSessionID, string aConnection, string database, string schema, string aTable)
		{
			if (aConnection == null || schema == null)
			{
				return null;
			}
			aConnection = aConnection.ToUpper();
			EnsureInitialized(aConnection);
			return FDBTableInfo[aConnection].GetColumnIndexRelation(DBHelper, aSessionID, database, schema, aTable);
		}

		public List<TBaseIndexObject> GetIndexList(string aSessionID, string aConnection, string database, string schema, string aTable)
		{
			if (aConnection == null || schema == null || aTable == null)
			{
				return null;
			}
			aConnection = aConnection.ToUpper();
			EnsureInitialized(aConnection);
			return FDBTableInfo[aConnection].GetIndexes(DBHelper, database, schema, aTable);
		}

		public bool IsConnected(string aConnection)
		{
			if (aConnection == null)
			{
				return false;
			}
			aConnection = aConnection.ToUpper();
			EnsureInitialized(aConnection);
			return FDBTableInfo[aConnection].IsConnected;
		}

		private void EnsureInitialized(string aConnection)
		{
			aConnection = aConnection.ToUpper();
			if (!FDBTableInfo.ContainsKey(aConnection))
			{
				FDBTableInfo.Add(aConnection, new TLabTablesInfo(aConnection));
			}
		}

		/// <summary>
		/// The cache for one connection: the connected flag plus one TableInfo per key built by
		/// ToKey.
		/// </summary>
		private class TLabTablesInfo
		{
			public bool IsConnected;

			private string FConnection;
			private Dictionary<string, TableInfo> FTableInfos = new Dictionary<string, TableInfo>();

			public TLabTablesInfo(string connection)
			{
				FConnection = connection;
			}

			public bool MatchIndexName(TuningLabDBAccessHelper aDBHelper, string database, string schema, string anIndexName)
			{
				if (string.IsNullOrEmpty(schema) || string.IsNullOrEmpty(anIndexName))
				{
					return false;
				}
				// Nothing is cached here: every call queries the database and treats any returned
				// row as a match. An empty database name falls back to the helper's current
				// database.
				return aDBHelper.MatchIndexName(string.IsNullOrEmpty(database) ? aDBHelper.CurrentDatabase : database, string.IsNullOrEmpty(schema) ? aDBHelper.CurrentSchema : schema, anIndexName).Rows.Count > 0;
			}

			public bool MatchIndexColumnOrder(TuningLabDBAccessHelper aDBHelper, string aSessionID, string database, string schema, string aTable, List<string> aColumns)
			{
				if (string.IsNullOrEmpty(aTable) || aColumns == null || aColumns.Count == 0)
				{
					return false;
				}
				// This shares its entry with GetColumnIndexRelation, since both key by session ID,
				// schema and table, and GetInfoFromDB fills both fields together.
				string key = ToKey(aSessionID, schema, aTable);
				EnsureEntryInitialized(key);
				TableInfo entry = FTableInfos[key];
                // Marking the connection connected here lets this method load data even when
                // CanConnect was never called, and later column or index requests on the same
                // connection will load too.
                IsConnected = true;
				if (IsConnected)
				{
					// A null order map means the table was never loaded or its column query
					// failed, so the load is retried on the next call.
					if (entry.IndexColumnOrder == null)
					{
						GetInfoFromDB(aDBHelper, database, schema, aTable, entry);
					}
					if (entry.IndexColumnOrder == null || entry.IndexColumnOrder.Count == 0)
					{
						return false;
					}
					// Only indexes with exactly as many key columns as requested are compared:
					// position 1 against aColumns[0], and so on, with case-sensitive equality. An
					// index holding {1:"A", 2:"B"} matches ["A","B"] but not ["B","A"] or ["A"]. A
					// position missing from the map is skipped rather than counted as a mismatch.
					foreach (KeyValuePair<string, Dictionary<int, string>> aKeyValue in entry.IndexColumnOrder)
					{
						if (aKeyValue.Value.Count == aColumns.Count)
						{
							bool lyMatch = true;
							for (int i = 0; i < aColumns.Count; i++)
							{
								string aValue;
								if (aKeyValue.Value.TryGetValue(i + 1, out aValue))
								{
									if (aValue != aColumns[i])
									{
										lyMatch = false;
									}
								}
							}
							if (lyMatch)
							{
								return true;
							}
						}
					}
					return false;

				}
				return false;
			}

			public List<ColumnIndexRelation> GetColumnIndexRelation(TuningLabDBAccessHelper aDBHelper, string aSessionID, string aDatabase, string schema, string aTable)
			{
				if (string.IsNullOrEmpty(aTable))
				{
					return null;
				}
				string key = ToKey(aSessionID, schema, aTable);
				EnsureEntryInitialized(key);
				TableInfo entry = FTableInfos[key];
				if (IsConnected)
				{
					// An empty list also triggers a reload, so a table whose column query returned
					// nothing or failed is queried again on every call.
					if (entry.ColumnIndexRelation == null || entry.ColumnIndexRelation.Count == 0)
					{
						GetInfoFromDB(aDBHelper, aDatabase, schema, aTable, entry);
					}
					return entry.ColumnIndexRelation;
				}
				return null;
			}

			public List<TBaseIndexObject> GetIndexes(TuningLabDBAccessHelper aDBHelper, string aDatabase, string schema, string aTable)
			{
				if (string.IsNullOrEmpty(aTable))
				{
					return null;
				}
				// Index lists are keyed by database name instead of session ID, so they live in
				// entries separate from the column relations.
				string key = ToKey(aDatabase, schema, aTable);
				EnsureEntryInitialized(key);
				TableInfo entry = FTableInfos[key];
				if (IsConnected)
				{
					if (entry.IndexList == null)
					{
						GetIndexListFromDB(aDBHelper, aDatabase, schema, aTable, entry);
					}
					return entry.IndexList;
				}
				return null;
			}

			private void GetInfoFromDB(TuningLabDBAccessHelper aDBHelper, string database, string schema, string aTable, TableInfo tableInfo)
			{
				// The column list is replaced before querying, so a failed fetch leaves an empty
				// list rather than stale relations.
				tableInfo.ColumnIndexRelation = new List<ColumnIndexRelation>();
				System.Data.DataTable res = null;
				try
				{
					res = aDBHelper.GetColumnsInfo(database, schema, aTable);
				}
				catch
				{
					// Any error from the column query is swallowed and leaves IndexColumnOrder
					// unchanged. Errors from the index-column query below are not caught and reach
					// the caller.
					res = null;
				}
				if (res == null)
				{
					return;
				}
				foreach (System.Data.DataRow row in res.Rows)
				{
					// Expects the column name in the first field and the data type in the second,
					// both as strings; a DBNull value fails the cast.
					tableInfo.ColumnIndexRelation.Add(new ColumnIndexRelation((string)row.ItemArray[0], (string)row.ItemArray[1]));
				}
				System.Data.DataTable res2 = aDBHelper.GeTalbeColumnsOfIndex(database, schema, aTable);
				tableInfo.IndexColumnOrder = new Dictionary<string, Dictionary<int, string>>();
				if (res2 == null)
				{
					return;
				}
				foreach (System.Data.DataRow row in res2.Rows)
				{
					string column = (string)row.ItemArray[0];
					string indexName = (string)row.ItemArray[1];
					// Each row carries the column name, index name and key position. The position
					// is parsed from its text, so any numeric field type works.
					int pos = int.Parse(row.ItemArray[2].ToString());

					foreach (ColumnIndexRelation relation in tableInfo.ColumnIndexRelation)
					{
						// The membership is attached to the first column with an exactly equal
						// name. A row for a column not in the list is still recorded in the order
						// map below.
						if (relation.ColumnName == column)
						{
							relation.NewIndexRelation(indexName, pos);
							break;
						}
					}
					if (!tableInfo.IndexColumnOrder.ContainsKey(indexName))
					{
						tableInfo.IndexColumnOrder[indexName] = new Dictionary<int, string>();
					}
					// A repeated index name and position overwrites the earlier column for that
					// slot.
					tableInfo.IndexColumnOrder[indexName][pos] = column;
				}
			}

			private void GetIndexListFromDB(TuningLabDBAccessHelper aDBHelper, string database, string schema, string aTable, TableInfo tableInfo)
			{
				tableInfo.IndexList = new List<TBaseIndexObject>();
				System.Data.DataTable res = null;
				try
				{
					res = aDBHelper.GetIndexList(database, schema, aTable);
				}
				catch
				{
					res = null;
				}
				if (res == null)
				{
					return;
				}
				foreach (System.Data.DataRow row in res.Rows)
				{
					TBaseIndexObject newIndexObj = new TBaseIndexObject();
					newIndexObj.Name = row.ItemArray[0].ToString();
					// Fields are read by position: name, numeric ID, unique flag, virtual flag and
					// type code. A value that fails to parse throws after IndexList was assigned,
					// so the rows already added stay cached.
					newIndexObj.ID = int.Parse(row.ItemArray[1].ToString());
					newIndexObj.Unique = bool.Parse(row.ItemArray[2].ToString());
					newIndexObj.VirtualIndex = bool.Parse(row.ItemArray[3].ToString());
					// A type code of 1 maps to clustered; every other value maps to nonclustered.
					if ((int.Parse(row.ItemArray[4].ToString()) == 1))
					{
						newIndexObj.Type = ZenmeMex.SQLSvr.Business.Common.TIndexType.Clustered;
					}
					else
					{
						newIndexObj.Type = ZenmeMex.SQLSvr.Business.Common.TIndexType.Nonclustered;
					}
					tableInfo.IndexList.Add(newIndexObj);
				}
			}


			private void EnsureEntryInitialized(string key)
			{
				if (!FTableInfos.ContainsKey(key))
				{
					FTableInfos.Add(key, new TableInfo());
				}
			}

			private string ToKey(string aSessionID, string schema, string aTable)
			{
				if (!string.IsNullOrEmpty(schema))
				{
					// For session "S1", schema "dbo" and table "Orders" the key is "S1dbo.Orders";
					// without a schema it is "S1Orders". Keys are compared case-sensitively.
					return aSessionID + schema + "." + aTable;
				}
				return aSessionID + aTable;
			}

			/// <summary>
			/// Lazily filled results for one table; a null field means that part has not been
			/// loaded yet.
			/// </summary>
			private class TableInfo
			{
				public List<ColumnIndexRelation> ColumnIndexRelation;
				public Dictionary<string, Dictionary<int, string>> IndexColumnOrder;
				public List<TBaseIndexObject> IndexList;
			}
		}

	}
}
