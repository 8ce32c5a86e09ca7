/*
 * Models an analyze-impact set: its configuration (collect criteria, compared and validation
 * connections, session parameters, pre- and post-scripts), its timestamps in SetInfo, and its
 * results in Impacts, Rollbacks and Snapshot. The timestamp properties read Info and fall back to
 * TOracleCommon.DEFAULT_DATETIME when Info is null. ClearImpact wipes results and run state while
 * keeping configuration. NewImpact starts a fresh collection holding one impact with ID "0", and
 * HasStructureImpact inspects that first impact's summary.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	public class ImpactSnapshot
	{
		/// <summary>
		/// New snapshots start with ID "0".
		/// </summary>
		string FID = "0";
		public string ID
		{
			get { return FID; }
			set { FID = value; }
		}

		public AnalyzeType SnapshotType;
        public AnalyzeLogs Logs;
	}

	public class SetInfo
	{
		public int NumGen;

		public DateTime CreateTime;

		public DateTime ModifiedTime;

		public DateTime RecentSorting;

		public DateTime LastStart;

		public DateTime LastEnd;
	}

	public class Set : BaseSet
	{
		//--- declarations ---
        private TLabSessionAndScenarioUIAction FLabSessionUIAction;
        public TLabSessionAndScenarioUIAction LabSessionUIAction
        {
            get { return FLabSessionUIAction; }
            set { FLabSessionUIAction = value; }
        }

		// from tuningset
		public List<TIndexObject> AvailableIndex;
		public CollectCriteria CollectCriteria;
		public bool? AskRevalidate;
		public string ComparedConnProfile;
		public string ComparedParsingSchema;
		public string ValidateSQLConnProfile;
		public string ValidateSQLParsingSchema;
		public UIPersist UIPersist;

		private SetState FState;
		public SetState State
		{
			get
			{
				return FState;
			}
			set
			{
				FState = value;
			}
		}

		public RunMode RunMode;
		public AnalyzeType AnalyzeType;

		public DateTime RecentSorting
		{
			get
			{
				// Without Info, each of these timestamp properties returns the DEFAULT_DATETIME
				// sentinel.
				if (Info == null) return TOracleCommon.DEFAULT_DATETIME;
				return Info.RecentSorting;
			}
		}

		public DateTime LastStart
		{
			get
			{
				if (Info == null) return TOracleCommon.DEFAULT_DATETIME;
				return Info.LastStart;
			}
		}

		public DateTime LastEnd
		{
			get
			{
				if (Info == null) return TOracleCommon.DEFAULT_DATETIME;
				return Info.LastEnd;
			}
		}

		public DateTime CreateTime
		{
			get
			{
				if (Info == null) return TOracleCommon.DEFAULT_DATETIME;
				return Info.CreateTime;
			}
		}

		public DateTime ModifiedTime
		{
			get
			{
				if (Info == null) return TOracleCommon.DEFAULT_DATETIME;
				return Info.RecentSorting;
			}
		}

		public List<Datatype> Datatypes;
		public SetInfo Info;
		public List<RollbackProfile> Rollbacks;
		public WorkloadSQLs SQLs;
		public Impacts Impacts;
		public ImpactSnapshot Snapshot;
		public ScriptData PreScript;
		public ScriptData PostScript;
		public List<TSessionParameter> SessionParametersOriginal;
		public List<TSessionParameter> SessionParametersNew;
		public List<TSessionParameter> ChangedSessionParameters;
        public ValidatePlanStatus ValidatePlanStatus;

		//--- function ---
		public Set IDCopy()
		{
			// Copies only the ID; callers that need State or RunMode copy them onto the result
			// themselves.
			Set result = new Set();
			result.ID = ID;
			return result;
		}

		public void MergeChangedSessionParameters(List<TSessionParameter> aNewChangedSessionParameters)
		{
			if (aNewChangedSessionParameters != null)
			{
				// The first non-null list is adopted as is, not copied, so later merges also
				// modify the caller's list.
				if (ChangedSessionParameters == null)
				{
					ChangedSessionParameters = aNewChangedSessionParameters;
					return;
				}
				foreach (TSessionParameter aSesionParameter in aNewChangedSessionParameters)
				{
					// IndexOf matches by TSessionParameter equality; a match has its Value
					// overwritten, and anything else is appended.
					int index = ChangedSessionParameters.IndexOf(aSesionParameter);
                    if (index >= 0)
                    {
						ChangedSessionParameters[index].Value = aSesionParameter.Value;
                    }
					else
					{
						ChangedSessionParameters.Add(aSesionParameter);
					}
				}
			}
		}

		/// <summary>
		/// Resets run results and state but leaves SQLs, criteria, session parameters and scripts
		/// untouched, so the set can be analyzed again.
		/// </summary>
		public void ClearImpact()
		{
			Impacts = null;

			RunMode = RunMode.Stopped;
			ErrorMessage = null;
			Progress = null;
			Rollbacks = null;

			if (Info != null)
            {
                Info.LastStart = TOracleCommon.DEFAULT_DATETIME;
                Info.LastEnd = TOracleCommon.DEFAULT_DATETIME;
			}

			// Only the snapshot logs are dropped; its ID and SnapshotType stay.
			if (Snapshot != null)
			{
				Snapshot.Logs = null;
			}

			if (UIPersist != null)
            {
                UIPersist.GenPageCurrentImpact = null;
                UIPersist.GenPageCurrentTab = null;
			}
		}

		public void NewImpact()
		{
			// Replaces any existing impacts with a new collection holding one impact with ID "0".
			Impacts = new Impacts();
			Impact impact = new Impact();
			impact.ID = "0";
			Impacts.Add(impact);
		}

		public bool HasStructureImpact()
		{
			// Only the first impact counts; the && order ensures Impacts[0] and its Summary are
			// read only after the earlier checks pass.
			return State == SetState.AIAnalyzed
				&& TCommon.HasElement(Impacts)
				&& Impacts[0].Summary != null
				&& Impacts[0].Summary.Outcome() == ImpactSummaryOutcome.HasStructureChange;
		}
	}
}
