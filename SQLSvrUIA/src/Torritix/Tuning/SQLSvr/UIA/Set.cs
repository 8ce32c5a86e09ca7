/*
 * Holds the data for one set: its settings, its generations and its timing, plus helpers that
 * compare, merge and pick among them. Set's date properties fall back to
 * TSqlsvrCommon.DEFAULT_DATETIME when Info or SearchTime is null, so callers never need to
 * null-check those parts. Gens routes every insert and update through Store with a found/not-found
 * policy, and selects elements by search duration or by purge flag.
 * CollectCriteria.IsEqualForWorkload compares two whole Sets field by field, using per-type
 * overloads for nested summaries. UIAConcurrent passes thirteen conflict rules to a
 * caller-supplied callback, one call per action.
 */
using System;
using System.Collections.Generic;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// Identity is the inherited ID alone: Equals and GetHashCode ignore every other field, so two
    /// separately loaded instances with the same ID count as the same key in hashed collections.
    /// </summary>
    public class Set: BaseSet
    {
        public string ScheduleUsername;
        public string SchedulePassword;
        SetState FState;
        /// <summary>
        /// Pass-through property with no checks; Error reads it to build a message when
        /// ErrorMessage is empty.
        /// </summary>
        public SetState State
        {
            get { return FState; }
            set { FState = value; }
        }
        public RunMode RunMode;
        /// <summary>
        /// May be null; CreateTime, RecentSorting and ModifiedTime then return DEFAULT_DATETIME
        /// instead of throwing.
        /// </summary>
        public SetInfo Info;
        public DateTime CreateTime
        {
            get
            {
                if (Info == null)
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                else
                    return Info.CreateTime;
            }
        }
        public DateTime RecentSorting
        {
            get
            {
                if (Info == null)
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                else
                    return Info.RecentSorting;
            }
        }
        /// <summary>
        /// RecentSorting takes precedence over the stored ModifiedTime, so this can differ from
        /// Info.ModifiedTime. For example, with RecentSorting = T and ModifiedTime = M, it returns
        /// T; it returns M only when RecentSorting still equals DEFAULT_DATETIME.
        /// </summary>
        public DateTime ModifiedTime
        {
            get
            {
                if (Info == null)
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                else if (Info.RecentSorting != TSqlsvrCommon.DEFAULT_DATETIME)
                    return Info.RecentSorting;
                else
                    return Info.ModifiedTime;
            }
        }
        public DateTime LastExecutionTime
        {
            get {
                // Reads only LastStart, so a session that is running now (CurrentStart set) does
                // not change this value.
                if (SearchTime == null)
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                else
                    return SearchTime.LastStart; }
        }
        public CollectCriteria CollectCriteria;
        public Goal Goal;
        public AdvancedOption AdvancedOption;
        public WindowsSchedule Schedule;
        public StopCondition StopCondition;
        public Gen Best;
        public Gens Gens;
        public Torritix.Tuning.SQLSvr.SQLWorkload.WorkloadSQLs SQLs;
        public List<Datatype> Datatypes;
        public UIPersist UIPersist;
        public SearchDuration SearchDuration;
        public SearchTime SearchTime;
        public TimeslotedRefIDs TimeslotedSQLIDs;
        
        /// <summary>
        /// The new Set carries only the ID; every other field keeps its default, UpdatedPlanSQLID
        /// included at DEFAULT_NUMBER. Because Equals compares IDs, the copy still equals the
        /// original.
        /// </summary>
        public Set IDCopy()
        {
            Set set = new Set();
            set.ID = ID;
            return set;
        }
        /// <summary>
        /// Alias for the inherited Name; ToString also returns Name, so a null Name yields null
        /// from both.
        /// </summary>
        public string ItemName
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }
        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // Two Sets are the same if their IDs are the same.
            bool isEqual = false;

            // The as cast yields null for a null argument or for any non-Set object, and both
            // cases fall through to false.
            Set traceToCompare = obj as Set;
            if (traceToCompare != null && (ID == traceToCompare.ID))
                isEqual = true;

            return isEqual;
        }

        /// <summary>
        /// Derives from ID, so it agrees with Equals for two distinct instances that share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            // Boxing ID into object makes the null check valid whether ID is a reference or a
            // value type; a null ID hashes to 0.
            object id = ID;
            return id == null ? 0 : id.GetHashCode();
        }

        /// <summary>
        /// Tests the trimmed result of Error. If ErrorMessage is whitespace only, Error returns an
        /// empty string and this is false, even when State is an error state, because the state
        /// message is used only when ErrorMessage is null or empty.
        /// </summary>
        public bool HasError()
        {
            return !string.IsNullOrEmpty(Error);
        }

        public string Error
        {
            get {
                // Precedence: a non-empty ErrorMessage wins outright;
                // UIAString.ToStateMessage(State) is used only when there is no message and
                // UIAState.IsError(State) holds; otherwise the result is empty.
                string message = "";
                if (!string.IsNullOrEmpty(ErrorMessage))
                {
                    message += ErrorMessage;
                }
                if (string.IsNullOrEmpty(message)
                    && UIAState.IsError(State))
                {
                    message = UIAString.ToStateMessage(State);
                }
                return message.Trim();
            }
        }

        /// <summary>
        /// Starts at TSqlsvrCommon.DEFAULT_NUMBER rather than 0, and IDCopy's new instance starts
        /// there too.
        /// </summary>
        public int UpdatedPlanSQLID = TSqlsvrCommon.DEFAULT_NUMBER;

    }
    /// <summary>
    /// Plain data read by Set. A RecentSorting value other than DEFAULT_DATETIME overrides
    /// ModifiedTime in Set.ModifiedTime.
    /// </summary>
    public class SetInfo
    {
        public int NumGen;
        public DateTime CreateTime;
        public DateTime ModifiedTime;
        public DateTime RecentSorting;
    }
    /// <summary>
    /// Only LastStart is read in this code, by Set.LastExecutionTime; the other fields are plain
    /// storage.
    /// </summary>
    public class SearchTime
    {
        public DateTime LastStart; // (e.g.) LastStart of performance tuning session
        // end of process time
        public DateTime LastStop; // LastStop=0 and LastStart=x, means that the last performance tuning session was stop because of interruption (e.g. lost connection)
        public DateTime CurrentStart; // current start time
        public DateTime CurrentStop; // current stop time. It will equal to DEFAULT_DATETIME if the performance tuning session hasn't been stop yet.
        public DateTime NextStart; // (e.g. if you don't wish it to tune right now, but you'd like to plan to tune later (e.g. after a week) )
    }
    /// <summary>
    /// Keeps at most one customized copy per index ID, independent of the RecommendedIndex objects
    /// passed in.
    /// </summary>
    public class ScriptUserData
    {
        /// <summary>
        /// Keyed by RecommendedIndex.ID, so adding a second index with the same ID replaces the
        /// first.
        /// </summary>
        Dictionary<string, RecommendedIndex> CustomizedIndexes = new Dictionary<string, RecommendedIndex>();
        /// <summary>
        /// Yields lazily over the dictionary, so calling AddIndexCustomValue while enumerating
        /// makes the enumerator throw InvalidOperationException. Dictionary does not promise any
        /// particular order.
        /// </summary>
        public IEnumerable<RecommendedIndex> EnumerableIndexes()
        {
            foreach (RecommendedIndex index in CustomizedIndexes.Values)
            {
                yield return index;
            }
        }
        /// <summary>
        /// Builds a new RecommendedIndex holding only ID, Name, Schema and FileGroup, so the stored
        /// entry is a separate instance from aIndex and any other members keep their defaults. A
        /// null ID throws ArgumentNullException from the dictionary indexer.
        /// </summary>
        public void AddIndexCustomValue(RecommendedIndex aIndex)
        {
            RecommendedIndex customizedIndex = new RecommendedIndex();
            customizedIndex.ID = aIndex.ID;
            customizedIndex.Name = aIndex.Name;
            customizedIndex.Schema = aIndex.Schema;
            customizedIndex.FileGroup = aIndex.FileGroup;
            CustomizedIndexes[customizedIndex.ID] = customizedIndex;
        }
        /// <summary>
        /// TryGetValue sets the out value to null when the key is missing, so unknown IDs return
        /// null. A null ID throws ArgumentNullException.
        /// </summary>
        public RecommendedIndex GetIndexCustomValue(string ID)
        {
            RecommendedIndex customizedIndex;
            CustomizedIndexes.TryGetValue(ID, out customizedIndex);
            return customizedIndex;
        }
    }
    /// <summary>
    /// Counters, Stat, ProjectionStats, DetailsPurged and SearchDuration are inherited from
    /// BaseGeneration and are used by Update and by Gens.
    /// </summary>
    public class Gen: BaseGeneration, IUpdate<Gen> {
        public WorkloadSQLs SQLs;
        public RecommendedIndexes Indexes;
        public TableIndexes TableIndexes;
        public ScriptUserData ScriptUserData;
        /// <summary>
        /// Same pattern as Set.IDCopy: only the ID is carried over.
        /// </summary>
        public Gen IDCopy()
        {
            Gen gen = new Gen();
            gen.ID = ID;
            return gen;
        }

        /// <summary>
        /// Merge, not replace: each member of aGen overwrites this one only when it is non-null,
        /// and the object is shared by reference with aGen. DetailsPurged is copied only when true,
        /// so Update can set it but never clear it. A null aGen does nothing.
        /// </summary>
        public void Update(Gen aGen)
        {
            if(aGen != null) {
                if (aGen.Counters != null)
                    Counters = aGen.Counters;
                if(aGen.Stat != null)
                    Stat = aGen.Stat;
                if(aGen.Indexes != null)
                    Indexes = aGen.Indexes;
                if (aGen.TableIndexes != null)
                    TableIndexes = aGen.TableIndexes;
                if(aGen.SQLs != null)
                    SQLs = aGen.SQLs;
                if(aGen.ScriptUserData != null)
                    ScriptUserData = aGen.ScriptUserData;
                if(aGen.ProjectionStats != null)
                    ProjectionStats = aGen.ProjectionStats;
                if (aGen.DetailsPurged)
                    DetailsPurged = aGen.DetailsPurged;
            }
        }
    }
    /// <summary>
    /// Adds Schema and Table to the RecommendedIndexes collection it extends.
    /// </summary>
    public class TableIndexes: RecommendedIndexes
    {
        public string Schema;
        //TableID in BaseGeneration.
        public string Table;
    }
    public class Gens: IListDictionary<Gen>
    {
        /// <summary>
        /// Differs from Update only in passing Found.Ignore instead of Found.Update to Store; both
        /// pass NotFound.Insert for elements whose key is not yet present.
        /// </summary>
        public void AddRange(IEnumerable<Gen> eles)
        {
            foreach (Gen ele in eles)
            {
                Store(ele, Found.Ignore, NotFound.Insert);
            }
        }
        public void Update(IEnumerable<Gen> eles)
        {
            foreach (Gen ele in eles)
            {
                Store(ele, Found.Update, NotFound.Insert);
            }
        }
        /// <summary>
        /// Returns the element with the largest SearchDuration.Ticks. Because the test is &gt;=, a
        /// tie goes to the element enumerated later: for ticks 5, 9, 9 the third element wins.
        /// Starting from 0 means an element with negative ticks is never picked, and an empty
        /// collection returns null.
        /// </summary>
        public Gen GetLatest()
        {
            Gen match = null;
            long matchTicks = 0;
            foreach (Gen ele in this)
            {
                if (ele.SearchDuration.Ticks >= matchTicks)
                {
                    match = ele;
                    matchTicks = ele.SearchDuration.Ticks;
                }
            }
            return match;
        }

        /// <summary>
        /// Returns the first element in enumeration order that has DetailsPurged set, or null when
        /// none does.
        /// </summary>
        public Gen GetPurged()
        {
            foreach (Gen ele in this)
            {
                if (ele.DetailsPurged)
                    return ele;
            }
            return null;
        }
    }

    public class CollectCriteria : BaseCollectCriteria
    {
        public CollectSource Source;
        /// <summary>
        /// Each overload treats two nulls as equal and exactly one null as unequal; otherwise it
        /// compares only the fields listed.
        /// </summary>
        static bool IsEqualForWorkload(SQLProfilerSummary aValue, SQLProfilerSummary bValue)
        {
            if (aValue == null
                && bValue == null)
                return true;
            else if (aValue != null && bValue != null)
                return aValue.TraceType == bValue.TraceType
                    && aValue.Database == bValue.Database
                    && aValue.TraceObjName == bValue.TraceObjName
                    && aValue.TraceObjOwner == bValue.TraceObjOwner
                    && aValue.User == bValue.User
                    && aValue.ApplicationName == bValue.ApplicationName;
            else
                return false;
        }
        static bool IsEqualForWorkload(SQLAreaStats aValue, SQLAreaStats bValue)
        {
            if (aValue == null
                && bValue == null)
                return true;
            else if (aValue != null && bValue != null)
                return aValue.SGAValue == bValue.SGAValue
                && aValue.User == bValue.User
                && aValue.Database == bValue.Database;
            else
                return false;
        }
        /// <summary>
        /// Contents are not compared: any two non-null ScannedSQLs count as equal.
        /// </summary>
        static bool IsEqualForWorkload(ScannedSQLs aValue, ScannedSQLs bValue)
        {
            if (aValue == null
                && bValue == null)
                return true;
            else if(aValue != null && bValue != null)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Both Sets and their CollectCriteria must be non-null, or this throws
        /// NullReferenceException. Besides the criteria fields, it also compares the Sets' own
        /// SourceConnectionProfile and SourceParsingUser, so equal criteria on different
        /// connections give false.
        /// </summary>
        public static bool IsEqualForWorkload(Set seta, Set setb)
        {
            CollectCriteria a = seta.CollectCriteria;
            CollectCriteria b = setb.CollectCriteria;
            if (seta.SourceConnectionProfile == setb.SourceConnectionProfile
                && seta.SourceParsingUser == setb.SourceParsingUser
                && a.Source == b.Source
                && a.Date == b.Date
                && a.SQLSchema == b.SQLSchema
                && a.Action == b.Action
                && a.Module == b.Module
                && a.Host == b.Host
                && a.InstanceKey == b.InstanceKey
                && a.InstanceValue == b.InstanceValue
                && a.ProgramKey == b.ProgramKey
                && a.ProgramValue == b.ProgramValue
                && a.DBUserKey == b.DBUserKey
                && a.DBUserValue == b.DBUserValue
                && a.PADBKey == b.PADBKey
                && a.PADBValue == b.PADBValue
                && a.PAClientInfoKey == b.PAClientInfoKey
                && a.PAClientInfoValue == b.PAClientInfoValue
                && a.SQLDatabase == b.SQLDatabase
                && IsEqualForWorkload(a.ProfilerSummary, b.ProfilerSummary)
                && IsEqualForWorkload(a.ScannedSQLs, b.ScannedSQLs)
                && IsEqualForWorkload(a.SQLAreaStats, b.SQLAreaStats)
                )
                return true;
            return false;
        }
    }
    public class AdvancedOption
    {
        public int MaxLenCompositeIndex;
        public int MaxNumIndex;
        public bool RecommendClusteredIndexes;
    }
    /// <summary>
    /// The overall Enable flag and the per-threshold flags are stored independently; nothing here
    /// keeps them consistent.
    /// </summary>
    public class StopCondition
    {
        public bool Enable;

        public bool EnablePercentGoal;
        public bool EnableProcessDuration;
        public bool EnableStagnantDuration;

        public int PercentGoal;
        public TimeSpan ProcessDuration;
        public TimeSpan StagnantDuration;
    }
    public static class UIAConcurrent
    {
        /// <summary>
        /// Arguments: the action being checked, a status to check, the actions it conflicts with,
        /// and the statuses it conflicts with.
        /// </summary>
        public delegate void AddConcurrentRule(object aActionToCheck, object aStatusToCheck,
            List<object> aActionAtConcurrentTable, List<object> aStatusAtConcurrentTable);
        /// <summary>
        /// Calls the callback once per block, thirteen times in all. Each call passes a null status
        /// and an empty status list, so every rule here is based on actions only. Every call gets
        /// fresh lists, so the callback may keep them. Processing values are boxed into object.
        /// </summary>
        public static void AddRule(AddConcurrentRule addConcurrentRule)
        {
            {
                // The braces give each rule its own scope, so the same variable names can be
                // reused in every block.
                Processing actionToCheck = Processing.ModifyCollectCriteria;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.Advise);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.ModifyAdviseCriteria;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Advise);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                // Checking progress conflicts with the two load actions, Collect, Advise and
                // SQLProfilerRead, five actions in all.
                Processing actionToCheck = Processing.CheckProgress;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.LoadSet);
                actionConfictTable.Add(Processing.LoadGenSummary);
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.Advise);
                actionConfictTable.Add(Processing.SQLProfilerRead);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.CheckCollect;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.SQLProfilerRead);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.CheckAdvise;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Advise);
                actionConfictTable.Add(Processing.SQLProfilerRead);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.CheckPause;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Pause);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.ManualScan;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.Advise);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.CheckManualScan;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.ManualScan);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                // Closing a set is blocked only by the two load actions, not by Collect or Advise.
                Processing actionToCheck = Processing.CheckAllowCloseSet;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.LoadSet);
                actionConfictTable.Add(Processing.LoadGenSummary);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.CheckIfAskForDetachNeeded;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.Advise);
                actionConfictTable.Add(Processing.Pause);
                actionConfictTable.Add(Processing.ManualScan);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                // The widest rule: six conflicting actions. CheckAllowRecoverCrash below has the
                // same list without LoadGenSummary.
                Processing actionToCheck = Processing.DeleteSet;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.Advise);
                actionConfictTable.Add(Processing.LoadSet);
                actionConfictTable.Add(Processing.LoadGenSummary);
                actionConfictTable.Add(Processing.Pause);
                actionConfictTable.Add(Processing.ManualScan);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                Processing actionToCheck = Processing.CheckAllowRecoverCrash;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.Collect);
                actionConfictTable.Add(Processing.Advise);
                actionConfictTable.Add(Processing.LoadSet);
                actionConfictTable.Add(Processing.Pause);
                actionConfictTable.Add(Processing.ManualScan);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
            {
                // Conflicts only with LoadSet, not with LoadGenSummary.
                Processing actionToCheck = Processing.CheckLoadingGens;
                List<object> actionConfictTable = new List<object>();
                actionConfictTable.Add(Processing.LoadSet);
                List<object> statusConfictTable = new List<object>();
                addConcurrentRule(actionToCheck, null, actionConfictTable, statusConfictTable);
            }
        }
    }
}
