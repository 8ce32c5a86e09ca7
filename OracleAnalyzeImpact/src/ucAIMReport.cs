// Written for the build: no copy came with the source (written from the result page that holds it and from the report
// it feeds, rptAnalyzeImpactReport). The report tab: builds the Analyze Impact report of the current impact and shows
// its print preview; the report asks it for the SQL details, the recommended indexes, the index scripts and the
// database differences, taken from the impact.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMReport : AIMImpactDetailMidLvl
    {
        private Impact FImpact;

        public void Set(Impact aImpact)
        {
            FImpact = aImpact;
        }

        /// <summary>The report of the current set and impact, built fresh.</summary>
        public rptAnalyzeImpactReport CreateReport()
        {
            return new rptAnalyzeImpactReport(CurrentSet, FImpact, this);
        }

        /// <summary>Shows the report's preview; aClosed runs when the preview is closed.</summary>
        public void ShowReport(Action aClosed)
        {
            if (CurrentSet == null || FImpact == null)
                return;
            ReportPrintTool tool = new ReportPrintTool(CreateReport());
            tool.PreviewForm.FormClosed += (s, e) => aClosed();
            tool.ShowPreview();
        }

        /// <summary>One row per SQL of the impact: its name, text, outcome and plan costs.</summary>
        public void ucPrintControl_GetSQLDetails(ref DataTable aSQLDetails)
        {
            DataTable table = new DataTable("SQLDetails");
            foreach (string column in new[] { "ID", "Name", "SQLText", "Status", "PlanCost", "ImprovedCost" })
                table.Columns.Add(column);
            if (FImpact != null && FImpact.SQLs != null)
                foreach (WorkloadSQL sql in (IEnumerable<WorkloadSQL>)FImpact.SQLs)
                    table.Rows.Add(sql.ID, sql.CollectedSQLName, sql.SQLText, sql.AffectedSQLStatus.ToString(), sql.PlanCost, sql.ImprovedCost);
            aSQLDetails = table;
        }

        public void ucPrintControl_LoadSQLRecommandedIndexList(ref DataTable aIndexes)
        {
            DataTable table = new DataTable("Indexes");
            foreach (string column in new[] { "ID", "Name", "Schema", "Script" })
                table.Columns.Add(column);
            if (FImpact != null && FImpact.Indexes != null)
                foreach (RecommendedIndex index in (IEnumerable<RecommendedIndex>)FImpact.Indexes)
                    table.Rows.Add(index.ID, index.Name, index.Schema, index.IndexScript);
            aIndexes = table;
        }

        public void ucPrintControl_OnGetAllIndexScript(ref string aIndexScript)
        {
            aIndexScript = FImpact == null || FImpact.Indexes == null ? ""
                : string.Join(Environment.NewLine, ((IEnumerable<RecommendedIndex>)FImpact.Indexes).Select(i => i.IndexScript));
        }

        public void ucPrintControl_LoadImpactDBDifference(ref DataTable aDBDifference)
        {
            DataTable table = new DataTable("DBDifference");
            table.Columns.Add("Category");
            table.Columns.Add("Counter");
            if (FImpact != null && FImpact.DBDifferenceSummary != null)
                foreach (DBDifferenceCounter counter in FImpact.DBDifferenceSummary)
                    table.Rows.Add(counter.DisplayCategory, counter.DisplayCounter);
            aDBDifference = table;
        }
    }
}
