/*
 * Converts workload sets and their parts between XML text and objects such as Set, WorkloadSQL,
 * Gen, WindowsSchedule, StopCondition and CollectCriteria. Public entry points wrap a string in a
 * StringReader and an XmlReader built from the shared ReaderSettings, then hand the reader to
 * private Read overloads. Each overload finds its element with gotoNode, creates the result, and
 * loops over the following nodes, dispatching on element names until it reaches its own closing
 * tag; it returns there, so the caller's next Read steps past it. Nested elements go to further
 * overloads in the same way. Writers lock the shared WriterSettings, build the document in a
 * StringBuilder, and emit only values that are set or differ from their defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;

using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
	static class UIAXML
	{
		/// <summary>
		/// Element and attribute names that the readers compare against and the writers emit. A
		/// name must match the XML exactly, case included, because dispatch is by plain string
		/// comparison.
		/// </summary>
		const String Z_PARALLEL = "PARALLEL";
		const String Z_degree = "degree";
		const String Z_instances = "instances";
		const String Z_COMPRESS = "COMPRESS";
		const String Z_key = "key";
		const String Z_REVERSE = "REVERSE";
		const String Z_Options = "Options";
		const String Z_RecentSorting = "RecentSorting";
		/// <summary>
		/// These five names are public, so other classes can refer to the same statistic names.
		/// </summary>
		public const String Z_Total_Worker_Time = "Total_Worker_Time";
		public const String Z_Total_Logical_Reads = "Total_Logical_Reads";
		public const String Z_Total_Elapsed_Time = "Total_Elapsed_Time";
		public const String Z_Total_Physical_Reads = "Total_Physical_Reads";
		public const String Z_Total_Logical_Writes = "Total_Logical_Writes";
		const String Z_ProgressGraphSetting = "ProgressGraphSetting";
		const String Z_TimeslotRefSQL = "TimeslotRefSQL";

		/// <summary>
		/// Holds whatever TCommon.StrToDateTimeWithConversion yields for the text "0", computed
		/// once when the class is first used; DEFAULT_TIMESPAN below is a zero-length TimeSpan.
		/// </summary>
		public static DateTime DEFAULT_ENGINE_DATETIME = TCommon.StrToDateTimeWithConversion("0");
		public static TimeSpan DEFAULT_TIMESPAN = new TimeSpan();

		/// <summary>
		/// Further element and attribute names. Unlike the consts above, these are ordinary static
		/// fields, so their values are read at each use rather than compiled into the call sites.
		/// </summary>
		static String Z_BestGen = "BestGen";
		static String Z_BitmapProbabilityMethod = "BitmapProbabilityMethod";
		static String Z_Charts = "Charts";
		static String Z_CollectedSQLID = "CollectedSQLID";
		static String Z_count = "count";
		static String Z_DDL = "DDL";
		static String Z_DetailsPurged = "DetailsPurged";
		static String Z_DropScript = "DropScript";
		static String Z_DWDegreePct = "DWDegreePct";
		static String Z_FileOrObject = "FileOrObject";
		static String Z_Functional = "Functional";
		static String Z_FunctionalIndex = "FunctionalIndex";
		static String Z_GAStarted = "GAStarted";
		static String Z_Linkup = "Linkup";
		static String Z_noNext = "noNext";
		static String Z_AWRSQLSummary = "AWRSQLSummary";
		static String Z_SQLAreaStats = "SQLAreaStats";
		static String Z_SQLImprovedMerge = "SQLImprovedMerge";
		static String Z_IndexAll = "IndexAll";
		static String Z_IndexSingleBitmap = "IndexSingleBitmap";
		static String Z_IndexSingleBTree = "IndexSingleBTree";
		static String Z_IndexCompositeBitmap = "IndexCompositeBitmap";
		static String Z_IndexCompositeBTree = "IndexCompositeBTree";
		static String Z_IndexSingleClustered = "IndexSingleClustered";
		static String Z_IndexSingleNonClustered = "IndexSingleNonClustered";
		static String Z_IndexCompositeClustered = "IndexCompositeClustered";
		static String Z_IndexCompositeNonClustered = "IndexCompositeNonClustered";
		static String Z_IndexObj = "IndexObj";
		static String Z_InitializeTime = "InitializeTime";
		static String Z_length = "length";
		static String Z_MonthDays = "MonthDays";
		static String Z_offset = "offset";
		static String Z_order = "order";
		static String Z_PAHostNameKey = "PAHostNameKey";
		static String Z_PAHostNameValue = "PAHostNameValue";
		static String Z_PAClientInfoKey = "PAClientInfoKey";
		static String Z_PAClientInfoValue = "PAClientInfoValue";
		static String Z_PADBKey = "PADBKey";
		static String Z_PADBValue = "PADBValue";
		static String Z_Password = "Password";
		static String Z_PathOrOwner = "PathOrOwner";
		static String Z_Percent = "Percent";
		static String Z_Series = "Series";
		/// <summary>
		/// Written as the each attribute of the SQLs and Gens Datatype entries in Write(XmlWriter,
		/// List&lt;Datatype&gt;). They are kept as strings and go into the XML unchanged.
		/// </summary>
		static String Y_EACH_GENS = "50";
		static String Y_EACH_SQLS = "20";
		static String Z_Action = "Action";
		static String Z_ActualStat = "ActualStat";
		static String Z_column = "column";
		static String Z_Column = "Column";
		static String Z_Columns = "Columns";
		static String Z_CurrentStartTime = "CurrentStartTime";
		static String Z_CurrentEndTime = "CurrentEndTime";
		static String Z_DayOfWeek = "DayOfWeek";
		static String Z_Duration = "Duration";
		static String Z_enable = "enable";
		static String Z_AdvancedOption = "AdvancedOption";
		static String Z_AllowDrop = "AllowDrop";
		static String Z_CollectCriteria = "CollectCriteria";
		static String Z_Commands = "Commands";
		static String Z_Command = "Command";
		static String Z_ConnectionProfile = "ConnectionProfile";
		static String Z_Database = "Database";
		static String Z_TraceObjOwner = "TraceObjOwner";
		static String Z_TraceType = "TraceType";
		static String Z_TraceObjName = "TraceObjName";
		static String Z_ApplicationName = "ApplicationName";
		static String Z_User = "User";
		static String Z_Cost = "Cost";
		static String Z_CPU = "CPU";
		static String Z_CreateTime = "CreateTime";
		static String Z_Date = "Date";
		static String Z_DMLOverhead = "DMLOverhead";
		static String Z_each = "each";
		static String Z_Empty = "Empty";
		static String Z_EndDate = "EndDate";
		static String Z_ErrorMessage = "ErrorMessage";
		static String Z_Every = "Every";
		static String Z_ScannedSQL = "ScannedSQL";
		static String Z_ScannedSQLs = "ScannedSQLs";

		static String Z_from = "from";
		static String Z_Gen = "Gen";
		static String Z_Gens = "Gens";
		static String Z_GenCounters = "GenCounters";
		static String Z_Goal = "Goal";
		static String Z_Host = "Host";
		static String Z_id = "id";

		static String Z_Id = "Id";
		static String Z_IdleMinute = "IdleMinute";
		static String Z_Ignored = "Ignored";
		static String Z_ImprovedPlanStat = "ImprovedPlanStat";
		static String Z_ImprovedPlan = "ImprovedPlan";
		static String Z_SQLImprovedAll = "SQLImprovedAll";
		static String Z_SQLImprovedDelete = "SQLImprovedDelete";
		static String Z_SQLImprovedInsert = "SQLImprovedInsert";
		static String Z_SQLImprovedSelect = "SQLImprovedSelect";
		static String Z_SQLImprovedUpdate = "SQLImprovedUpdate";
		static String Z_Index = "Index";
		static String Z_Indexes = "Indexes";
		static String Z_Instance = "Instance";
		static String Z_InstanceValue = "InstanceValue";
		static String Z_IO = "IO";
		static String Z_LastExeTime = "LastExeTime";
		static String Z_LastGetPlanTime = "LastGetPlanTime";
		static String Z_LastModified = "LastModified";
		static String Z_LastStartTime = "LastStartTime";
		static String Z_LastEndTime = "LastEndTime";
		static String Z_Datatype = "Datatype";
		static String Z_Datatypes = "Datatypes";
		static String Z_line = "line";
		static String Z_MaxLenCompositeIndex = "MaxLenCompositeIndex";
		static String Z_MaxNumIndex = "MaxNumIndex";
		static String Z_RecommendOnClusteredColumn = "RecommendOnClusteredColumn";
		static String Z_RecommendClusteredIndexes = "RecommendClusteredIndexes";
		static String Z_Mode = "Mode";
		static String Z_Module = "Module";
		static String Z_SOSSEINSTANCE = "SOSSEInstance";
		static String Z_SOSSEMonitoredObjName = "MonitoredObjName";
		static String Z_CollectedDate = "CollectedDate";
		static String Z_SnapshotTime = "SnapshotTime";
		static String Z_SOSSEDatabase = "SOSSEDatabase";
		static String Z_Month = "Month";
		static String Z_MonthDay = "MonthDay";
		static String Z_MonthDayInsteadOfMonthWeekDay = "MonthDayInsteadOfMonthWeekDay";
		static String Z_Months = "Months";
		static String Z_Name = "Name";
		static String Z_NextStartTime = "NextStartTime";
		static String Z_NumIndex = "NumIndex";
		static String Z_NumSQL = "NumSQL";
		static String Z_NumOfTotalSQLPercent = "NumOfTotalSQLPercent";
		static String Z_node = "node";
		static String Z_num = "num";
		static String Z_numofexe = "numofexe";
		static String Z_SQLInfo = "SQLInfo";
		static String Z_SQLKey = "SQLKey";
		static String Z_orgsqlstatus = "orgsqlstatus";
		static String Z_DBUser = "DBUser";
		static String Z_DBUserValue = "DBUserValue";
		static String Z_PercentGoal = "PercentGoal";
		static String Z_PlanStat = "PlanStat";
		static String Z_ProcessDuration = "ProcessDuration";
		static String Z_Program = "Program";
		static String Z_ProgramValue = "ProgramValue";
		static String Z_Progress = "Progress";
		static String Z_Projection = "Projection";
		static String Z_ref = "ref";
		static String Z_RunMode = "RunMode";
		static String Z_ScheduleDef = "ScheduleDef";
		static String Z_SchedulePassword = "SchedulePassword";
		static String Z_ScheduleUsername = "ScheduleUsername";
		static String Z_SearchDuration = "SearchDuration";
		static String Z_SearchTimeCounters = "SearchTimeCounters";
		static String Z_SinceLastImprove = "SinceLastImprove";
		static String Z_Source = "Source";
		static String Z_SourceConnectionProfile = "SourceConnectionProfile";
		static String Z_SourceSchema = "SourceSchema";
		static String Z_SourceType = "SourceType";
		static String Z_SQLCounters = "SQLCounters";
		static String Z_StagnantDuration = "StagnantDuration";
		static String Z_StartDate = "StartDate";
		static String Z_StartTime = "StartTime";
		static String Z_Stat = "Stat";
		static String Z_Statistics = "Statistics";
		static String Z_systemignoredtype = "systemignoredtype";
		static String Z_Table = "Table";
		static String Z_TableIndexes = "TableIndexes";
		static String Z_TableObj = "TableObj";
		static String Z_Tablespace = "Tablespace";
		static String Z_Tablespaces = "Tablespaces";
		static String Z_SearchTotal = "SearchTotal";
		static String Z_SQLUsedAll = "SQLUsedAll";
		static String Z_TimeBasedProjection = "TimeBasedProjection";
		static String Z_UsedAll = "UsedAll";
		static String Z_UsedDelete = "UsedDelete";
		static String Z_UsedInsert = "UsedInsert";
		static String Z_UsedMerge = "UsedMerge";
		static String Z_UsedSelect = "UsedSelect";
		static String Z_UsedUpdate = "UsedUpdate";
		static String Z_UserData = "UserData";
		static String Z_UserIgnored = "UserIgnored";
		static String Z_Schema = "Schema";
		static String Z_Scope = "Scope";
		static String Z_Set = "Set";
		static String Z_Sets = "Sets";
		static String Z_Snap = "Snap";
		static String Z_SnapIds = "SnapIds";
		static String Z_Snaps = "Snaps";
		static String Z_SQL = "SQL";
		static String Z_SQLs = "SQLs";
		static String Z_SQLTextShort = "SQLTextShort";
		static String Z_SQLText = "SQLText";
		static String Z_ExplainPlan = "ExplainPlan";
		static String Z_Plan = "Plan";
		static String Z_ActualPlan = "ActualPlan";
		static String Z_status = "status";
		static String Z_Status = "Status";
		static String Z_ExitDef = "ExitDef";
		static String Z_Time = "Time";
		static String Z_to = "to";
		static String Z_type = "type";
		static String Z_UIaction = "UIaction";
		static String Z_userignored = "userignored";
		static String Z_Value = "Value";
		/// <summary>
		/// The element for group lists is named DBGroups, while the field keeps the shorter name;
		/// ReadGroups looks for DBGroups.
		/// </summary>
		static String Z_Groups = "DBGroups";
		static String Z_Group = "Group";
		static String Z_DBSummarys = "DBSummarys";
		static String Z_DBSummary = "DBSummary";
		static String Z_SOSSEInstances = "SOSSEInstances";
		static String Z_SOSSEInstanceDisply = "InstanceDisply";
		static String Z_SOSSEDomainDesc = "DomainDesc";
		static String Z_Values = "Values";
		static String Z_DBStatistic = "DBStatistic";
		static String Z_LastReviewedTime = "LastReviewedTime";
		static String Z_ResultTime = "ResultTime";
		static String Z_Week = "Week";
		static String Z_WeekDay = "WeekDay";
		static String Z_WeekDays = "WeekDays";
		static String Z_XML = "XML";
		static String Z_RequestId = "RequestId";
		static String Z_ExecutionNo = "ExecutionNo";
		static String Z_TimeBasedActualStat = "TimeBasedActualStat";
		static String Z_TimeBasedCharts = "TimeBasedCharts";
		static String Z_ShowAll = "ShowAll";
		static String Z_RangeMinute = "RangeMinute";
		static String Z_ZoomPercent = "ZoomPercent";
		static String Z_SCPlanResumeAt = "SCPlanResumeAt";

		static String Write()
		{
			lock (Business.Common.TSQLSvrCommonXml.WriterSettings)
			{
				StringBuilder _sb = new StringBuilder();
				using (XmlWriter _Writer = XmlWriter.Create(_sb, Business.Common.TSQLSvrCommonXml.WriterSettings))
				{
					_Writer.WriteStartDocument();
					Write(_Writer);
					_Writer.WriteEndDocument();
				}
				return _sb.ToString();
			}
		}

		static void Write(XmlWriter _Writer)
		{
		}

		static void Read(String aXML)
		{
			using (StringReader _oStringReader = new StringReader(aXML))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					Read(_reader, aXML);
				}
			}
		}

		static void Read(XmlReader reader, String aRawXML)
		{
			if (TXMLOperator.gotoNode(reader, Z_Empty))
			{
				do
				{
					reader.MoveToContent();
					if (reader.IsStartElement(Z_Empty))
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_Empty) ;
						}
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Parses one Set from a complete XML string. The private overload positions the reader, so
		/// the Set element may sit anywhere gotoNode can reach; outSet is null when it finds none.
		/// </summary>
		public static void Read(String aXML, out Set outSet)
		{
			using (StringReader _oStringReader = new StringReader(aXML))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					Read(_reader, out outSet);
				}
			}
		}

		/// <summary>
		/// Fills a Set from the reader. Child elements are matched by name in one long chain, so
		/// their order does not matter, except that a container must come before its items: SQLs
		/// before SQL, Gens before Gen, ScannedSQLs before ScannedSQL. Here the container element
		/// is what assigns the new collection that the items are added to.
		/// </summary>
		static void Read(XmlReader reader, out Set outSet)
		{
			if (TXMLOperator.gotoNode(reader, Z_Set))
			{
				outSet = new Set();
				do
				{
					// Stops at this Set's own closing tag and leaves the reader on it. When the
					// Sets reader is the caller, its Read then moves to the next sibling Set.
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_Set)
						return;

					// MoveToContent skips whitespace, comments and processing instructions, so the
					// name checks below see an element or a text node.
					reader.MoveToContent();

					// The Set start tag carries id, status and RunMode as attributes. Any other
					// attribute on it is ignored.
					if (reader.IsStartElement(Z_Set))
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_id)
								outSet.ID = reader.Value;
							else if (reader.Name == Z_status)
								outSet.State = UIAString.ToState(reader.Value);
							else if (reader.Name == Z_RunMode)
								outSet.RunMode = UIAString.ToRunMode(reader.Value);
						}
					}
					else if (reader.IsStartElement(Z_Name))
						outSet.Name = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_ConnectionProfile))
					{
						String _ConnectionProfile = TXMLOperator.readNodeValue(reader);
						// Empty text is stored as null rather than as an empty string, so callers
						// test one condition for absence. Database and Schema below follow the
						// same rule.
						outSet.ConnectionProfile = string.IsNullOrEmpty(_ConnectionProfile) ? null : _ConnectionProfile;
					}
					else if (reader.IsStartElement(Z_Database))
					{
						String _Database = TXMLOperator.readNodeValue(reader);
						outSet.Database = string.IsNullOrEmpty(_Database) ? null : _Database;
					}
					else if (reader.IsStartElement(Z_Schema))
					{
						String _ParsingUser = TXMLOperator.readNodeValue(reader);
						outSet.ParsingUser = string.IsNullOrEmpty(_ParsingUser) ? null : _ParsingUser;
					}
					else if (reader.IsStartElement(Z_SourceConnectionProfile))
					{
						// The source block is read in a fixed order: ConnectionProfile, then
						// Database, then Schema, each reached by gotoNode from the current
						// position. A part that gotoNode cannot find leaves its field unchanged,
						// and empty text again becomes null.
						if (TXMLOperator.gotoNode(reader, Z_ConnectionProfile))
						{
							String _ConnectionProfile = TXMLOperator.readNodeValue(reader);
							outSet.SourceConnectionProfile = string.IsNullOrEmpty(_ConnectionProfile) ? null : _ConnectionProfile;
						}

						if (TXMLOperator.gotoNode(reader, Z_Database))
						{
							String _Database = TXMLOperator.readNodeValue(reader);
							outSet.SourceDatabase = string.IsNullOrEmpty(_Database) ? null : _Database;
						}

						if (TXMLOperator.gotoNode(reader, Z_Schema))
						{
							String _SourceParsingUser = TXMLOperator.readNodeValue(reader);
							outSet.SourceParsingUser = string.IsNullOrEmpty(_SourceParsingUser) ? null : _SourceParsingUser;
						}
					}
					else if (reader.IsStartElement(Z_CollectCriteria))
						Read(reader, out outSet.CollectCriteria);
					else if (reader.IsStartElement(Z_Goal))
						outSet.Goal = SQLWorkloadString.ToGoal(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_AdvancedOption))
						Read(reader, out outSet.AdvancedOption);
					else if (reader.IsStartElement(Z_ScheduleDef))
					{
						// The schedule reader always returns an object, even for an empty
						// ScheduleDef, so Schedule is never set to null here.
						WindowsSchedule _Schedule;
						Read(reader, out _Schedule);
						outSet.Schedule = _Schedule;
					}
					else if (reader.IsStartElement(Z_ExitDef))
					{
						StopCondition _StopCondition;
						Read(reader, out _StopCondition);
						outSet.StopCondition = _StopCondition;
					}
					else if (reader.IsStartElement(Z_SQLs))
						outSet.SQLs = new WorkloadSQLs();
					else if (reader.IsStartElement(Z_SQL))
					{
						WorkloadSQL _WorkloadSQL;
						UIAXML.Read(reader, out _WorkloadSQL);

						// Each SQL element is parsed in full by the WorkloadSQL overload, which
						// returns on the SQL closing tag. The entry is then stored with the
						// Found.Replace and NotFound.Add options, so an entry that Store finds for
						// it is replaced and an unmatched one is added.
						outSet.SQLs.Store(_WorkloadSQL, Found.Replace, NotFound.Add);
					}
					else if (reader.IsStartElement(Z_BestGen))
					{
						Gen _Gen;
						Read(reader, out _Gen);
						outSet.Best = _Gen;
					}
					else if (reader.IsStartElement(Z_Gens))
						outSet.Gens = new Gens();
					else if (reader.IsStartElement(Z_Gen))
					{
						// Each Gen is parsed in full, including its SQLs, indexes and counters,
						// and is then appended to the Gens list in document order.
						Gen _Gen;
						Read(reader, out _Gen);
						outSet.Gens.Add(_Gen);
					}
					else if (reader.IsStartElement(Z_LastModified))
					{
						// Info is created by whichever of LastModified, RecentSorting or
						// CreateTime comes first and is then shared. The three times therefore
						// land on one SetInfo whatever their order.
						outSet.Info = outSet.Info ?? new SetInfo();
						outSet.Info.ModifiedTime = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_RecentSorting))
					{
						outSet.Info = outSet.Info ?? new SetInfo();
						outSet.Info.RecentSorting = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_Progress))
					{
						Progress _Progress;
						// Progress is parsed by the shared TSQLSvrCommonXml reader rather than by
						// an overload in this class.
						Business.Common.TSQLSvrCommonXml.Read(reader, out _Progress);
						outSet.Progress = _Progress;
					}
					else if (reader.IsStartElement(Z_UIaction))
						outSet.UIAction = Business.Common.TSQLSvrCommonXml.ToUIAction(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_CreateTime))
					{
						outSet.Info = outSet.Info ?? new SetInfo();
						outSet.Info.CreateTime = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_ScannedSQLs))
						outSet.ScannedSQLs = new ScannedSQLs();
					else if (reader.IsStartElement(Z_ScannedSQL))
					{
						// ScannedSQL items are parsed by SQLWorkloadSQLServerCommon and appended
						// with Add. No Found/NotFound options are passed here.
						ScannedSQL _ScannedSQL;
						SQLWorkloadSQLServerCommon.Read(reader, out _ScannedSQL);
						outSet.ScannedSQLs.Add(_ScannedSQL);
					}
					else if (reader.IsStartElement(Z_ErrorMessage))
						outSet.ErrorMessage = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_SQLCounters))
						SQLWorkloadSQLServerCommon.Read(reader, out outSet.SQLCounters);
					else if (reader.IsStartElement(Z_SearchTimeCounters))
						Read(reader, out outSet.SearchDuration);
					else if (reader.IsStartElement(Z_LastStartTime))
					{
						// The five search times share one SearchTime, created by whichever of them
						// appears first. This is the same pattern used for Info above.
						outSet.SearchTime = outSet.SearchTime ?? new SearchTime();
						outSet.SearchTime.LastStart = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_LastEndTime))
					{
						outSet.SearchTime = outSet.SearchTime ?? new SearchTime();
						outSet.SearchTime.LastStop = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_CurrentStartTime))
					{
						outSet.SearchTime = outSet.SearchTime ?? new SearchTime();
						outSet.SearchTime.CurrentStart = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_CurrentEndTime))
					{
						outSet.SearchTime = outSet.SearchTime ?? new SearchTime();
						outSet.SearchTime.CurrentStop = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_NextStartTime))
					{
						outSet.SearchTime = outSet.SearchTime ?? new SearchTime();
						outSet.SearchTime.NextStart = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					}
					else if (reader.IsStartElement(Z_TimeslotRefSQL))
						outSet.TimeslotedSQLIDs = new TimeslotedRefIDs(reader, Z_TimeslotRefSQL);
					else if (reader.IsStartElement(Z_UserData))
						Read(reader, out outSet.UIPersist);
					else if (reader.IsStartElement(Z_SCPlanResumeAt))
						outSet.UpdatedPlanSQLID = int.Parse(TXMLOperator.readNodeValue(reader));

				} while (reader.Read());
			}
			else
			{
				// No Set element was found, so the caller gets null rather than an empty Set.
				outSet = null;
			}
		}

		/// <summary>
		/// Reads the Set's UserData block. Only ProgressGraphSetting is recognised, and its three
		/// values come from attributes. The result is null when gotoNode finds no UserData element.
		/// </summary>
		static void Read(XmlReader reader, out UIPersist outUIPersist)
		{
			outUIPersist = null;
			if (TXMLOperator.gotoNode(reader, Z_UserData))
			{
				outUIPersist = new UIPersist();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_UserData)
						return;

					reader.MoveToContent();

					// Each ProgressGraphSetting element replaces any earlier one. ShowAll goes
					// through Boolean.Parse and the other two through Int32.Parse, so text such as
					// yes or 12.5 throws. The writer emits them with ToString, which produces True
					// or False, and Boolean.Parse reads that back.
					if (reader.IsStartElement(Z_ProgressGraphSetting))
					{
						outUIPersist.ProgressGraphSetting = new ProgressGraphSetting();
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_ShowAll)
								outUIPersist.ProgressGraphSetting.ShowAll = Boolean.Parse(reader.Value);
							else if (reader.Name == Z_RangeMinute)
								outUIPersist.ProgressGraphSetting.RangeMinute = Int32.Parse(reader.Value);
							else if (reader.Name == Z_ZoomPercent)
								outUIPersist.ProgressGraphSetting.ZoomPercent = Int32.Parse(reader.Value);
						}
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads the SearchTimeCounters block into a SearchDuration. Three durations are converted
		/// by EngineTimeToTimeSpan. GAStarted takes the out value of VagueParseBool with false as
		/// the fallback; that method's return value is not used here.
		/// </summary>
		static void Read(XmlReader reader, out SearchDuration outSearchTimeCounters)
		{
			outSearchTimeCounters = null;
			if (TXMLOperator.gotoNode(reader, Z_SearchTimeCounters))
			{
				outSearchTimeCounters = new SearchDuration();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_SearchTimeCounters)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_SearchTotal))
						outSearchTimeCounters.Total = SQLWorkloadXML.EngineTimeToTimeSpan(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_SinceLastImprove))
						outSearchTimeCounters.SinceLastImprove = SQLWorkloadXML.EngineTimeToTimeSpan(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_InitializeTime))
						outSearchTimeCounters.InitializeTime = SQLWorkloadXML.EngineTimeToTimeSpan(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_GAStarted))
					{
						Boolean _Bool;
						TSqlsvrCommon.VagueParseBool(TXMLOperator.readNodeValue(reader), out _Bool, false);
						outSearchTimeCounters.GAStarted = _Bool;
					}

				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads CollectCriteria. The writer places most of these values inside a Scope child, but
		/// this loop dispatches on every descendant's name. The extra nesting is therefore passed
		/// over without being checked.
		/// </summary>
		static void Read(XmlReader reader, out CollectCriteria collectCriteria)
		{
			collectCriteria = null;
			if (TXMLOperator.gotoNode(reader, Z_CollectCriteria))
			{
				collectCriteria = new CollectCriteria();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_CollectCriteria)
						return;

					reader.MoveToContent();

					// The from attribute on the CollectCriteria tag selects the collection source
					// through UIAString.ToCollectSource.
					if (reader.IsStartElement(Z_CollectCriteria))
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_from)
								collectCriteria.Source = UIAString.ToCollectSource(reader.Value);
						}
					}
					else if (reader.IsStartElement(Z_Schema))
						collectCriteria.SQLSchema = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Database))
						collectCriteria.SQLDatabase = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Date))
						collectCriteria.Date = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_Action))
						collectCriteria.Action = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Module))
						collectCriteria.Module = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Host))
						collectCriteria.Host = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Instance))
						collectCriteria.InstanceKey = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_InstanceValue))
						collectCriteria.InstanceValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Program))
						collectCriteria.ProgramKey = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_ProgramValue))
						collectCriteria.ProgramValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_DBUser))
						collectCriteria.DBUserKey = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_DBUserValue))
						collectCriteria.DBUserValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_PADBKey))
						collectCriteria.PADBKey = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_PADBValue))
						collectCriteria.PADBValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_PAHostNameKey))
						collectCriteria.PAHostNameKey = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_PAHostNameValue))
						collectCriteria.PAHostNameValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_PAClientInfoKey))
						collectCriteria.PAClientInfoKey = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_PAClientInfoValue))
						collectCriteria.PAClientInfoValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_SnapIds))
						SQLWorkloadXML.Read(reader, out collectCriteria.SnapIDs, Z_SnapIds);
					else if (reader.IsStartElement(Z_AWRSQLSummary))
						Read(reader, out collectCriteria.ProfilerSummary, Z_AWRSQLSummary);
					else if (reader.IsStartElement(Z_SQLAreaStats))
					{
						// Snapshot IDs are HTML-decoded after reading, because the CollectCriteria
						// writer HTML-encodes them before writing.
						SQLAreaStats _Snaps;
						Read(reader, out _Snaps, Z_SQLAreaStats);
						foreach (SnapshotStat _Snap in _Snaps)
							_Snap.ID = TXMLOperator.HtmlDecode(_Snap.ID);

						collectCriteria.SQLAreaStats = _Snaps;
					}
					else if (reader.IsStartElement(Z_SOSSEINSTANCE))
						collectCriteria.SoSSEInstanceValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_CollectedDate))
					{
						// A date equal to TSqlsvrCommon.DEFAULT_DATETIME counts as not set, and
						// the field is left as it was. The writer always emits SnapshotTime, so
						// this check is what stops an unset time from being stored.
						DateTime _Date = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
						if (_Date != TSqlsvrCommon.DEFAULT_DATETIME)
							collectCriteria.SoSSECollectedDateValue = _Date;
					}
					else if (reader.IsStartElement(Z_SnapshotTime))
					{
						DateTime _Date = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
						if (_Date != TSqlsvrCommon.DEFAULT_DATETIME)
							collectCriteria.SoSSESnapshotTimeValue = _Date;
					}
					else if (reader.IsStartElement(Z_SOSSEDatabase))
						collectCriteria.SoSSEDBValue = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_ScannedSQLs))
						collectCriteria.ScannedSQLs = new ScannedSQLs();
					else if (reader.IsStartElement(Z_ScannedSQL))
					{
						ScannedSQL _ScannedSQL;
						SQLWorkloadSQLServerCommon.Read(reader, out _ScannedSQL);
						collectCriteria.ScannedSQLs.Add(_ScannedSQL);
					}
					else if (reader.IsStartElement(SQLWorkloadSQLServerCommon.Z_ScanOption))
					{
						// Scan options are matched on an element name owned by
						// SQLWorkloadSQLServerCommon and are parsed there too.
						ScanOptions _ScanOption;
						SQLWorkloadSQLServerCommon.Read(reader, out _ScanOption);
						collectCriteria.ScanOptions = _ScanOption;
					}

				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads one SQL element. Attributes on the SQL tag give its identity and status, and child
		/// elements give its text, plans and statistics. The result is null if gotoNode finds no
		/// SQL element.
		/// </summary>
		static void Read(XmlReader reader, out WorkloadSQL outSQL)
		{
			outSQL = null;
			if (TXMLOperator.gotoNode(reader, Z_SQL))
			{
				outSQL = new WorkloadSQL();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_SQL)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_SQL))
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_id)
								outSQL.ID = reader.Value.ToString();

							if (reader.Name == Z_CollectedSQLID)
								outSQL.CollectedSQLID = reader.Value.ToString();
							else if (reader.Name == Z_orgsqlstatus)
								outSQL.OriginalSQLStatus = UIAString.ToSQLStatus(reader.Value);
							else if (reader.Name == Z_type)
								outSQL.SQLType = Business.Common.TSQLSvrCommonString.StringToSQLStatementType(reader.Value);
							else if (reader.Name == Z_userignored)
							{
								Boolean _Bool;
								// userignored becomes IgnoreByUser when VagueParseBool returns
								// true, and InUse otherwise; false is passed as the fallback.
								outSQL.UserIgnore = TSqlsvrCommon.VagueParseBool(reader.Value, out _Bool, false) ? UserIgnore.IgnoreByUser : UserIgnore.InUse;
							}
							else if (reader.Name == Z_systemignoredtype)
								outSQL.SystemIgnore = UIAString.ToSystemIgnore(reader.Value);
							else if (reader.Name == Z_UIaction)
								outSQL.UIAction = Business.Common.TSQLSvrCommonString.ToUIAction(reader.Value);
							else if (reader.Name == Z_NumIndex)
								outSQL.NumIndex = int.Parse(reader.Value);
						}
					}
					else if (reader.IsStartElement(Z_SQLTextShort))
						outSQL.SQLTextShort = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Schema))
						outSQL.Schema = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_TimeBasedActualStat))
						outSQL.ActualStatList = new TimeslotedActualStat(reader, Z_TimeBasedActualStat);
					else if (reader.IsStartElement(Z_SQLInfo))
					{
						// ReadSubtree limits the inner reader to the SQLInfo element, and
						// MoveToContent puts that fresh reader on its root. Disposing it leaves
						// the outer reader on the SQLInfo closing tag, so the loop's Read resumes
						// after it. SQLKey below follows the same steps.
						using (XmlReader _r = reader.ReadSubtree()) { _r.MoveToContent(); outSQL.SetSQLInfoList(SQLWorkloadXML.ReadStatListStr(_r)); }
					}
					else if (reader.IsStartElement(Z_SQLKey))
					{
						using (XmlReader _r = reader.ReadSubtree()) { _r.MoveToContent(); outSQL.SetSQLKeyList(SQLWorkloadXML.ReadStatListStr(_r)); }
					}
					else if (reader.IsStartElement(Z_PlanStat))
						outSQL.SetPlanStat(SQLWorkloadXML.ReadStat(reader));
					else if (reader.IsStartElement(Z_ImprovedPlanStat))
						outSQL.SetImprovedPlanStat(SQLWorkloadXML.ReadChartStat(reader));
					else if (reader.IsStartElement(Z_SQLText))
						outSQL.SQLText = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Plan))
					{
						// Each plan kind wraps an ExplainPlan element. gotoNode moves into it, and
						// readNodeTreeString keeps the whole plan as XML text. ActualPlan and
						// ImprovedPlan below are handled the same way.
						TXMLOperator.gotoNode(reader, Z_ExplainPlan);
						outSQL.ParsedExplainPlan = TXMLOperator.readNodeTreeString(reader);
					}
					else if (reader.IsStartElement(Z_ActualPlan))
					{
						TXMLOperator.gotoNode(reader, Z_ExplainPlan);
						outSQL.ActualExplainPlan = TXMLOperator.readNodeTreeString(reader);
					}
					else if (reader.IsStartElement(Z_ImprovedPlan))
					{
						TXMLOperator.gotoNode(reader, Z_ExplainPlan);
						outSQL.ImprovedExplainPlan = TXMLOperator.readNodeTreeString(reader);
					}
					else if (reader.IsStartElement(Z_Indexes))
						outSQL.IndexIDs = new List<String>();
					else if (reader.IsStartElement(Z_Index))
						outSQL.IndexIDs.Add(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_TimeBasedProjection))
						outSQL.ProjectionStats = new TimeslotedProjections(reader, Z_TimeBasedProjection);
					else if (reader.IsStartElement(Z_ExecutionNo))
						outSQL.NumOfExecution = new TimeslotedExecutions(reader, Z_ExecutionNo);
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads AdvancedOption. Unlike the other readers, it compares reader.Name instead of
		/// calling IsStartElement, so each of the three names matches whatever node the reader is
		/// on.
		/// </summary>
		static void Read(XmlReader reader, out AdvancedOption aAdvancedOption)
		{
			aAdvancedOption = null;
			if (TXMLOperator.gotoNode(reader, Z_AdvancedOption))
			{
				aAdvancedOption = new AdvancedOption();
				// Both limits start at DEFAULT_NUMBER, the value the writer uses to decide to
				// leave them out. An option absent from the XML therefore reads back as that
				// default.
				aAdvancedOption.MaxLenCompositeIndex = TSqlsvrCommon.DEFAULT_NUMBER;
				aAdvancedOption.MaxNumIndex = TSqlsvrCommon.DEFAULT_NUMBER;
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_AdvancedOption)
						return;

					reader.MoveToContent();

					if (reader.Name == Z_MaxLenCompositeIndex)
						aAdvancedOption.MaxLenCompositeIndex = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.Name == Z_MaxNumIndex)
						aAdvancedOption.MaxNumIndex = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.Name == Z_RecommendClusteredIndexes)
					{
						Boolean _Bool;
						// RecommendClusteredIndexes falls back to true, whereas the other boolean
						// reads in this class pass false.
						aAdvancedOption.RecommendClusteredIndexes = TSqlsvrCommon.VagueParseBool(TXMLOperator.readNodeValue(reader), out _Bool, true);
					}

				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads SQLAreaStats under a tag chosen by the caller. Each Id element is a snapshot
		/// parsed by SQLWorkloadXML.Read. Database, User and Value fill the summary fields, with
		/// Value converted by ToSGAValue.
		/// </summary>
		public static void Read(XmlReader reader, out SQLAreaStats outSnaps, String tag)
		{
			outSnaps = null;
			if (TXMLOperator.gotoNode(reader, tag))
			{
				outSnaps = new SQLAreaStats();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == tag)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_Id))
					{
						SnapshotStat _Snap;
						SQLWorkloadXML.Read(reader, out _Snap);
						outSnaps.Add(_Snap);
					}
					else if (reader.IsStartElement(Z_Database))
						outSnaps.Database = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_User))
						outSnaps.User = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Value))
						outSnaps.SGAValue = SQLWorkloadSQLServerCommon.ToSGAValue(TXMLOperator.readNodeValue(reader));
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads a SQLProfilerSummary under a tag chosen by the caller, following the same pattern.
		/// Trace name, owner, database, user and application are child texts; TraceType text is
		/// converted by StringToTraceType.
		/// </summary>
		public static void Read(XmlReader reader, out SQLProfilerSummary outSnaps, String tag)
		{
			outSnaps = null;
			if (TXMLOperator.gotoNode(reader, tag))
			{
				outSnaps = new SQLProfilerSummary();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == tag)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_Id))
					{
						SnapshotStat _Snap;
						SQLWorkloadXML.Read(reader, out _Snap);
						outSnaps.Add(_Snap);
					}
					else if (reader.IsStartElement(Z_TraceObjName))
						outSnaps.TraceObjName = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Database))
						outSnaps.Database = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_TraceObjOwner))
						outSnaps.TraceObjOwner = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_User))
						outSnaps.User = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_ApplicationName))
						outSnaps.ApplicationName = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_TraceType))
						outSnaps.TraceType = SQLWorkloadSQLServerCommon.StringToTraceType(TXMLOperator.readNodeValue(reader));
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads ScheduleDef. It does not call gotoNode, so the reader must already be on the
		/// ScheduleDef start tag. It always returns a new WindowsSchedule, even when nothing is
		/// read.
		/// </summary>
		static void Read(XmlReader reader, out WindowsSchedule outSchedule)
		{
			outSchedule = new WindowsSchedule();
			do
			{
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_ScheduleDef)
					return;

				reader.MoveToContent();
				Boolean _Boolean;
				if (reader.IsStartElement(Z_ScheduleDef))
				{
					// Blank records whether ScheduleDef is a self-closing element. The writer
					// produces one when the schedule is Blank, because it then writes only the two
					// attributes.
					outSchedule.Blank = reader.IsEmptyElement;
					while (reader.MoveToNextAttribute())
					{
						if (reader.Name == Z_enable)
							outSchedule.Enable = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
						else if (reader.Name == Z_noNext)
							outSchedule.NoNext = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
					}
					// A self-closing element has no closing tag, so the end check at the top would
					// never fire. Returning here keeps the loop from reading on into the elements
					// that follow ScheduleDef.
					if (outSchedule.Blank)
						return;
				}
				else if (reader.IsStartElement(Z_Duration))
					outSchedule.Duration = SQLWorkloadXML.EngineTimeToTimeSpan(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_EndDate))
				{
					// The EndDate enable flag is an attribute. The date itself is the element
					// text, read after it.
					while (reader.MoveToNextAttribute())
					{
						if (reader.Name == Z_enable)
							outSchedule.EnableEndDate = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
					}
					outSchedule.EndDate = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
				}
				else if (reader.IsStartElement(Z_Every))
					outSchedule.Every = int.Parse(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_IdleMinute))
					outSchedule.IdleMinute = int.Parse(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_Mode))
					outSchedule.Mode = UIAString.ToWindowsScheduleMode(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_MonthDays))
					outSchedule.MonthDays = new List<int>();
				else if (reader.IsStartElement(Z_MonthDay))
					outSchedule.MonthDays.Add(int.Parse(TXMLOperator.readNodeValue(reader)));
				else if (reader.IsStartElement(Z_MonthDayInsteadOfMonthWeekDay))
					outSchedule.MonthDayInsteadOfMonthWeekDay = TSqlsvrCommon.VagueParseBool(TXMLOperator.readNodeValue(reader), out _Boolean, false);
				else if (reader.IsStartElement(Z_StartDate))
					outSchedule.StartDate = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_StartTime))
					outSchedule.StartTime = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_Week))
					outSchedule.Week = UIAString.ToWeek(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_DayOfWeek))
					outSchedule.DayOfWeek = int.Parse(TXMLOperator.readNodeValue(reader));
				else if (reader.IsStartElement(Z_Months))
					outSchedule.Months = new List<int>();
				else if (reader.IsStartElement(Z_Month))
					outSchedule.Months.Add(int.Parse(TXMLOperator.readNodeValue(reader)));
				else if (reader.IsStartElement(Z_WeekDays))
					outSchedule.WeekDays = new List<int>();
				else if (reader.IsStartElement(Z_WeekDay))
					outSchedule.WeekDays.Add(int.Parse(TXMLOperator.readNodeValue(reader)));
				else if (reader.IsStartElement(Z_ErrorMessage))
					outSchedule.ErrorMessage = TXMLOperator.readNodeValue(reader);
			} while (reader.Read());
		}

		/// <summary>
		/// Reads a Gen's UserData block and passes every Index element beneath it to
		/// AddIndexCustomValue. The writer wraps these indexes in an Indexes element, which this
		/// loop passes over.
		/// </summary>
		static void Read(XmlReader reader, out ScriptUserData scriptUserData)
		{
			scriptUserData = null;
			if (TXMLOperator.gotoNode(reader, Z_UserData))
			{
				scriptUserData = new ScriptUserData();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_UserData)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_Index))
					{
						RecommendedIndex _Index;
						SQLWorkloadSQLServerCommon.Read(reader, out _Index);
						scriptUserData.AddIndexCustomValue(_Index);
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads one Gen. Its id, search duration, times and DetailsPurged flag come from
		/// attributes of the Gen tag. Statistics, counters, SQLs, indexes and user data come from
		/// child elements, each handed to its own reader or constructor.
		/// </summary>
		static void Read(XmlReader reader, out Gen outGen)
		{
			outGen = null;
			if (TXMLOperator.gotoNode(reader, Z_Gen))
			{
				outGen = new Gen();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_Gen)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_Gen))
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_id)
								outGen.ID = reader.Value;
							else if (reader.Name == Z_SearchDuration)
								outGen.SearchDuration = SQLWorkloadXML.EngineTimeToTimeSpan(reader.Value);
							else if (reader.Name == Z_ResultTime)
								outGen.ResultTime = SQLWorkloadXML.EngineTimeToDateTime(reader.Value);
							else if (reader.Name == Z_LastReviewedTime)
								outGen.LastReviewedTime = SQLWorkloadXML.EngineTimeToDateTime(reader.Value);
							else if (reader.Name == Z_DetailsPurged)
							{
								Boolean _Boolean;
								// Only the out value of VagueParseBool is kept, with false as the
								// fallback.
								TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
								outGen.DetailsPurged = _Boolean;
							}
						}
					}
					else if (reader.IsStartElement(Z_Goal))
						outGen.Goal = SQLWorkloadString.ToGoal(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_TimeBasedCharts))
						outGen.Stat = new TimeslotedStats(reader, Z_TimeBasedCharts);
					else if (reader.IsStartElement(Z_GenCounters))
						Read(reader, out outGen.Counters);
					else if (reader.IsStartElement(Z_SQLs))
						outGen.SQLs = new WorkloadSQLs();
					else if (reader.IsStartElement(Z_SQL))
					{
						WorkloadSQL _WorkloadSQL;
						UIAXML.Read(reader, out _WorkloadSQL);
						outGen.SQLs.Store(_WorkloadSQL, Found.Replace, NotFound.Add);
					}
					else if (reader.IsStartElement(Z_Indexes))
						outGen.Indexes = new RecommendedIndexes();
					else if (reader.IsStartElement(Z_Index))
					{
						RecommendedIndex _Index;
						SQLWorkloadSQLServerCommon.Read(reader, out _Index);
						outGen.Indexes.Store(_Index, Found.Replace, NotFound.Add);
					}
					else if (reader.IsStartElement(Z_TableIndexes))
					{
						// TableIndexes is parsed as a whole and replaces any earlier value rather
						// than being merged into it.
						TableIndexes _TableIndexes;
						Read(reader, out _TableIndexes);
						outGen.TableIndexes = _TableIndexes;
					}
					else if (reader.IsStartElement(Z_UserData))
						Read(reader, out outGen.ScriptUserData);
					else if (reader.IsStartElement(Z_TimeBasedProjection))
						outGen.ProjectionStats = new TimeslotedProjections(reader, Z_TimeBasedProjection);


				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads GenCounters, with every value going through int.Parse, so a missing or non-numeric
		/// count throws. Improved counts per statement kind go through SetImprovedSQL keyed by
		/// TSQLStatementType, while the index totals are plain fields.
		/// </summary>
		static void Read(XmlReader reader, out GenCounters outCounters)
		{
			outCounters = null;
			if (TXMLOperator.gotoNode(reader, Z_GenCounters))
			{
				outCounters = new GenCounters();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_GenCounters)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_SQLUsedAll))
						outCounters.UsedSQL = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_SQLImprovedAll))
						outCounters.ImprovedSQL = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_SQLImprovedSelect))
						outCounters.SetImprovedSQL(TSQLStatementType.Select, int.Parse(TXMLOperator.readNodeValue(reader)));
					else if (reader.IsStartElement(Z_SQLImprovedInsert))
						outCounters.SetImprovedSQL(TSQLStatementType.Insert, int.Parse(TXMLOperator.readNodeValue(reader)));
					else if (reader.IsStartElement(Z_SQLImprovedUpdate))
						outCounters.SetImprovedSQL(TSQLStatementType.Update, int.Parse(TXMLOperator.readNodeValue(reader)));
					else if (reader.IsStartElement(Z_SQLImprovedDelete))
						outCounters.SetImprovedSQL(TSQLStatementType.Delete, int.Parse(TXMLOperator.readNodeValue(reader)));
					else if (reader.IsStartElement(Z_SQLImprovedMerge))
						outCounters.SetImprovedSQL(TSQLStatementType.Merge, int.Parse(TXMLOperator.readNodeValue(reader)));
					else if (reader.IsStartElement(Z_IndexAll))
						outCounters.Index = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexSingleBitmap))
						outCounters.IndexSingleBitmap = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexSingleBTree))
						outCounters.IndexSingleBTree = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexCompositeBitmap))
						outCounters.IndexCompositeBitmap = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexCompositeBTree))
						outCounters.IndexCompositeBTree = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexSingleClustered))
						outCounters.IndexSingleClustered = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexSingleNonClustered))
						outCounters.IndexSingleNonClustered = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexCompositeClustered))
						outCounters.IndexCompositeClustered = int.Parse(TXMLOperator.readNodeValue(reader));
					else if (reader.IsStartElement(Z_IndexCompositeNonClustered))
						outCounters.IndexCompositeNonClustered = int.Parse(TXMLOperator.readNodeValue(reader));
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads ExitDef into a StopCondition. Each of the three limits is an element whose enable
		/// flag is an attribute and whose value is its text.
		/// </summary>
		static void Read(XmlReader reader, out StopCondition outSC)
		{
			outSC = null;
			if (TXMLOperator.gotoNode(reader, Z_ExitDef))
			{
				outSC = new StopCondition();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_ExitDef)
						return;

					reader.MoveToContent();
					Boolean _Boolean;
					if (reader.IsStartElement(Z_ExitDef))
					{
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == Z_enable)
								outSC.Enable = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
						}
					}
					else if (reader.IsStartElement(Z_PercentGoal))
					{
						while (reader.MoveToNextAttribute())
							if (reader.Name == Z_enable)
								outSC.EnablePercentGoal = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
						// Read moves from the last attribute onto the element's content, whose
						// Value is then parsed. The element must have text content for this to
						// work; the writer emits it with WriteRaw as a single text node.
						reader.Read();
						outSC.PercentGoal = Int32.Parse(reader.Value);
					}
					else if (reader.IsStartElement(Z_StagnantDuration))
					{
						while (reader.MoveToNextAttribute())
							if (reader.Name == Z_enable)
								outSC.EnableStagnantDuration = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
						reader.Read();
						outSC.StagnantDuration = SQLWorkloadXML.EngineTimeToTimeSpan(reader.Value);
					}
					else if (reader.IsStartElement(Z_ProcessDuration))
					{
						while (reader.MoveToNextAttribute())
							if (reader.Name == Z_enable)
								outSC.EnableProcessDuration = TSqlsvrCommon.VagueParseBool(reader.Value, out _Boolean, false);
						reader.Read();
						outSC.ProcessDuration = SQLWorkloadXML.EngineTimeToTimeSpan(reader.Value);
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Collects the text of every Value element from the Values start tag onward. There is no
		/// end check, so any Value element from there to the end of the document is added. cvl
		/// stays null when no Values element is found.
		/// </summary>
		public static void ReadValues(String aXML, out CriteriaValueList cvl)
		{
			cvl = null;
			using (StringReader _oStringReader = new StringReader(aXML))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					if (TXMLOperator.gotoNode(_reader, Z_Values))
					{
						cvl = new CriteriaValueList();
						cvl.Values = new List<string>();
						do
						{
							_reader.MoveToContent();
							if (_reader.IsStartElement(Z_Value))
								cvl.Values.Add(TXMLOperator.readNodeValue(_reader));
						} while (_reader.Read());
					}
				}
			}
		}

		/// <summary>
		/// Collects every Snap element from DBStatistic to the end of the document into a list,
		/// each one parsed by SQLWorkloadXML.Read. aSnaps is null when no DBStatistic element
		/// exists.
		/// </summary>
		public static void ReadDBStatistic(String aXML, out List<SnapshotStat> aSnaps)
		{
			aSnaps = null;
			using (StringReader _oStringReader = new StringReader(aXML))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					if (TXMLOperator.gotoNode(_reader, Z_DBStatistic))
					{
						aSnaps = new List<SnapshotStat>();
						do
						{
							_reader.MoveToContent();
							if (_reader.IsStartElement(Z_Snap))
							{
								SnapshotStat _Snap;
								SQLWorkloadXML.Read(_reader, out _Snap);
								aSnaps.Add(_Snap);
							}
						} while (_reader.Read());
					}
				}
			}
		}

		/// <summary>
		/// Builds a map from the id attribute of each DBSummary to its list of snapshots. The map
		/// is replaced whenever a DBSummarys element is found. cvl must already be an object,
		/// because only its field is assigned.
		/// </summary>
		public static void ReadDBSummarys(XmlReader reader, ref CriteriaValueList cvl)
		{
			if (TXMLOperator.gotoNode(reader, Z_DBSummarys))
			{
				cvl.FSOSSEDBSummarys = new Dictionary<string, List<SnapshotStat>>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_DBSummarys)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_DBSummary))
					{
						// The id is read before ReadSnaps moves the reader. A repeated id
						// overwrites the earlier list. A missing id gives a null key, which the
						// Dictionary indexer rejects with an ArgumentNullException.
						String _SOSSEInstance = reader.GetAttribute(Z_id);

						List<SnapshotStat> _Snaps;
						ReadSnaps(reader, out _Snaps);

						cvl.FSOSSEDBSummarys[_SOSSEInstance] = _Snaps;
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads the Snap elements inside one DBSummary and returns on its closing tag, so
		/// ReadDBSummarys can move on to the next summary.
		/// </summary>
		public static void ReadSnaps(XmlReader reader, out List<SnapshotStat> aSnaps)
		{
			aSnaps = null;
			if (TXMLOperator.gotoNode(reader, Z_DBSummary))
			{
				aSnaps = new List<SnapshotStat>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_DBSummary)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_Snap))
					{
						SnapshotStat _Snap;
						SQLWorkloadXML.Read(reader, out _Snap);
						aSnaps.Add(_Snap);
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Fills both cvl.Values and the FSOSSEInstance map from SOSSEInstance elements. cvl.Values
		/// must already hold a list, because this method only adds to it.
		/// </summary>
		public static void ReadSOSSEInstances(XmlReader reader, ref CriteriaValueList cvl)
		{
			if (TXMLOperator.gotoNode(reader, Z_SOSSEInstances))
			{
				cvl.FSOSSEInstance = new Dictionary<string, List<String>>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_SOSSEInstances)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_SOSSEINSTANCE))
					{
						String _Instance;
						String _InstanceDisplay;
						String _DomainDesc;

						ReadSOSSEInstance(reader, out _InstanceDisplay, out _Instance, out _DomainDesc);
						cvl.Values.Add(_Instance);
						// The map value is a two-item list: index 0 is the display text and index
						// 1 the domain description. A repeated instance key overwrites its map
						// entry but still adds a second copy to Values.
						List<string> _strings = new List<string>();
						_strings.Add(_InstanceDisplay);
						_strings.Add(_DomainDesc);
						cvl.FSOSSEInstance[_Instance] = _strings;
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads one SOSSEInstance. All three outputs start as empty strings, so a missing child
		/// yields an empty string rather than null.
		/// </summary>
		public static void ReadSOSSEInstance(XmlReader reader, out String aInstanceDisplay, out string aInstance, out String aDomainDesc)
		{
			aInstanceDisplay = String.Empty;
			aInstance = String.Empty;
			aDomainDesc = String.Empty;
			if (TXMLOperator.gotoNode(reader, Z_SOSSEINSTANCE))
			{
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_SOSSEINSTANCE)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_SOSSEInstanceDisply))
						aInstanceDisplay = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Instance))
						aInstance = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_SOSSEDomainDesc))
						aDomainDesc = TXMLOperator.readNodeValue(reader);
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Builds a map from each Group's Time attribute to the Value texts inside that group. If a
		/// Time key repeats, only the last group's values are kept.
		/// </summary>
		public static void ReadGroups(XmlReader reader, ref CriteriaValueList cvl)
		{
			if (TXMLOperator.gotoNode(reader, Z_Groups))
			{
				cvl.FSOSSEGroups = new Dictionary<string, List<string>>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_Groups)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_Group))
					{
						String _GroupKey = reader.GetAttribute(Z_Time);
						List<String> _Values;
						ReadValues(reader, out _Values);
						cvl.FSOSSEGroups[_GroupKey] = _Values;
					}
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads the Value texts inside one Group and returns on its closing tag. Values is null if
		/// gotoNode finds no Group.
		/// </summary>
		public static void ReadValues(XmlReader reader, out List<string> Values)
		{
			Values = null;
			if (TXMLOperator.gotoNode(reader, Z_Group))
			{
				Values = new List<String>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_Group)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_Value))
						Values.Add(TXMLOperator.readNodeValue(reader));
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Returns the id attribute of the first Status element, or DEFAULT_NUMBER when there is no
		/// Status element or no id on it. A non-numeric id makes Int32.Parse throw.
		/// </summary>
		public static void ReadStatusId(String aXml, out int outStatusId)
		{
			outStatusId = TSqlsvrCommon.DEFAULT_NUMBER;
			using (StringReader _oStringReader = new StringReader(aXml))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					if (TXMLOperator.gotoNode(_reader, Z_Status))
					{
						while (_reader.MoveToNextAttribute())
						{
							if (_reader.Name == Z_id)
								outStatusId = Int32.Parse(_reader.Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Splits a Commands message into four parallel lists: request id, command type, the
		/// command's full XML, and the id of the Set inside it. Entry i in each list belongs to the
		/// same command.
		/// </summary>
		public static void ReadRunningCommands(
			String aXml
			, out List<String> outRequestId
			, out List<UIACommand> outRunningCommandTypes
			, out List<String> outRunningCommands
			, out List<String> outRunningSetID
			)
		{
			String _CurrentRequestId = String.Empty;
			String _CurrentRunningCommands = String.Empty;
			UIACommand _CurrentRunningCommandType = UIACommand.None;
			String _CurrentRunningSetID = String.Empty;

			outRequestId = new List<string>();
			outRunningCommandTypes = new List<UIACommand>();
			outRunningCommands = new List<string>();
			outRunningSetID = new List<String>();



			using (StringReader _oStringReader = new StringReader(aXml))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					if (TXMLOperator.gotoNode(_reader, Z_Commands))
					{
						_CurrentRequestId = String.Empty;
						_CurrentRunningCommands = String.Empty;
						_CurrentRunningCommandType = UIACommand.None;
						bool _AtNextNode;
						do
						{
							_AtNextNode = false;
							// IsStartElement calls MoveToContent itself, so whitespace between
							// elements is skipped without the explicit call the other loops make.
							if (_reader.IsStartElement(Z_XML))
							{
								_CurrentRequestId = _reader.GetAttribute(Z_RequestId);
							}
							else if (_reader.IsStartElement(Z_Command))
							{
								// The Set id is cleared for each command. A command without a Set
								// element is therefore recorded with an empty Set id, not with the
								// previous command's id.
								_CurrentRunningSetID = String.Empty;
								_CurrentRunningCommandType = UIAString.ToUIACommand(_reader.GetAttribute(Z_Name));
								// ReadOuterXml returns the whole Command element and moves the
								// reader past it, onto the next node, which is not read over. The
								// text is parsed a second time only to pick the id attribute off
								// its Set element.
								_CurrentRunningCommands = _reader.ReadOuterXml();
								_AtNextNode = true;



								using (StringReader _oStringReader2 = new StringReader(_CurrentRunningCommands))
								{
									using (XmlReader _reader2 = XmlReader.Create(_oStringReader2, Business.Common.TSQLSvrCommonXml.ReaderSettings))
									{
										if (TXMLOperator.gotoNode(_reader2, Z_Set))
										{
											while (_reader2.MoveToNextAttribute())
											{
												if (_reader2.Name == Z_id)
													_CurrentRunningSetID = _reader2.Value;
											}
										}
									}
								}

								// One entry is added per Command seen, paired with the latest XML
								// RequestId. If either is missing or empty, that command is skipped,
								// so the four lists always have the same length.
								if (!String.IsNullOrEmpty(_CurrentRequestId) && !String.IsNullOrEmpty(_CurrentRunningCommands))
								{
									outRequestId.Add(_CurrentRequestId);
									outRunningCommandTypes.Add(_CurrentRunningCommandType);
									outRunningCommands.Add(_CurrentRunningCommands);
									outRunningSetID.Add(_CurrentRunningSetID);
								}
							}
						} while (_AtNextNode || _reader.Read());
					}
				}
			}
		}

		/// <summary>
		/// Parses a Sets document into a list. outSets is null when there is no Sets element.
		/// </summary>
		public static void Read(String aXML, out List<Set> outSets)
		{
			using (StringReader _oStringReader = new StringReader(aXML))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					Read(_reader, out outSets);
				}
			}
		}

		/// <summary>
		/// Each Set child is parsed by the single-Set reader, which returns on its closing tag, so
		/// Read here moves on to the next Set. The loop ends on the Sets closing tag.
		/// </summary>
		static void Read(XmlReader reader, out List<Set> outSets)
		{
			if (TXMLOperator.gotoNode(reader, Z_Sets))
			{
				outSets = new List<Set>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_Sets)
						return;

					reader.MoveToContent();

					if (reader.IsStartElement(Z_Set))
					{
						Set _Set;
						Read(reader, out _Set);
						outSets.Add(_Set);
					}
				} while (reader.Read());
			}
			else
			{
				outSets = null;
			}
		}

		static void Read(XmlReader reader, out TableIndexes outTableIndexes)
		{
			outTableIndexes = null;
			if (TXMLOperator.gotoNode(reader, Z_TableIndexes))
			{
				outTableIndexes = new TableIndexes();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_TableIndexes)
						return;

					reader.MoveToContent();
					if (reader.IsStartElement(Z_Index))
					{
						RecommendedIndex _Index;
						SQLWorkloadSQLServerCommon.Read(reader, out _Index);
						// Index items are stored with the Replace and Add options, while Schema
						// and Table give the names of the table the indexes belong to.
						outTableIndexes.Store(_Index, Found.Replace, NotFound.Add);
					}
					else if (reader.IsStartElement(Z_Schema))
						outTableIndexes.Schema = TXMLOperator.readNodeValue(reader);
					else if (reader.IsStartElement(Z_Table))
						outTableIndexes.Table = TXMLOperator.readNodeValue(reader);
				} while (reader.Read());
			}
		}

		/// <summary>
		/// Reads the count attribute of the first Linkup element. count stays 0 when the element or
		/// the attribute is missing or empty. int.TryParse also leaves 0 when the text is not a
		/// number, for example 12a.
		/// </summary>
		public static void ReadUIReady(String aXML, out int count)
		{
			count = 0;
			using (StringReader _oStringReader = new StringReader(aXML))
			{
				using (XmlReader _reader = XmlReader.Create(_oStringReader, Business.Common.TSQLSvrCommonXml.ReaderSettings))
				{
					if (TXMLOperator.gotoNode(_reader, Z_Linkup))
					{
						while (_reader.MoveToNextAttribute())
						{
							if (_reader.Name == Z_count && !String.IsNullOrEmpty(_reader.Value))
							{
								int.TryParse(_reader.Value, out count);

								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Serialises one Set to a standalone XML document string.
		/// </summary>
		public static String Write(Set aSet)
		{
			// Locks the shared WriterSettings object, so only one writer built from it runs at a
			// time; each call still has its own StringBuilder and writer. Every public writer here
			// takes the same lock.
			lock (Business.Common.TSQLSvrCommonXml.WriterSettings)
			{
				StringBuilder _sb = new StringBuilder();
				using (XmlWriter _Writer = XmlWriter.Create(_sb, Business.Common.TSQLSvrCommonXml.WriterSettings))
				{
					_Writer.WriteStartDocument();
					UIAXML.Write(_Writer, aSet);
					_Writer.WriteEndDocument();
				}
				return _sb.ToString();
			}
		}

		/// <summary>
		/// Wraps any number of Sets in one Sets element; an empty list gives an empty Sets element.
		/// Each Set is written by the same private overload used for a single Set, and the Sets
		/// reader reads the result back.
		/// </summary>
		public static String Write(List<Set> aSets)
		{
			lock (Business.Common.TSQLSvrCommonXml.WriterSettings)
			{
				StringBuilder _sb = new StringBuilder();
				using (XmlWriter _Writer = XmlWriter.Create(_sb, Business.Common.TSQLSvrCommonXml.WriterSettings))
				{
					_Writer.WriteStartDocument();
					_Writer.WriteStartElement(Z_Sets);
					foreach (Set _Set in aSets)
						UIAXML.Write(_Writer, _Set);
					_Writer.WriteEndElement();
					_Writer.WriteEndDocument();
				}
				return _sb.ToString();
			}
		}

		/// <summary>
		/// Writes one Set element, emitting each value only when it is set. The id appears when not
		/// empty, status when not SetState.None, Goal when not Goal.Invalid, and nested objects
		/// when not null. The order here is the order in the XML; the reader does not depend on it.
		/// </summary>
		static void Write(XmlWriter _Writer, Set aSet)
		{
			// Remembers passwords already looked up, keyed by profile name, so a source profile
			// equal to the main profile reuses the first lookup. For example, if both profiles
			// have the same name, GetPassword runs once and both Password elements carry the same
			// value.
			Dictionary<String, String> _dicUsedPassword = new Dictionary<string, string>();

			_Writer.WriteStartElement(Z_Set);
			if (!String.IsNullOrEmpty(aSet.ID))
				_Writer.WriteAttributeString(Z_id, aSet.ID);
			if (aSet.State != SetState.None)
				_Writer.WriteAttributeString(Z_status, aSet.State.ToString());

			if (!String.IsNullOrEmpty(aSet.ConnectionProfile))
			{
				TXMLOperator.WriteNode(_Writer, Z_ConnectionProfile, aSet.ConnectionProfile, true);
				// The password for the profile is fetched from TConnectionManager and written in a
				// Password element right after the profile name.
				String _Password = ZenmeMex.SQLSvr.ConnectionPoolWrapper.TConnectionManager.GetPassword(aSet.ConnectionProfile);
				TXMLOperator.WriteNode(_Writer, Z_Password, _Password, true);

				_dicUsedPassword[aSet.ConnectionProfile] = _Password;

				if (!String.IsNullOrEmpty(aSet.Database))
					TXMLOperator.WriteNode(_Writer, Z_Database, aSet.Database, true);

				if (!String.IsNullOrEmpty(aSet.ParsingUser))
					TXMLOperator.WriteNode(_Writer, Z_Schema, aSet.ParsingUser, true);
			}
			if (!String.IsNullOrEmpty(aSet.SourceConnectionProfile))
			{
				_Writer.WriteStartElement(Z_SourceConnectionProfile);
				TXMLOperator.WriteNode(_Writer, Z_ConnectionProfile, aSet.SourceConnectionProfile, true);

				String _Password;
				if (!_dicUsedPassword.TryGetValue(aSet.SourceConnectionProfile, out _Password))
					_Password = ZenmeMex.SQLSvr.ConnectionPoolWrapper.TConnectionManager.GetPassword(aSet.SourceConnectionProfile);
				TXMLOperator.WriteNode(_Writer, Z_Password, _Password, true);

				if (!String.IsNullOrEmpty(aSet.SourceDatabase))
					TXMLOperator.WriteNode(_Writer, Z_Database, aSet.SourceDatabase, true);

				_Writer.WriteEndElement();
			}

			if (!String.IsNullOrEmpty(aSet.SourceParsingUser))
				TXMLOperator.WriteNode(_Writer, Z_SourceSchema, aSet.SourceParsingUser, true);

			if (!String.IsNullOrEmpty(aSet.ScheduleUsername))
				TXMLOperator.WriteNode(_Writer, Z_ScheduleUsername, aSet.ScheduleUsername, true);

			if (!String.IsNullOrEmpty(aSet.SchedulePassword))
				TXMLOperator.WriteNode(_Writer, Z_SchedulePassword, aSet.SchedulePassword, true);

			if (aSet.CollectCriteria != null)
				Write(_Writer, aSet.CollectCriteria);
			if (aSet.SQLs != null)
				Write(_Writer, aSet.SQLs);
			if (aSet.Name != null)
				TXMLOperator.WriteNode(_Writer, Z_Name, aSet.Name, true);
			if (aSet.Datatypes != null)
				Write(_Writer, aSet.Datatypes);
			if (aSet.Goal != Goal.Invalid)
				_Writer.WriteElementString(Z_Goal, UIAString.From(aSet.Goal));
			if (aSet.AdvancedOption != null)
				Write(_Writer, aSet.AdvancedOption);
			if (aSet.Schedule != null)
				Write(_Writer, aSet.Schedule);
			if (aSet.StopCondition != null)
				Write(_Writer, aSet.StopCondition);
			if (aSet.Gens != null)
				Write(_Writer, aSet.Gens);
			if (aSet.ScanCriteria != null)
				SQLWorkloadSQLServerCommon.Write(_Writer, aSet.ScanCriteria);

			if (aSet.UIPersist != null)
				Write(_Writer, aSet.UIPersist);

			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Lists which parts of a Set a request concerns, as one Datatype element per entry naming
		/// the part's element in its node attribute. SQLs and Gens also carry an each attribute
		/// from Y_EACH_SQLS and Y_EACH_GENS. A Datatype value without a case writes nothing.
		/// </summary>
		static void Write(XmlWriter writer, List<Datatype> data)
		{
			writer.WriteStartElement(Z_Datatypes);
			foreach (Datatype d in data)
			{
				switch (d)
				{
					case Datatype.AdvancedOption:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_AdvancedOption);
						writer.WriteEndElement();
						break;
					case Datatype.Schedule:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_ScheduleDef);
						writer.WriteEndElement();
						break;
					case Datatype.StopCondition:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_ExitDef);
						writer.WriteEndElement();
						break;
					case Datatype.Goal:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_Goal);
						writer.WriteEndElement();
						break;
					case Datatype.CollectCriteria:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_CollectCriteria);
						writer.WriteEndElement();
						break;
					case Datatype.SQLs:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_SQLs);
						writer.WriteAttributeString(Z_each, Convert.ToString(UIAXML.Y_EACH_SQLS));
						writer.WriteEndElement();
						break;
					case Datatype.Gens:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_Gens);
						writer.WriteAttributeString(Z_each, Convert.ToString(UIAXML.Y_EACH_GENS));
						writer.WriteEndElement();
						break;
					case Datatype.BestGen:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_BestGen);
						writer.WriteEndElement();
						break;
					case Datatype.UpdateRecentSortingDate:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_RecentSorting);
						writer.WriteEndElement();
						break;
					case Datatype.TimeslotRefSQL:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_TimeslotRefSQL);
						writer.WriteEndElement();
						break;
					case Datatype.UserData:
						writer.WriteStartElement(Z_Datatype);
						writer.WriteAttributeString(Z_node, Z_UserData);
						writer.WriteEndElement();
						break;
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes ScheduleDef. The enable and noNext attributes are always written. When Blank is
		/// set nothing else is written, so the element closes empty and the reader stops at it.
		/// </summary>
		static void Write(XmlWriter _Writer, WindowsSchedule sch)
		{
			_Writer.WriteStartElement(Z_ScheduleDef);
			_Writer.WriteAttributeString(Z_enable, SQLWorkloadString.From(sch.Enable));
			_Writer.WriteAttributeString(Z_noNext, SQLWorkloadString.From(sch.NoNext));

			if (!sch.Blank)
			{
				_Writer.WriteElementString(Z_Duration, SQLWorkloadXML.ToEngineDateTime(sch.Duration));

				_Writer.WriteStartElement(Z_EndDate);
				_Writer.WriteAttributeString(Z_enable, sch.EnableEndDate.ToString());
				// WriteRaw puts the converted date in as-is, without escaping, as the element text
				// after its enable attribute.
				_Writer.WriteRaw(SQLWorkloadXML.ToEngineDateTime(sch.EndDate));
				_Writer.WriteEndElement();

				_Writer.WriteElementString(Z_Every, sch.Every.ToString());
				_Writer.WriteElementString(Z_IdleMinute, sch.IdleMinute.ToString());
				_Writer.WriteElementString(Z_Mode, UIAString.From(sch.Mode));
				_Writer.WriteElementString(Z_MonthDayInsteadOfMonthWeekDay, sch.MonthDayInsteadOfMonthWeekDay.ToString());
				_Writer.WriteElementString(Z_StartDate, SQLWorkloadXML.ToEngineDateTime(sch.StartDate));
				_Writer.WriteElementString(Z_StartTime, SQLWorkloadXML.ToEngineDateTime(sch.StartTime));
				_Writer.WriteElementString(Z_Week, UIAString.From(sch.Week));

				_Writer.WriteElementString(Z_DayOfWeek, sch.DayOfWeek.ToString());

				// Each of the three day lists is written only when HasElement is true for it, so a
				// list that has no element leaves no container element.
				if (TCommon.HasElement(sch.Months))
				{
					_Writer.WriteStartElement(Z_Months);
					foreach (Int32 _iMonth in sch.Months)
						_Writer.WriteElementString(Z_Month, _iMonth.ToString());
					_Writer.WriteEndElement();
				}

				if (TCommon.HasElement(sch.WeekDays))
				{
					_Writer.WriteStartElement(Z_WeekDays);
					foreach (Int32 _WeekDay in sch.WeekDays)
						_Writer.WriteElementString(Z_WeekDay, _WeekDay.ToString());
					_Writer.WriteEndElement();
				}

				if (TCommon.HasElement(sch.MonthDays))
				{
					_Writer.WriteStartElement(Z_MonthDays);
					foreach (Int32 _MonthDay in sch.MonthDays)
						_Writer.WriteElementString(Z_MonthDay, _MonthDay.ToString());
					_Writer.WriteEndElement();
				}
			}
			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes AdvancedOption. A size limit equal to DEFAULT_NUMBER is left out, and the reader
		/// restores that default when the element is absent. RecommendClusteredIndexes is always
		/// written, as True or False.
		/// </summary>
		static void Write(XmlWriter _Writer, AdvancedOption aCriteria)
		{
			_Writer.WriteStartElement(Z_AdvancedOption);
			if (aCriteria.MaxLenCompositeIndex != TSqlsvrCommon.DEFAULT_NUMBER)
				_Writer.WriteElementString(Z_MaxLenCompositeIndex, aCriteria.MaxLenCompositeIndex.ToString());
			if (aCriteria.MaxNumIndex != TSqlsvrCommon.DEFAULT_NUMBER)
				_Writer.WriteElementString(Z_MaxNumIndex, aCriteria.MaxNumIndex.ToString());
			_Writer.WriteElementString(Z_RecommendClusteredIndexes, aCriteria.RecommendClusteredIndexes.ToString());
			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes ExitDef with all three limits every time. Each has an enable attribute and its
		/// value as raw text, which is the layout the StopCondition reader's Read-then-Value step
		/// needs.
		/// </summary>
		static void Write(XmlWriter _Writer, StopCondition aStopCondition)
		{
			_Writer.WriteStartElement(Z_ExitDef);
			_Writer.WriteAttributeString(Z_enable, SQLWorkloadString.From(aStopCondition.Enable));

			_Writer.WriteStartElement(Z_PercentGoal);
			_Writer.WriteAttributeString(Z_enable, aStopCondition.EnablePercentGoal.ToString());
			_Writer.WriteRaw(aStopCondition.PercentGoal.ToString());
			_Writer.WriteEndElement();

			_Writer.WriteStartElement(Z_StagnantDuration);
			_Writer.WriteAttributeString(Z_enable, aStopCondition.EnableStagnantDuration.ToString());
			_Writer.WriteRaw(SQLWorkloadXML.ToEngineDateTime(aStopCondition.StagnantDuration));
			_Writer.WriteEndElement();

			_Writer.WriteStartElement(Z_ProcessDuration);
			_Writer.WriteAttributeString(Z_enable, aStopCondition.EnableProcessDuration.ToString());
			_Writer.WriteRaw(SQLWorkloadXML.ToEngineDateTime(aStopCondition.ProcessDuration));
			_Writer.WriteEndElement();

			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes CollectCriteria with its source as the from attribute, left out for
		/// CollectSource.Invalid, and every criterion inside a Scope element. Most strings are
		/// written only when not null, so an empty string still produces an element.
		/// </summary>
		static void Write(XmlWriter _Writer, CollectCriteria aCriteria)
		{
			_Writer.WriteStartElement(Z_CollectCriteria);
			if (aCriteria.Source != CollectSource.Invalid)
				_Writer.WriteAttributeString(Z_from, UIAString.From(aCriteria.Source));

			_Writer.WriteStartElement(Z_Scope);

			if (aCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME)
				_Writer.WriteElementString(Z_Date, SQLWorkloadXML.ToEngineDateTime(aCriteria.Date));
			if (aCriteria.SQLSchema != null)
				TXMLOperator.WriteNode(_Writer, Z_Schema, aCriteria.SQLSchema, true);
			if (aCriteria.SQLDatabase != null)
				TXMLOperator.WriteNode(_Writer, Z_Database, aCriteria.SQLDatabase, true);

			if (aCriteria.Host != null)
				TXMLOperator.WriteNode(_Writer, Z_Host, aCriteria.Host, true);
			if (aCriteria.InstanceKey != null)
				TXMLOperator.WriteNode(_Writer, Z_Instance, aCriteria.InstanceKey, true);
			if (aCriteria.InstanceValue != null)
				TXMLOperator.WriteNode(_Writer, Z_InstanceValue, aCriteria.InstanceValue, true);
			if (aCriteria.ProgramKey != null)
				TXMLOperator.WriteNode(_Writer, Z_Program, aCriteria.ProgramKey, true);
			if (aCriteria.ProgramValue != null)
				TXMLOperator.WriteNode(_Writer, Z_ProgramValue, aCriteria.ProgramValue, true);
			if (aCriteria.DBUserKey != null)
				TXMLOperator.WriteNode(_Writer, Z_DBUser, aCriteria.DBUserKey, true);
			if (aCriteria.DBUserValue != null)
				TXMLOperator.WriteNode(_Writer, Z_DBUserValue, aCriteria.DBUserValue, true);
			if (aCriteria.PADBKey != null)
				TXMLOperator.WriteNode(_Writer, Z_PADBKey, aCriteria.PADBKey, true);
			if (aCriteria.PADBValue != null)
				TXMLOperator.WriteNode(_Writer, Z_PADBValue, aCriteria.PADBValue, true);
			if (aCriteria.PAHostNameKey != null)
				TXMLOperator.WriteNode(_Writer, Z_PAHostNameKey, aCriteria.PAHostNameKey, true);
			if (aCriteria.PAHostNameValue != null)
				TXMLOperator.WriteNode(_Writer, Z_PAHostNameValue, aCriteria.PAHostNameValue, true);
			if (aCriteria.PAClientInfoKey != null)
				TXMLOperator.WriteNode(_Writer, Z_PAClientInfoKey, aCriteria.PAClientInfoKey, true);
			if (aCriteria.PAClientInfoValue != null)
				TXMLOperator.WriteNode(_Writer, Z_PAClientInfoValue, aCriteria.PAClientInfoValue, true);

			if (aCriteria.Action != null)
				TXMLOperator.WriteNode(_Writer, Z_Action, aCriteria.Action, true);
			if (aCriteria.Module != null)
				TXMLOperator.WriteNode(_Writer, Z_Module, aCriteria.Module, true);

			if (aCriteria.SoSSEInstanceValue != null)
				TXMLOperator.WriteNode(_Writer, Z_SOSSEINSTANCE, aCriteria.SoSSEInstanceValue, true);

			if (aCriteria.SoSSEInstanceValue != null)
				TXMLOperator.WriteNode(_Writer, Z_SOSSEMonitoredObjName, aCriteria.SOSSEMonitoredObjName, true);

			if (aCriteria.SOSSEDomainDesc != null)
				TXMLOperator.WriteNode(_Writer, Z_SOSSEDomainDesc, aCriteria.SOSSEDomainDesc, true);

			// The collected date is skipped when it equals DEFAULT_DATETIME, but SnapshotTime is
			// always written. The reader ignores either value when it converts back to
			// DEFAULT_DATETIME.
			if (aCriteria.SoSSECollectedDateValue != TSqlsvrCommon.DEFAULT_DATETIME)
				TXMLOperator.WriteNode(_Writer, Z_CollectedDate, SQLWorkloadXML.ToEngineDateTime(aCriteria.SoSSECollectedDateValue), true);

			TXMLOperator.WriteNode(_Writer, Z_SnapshotTime, SQLWorkloadXML.ToEngineDateTime(aCriteria.SoSSESnapshotTimeValue), true);

			if (aCriteria.SoSSEDBValue != null)
				TXMLOperator.WriteNode(_Writer, Z_SOSSEDatabase, aCriteria.SoSSEDBValue, true);

			if (aCriteria.ScannedSQLs != null)
				SQLWorkloadSQLServerCommon.Write(_Writer, aCriteria.ScannedSQLs);

			if (aCriteria.ScanOptions != null)
				SQLWorkloadSQLServerCommon.Write(_Writer, aCriteria.ScanOptions);

			// SnapIDs is passed to WriteSnap even when null; how that case is handled is decided
			// inside SQLWorkloadXML.
			SQLWorkloadXML.WriteSnap(_Writer, aCriteria.SnapIDs, Z_SnapIds);

			if (aCriteria.ProfilerSummary != null)
				Write(_Writer, aCriteria.ProfilerSummary, Z_AWRSQLSummary);

			if (aCriteria.SQLAreaStats != null)
			{
				// Snapshot IDs are HTML-encoded on the SnapshotStat objects themselves before
				// writing, so after this call the caller's SQLAreaStats hold encoded IDs. The
				// CollectCriteria reader decodes them again after parsing.
				foreach (SnapshotStat _Snap in aCriteria.SQLAreaStats)
					_Snap.ID = TXMLOperator.HtmlEncode(_Snap.ID);

				Write(_Writer, aCriteria.SQLAreaStats, Z_SQLAreaStats);
			}

			// The first end closes Scope; the second closes CollectCriteria.
			_Writer.WriteEndElement();

			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a small Set document used to ignore or restore SQLs. It holds the set id, a
		/// UserIgnored flag that is True only for UserIgnore.IgnoreByUser, and the ids of the Set's
		/// SQLs.
		/// </summary>
		public static String Write(IgnoreSQLs aIgnoreSQLs)
		{
			lock (Business.Common.TSQLSvrCommonXml.WriterSettings)
			{
				StringBuilder _sb = new StringBuilder();
				using (XmlWriter _Writer = XmlWriter.Create(_sb, Business.Common.TSQLSvrCommonXml.WriterSettings))
				{
					_Writer.WriteStartDocument();
					_Writer.WriteStartElement(Z_Set);
					if (!String.IsNullOrEmpty(aIgnoreSQLs.Set.ID))
						_Writer.WriteAttributeString(Z_id, aIgnoreSQLs.Set.ID);

					_Writer.WriteElementString(Z_UserIgnored, (aIgnoreSQLs.Ignore == UserIgnore.IgnoreByUser).ToString());
					Write(_Writer, aIgnoreSQLs.Set.SQLs);
					_Writer.WriteEndElement();
					_Writer.WriteEndDocument();
				}
				return _sb.ToString();
			}
		}

		/// <summary>
		/// Writes only the id of each SQL, as an attribute of an empty SQL element. Text, plans and
		/// statistics are not included.
		/// </summary>
		static void Write(XmlWriter _Writer, IEnumerable<WorkloadSQL> aSQLs)
		{
			_Writer.WriteStartElement(Z_SQLs);
			foreach (WorkloadSQL _SQL in aSQLs)
			{
				_Writer.WriteStartElement(Z_SQL);
				_Writer.WriteAttributeString(Z_id, _SQL.ID);
				_Writer.WriteEndElement();
			}
			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes each Gen through the single-Gen writer inside one Gens element.
		/// </summary>
		static void Write(XmlWriter _Writer, IEnumerable<Gen> aGens)
		{
			_Writer.WriteStartElement(Z_Gens);
			foreach (Gen _Gen in aGens)
			{
				Write(_Writer, _Gen);
			}
			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a recommended index as its id attribute plus Name, Schema and the FileGroup
		/// value; FileGroup goes under the Tablespace element name.
		/// </summary>
		static void Write(XmlWriter writer, RecommendedIndex index)
		{
			writer.WriteStartElement(Z_Index);
			writer.WriteAttributeString(Z_id, index.ID);
			TXMLOperator.WriteNode(writer, Z_Name, index.Name, true);
			TXMLOperator.WriteNode(writer, Z_Schema, index.Schema, true);
			TXMLOperator.WriteNode(writer, Z_Tablespace, index.FileGroup, true);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes UserData with an Indexes wrapper around each index returned by EnumerableIndexes.
		/// </summary>
		static void Write(XmlWriter writer, ScriptUserData scriptUserData)
		{
			writer.WriteStartElement(Z_UserData);
			writer.WriteStartElement(Z_Indexes);

			foreach (RecommendedIndex _ri in scriptUserData.EnumerableIndexes())
				Write(writer, _ri);

			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes UserData holding one ProgressGraphSetting whose three values are attributes. When
		/// ProgressGraphSetting is null, the UserData element is written empty.
		/// </summary>
		static void Write(XmlWriter _Writer, UIPersist UIPersist)
		{
			if (UIPersist != null)
			{
				_Writer.WriteStartElement(Z_UserData);
				if (UIPersist.ProgressGraphSetting != null)
				{
					_Writer.WriteStartElement(Z_ProgressGraphSetting);
					_Writer.WriteAttributeString(Z_ShowAll, UIPersist.ProgressGraphSetting.ShowAll.ToString());
					_Writer.WriteAttributeString(Z_RangeMinute, UIPersist.ProgressGraphSetting.RangeMinute.ToString());
					_Writer.WriteAttributeString(Z_ZoomPercent, UIPersist.ProgressGraphSetting.ZoomPercent.ToString());
					_Writer.WriteEndElement();
				}
				_Writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes a Gen as its id plus, when present, its SQL ids and script user data. Other Gen
		/// fields are not written here.
		/// </summary>
		static void Write(XmlWriter _Writer, Gen aGen)
		{
			_Writer.WriteStartElement(Z_Gen);
			_Writer.WriteAttributeString(Z_id, aGen.ID);

			if (TCommon.HasElement(aGen.SQLs))
				Write(_Writer, aGen.SQLs);

			if (aGen.ScriptUserData != null)
				Write(_Writer, aGen.ScriptUserData);

			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes SQLAreaStats under the given tag. Snapshots go inside SnapIds, one Id element
		/// each; then come Database, User and Value as CDATA of HTML-encoded text, with null
		/// strings written as empty. Nothing is written for a null argument.
		/// </summary>
		static void Write(XmlWriter _Writer, SQLAreaStats aSnapIDs, String tag)
		{
			if (aSnapIDs != null)
			{
				_Writer.WriteStartElement(tag);
				if (TCommon.HasElement(aSnapIDs))
				{
					_Writer.WriteStartElement(Z_SnapIds);
					foreach (SnapshotStat _Snap in aSnapIDs)
					{
						_Writer.WriteStartElement(Z_Id);
						SQLWorkloadXML.Write(_Writer, _Snap);
						_Writer.WriteEndElement();
					}
					_Writer.WriteEndElement();
				}

				_Writer.WriteStartElement(Z_Database);
				_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.Database ?? ""));
				_Writer.WriteEndElement();
				_Writer.WriteStartElement(Z_User);
				_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.User ?? ""));
				_Writer.WriteEndElement();
				_Writer.WriteStartElement(Z_Value);
				_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.SGAValue.ToString()));
				_Writer.WriteEndElement();
				_Writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes a SQLProfilerSummary in the same layout. TraceType is converted by
		/// TraceTypeToString and written without HTML encoding. The argument must not be null,
		/// because its fields are read directly.
		/// </summary>
		static void Write(XmlWriter _Writer, SQLProfilerSummary aSnapIDs, String tag)
		{
			_Writer.WriteStartElement(tag);
			if (TCommon.HasElement(aSnapIDs))
			{
				_Writer.WriteStartElement(Z_SnapIds);
				foreach (SnapshotStat _Snap in aSnapIDs)
				{
					_Writer.WriteStartElement(Z_Id);
					SQLWorkloadXML.Write(_Writer, _Snap);
					_Writer.WriteEndElement();
				}
				_Writer.WriteEndElement();
			}

			_Writer.WriteStartElement(Z_TraceType);
			_Writer.WriteCData(SQLWorkloadSQLServerCommon.TraceTypeToString(aSnapIDs.TraceType));
			_Writer.WriteEndElement();

			_Writer.WriteStartElement(Z_TraceObjName);
			_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.TraceObjName ?? ""));
			_Writer.WriteEndElement();
			_Writer.WriteStartElement(Z_Database);
			_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.Database ?? ""));
			_Writer.WriteEndElement();
			_Writer.WriteStartElement(Z_TraceObjOwner);
			_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.TraceObjOwner ?? ""));
			_Writer.WriteEndElement();
			_Writer.WriteStartElement(Z_User);
			_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.User ?? ""));
			_Writer.WriteEndElement();
			_Writer.WriteStartElement(Z_ApplicationName);
			_Writer.WriteCData(TXMLOperator.HtmlEncode(aSnapIDs.ApplicationName ?? ""));
			_Writer.WriteEndElement();
			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Culture used by ReadNodeValueToDateTime. It is created on the first call and reused
		/// afterwards.
		/// </summary>
		static CultureInfo ParseDateTimeFormat;

		/// <summary>
		/// Reads an element's text as a date with the day before the month. Empty text and text
		/// that TryParse cannot read both return default(DateTime), that is DateTime.MinValue, so
		/// callers cannot tell the two apart.
		/// </summary>
		public static DateTime ReadNodeValueToDateTime(XmlReader aReader)
		{
			if (ParseDateTimeFormat == null)
			{
				// Starts from the en-US culture, then changes its full and short date patterns so
				// the day comes before the month.
				ParseDateTimeFormat = new CultureInfo(1033); // US_CULTURE
				ParseDateTimeFormat.DateTimeFormat.FullDateTimePattern = "d/MM/yyyy h:mm:ss";
				ParseDateTimeFormat.DateTimeFormat.ShortDatePattern = "d/MM/yyyy";
			}
			String _XMLDateTime = "";
			DateTime _DateTime = default(DateTime);
			_XMLDateTime = TXMLOperator.readNodeValue(aReader);
			if (_XMLDateTime == "")
			{
				return _DateTime;
			}

			// TryParse returns false instead of throwing on bad text. Its result is ignored, so
			// _DateTime keeps the default value that TryParse sets on failure.
			DateTime.TryParse(_XMLDateTime, ParseDateTimeFormat.DateTimeFormat, DateTimeStyles.None, out _DateTime);
			return _DateTime;
		}
	}
}
