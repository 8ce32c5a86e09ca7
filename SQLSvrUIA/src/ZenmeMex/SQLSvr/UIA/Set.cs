/*
 * Holds one set's settings, collect criteria, generations and timing, and derives display values
 * from them. The date properties read Info or SearchTime and fall back to
 * TSqlsvrCommon.DEFAULT_DATETIME when that object is null, so callers need no null check of their
 * own. Equality goes by ID alone, and Error merges an explicit message with a message for an error
 * state.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class Set : BaseSet
    {
        public int UpdatedPlanSQLID = TSqlsvrCommon.DEFAULT_NUMBER;
        public string ScheduleUsername;
        public string SchedulePassword;
        // state
        private SetState FState;
        public SetState State { get { return FState; } set { FState = value; } }
        // settings
        public RunMode RunMode;
        // stats
        public SetInfo Info;
        public CollectCriteria CollectCriteria;
        public Goal Goal;
        public AdvancedOption AdvancedOption;
        public WindowsSchedule Schedule;
        public StopCondition StopCondition;
        // generations
        public Gen Best;
        public Gens Gens;
        // sqls
        public WorkloadSQLs SQLs;
        // datatypes
        public List<Datatype> Datatypes;
        // user designated data, used by SQL Script Generation, or User can customize it.
        public UIPersist UIPersist;
        // start of user specified search range
        public SearchDuration SearchDuration;
        public SearchTime SearchTime;
        public TimeslotedRefIDs TimeslotedSQLIDs;

        /// <summary>
        /// Info may be null, so this getter and the two below return the default date instead of
        /// dereferencing it.
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                if (Info == null)
                {
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                }
                return Info.CreateTime;
            }
        }

        public DateTime RecentSorting
        {
            get
            {
                if (Info == null)
                {
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                }
                return Info.RecentSorting;
            }
        }

        /// <summary>
        /// RecentSorting wins once it differs from the default: with RecentSorting still default
        /// and ModifiedTime set, the modified time comes back; after a sort, the sort time does,
        /// even if it is older than ModifiedTime.
        /// </summary>
        public DateTime ModifiedTime
        {
            get
            {
                if (Info == null)
                {
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                }
                else if (Info.RecentSorting != TSqlsvrCommon.DEFAULT_DATETIME)
                {
                    return Info.RecentSorting;
                }
                else
                {
                    return Info.ModifiedTime;
                }
            }
        }

        /// <summary>
        /// Taken from SearchTime.LastStart, the start of the last search rather than its stop time.
        /// </summary>
        public DateTime LastExecutionTime
        {
            get
            {
                if (SearchTime == null)
                {
                    return TSqlsvrCommon.DEFAULT_DATETIME;
                }
                return SearchTime.LastStart;
            }
        }

        /// <summary>
        /// Only ID is set on the copy; because Equals compares IDs, the copy still equals the set
        /// it came from.
        /// </summary>
        public Set IDCopy()
        {
            Set item = new Set();
            item.ID = this.ID;
            return item;
        }

        public string ItemName
        {
            get
            {
                return Name;
            }

            set
            {
                this.Name = value;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Null or any non-Set object gives false; two sets with the same ID are equal whatever
        /// their names or state.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is Set)
            {
                var r = (Set)obj;
                if (this.ID == r.ID)
                {
                    result = true;
                }
            }
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// True when either an error message is present or the state itself is an error state.
        /// </summary>
        /// <summary>A schedule is set when the set holds an enabled one of some mode.</summary>
        public bool HasScheduleSetting()
        {
            return Schedule != null && Schedule.Enable && Schedule.Mode != WindowsScheduleMode.None;
        }

        /// <summary>
        /// True when the trimmed text from Error is non-empty, so it covers both an explicit
        /// ErrorMessage and an error state.
        /// </summary>
        public bool HasError()
        {
            return !string.IsNullOrEmpty(Error);
        }

        public string Error
        {
            get
            {
                string result = "";
                if (!String.IsNullOrEmpty(ErrorMessage))
                {
                    result += ErrorMessage;
                }
                // The state message is used only when ErrorMessage is null or empty and
                // UIAState.IsError accepts State, so an explicit message takes priority.
                if (String.IsNullOrEmpty(result) && UIAState.IsError(State))
                {
                    result = UIAString.ToStateMessage(State);
                }
                return result.Trim();
            }
        }
    }
}
