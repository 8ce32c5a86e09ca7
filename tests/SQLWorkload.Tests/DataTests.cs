/*
 * Tests the workload data types on the data that Workload supplies. It covers snapshot statistics
 * and their XML round trip, and per-timeslot plan statistics and projections with their ratios. It
 * also covers the merge of cost into the projection list, the goal lists per database type, and
 * the engine's time format and window ends. Several tests set the static TCommon.DatabaseType, so
 * goal lists and projection names depend on that global value at the moment they are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using Xunit;

namespace ZenmeMex.SQLWorkload.Tests
{
    public class DataTests
    {
        [Fact]
        public void SnapshotsReadFromTheWorkloadMapSqlServerNamesAndSurviveWriteAndRead()
        {
            // Four snapshots come back in ID order; the third, one hour long, is checked field by
            // field.
            List<SnapshotStat> snaps = Workload.Snaps();
            Assert.Equal(new[] { "1", "2", "3", "4" }, snaps.Select(s => s.ID));
            Assert.Equal(new DateTime(2026, 12, 1, 11, 0, 0), snaps[2].Start);
            Assert.Equal(new DateTime(2026, 12, 1, 12, 0, 0), snaps[2].End);
            Assert.Equal(650, snaps[2].CPU);       // Total_Worker_Time
            Assert.Equal(9000, snaps[2].IO);       // Total_Logical_Reads
            Assert.Equal(1500, snaps[2].Time);     // Total_Elapsed_Time
            Assert.Equal(-1, snaps[2].DiskReads);   // absent stays "not recorded"

            // Only the second snapshot is marked, so the round trip must keep Selected item by
            // item.
            snaps[1].Selected = true;
            StringWriter sw = new StringWriter();
            // Write and read use the matching WriterSettings and ReaderSettings, and the element
            // name given to WriteSnap must be the one Read looks for.
            using (XmlWriter w = XmlWriter.Create(sw, SQLWorkloadXML.WriterSettings))
                SQLWorkloadXML.WriteSnap(w, snaps, "Snapshots");
            List<SnapshotStat> back;
            using (XmlReader r = XmlReader.Create(new StringReader(sw.ToString()), SQLWorkloadXML.ReaderSettings))
                SQLWorkloadXML.Read(r, out back, "Snapshots");
            Assert.Equal(snaps.Select(s => s.ID), back.Select(s => s.ID));
            Assert.Equal(new[] { false, true, false, false }, back.Select(s => s.Selected));
            Assert.Equal(snaps[3].Start, back[3].Start);
            // Stat pairs are sorted by key on both sides so that only their content, not their
            // enumeration order, is compared.
            Assert.Equal(snaps[3].Stat.OrderBy(p => p.Key), back[3].Stat.OrderBy(p => p.Key));

            // An empty list writes nothing, so reading finds no element.
            sw = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(sw, SQLWorkloadXML.WriterSettings))
            {
                // A Root element keeps the document well formed even though WriteSnap writes
                // nothing here.
                w.WriteStartElement("Root");
                SQLWorkloadXML.WriteSnap(w, new List<SnapshotStat>(), "Snapshots");
                w.WriteEndElement();
            }
            using (XmlReader r = XmlReader.Create(new StringReader(sw.ToString()), SQLWorkloadXML.ReaderSettings))
                SQLWorkloadXML.Read(r, out back, "Snapshots");
            // A missing element leaves back null, not an empty list.
            Assert.Null(back);
        }

        [Fact]
        public void PlanStatisticsPerSlotGiveFigureOverOriginal()
        {
            TimeslotedStats stats = Workload.PlanStat();
            // Timeslot keys are strings, so they are sorted before the comparison.
            Assert.Equal(new[] { "1", "2", "3", "4" }, stats.DictTimeslot.Keys.OrderBy(k => k));
            GoalStat total = stats.Total;
            Assert.True(total.HasActualValue);
            Assert.Equal(0.2, total.Cost, 6);                      // Percent 20 is stored as a fraction
            Assert.Equal(0.8, total.GetValue(Goal.Cost), 6);       // 800 / 1000
            Assert.Equal(0.25, total.GetReduceValue(Goal.CPU), 6); // 1 - 900 / 1200
            Assert.True(total.IsBetter(Goal.IO));
            // In slot 2 cost rose: the delta is -60 while GetChangeValue still reports a positive
            // 0.3.
            GoalStat worse = stats.DictTimeslot["2"];
            Assert.False(worse.IsBetter(Goal.Cost));
            Assert.Equal(-60, worse.GetDelta(Goal.Cost));
            Assert.Equal(0.3, worse.GetChangeValue(Goal.Cost), 6);
        }

        [Fact]
        public void ProjectionsPerSlotAreTypedByNameAndTruncated()
        {
            TimeslotedProjections p = Workload.Projections();
            ProjectionStats slot2 = p.DictTimeslot["2"];
            Assert.Equal("2", slot2.TimeslotID);
            // Stats are indexed by statistic name, and the name decides the projection type and
            // factor.
            ProjectionStat cpu = slot2["total_worker_time"];
            Assert.Equal(ProjectionType.CPU, cpu.ProjectionType);
            Assert.Equal(Goal.CPU, cpu.Factor);
            Assert.Equal(180, cpu.Project);                         // 180.9 truncated
            Assert.Equal(ProjectionType.Cost, slot2["total_elapsed_time"].ProjectionType);
            Assert.Equal(ProjectionType.IO, slot2["Reads"].ProjectionType);
            // GetValue is Project over Original: the truncated 180 over the original 150 gives
            // 1.2, so the reduce value is negative.
            Assert.Equal(1.2, cpu.GetValue(), 6);
            Assert.True(cpu.GetReduceValue() < 0);                  // worse
            Assert.True(p.DictTimeslot["1"]["Reads"].GetReduceValue() > 0);   // better

            // An unknown name is dropped; Oracle names differ from SQL Server's.
            string xml = "<P><Timeslot id=\"Total\"><Projection><Stat Name=\"ELAPSED_TIME\" Orig=\"10\" Proj=\"5\" /><Stat Name=\"Bogus\" Orig=\"1\" Proj=\"1\" /></Projection></Timeslot></P>";
            // The database type is set before the reader is built because it decides which
            // statistic names are recognised while parsing.
            TCommon.DatabaseType = TDatabaseType.Oracle;
            TimeslotedProjections ora;
            using (XmlReader r = XmlReader.Create(new StringReader(xml), SQLWorkloadXML.ReaderSettings))
                ora = new TimeslotedProjections(r, "P");
            Assert.Equal(1, ora.Total.Count);
            Assert.Equal(ProjectionType.Time, ora.Total["ELAPSED_TIME"].ProjectionType);
            Assert.Equal(Goal.Time, ora.Total["ELAPSED_TIME"].Factor);
        }

        [Fact]
        public void ProjectionRatiosAndCostCombination()
        {
            // GetValue is Project over Original, 40 / 50 = 0.8, and GetReduceValue is its
            // complement, 0.2.
            ProjectionStat p = new ProjectionStat { ProjectionName = "CPU", Original = 50, Project = 40 };
            Assert.Equal(0.8, p.GetValue(), 6);
            Assert.Equal(0.2, p.GetReduceValue(), 6);
            // With a zero original no ratio is taken: GetValue returns Project itself (40), and 1
            // once both are zero.
            p.Original = 0;
            Assert.Equal(40, p.GetValue());
            p.Project = 0;
            Assert.Equal(1, p.GetValue());

            // CostAndProjection puts the total plan cost first, 1000 before and 800 after. The
            // total's projections follow as the same objects, not copies, which makes four
            // entries.
            Workload.Impact impact = new Workload.Impact { Stat = Workload.PlanStat(), ProjectionStats = Workload.Projections() };
            ProjectionStats combined = impact.CostAndProjection;
            Assert.Equal(4, combined.Count);
            ProjectionStat cost = combined[0];
            Assert.Equal(ProjectionType.Cost, cost.ProjectionType);
            Assert.Equal(1000, cost.Original);
            Assert.Equal(800, cost.Project);
            Assert.Same(impact.ProjectionStats.Total["Reads"], combined[3]);
            // A null statistic gives a null result rather than a list without its cost entry.
            Assert.Null(SQLWorkloadUtil.CombineCostAndProjection(null, impact.ProjectionStats.Total));
        }

        [Fact]
        public void GoalListsFollowTheEditionAndTheDebugBalanceSwitch()
        {
            // On SQL Server the list is Cost, IO and CPU; Balance is appended only while an
            // OnGetDebugBanlanceCost handler returns true.
            TCommon.DatabaseType = TDatabaseType.SQL_Server;
            Assert.Equal(new[] { Goal.Cost, Goal.IO, Goal.CPU }, SQLWorkloadUtil.OrderedGoalList().ToArray());
            SQLWorkloadUtil.OnGetDebugBanlanceCostHandler on = () => true;
            SQLWorkloadUtil.OnGetDebugBanlanceCost += on;
            try { Assert.Equal(new[] { Goal.Cost, Goal.IO, Goal.CPU, Goal.Balance }, SQLWorkloadUtil.OrderedGoalList().ToArray()); }
            finally { SQLWorkloadUtil.OnGetDebugBanlanceCost -= on; }
            // PhysicalIO keeps its own graph kind on SQL Server but maps to IO under Oracle.
            Assert.Equal(CriteriaGraphData.PhysicalIO, SQLWorkloadUtil.ToCriteriaGraphData(ProjectionType.PhysicalIO));

            TCommon.DatabaseType = TDatabaseType.Oracle;
            Assert.Equal(new[] { Goal.Cost, Goal.IO, Goal.CPU, Goal.Time }, SQLWorkloadUtil.OrderedGoalList().ToArray());
            // OtherGoal returns the ordered list with the given goal taken out.
            Assert.Equal(new[] { Goal.Cost, Goal.CPU, Goal.Time }, SQLWorkloadUtil.OtherGoal(Goal.IO).ToArray());
            Assert.Equal(CriteriaGraphData.IO, SQLWorkloadUtil.ToCriteriaGraphData(ProjectionType.PhysicalIO));
        }

        [Fact]
        public void EngineTimesAndWindowEndsConvert()
        {
            TimeSpan d = new TimeSpan(1, 30, 0);
            // A duration converted to the engine format and back comes out unchanged.
            Assert.Equal(d, SQLWorkloadXML.EngineTimeToTimeSpan(SQLWorkloadXML.ToEngineDateTime(d)));
            DateTime start = new DateTime(2026, 12, 1, 22, 0, 0);
            // With false, an end at 02:00 on the start's day, which lies before the 22:00 start,
            // becomes 02:00 the next day. With true, an end three days and six hours on is pulled
            // back to the first 04:00 after the start, six hours later.
            Assert.Equal(new DateTime(2026, 12, 2, 2, 0, 0), SQLWorkloadUtil.EnsureInFuture(start, new DateTime(2026, 12, 1, 2, 0, 0), false));
            Assert.Equal(start.AddHours(6), SQLWorkloadUtil.EnsureInFuture(start, start.AddDays(3).AddHours(6), true));
        }
    }
}
