// Written for the build: the report's designer part (InitializeComponent) did not come with the source, nor did the
// code that fills its bands. This part creates the report's declared controls and lays out a plain report of the
// current impact: a title with the set, the analysis type and the summary, then one row per impacted SQL and per index
// script (through the report's OnGetSQLDetails and OnGetAllIndexScript, which ucAIMReport answers).
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class rptAnalyzeImpactReport
    {
        private XRLabel FTitle, FSummary;
        private XRTable FSQLTable;

        private void InitializeComponent()
        {
            // Every declared report control and band is created, so the code that names them finds them.
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (field.GetValue(this) == null && (typeof(XRControl).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(FormattingRule) || field.FieldType == typeof(XRControlStyle)))
                    field.SetValue(this, Activator.CreateInstance(field.FieldType));
            for (int i = 0; i < 4; i++)
                chartSummary.Series.Add("Series" + i, ViewType.Bar);
            FTitle = new XRLabel { BoundsF = new RectangleF(0, 0, 650, 30), Font = new Font(FontNormal.FontFamily, 14F, FontStyle.Bold) };
            FSummary = new XRLabel { BoundsF = new RectangleF(0, 34, 650, 60), Multiline = true };
            ReportHeader.Controls.AddRange(new XRControl[] { FTitle, FSummary });
            ReportHeader.HeightF = 100;
            FSQLTable = new XRTable { BoundsF = new RectangleF(0, 0, 650, 0) };
            dtlImpactSQLDetail.Controls.Add(FSQLTable);
            dtlImpactSQL.Bands.Add(dtlImpactSQLDetail);
            Bands.AddRange(new Band[] { TopMarginBrand, ReportHeader, dtlImpactSQL, dtlScript, BottomMarginBrand });
            BeforePrint += (s, e) => FillContent();
        }

        private void SetComponentFont()
        {
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(XRLabel).IsAssignableFrom(f.FieldType)))
                ((XRLabel)field.GetValue(this)).Font = FontNormal;
        }

        private static XRTableRow Row(params object[] aValues)
        {
            XRTableRow row = new XRTableRow();
            row.Cells.AddRange(aValues.Select(v => new XRTableCell { Text = Convert.ToString(v) }));
            return row;
        }

        /// <summary>A statement's outcome in the words of the summary page's counts.</summary>
        private static string StatusText(string aStatus)
        {
            switch (aStatus)
            {
                case "OK": case "OKContaminated": return "Structure Change";
                case "CostChangeOnly": return "No Structure Change";
                case "Invalid": return "Invalid";
                default: return "No Change";
            }
        }

        /// <summary>The title, the summary, the impacted SQL and the index scripts of the current impact.</summary>
        private void FillContent()
        {
            FTitle.Text = Name + ": " + (CurrentSet == null ? "" : CurrentSet.Name);
            ImpactSummary summary = CurrentImpact == null ? null : CurrentImpact.Summary;
            FSummary.Text = string.Format("Analysis type: {0}\r\nAnalyzed SQL: {1}   Affected SQL: {2}   Unchanged: {3}   Invalid: {4}",
                CurrentSet == null ? "" : CurrentSet.AnalyzeType.ToString(), summary == null ? 0 : summary.AnalyzedSQL, summary == null ? 0 : summary.AffectedSQL,
                summary == null ? 0 : summary.NoChange, summary == null ? 0 : summary.Invalid);
            DataTable sqls = null;
            if (OnGetSQLDetails != null)
                OnGetSQLDetails(ref sqls);
            FSQLTable.Rows.Clear();
            FSQLTable.Rows.Add(Row("SQL", "Status", "Cost before", "Cost reduction"));
            if (sqls != null)
                foreach (DataRow sql in sqls.Rows)
                    FSQLTable.Rows.Add(Row(sql["Name"], StatusText((string)sql["Status"]), sql["PlanCost"], ZenmeMex.SQLWorkload.SQLWorkloadString.PercentString(Convert.ToDouble(sql["ImprovedCost"]))));
            FSQLTable.HeightF = dtlImpactSQLDetail.HeightF = 20 * FSQLTable.Rows.Count;
            string script = string.Empty;
            if (OnGetAllIndexScript != null)
                OnGetAllIndexScript(ref script);
            dtlScriptDetail.Controls.Clear();
            dtlScriptDetail.Controls.Add(new XRLabel { Text = script, Multiline = true, BoundsF = new RectangleF(0, 0, 650, 20 * (1 + script.Count(c => c == '\n'))) });
            dtlScriptDetail.HeightF = 20 * (1 + script.Count(c => c == '\n'));
            dtlScript.Bands.Clear();
            dtlScript.Bands.Add(dtlScriptDetail);
        }
    }
}
