/*
 * Loads workload.xml from the test output folder as a list of snapshots, as plan statistics per
 * time slot, or as projections per time slot, parsing the file afresh on every call. Snaps and
 * Projections set the global database type to SQL Server before parsing. PlanStat does not, so it
 * sees whatever an earlier call left. Parallel test runs are off for the whole assembly, so
 * another test cannot change that global while a read is under way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenmeMex.SQLWorkload.Tests
{
    /// <summary>workload.xml: four hourly SQL Server snapshots, their plan statistics and projections per time slot.</summary>
    internal static class Workload
    {
        public static string Path { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "workload.xml"); } }

        public static List<SnapshotStat> Snaps()
        {
            TCommon.DatabaseType = TDatabaseType.SQL_Server;
            List<SnapshotStat> snaps;
            SQLWorkloadXML.ReadSnapshots(File.ReadAllText(Path), out snaps);
            return snaps;
        }

        public static TimeslotedStats PlanStat()
        {
            // The reader is disposed as soon as the constructor returns, so TimeslotedStats has to
            // read all it needs inside the constructor.
            using (XmlReader r = XmlReader.Create(Path, SQLWorkloadXML.ReaderSettings))
                return new TimeslotedStats(r, "PlanStat");
        }

        public static TimeslotedProjections Projections()
        {
            TCommon.DatabaseType = TDatabaseType.SQL_Server;
            using (XmlReader r = XmlReader.Create(Path, SQLWorkloadXML.ReaderSettings))
                return new TimeslotedProjections(r, "ProjectionStats");
        }

        /// <summary>A plan-statistics/projection holder as the editions' impact classes are.</summary>
        public class Impact : IHasPlanStatProjectionStat
        {
            public TimeslotedStats Stat { get; set; }
            public TimeslotedProjections ProjectionStats { get; set; }
            public TimeslotedProjections PlanStatAsProjection { get; set; }
            /// <summary>
            /// Combined anew on every get from the two totals; it throws NullReferenceException if
            /// Stat or ProjectionStats has not been set.
            /// </summary>
            public ProjectionStats CostAndProjection { get { return SQLWorkloadUtil.CombineCostAndProjection(Stat.Total, ProjectionStats.Total); } }
        }
    }
}
