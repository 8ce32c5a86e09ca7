/*
 * Models one workload SQL statement: IDs, text, schema, statement type, ignore flags, execution
 * counts by time slot, projections, actual statistics, explain plans and plan statistics before
 * and after improvement. The Plan* and Improved* figures are computed on each read from GoalStat
 * objects set through SetPlanStat, SetImprovedPlanStat or Update. They fall back to
 * TSqlsvrCommon.DEFAULT_NUMBER when no stat is set, and the delta figures are scaled by the total
 * execution count. Update merges another instance into this one field by field.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class WorkloadSQL : UniqueID, IUpdate<WorkloadSQL>
   {
      // The Oracle workload's members (Analyze Impact, 005): plan-statistics states, the DBMS_XPLAN plans, the text
      // before SQL conversion, the conversions made and the classification.
      public ZenmeMex.SQLWorkload.PlanStatStatus PlanStatStatus, CollectedSQLPlanStatStatus;
      public string ParsedDBMSXPlan, ImprovedDBMSXPlan, SQLTextBeforeConversion;
      public System.Collections.IList Conversions;
      public ZenmeMex.SQLSvr.Common.TClassification Classification;

      protected UIAction FUIAction;
      protected TSQLStatementType FSQLType;
      private string FID;
      public override string ID
      {
         get { return FID; }
         set { FID = value; }
      }
      public string Name
      {
	      // A numeric ID is shown one-based, so ID 0 reads SQL 1 and ID 41 reads SQL 42; any other
	      // ID is appended as is, giving SQL abc, or SQL with a trailing space for a null ID.
	      get
	      {
            int index = -1;
            if (Int32.TryParse(this.ID, out index))
            {
               index++;
               return "SQL " + index.ToString();
            }

            return "SQL " + this.ID;
	      }
      }
      public string CollectedSQLName
      {
         // Same numbering as Name, applied to CollectedSQLID instead of ID.
         get
         {
            int index = -1;
            if (Int32.TryParse(this.FCollectedSQLID, out index))
            {
               index++;
               return "SQL " + index.ToString();
            }
            return "SQL " + this.FCollectedSQLID;
         }
      }
      protected SQLState FOriginalSQLStatus;
      public SQLState OriginalSQLStatus
      {
         get { return FOriginalSQLStatus; }
         set { FOriginalSQLStatus = value; }
      }

      public UIAction UIAction
      {
         get { return FUIAction; }
         set { FUIAction = value; }
      }

      public TSQLStatementType SQLType
      {
         get { return FSQLType; }
         set { FSQLType = value; }
      }
      private string FCollectedSQLID;
      public string CollectedSQLID
      {
         get { return FCollectedSQLID; }
         set { FCollectedSQLID = value; }
      }
      protected TimeslotedExecutions FNumExec;
      public TimeslotedExecutions NumOfExecution
      {
         get { return FNumExec; }
         set { FNumExec = value; }
      }

      public int NumOfExecutionTotal
      {
         // Throws when NumOfExecution was never set, because neither constructor assigns it and it
         // is read without a null check; the Improved*Delta properties depend on this value.
         get { return FNumExec.Total; }
      }

      protected string FSchema;
      public string Schema
      {
         get { return FSchema; }
         set { FSchema = value; }
      }

      protected string FSQLTextShort;
      public string SQLTextShort
      {
         get { return FSQLTextShort; }
         set { FSQLTextShort = value; }
      }
      
      protected UserIgnore FUserIgnore;
      public UserIgnore UserIgnore
      {
         get { return FUserIgnore; }
         set { FUserIgnore = value; }
      }
      
      protected SystemIgnore FSystemIgnore;
      public SystemIgnore SystemIgnore
      {
         get { return FSystemIgnore; }
         set { FSystemIgnore = value; }
      }

      protected GoalStat FPlanStat;

      public double PlanIO
      {
         // With no plan stat set, each Plan* figure returns TSqlsvrCommon.DEFAULT_NUMBER; PlanCost
         // reads the Goal.Time value.
         get { return (FPlanStat != null ? FPlanStat.GetValue(Goal.IO) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      public double PlanCPU
      {
         get { return (FPlanStat != null ? FPlanStat.GetValue(Goal.CPU) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      public double PlanCost
      {
         get { return (FPlanStat != null ? FPlanStat.GetValue(Goal.Time) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      public double PlanBalance
      {
         get { return (FPlanStat != null ? FPlanStat.GetValue(Goal.Balance) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      protected GoalStat FImprovedPlanStat;

      public GoalStat ImprovedPlanStat
      {
         get { return FImprovedPlanStat; }
      }

      public double ImprovedIO
      {
         // Improved* figures come from GetReduceValue on the improved stat for each goal and fall
         // back to DEFAULT_NUMBER the same way; ImprovedCost maps to Goal.Time.
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetReduceValue(Goal.IO) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }
      
      public double ImprovedCPU
      {
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetReduceValue(Goal.CPU) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }
      
      public double ImprovedCost
      {
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetReduceValue(Goal.Time) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }
      
      public double ImprovedBalance
      {
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetReduceValue(Goal.Balance) : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      public double ImprovedIODelta
      {
         // Each delta is the per-execution difference times NumOfExecutionTotal, so an IO delta of
         // 2.5 over 4 executions gives 10.
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetDelta(Goal.IO)*NumOfExecutionTotal : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      public double ImprovedCPUDelta
      {
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetDelta(Goal.CPU)*NumOfExecutionTotal : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      public double ImprovedCostDelta
      {
         get { return (FImprovedPlanStat != null ? FImprovedPlanStat.GetDelta(Goal.Time)*NumOfExecutionTotal : TSqlsvrCommon.DEFAULT_NUMBER); }
      }

      protected TimeslotedProjections FProjectionStats;
      public TimeslotedProjections ProjectionStats
      {
         get { return FProjectionStats; }
         set { FProjectionStats = value; }
      }
      private string FSQLText;
      public string SQLText
      {
         get { return FSQLText; }
         set { FSQLText = value; }
      }

      public string OneLineSQLTextShort
      {
         // Line breaks that match Environment.NewLine become spaces and the ends are trimmed; null
         // or empty text gives an empty string. On Windows a lone \n does not match and stays.
         get { return String.IsNullOrEmpty(this.SQLTextShort)? "": this.SQLTextShort.Replace(Environment.NewLine, " ").Trim(); }
      }
      
      protected string FActualExplainPlan;
      public string ActualExplainPlan
      {
         get { return FActualExplainPlan; }
         set { FActualExplainPlan = value; }
      }

      protected string FParsedExplainPlan;
      public string ParsedExplainPlan
      {
         get { return FParsedExplainPlan; }
         set { FParsedExplainPlan = value; }
      }

      protected string FImprovedExplainPlan;
      public string ImprovedExplainPlan
      {
         get { return FImprovedExplainPlan; }
         set { FImprovedExplainPlan = value; }
      }

      public string IndexScript;
      
      private int FNumIndex;
      public int NumIndex
      {
         get { return FNumIndex; }
         set { FNumIndex = value; }
      }
      
      public List<string> IndexIDs;

      public TimeslotedActualStat ActualStatList;
      
      public Dictionary<string, string> SQLInfoList;
      
      public Dictionary<string, string> SQLKeyList;

      public AffectedSQLStatus AffectedSQLStatus;
      
      public WorkloadSQL()
      {

      }

      public WorkloadSQL(string aID)
      {
         this.ID = aID;
      }

      /// <summary>
      /// Besides Update, these two methods are the only members that assign the stats behind the
      /// Plan* and Improved* figures.
      /// </summary>
      public void SetPlanStat(GoalStat stat)
      {
         FPlanStat = stat;
       
      }

      public void SetImprovedPlanStat(GoalStat stat)
      {
         FImprovedPlanStat = stat;
               
      }
      public void SetSQLInfoList(Dictionary<string, string> aDictionary)
      {
         // Stores the caller's dictionary itself, so later changes the caller makes to it show up
         // here; SetSQLKeyList works the same way.
         SQLInfoList = aDictionary;
      }      
      public void SetSQLKeyList(Dictionary<string, string> aDictionary)
      {
         SQLKeyList = aDictionary;
      }
      
      public double GetPerProjectinValue(double aTotalValue)
      {
         // Divides by the total execution count and rounds to five decimals, so 10 over 3
         // executions gives 3.33333. NumOfExecution must be set, and a zero total yields infinity,
         // or NaN for a zero value, instead of an exception.
         double perValue = aTotalValue / NumOfExecution.Total;
         return Math.Round(perValue, 5);
      }

      public string Error;

      public WorkloadSQL IDCopy()
      {
         // Only ID is copied; every other member keeps its default.
         var temp = new WorkloadSQL();
         temp.ID = this.ID;
         return temp;
      }
      
      /// <summary>
      /// SQLText, CollectedSQLID, IndexScript, NumIndex, IndexIDs, SQLInfoList, SQLKeyList,
      /// PlanStatStatus, CollectedSQLPlanStatStatus, the DBMSXPlan texts, SQLTextBeforeConversion,
      /// Conversions and Classification are not merged here, and aSQL must not be null.
      /// </summary>
      public void Update(WorkloadSQL aSQL)
      {
         // Each enum is copied only when it is not None (Unknow for SQLType), and each reference
         // only when it is not null. For example, an item whose UIAction is IgnoreUser, with
         // UserIgnore set and everything else None or null, changes just UIAction and UserIgnore.
         if (aSQL.OriginalSQLStatus != SQLState.None)
         {
            FOriginalSQLStatus = aSQL.OriginalSQLStatus;
         }
      
         if (aSQL.UIAction != UIAction.None)
         {
            FUIAction = aSQL.UIAction;
         }
      
         if (aSQL.SQLType != TSQLStatementType.Unknow)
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

         if (aSQL.AffectedSQLStatus != AffectedSQLStatus.None)
         {
            AffectedSQLStatus = aSQL.AffectedSQLStatus;
         }
   
         // When aSQL's UIAction is ImprovedSQL, both plan stats and all three explain plans are
         // overwritten even with null, so an improvement result without a plan clears the old one.
         if (aSQL.FPlanStat != null || aSQL.UIAction == UIAction.ImprovedSQL)
         {
            FPlanStat = aSQL.FPlanStat;
         }
      
         if (aSQL.ImprovedPlanStat != null || aSQL.UIAction == UIAction.ImprovedSQL)
         {
            FImprovedPlanStat = aSQL.ImprovedPlanStat;
         }
      
         if (aSQL.ActualExplainPlan != null || aSQL.UIAction == UIAction.ImprovedSQL)
         {
            FActualExplainPlan = aSQL.ActualExplainPlan;
         }
      
         if (aSQL.ParsedExplainPlan != null || aSQL.UIAction == UIAction.ImprovedSQL)
         {
            FParsedExplainPlan = aSQL.ParsedExplainPlan;
         }
         
         if (aSQL.ImprovedExplainPlan != null || aSQL.UIAction == UIAction.ImprovedSQL)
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
         
         if (aSQL.Error != null)
         {
            Error = aSQL.Error;
         }
   
      }
   }
}
