/*
 * Represents one workload statement: its IDs, text, type, ignore flags and execution counts, plus
 * two GoalStat objects, one for the current plan and one for the improved plan. The per-goal
 * properties read IO, CPU, cost and memory from those stats. They return
 * TSqlsvrCommon.DEFAULT_NUMBER while a stat has not been set through SetPlanStat or
 * SetImprovedPlanStat. The delta properties scale the improved stat's delta by the total execution
 * count. Update merges another instance into this one field by field, copying only the values the
 * source actually carries.
 */
using System;
using System.Collections.Generic;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLWorkload;
using DevExpress.XtraEditors.Repository;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class WorkloadSQL : UniqueID, IUpdate<WorkloadSQL>
    {
        protected UIAction FUIAction;
        protected TSQLStatementType FSQLType;
        string FID;
        public override string ID { get { return FID; } set { FID = value; } }
        string FCollectedSQLID;
        public string CollectedSQLID { get { return FCollectedSQLID; } set { FCollectedSQLID = value; } }
        /// <summary>
        /// Shows the ID one-based when it parses as an integer, so ID 0 gives "SQL 1" and ID 7
        /// gives "SQL 8". A non-numeric ID such as "abc" gives "SQL abc" unchanged.
        /// </summary>
        public string Name
        {
            get
            {
                int i = -1;
                if (int.TryParse(ID, out i))
                {
                    i += 1;
                    return "SQL " + i;
                }
                else
                {
                    return "SQL " + ID;
                }
            }
        }
        /// <summary>
        /// Applies the same numbering rule to CollectedSQLID.
        /// </summary>
        public string CollectedSQLName
        {
            get
            {
                int i = -1;
                if (int.TryParse(FCollectedSQLID, out i))
                {
                    i += 1;
                    return "SQL " + i;
                }
                else
                {
                    return "SQL " + FCollectedSQLID;
                }
            }
        }

        protected SQLState FOriginalSQLStatus;
        public SQLState OriginalSQLStatus { get { return FOriginalSQLStatus; } set { FOriginalSQLStatus = value; } }

        public UIAction UIAction { get { return FUIAction; } set { FUIAction = value; } }
        public TSQLStatementType SQLType { get { return FSQLType; } set { FSQLType = value; } }

        protected TimeslotedExecutions FNumExec;
        public TimeslotedExecutions NumOfExecution { get { return FNumExec; } set { FNumExec = value; } }
        /// <summary>
        /// Reads Total from NumOfExecution, which no constructor sets, so it throws
        /// NullReferenceException until NumOfExecution is assigned.
        /// </summary>
        public int NumOfExecutionTotal { get { return FNumExec.Total; } }
        protected string FSchema;
        public string Schema { get { return FSchema; } set { FSchema = value; } }
        protected string FSQLTextShort;
        public string SQLTextShort { get { return FSQLTextShort; } set { FSQLTextShort = value; } }
        protected UserIgnore FUserIgnore;
        public UserIgnore UserIgnore { get { return FUserIgnore; } set { FUserIgnore = value; } }
        protected SystemIgnore FSystemIgnore;
        public SystemIgnore SystemIgnore { get { return FSystemIgnore; } set { FSystemIgnore = value; } }
        /// <summary>
        /// Has no public setter: SetPlanStat assigns it and the Plan properties read it.
        /// </summary>
        protected GoalStat FPlanStat;
        /// <summary>
        /// While no plan stat is set, each Plan property returns DEFAULT_NUMBER instead of
        /// throwing.
        /// </summary>
        public double PlanIO
        {
            get
            {
                if (FPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FPlanStat.GetValue(Goal.IO);
                }
            }
        }
        public double PlanCPU
        {
            get
            {
                if (FPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FPlanStat.GetValue(Goal.CPU);
                }
            }
        }
        public double PlanCost
        {
            get
            {
                if (FPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FPlanStat.GetValue(Goal.Cost);
                }
            }
        }
        /// <summary>
        /// Reads the balance from the Memory goal.
        /// </summary>
        public double PlanBalance
        {
            get
            {
                if (FPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FPlanStat.GetValue(Goal.Memory);                    
                }
            }
        }        
        public AffectedSQLStatus AffectedSQLStatus;
        public string Error;
        protected GoalStat FImprovedPlanStat;        
        /// <summary>
        /// The Improved values come from GetReduceValue on the improved stat, not from GetValue.
        /// </summary>
        public double ImprovedIO
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetReduceValue(Goal.IO);
                }
            }
        }
        public double ImprovedCPU
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetReduceValue(Goal.CPU);
                }
            }
        }

        public double ImprovedCost
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetReduceValue(Goal.Cost);
                }
            }
        }
        public double ImprovedBalance
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetReduceValue(Goal.Memory);
                }
            }
        }

        /// <summary>
        /// Multiplies the delta by total executions, so a GetDelta of 2.5 with 40 executions gives
        /// 100. NumOfExecution must therefore be set whenever an improved stat exists.
        /// </summary>
        public double ImprovedIODelta
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetDelta(Goal.IO) * NumOfExecutionTotal;
                }
            }
        }
        public double ImprovedCPUDelta
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetDelta(Goal.CPU) * NumOfExecutionTotal;
                }
            }
        }
        public double ImprovedCostDelta
        {
            get
            {
                if (FImprovedPlanStat == null)
                {
                    return TSqlsvrCommon.DEFAULT_NUMBER;
                }
                else
                {
                    return FImprovedPlanStat.GetDelta(Goal.Cost) * NumOfExecutionTotal;
                }
            }
        }

        string FSQLText;
        public string SQLText { get { return FSQLText; } set { FSQLText = value; } }
        public string IndexScript;

        protected string FActualExplainPlan;
        public string ActualExplainPlan { get { return FActualExplainPlan; } set { FActualExplainPlan = value; } }
        protected string FParsedExplainPlan;
        public string ParsedExplainPlan { get { return FParsedExplainPlan; } set { FParsedExplainPlan = value; } }

        protected string FImprovedExplainPlan;
        public string ImprovedExplainPlan { get { return FImprovedExplainPlan; } set { FImprovedExplainPlan = value; } }
        int FNumIndex;
        public int NumIndex { get { return FNumIndex; } set { FNumIndex = value; } }
        public List<string> IndexIDs;

        public TimeslotedActualStat ActualStatList;

        public Dictionary<string, string> SQLInfoList;
        public Dictionary<string, string> SQLKeyList;
        /// <summary>
        /// Exposes the improved stat read-only; SetImprovedPlanStat is its only setter.
        /// </summary>
        public GoalStat ImprovedPlanStat { get { return FImprovedPlanStat; } }


        protected TimeslotedProjections FProjectionStats;
        public TimeslotedProjections ProjectionStats { get { return FProjectionStats; } set { FProjectionStats = value; } }

        /// <summary>
        /// Initialises nothing: the lists, dictionaries, stats and execution counts stay null until
        /// they are assigned.
        /// </summary>
        public WorkloadSQL()
        {
        }

        public WorkloadSQL(string aID)
        {
            ID = aID;
        }

        public void SetPlanStat(GoalStat stat)
        {
            this.FPlanStat = stat;
        }
        public void SetImprovedPlanStat(GoalStat stat)
        {
            this.FImprovedPlanStat = stat;
        }
        public void SetSQLInfoList(Dictionary<string, string> aDictionary)
        {
            this.SQLInfoList = aDictionary;
        }
        public void SetSQLKeyList(Dictionary<string, string> aDictionary)
        {
            this.SQLKeyList = aDictionary;
        }
        /// <summary>
        /// Divides a total by NumOfExecution.Total and rounds to five decimals, so 10 over 3
        /// executions gives 3.33333. The dividend is a double, so zero executions gives infinity or
        /// NaN rather than an exception.
        /// </summary>
        public double GetPerProjectinValue(double aTotalValue)
        {
            double value = aTotalValue / NumOfExecution.Total;
            return Math.Round(value, 5);
        }
        /// <summary>
        /// Copies only the ID; CollectedSQLID and every other value stay at their defaults.
        /// </summary>
        public WorkloadSQL IDCopy()
        {
            WorkloadSQL Result = new WorkloadSQL();
            Result.ID = ID;
            return Result;
        }
        /// <summary>
        /// Takes enum fields only when the source differs from None or Unknown, and reference
        /// fields only when the source is not null. Plan stats and explain plans are also taken
        /// when the source's UIAction is Ignore, even if they are null, so an Ignore update clears
        /// them.
        /// </summary>
        public void Update(WorkloadSQL aSQL)
        {
            if (aSQL.OriginalSQLStatus != SQLState.None)
            {
                FOriginalSQLStatus = aSQL.OriginalSQLStatus;
            }
            if (aSQL.UIAction != UIAction.None)
            {
                FUIAction = aSQL.UIAction;
            }
            if (aSQL.SQLType != TSQLStatementType.Unknown)
            {
                FSQLType = aSQL.SQLType;
            }
            if (aSQL.NumOfExecution != null)
            {
                FNumExec = aSQL.NumOfExecution;
            }
            if (aSQL.SQLTextShort != null)
            {
                FSQLTextShort = aSQL.SQLTextShort;
            }
            if (aSQL.UserIgnore != UserIgnore.None)
            {
                FUserIgnore = aSQL.UserIgnore;
            }
            if (aSQL.SystemIgnore != SystemIgnore.None)
            {
                FSystemIgnore = aSQL.SystemIgnore;
            }
            // Reads the source's private FPlanStat directly, which C# allows within the same
            // class, because the field has no public getter.
            if (aSQL.FPlanStat != null || aSQL.UIAction == Business.Common.UIAction.Ignore)
            {
                FPlanStat = aSQL.FPlanStat;
            }
            if (aSQL.ImprovedPlanStat != null || aSQL.UIAction == Business.Common.UIAction.Ignore)
            {
                FImprovedPlanStat = aSQL.ImprovedPlanStat;
            }
            if (aSQL.ActualExplainPlan != null || aSQL.UIAction == Business.Common.UIAction.Ignore)
            {
                FActualExplainPlan = aSQL.ActualExplainPlan;
            }
            if (aSQL.ParsedExplainPlan != null || aSQL.UIAction == Business.Common.UIAction.Ignore)
            {
                FParsedExplainPlan = aSQL.ParsedExplainPlan;
            }
            if (aSQL.ImprovedExplainPlan != null || aSQL.UIAction == Business.Common.UIAction.Ignore)
            {
                FImprovedExplainPlan = aSQL.ImprovedExplainPlan;
            }
            if (aSQL.Schema != null)
            {
                FSchema = aSQL.Schema;
            }
            if (aSQL.ProjectionStats != null)
            {
                FProjectionStats = aSQL.ProjectionStats;
            }
            if (aSQL.ActualStatList != null)
            {
                ActualStatList = aSQL.ActualStatList;
            }
            // Error is the last field merged. ID, CollectedSQLID, SQLText, IndexScript, NumIndex,
            // IndexIDs, AffectedSQLStatus and both dictionaries are never copied by Update.
            if (aSQL.Error != null)
            {
                Error = aSQL.Error;
            }
        }

        /// <summary>
        /// Null or empty text gives an empty string. Otherwise each Environment.NewLine sequence
        /// becomes a space and the ends are trimmed, so other line-break forms remain.
        /// </summary>
        public string OneLineSQLTextShort
        {
            get
            {
                if (String.IsNullOrEmpty(SQLTextShort) == true)
                {
                    return "";
                }
                else
                {
                    return this.SQLTextShort.Replace(Environment.NewLine, " ").Trim();
                }
            }
        }
    }
}
