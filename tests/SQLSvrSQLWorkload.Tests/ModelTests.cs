/*
 * Checks rules of the SQL workload model with xUnit facts: merging incoming statements by their UI
 * action, set identity and renaming, criteria values and scanned SQL written to XML text and read
 * back, the older statement format, chart colours saved through the registry helpers, and the scan
 * dialog's acceptance check. Each fact builds its own objects. The static constructor calls
 * JobTests.Edition before the first fact of the class runs. Non-public static helpers of
 * ucWorkloadChartBase are reached by reflection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using Xunit;

namespace ZenmeMex.SQLSvr.SQLWorkload.Tests
{
    /// <summary>The model's rules that the screens and 017 rest on.</summary>
    public class ModelTests
    {
        /// <summary>
        /// A static constructor runs once, before the class is first used, so JobTests.Edition is
        /// called before any fact here, whichever fact runs first.
        /// </summary>
        static ModelTests() { JobTests.Edition(); }

        /// <summary>
        /// Builds a statement with only an ID and the UI action that StoreByUIAction dispatches on.
        /// </summary>
        static WorkloadSQL Sql(string id, UIAction action) { return new WorkloadSQL { ID = id, UIAction = action }; }

        [Fact]
        public void StoringByActionMergesIgnoresAndDropsImprovementsOfUnknownSql()
        {
            var stored = new WorkloadSQLs();
            WorkloadSQL a = Sql("a", UIAction.None);
            // Setting plan statistics from an empty GoalStat moves PlanCPU off DEFAULT_NUMBER, and
            // the check further down relies on that.
            a.SetPlanStat(new GoalStat());
            stored.Store(a);

            var incoming = new WorkloadSQLs();
            // The incoming "a" is marked as ignored by the user, "b" as ignored by the system, and
            // "c" as an improvement of a statement that was never stored.
            WorkloadSQL ignoreA = Sql("a", UIAction.IgnoreUser);
            ignoreA.UserIgnore = UserIgnore.IgnoreByUser;
            incoming.Store(ignoreA);
            incoming.Store(Sql("b", UIAction.IgnoreSystem));
            incoming.Store(Sql("c", UIAction.ImprovedSQL));
            stored.StoreByUIAction(incoming);

            // "c" is dropped because an improvement only applies to a statement already stored,
            // while the system-ignored "b" is added after "a".
            Assert.Equal(new[] { "a", "b" }, stored.Select(s => s.ID));
            // Assert.Same shows that the stored object was updated in place, not replaced by
            // ignoreA.
            Assert.Same(a, stored.First());
            Assert.Equal(UserIgnore.IgnoreByUser, a.UserIgnore);

            // An improvement replaces the plan statistics even with none, so stale ones go.
            var improved = new WorkloadSQLs();
            improved.Store(Sql("a", UIAction.ImprovedSQL));
            Assert.NotEqual(TSqlsvrCommon.DEFAULT_NUMBER, a.PlanCPU);
            stored.StoreByUIAction(improved);
            // The incoming "a" carries no plan statistics, so PlanCPU falls back to
            // DEFAULT_NUMBER.
            Assert.Equal(TSqlsvrCommon.DEFAULT_NUMBER, a.PlanCPU);
            // The improvement leaves the user's ignore flag as it was.
            Assert.Equal(UserIgnore.IgnoreByUser, a.UserIgnore);
        }

        [Fact]
        public void SetIsKnownByIdAndRenamesAsItsSessionItemName()
        {
            var set = new BaseSet { ID = "7", Name = "Nightly" };
            var changed = new List<string>();
            set.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Assigning the value the name already has raises no PropertyChanged, so only the
            // change to "Weekly" is recorded.
            set.ItemName = "Nightly";
            set.ItemName = "Weekly";
            Assert.Equal(new[] { "ItemName" }, changed);
            Assert.Equal("Weekly", set.ToString());
            // Equality goes by ID alone: a different Name still compares equal, but a different ID
            // does not.
            Assert.Equal(set, new BaseSet { ID = "7", Name = "Other" });
            Assert.NotEqual(set, new BaseSet { ID = "8", Name = "Weekly" });
        }

        [Fact]
        public void CriteriaValuesGoToEngineTextAndKeyValuesComeBack()
        {
            // The argument already holds a Value element, and PADB holds angle brackets. All three
            // dates are left at DEFAULT_DATETIME.
            var cvl = new CriteriaValueList { ConnectionProfile = "local", DataBase = "Sales", Argument = "<Value>x</Value>", PADB = "pa<db>", SQLProUser = "sa", Date = TSqlsvrCommon.DEFAULT_DATETIME, SOSSECollectedDate = TSqlsvrCommon.DEFAULT_DATETIME, SOSSESnapshotTime = TSqlsvrCommon.DEFAULT_DATETIME };
            string text = SQLWorkloadSQLServerCommon.Write(cvl);
            XmlDocument doc = new XmlDocument();
            // Write returns sibling elements with no root, so they are wrapped in Root to load as
            // one document.
            doc.LoadXml("<Root>" + text + "</Root>");
            Assert.Equal("Sales", doc.SelectSingleNode("/Root/Database").InnerText);
            Assert.Equal("x", doc.SelectSingleNode("/Root/Values/Value").InnerText);
            Assert.Equal("sa", doc.SelectSingleNode("/Root/SQLProUser").InnerText);
            // No Date or Instance element is written for these values.
            Assert.Null(doc.SelectSingleNode("/Root/Date"));
            Assert.Null(doc.SelectSingleNode("/Root/Instance"));
            // The child order is fixed. Password appears although none is set, and the PADB text
            // still parses after writing.
            Assert.Equal(new[] { "ConnectionProfile", "Database", "Password", "Values", "PADB", "SQLProUser" }, doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name));

            CriteriaValueList back;
            // Keys and values pair up in document order, and a Value before any Key gets an empty
            // key, as ":orphan" shows.
            SQLWorkloadSQLServerCommon.ReadKeyValues("<KeyValues><Value>orphan</Value><Key>1</Key><Value>master</Value><Key>5</Key><Value>Sales</Value></KeyValues>", out back);
            Assert.Equal(new[] { ":orphan", "1:master", "5:Sales" }, back.KeyValues.Select(k => k.Key + ":" + k.Value));
            // A key-value pair's ToString returns its value.
            Assert.Equal("Sales", back.KeyValues[2].ToString());
            // Input without a KeyValues root sets the out list to null, not to an empty list.
            SQLWorkloadSQLServerCommon.ReadKeyValues("<Other/>", out back);
            Assert.Null(back);
        }

        [Fact]
        public void ScannedSqlGoesToTextAndBack()
        {
            var sql = new ScannedSQL { ID = "3", REF = 2, Line = 14, Column = 5, Type = TSQLStatementType.Update, SQLText = "update t set a = 1 where b < 2", SourceType = "File", PathOrOwner = "/src", FileOrObject = "a.sql" };
            // Disposing the writer at the end of the using statement flushes it before sb is read.
            var sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb))
                SQLWorkloadSQLServerCommon.Write(w, new[] { sql });
            ScannedSQL back;
            using (XmlReader r = XmlReader.Create(new StringReader(sb.ToString())))
                SQLWorkloadSQLServerCommon.Read(r, out back);
            // Comparing object arrays checks all nine fields in one assertion. The '<' in SQLText
            // survives the trip.
            Assert.Equal(new object[] { "3", 2, 14, 5, TSQLStatementType.Update, sql.SQLText, "File", "/src", "a.sql" },
                new object[] { back.ID, back.REF, back.Line, back.Column, back.Type, back.SQLText, back.SourceType, back.PathOrOwner, back.FileOrObject });
        }

        [Fact]
        public void WorkflowStatementKeepsTheTypeThatFollowsItsExecutions()
        {
            List<ScannedSQL> sqls;
            // The STAT named Executions supplies REF (3 here), SQLTEXT_H supplies SQLText, and
            // STATEMENTTYPE still sets Type even though it follows the STAT elements.
            SQLWorkloadSQLServerCommon.ReadOldCIAXML("<STATEMENTS><STATEMENT ID=\"21\"><SQLTEXT_H>update t set a = 1</SQLTEXT_H><STAT name=\"Executions\" value=\"3\"/>" +
                "<STAT name=\"TotalSQLMem\" value=\"430\"/><STATEMENTTYPE>Update</STATEMENTTYPE></STATEMENT></STATEMENTS>", out sqls);
            Assert.Equal(new object[] { "update t set a = 1", 3, TSQLStatementType.Update }, new object[] { sqls[0].SQLText, sqls[0].REF, sqls[0].Type });
        }

        [Fact]
        public void ChartColoursAreKeptInTheRegistry()
        {
            // Both helpers are non-public and static, so they are found with these binding flags
            // and invoked with a null target.
            MethodInfo save = typeof(ucWorkloadChartBase).GetMethod("SaveColorToReg", BindingFlags.Static | BindingFlags.NonPublic);
            MethodInfo load = typeof(ucWorkloadChartBase).GetMethod("LoadColorFromReg", BindingFlags.Static | BindingFlags.NonPublic);
            // An alpha of 200 makes the round trip check the full ARGB value, not only RGB.
            save.Invoke(null, new object[] { CriteriaChartColorType.ProjectionWorse, Color.FromArgb(200, 10, 20, 30) });
            Assert.Equal(Color.FromArgb(200, 10, 20, 30).ToArgb(), ((Color)load.Invoke(null, new object[] { CriteriaChartColorType.ProjectionWorse })).ToArgb());
            // Saving also updates the TParaComm.Instance setting for this colour type.
            Assert.Equal(Color.FromArgb(200, 10, 20, 30).ToArgb(), TParaComm.Instance.ChartSeriesColorProjectionWorse);
        }

        [Fact]
        public void SelectorAcceptsSqlWithTempTablesOrAValidClassification()
        {
            // The form is only constructed to call IsSQLValidate. It is never shown.
            var f = new frmScan(HelpTopics.Pref_Scan_SQL_Options);
            Assert.False(f.IsSQLValidate(null));
            Assert.False(f.IsSQLValidate(new ScannedSQL { Classification = new TClassification { ClassificationType = TClassificationType.Invalid } }));
            Assert.True(f.IsSQLValidate(new ScannedSQL { Classification = new TClassification { ClassificationType = TClassificationType.Simple } }));
            // Temp tables let a statement pass even when its classification is Invalid.
            var withTemp = new ScannedSQL { Classification = new TClassification { ClassificationType = TClassificationType.Invalid }, TempTableList = new List<TTempTable> { new TTempTable(1, "#t", "create table #t (a int)") } };
            Assert.True(f.IsSQLValidate(withTemp));
            f.Dispose();
        }
    }
}
