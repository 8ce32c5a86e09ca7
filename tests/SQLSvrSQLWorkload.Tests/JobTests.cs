/*
 * Drives the workload screens without a user, on data built in the test. Each control is docked
 * into a shown form, fed through the same calls its host makes, and inspected through reflection
 * on its private fields. The static constructor runs Edition once per process before any test, so
 * every screen finds the preferences, rules, icon and chart colours it reads when it starts.
 * Clicks on chart bars and links are raised by invoking the protected handlers. The snapshot
 * dialog those clicks open is read and closed from a timer that ticks while it is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using Xunit;

namespace ZenmeMex.SQLSvr.SQLWorkload.Tests
{
    /// <summary>The part's screens on a workload made here, driven the way 017 drives them.</summary>
    public class JobTests
    {
        /// <summary>
        /// Snapshot ID that the item chart treats as the shared SQL entry rather than a database;
        /// the snapshot list displays it as "Shared SQL".
        /// </summary>
        internal const string Shared = "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER";

        /// <summary>
        /// Set on first entry, so the setup in Edition runs once per process however many test
        /// classes call it.
        /// </summary>
        static bool FReady;
        static JobTests() { Edition(); }

        /// <summary>What the SQL Server start sets before any screen opens: the edition and the product logo.</summary>
        internal static void Edition()
        {
            if (FReady) return;
            FReady = true;
            // The connection store goes to a folder of the run's own, preferences to a version of its own.
            string home = Path.Combine(Path.GetTempPath(), "016-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("APPDATA", home);
            TCommon.DatabaseType = ZenmeMex.Common.Business.TDatabaseType.SQL_Server;
            File.WriteAllText(ZenmeMex.Common.Business.TBaseCommon.GetSideBySideVersionFilename(), "tests-016");
            // Preferences left under the run's version key by an earlier run are deleted, so each
            // run starts from the values set below.
            using (RegistryKey product = Registry.CurrentUser.CreateSubKey(@"Software\Quest Software\" + ZenmeMex.Common.Business.TBaseCommon.SQLOPTIMIZER))
                if (product.OpenSubKey("tests-016") != null) product.DeleteSubKeyTree("tests-016");
            // The fonts and classification rules an installed program starts from (the parameter store has no defaults);
            // the rules (the default rule text is not in the source) are seeded before anything names TParaSCC, whose initializer reads them.
            TConnectionManager.SetParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSCommonSQLTextFontName, "Courier New");
            TConnectionManager.SetParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSCommonSQLTextFontSize, "10");
            TConnectionManager.SetParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSCommonDataGridFontName, "Tahoma");
            TConnectionManager.SetParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSCommonDataGridFontSize, "8.25");
            ZenmeMex.Preferences.TParaBase.regHKCUParameter.CreateSubKey("General").CreateSubKey("SQL Classification").CreateSubKey("Rules").SetValue("R006_1",
                "<Rule RuleID=\"R006_1\" Type=\"R006\" Enabled=\"True\" Classification=\"complex\"><Name>Big sorts</Name><Operation>Sort</Operation><Size>5000</Size></Rule>");
            // The product icon field is private and static, so it is set through reflection,
            // giving screens that show the product logo an icon to draw.
            typeof(TCommon).GetField("FProductIcon", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, SystemIcons.Application);
            // What 017's ucUIABaseUI does before its charts open: chart colours kept in the registry.
            SQLWorkloadSQLServerCommon.EnsureChartColorAccessable();
        }

        /// <summary>
        /// Looks up a field by name on the object's runtime type and then on each base type in
        /// turn, because reflection on a derived type does not return private fields declared by
        /// its bases. The first match wins, so a field redeclared in a derived class hides the base
        /// one. Throws MissingFieldException naming the runtime type when no class in the chain has
        /// the field.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Docks the control into a 1000 by 700 form and shows it; DoEvents lets handle creation
        /// and load handlers run before the test touches the control. Disposing the returned form
        /// also disposes the control it holds.
        /// </summary>
        static Form Host(Control c)
        {
            Form f = new Form { Size = new Size(1000, 700) };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Builds a one-hour snapshot on a fixed day whose only statistic is CPU; for example, hour
        /// 3 gives a snapshot from 3:00 to 4:00.
        /// </summary>
        static SnapshotStat Snap(string id, double cpu, int hour)
        {
            DateTime d = new DateTime(2026, 3, 2, hour, 0, 0);
            return new SnapshotStat { ID = id, Start = d, End = d.AddHours(1), Stat = new Dictionary<CriteriaGraphData, double> { { CriteriaGraphData.CPU, cpu } } };
        }

        /// <summary>
        /// Three snapshots in hour order, with the shared SQL entry between two databases, so a
        /// selection test can tell a database choice apart from the shared entry.
        /// </summary>
        static List<SnapshotStat> Workload() { return new List<SnapshotStat> { Snap("db1", 300, 1), Snap(Shared, 120, 2), Snap("db2", 650, 3) }; }

        /// <summary>Clicks the chart where its own hit test finds the bar tagged with tag.</summary>
        static void ClickBar(ChartControl chart, object tag)
        {
            // Rendering once to a bitmap makes the chart lay out its bars, so the hit test below
            // finds them at their drawn positions.
            using (Bitmap b = new Bitmap(chart.Width, chart.Height))
                chart.DrawToBitmap(b, new Rectangle(0, 0, chart.Width, chart.Height));
            // Scans every pixel row by row and clicks the first point whose series point carries
            // the tag. Tags are compared by reference, so the tag must be the very snapshot object
            // that was handed to the chart.
            for (int y = 0; y < chart.Height; y++)
                for (int x = 0; x < chart.Width; x++)
                {
                    ChartHitInfo hit = chart.CalcHitInfo(new Point(x, y));
                    if (hit.SeriesPoint != null && hit.SeriesPoint.Tag == tag)
                    {
                        // OnMouseDown is protected on Control, so it is invoked through reflection
                        // with a single left click at the point found.
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                        return;
                    }
                }
            // Reaching this line means no pixel of the drawn chart hit a bar with that tag.
            throw new InvalidOperationException("no bar drawn for " + tag);
        }

        /// <summary>Opens the chart's snapshot list through its link and returns what the dialog showed in the ID column.</summary>
        static List<string> OpenSnapshotList(Control chart, string link, out Type dialog)
        {
            List<string> listed = null;
            Type shown = null;
            // The link click does not return while the dialog is open, so a timer is started
            // first. Its ticks run while the dialog is up; once the form exists, the tick stops
            // the timer, copies the displayed ID cell of every row and closes the dialog, which
            // lets the click return.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    frmSnapshotStat f = Application.OpenForms.OfType<frmSnapshotStat>().FirstOrDefault();
                    // Ticks that come before the dialog has opened do nothing.
                    if (f == null) return;
                    t.Stop();
                    shown = f.GetType();
                    GridView v = f.TimeslotView;
                    listed = Enumerable.Range(0, v.RowCount).Select(i => v.GetRowCellDisplayText(i, "ID")).ToList();
                    f.Close();
                };
                t.Start();
                HyperLinkEdit h = Field<HyperLinkEdit>(chart, link);
                // OnLinkClicked is protected, so it is invoked through reflection; the editor's
                // first link is passed when it has one, otherwise a new empty link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h, new object[] { new LinkLabelLinkClickedEventArgs(h.Links.Count > 0 ? h.Links[0] : new LinkLabel.Link()) });
            }
            // Both values are still null if no snapshot dialog opened.
            dialog = shown;
            return listed;
        }

        [Fact]
        public void SqlSelectorClosesOnlyWhenItsHandlerAllows()
        {
            // The handler counts its calls and answers with allow, so the test can refuse the
            // first close and accept the second.
            bool allow = false;
            int asked = 0;
            frmScan f = new frmScan(HelpTopics.Pref_Scan_SQL_Options);
            f.CanClose += () => { asked++; return allow; };
            f.Show();
            Application.DoEvents();
            f.Close();
            // A refused close leaves the form shown and not disposed.
            Assert.True(f.Visible);
            Assert.False(f.IsDisposed);
            allow = true;
            f.Close();
            // A form opened with Show is disposed once its close goes ahead; asked equal to 2
            // shows that each close consulted the handler once.
            Assert.True(f.IsDisposed);
            Assert.Equal(2, asked);
            Assert.Equal("SQL Selector", f.Text);
        }

        [Fact]
        public void ScanOptionsPageSavesAndReloadsItsOptions()
        {
            var page = new ucPrefWorkloadScanOpt();
            string saved;
            using (Host(page))
            {
                // Loading default options first gives the page a baseline, so the edits below mark
                // it changed.
                page.SetSetting(new ScanOptions());
                Field<CheckEdit>(page, "chkSkipComment").Checked = true;
                Field<CheckEdit>(page, "chkMatchKeyWord").Checked = true;
                Field<SpinEdit>(page, "speNumOfSkipChar").Value = 6;
                Field<ComboBoxEdit>(page, "cmbContinChar").Text = "-";
                Assert.True(page.IsSettingChanged);
                var o = new ScanOptions();
                // Reading the settings out clears the changed flag.
                page.GetSetting(o);
                Assert.False(page.IsSettingChanged);
                // The options are turned into XML text and read back before a second page loads
                // them, so the test covers the full save and reload path.
                saved = SQLWorkloadSQLServerCommon.Write(o);
            }
            ScanOptions back;
            using (var r = XmlReader.Create(new StringReader(saved)))
                SQLWorkloadSQLServerCommon.Read(r, out back);
            var again = new ucPrefWorkloadScanOpt();
            using (Host(again))
            {
                again.SetSetting(back);
                var o = new ScanOptions();
                again.GetSetting(o);
                // SkipTables was never checked, so it keeps its default of false, while the four
                // edited values survive the round trip.
                Assert.Equal(new object[] { true, false, true, 6, "-" }, new object[] { o.SkipComment, o.SkipTables, o.MatchKeyWord, o.NumOfSkipChar, o.ContinChar });
                Assert.False(again.IsSettingChanged);
                // "<Do not skip>" (the first entry) stands for no continuation character.
                again.SetSetting(new ScanOptions());
                again.GetSetting(o);
                Assert.Equal("", o.ContinChar);
            }
        }

        [Fact]
        public void ItemChartKeepsOneDatabaseBesideSharedSql()
        {
            List<SnapshotStat> snaps = Workload();
            var chart = new ucWorkloadChartItemSS();
            // Field names and tooltips come from the plan cache source, matching the data this
            // chart shows.
            chart.OnGetFieldName = g => SQLWorkloadString.ActualStatFieldName(CollectSource.SSPlanCache, g);
            chart.OnGetToolTip = (s, fromStat) => SQLWorkloadString.ToPopupLabelsArgument(CollectSource.SSPlanCache, s, true, fromStat, true);
            using (Host(chart))
            {
                chart.SetMaxNumOfSeries(10);
                chart.ShowSeries(CriteriaGraphData.CPU, true);
                chart.SetHasConnection(true);
                chart.CanClickChart = true;
                // Criteria, chart data and query results all get the same snapshot objects, so the
                // bars carry those instances as tags and ClickBar can find them by reference.
                chart.SetDataFromCriteria(snaps, null);
                chart.PopulateWorkloadChart(ChartDataType.Scope, snaps, "Databases");
                chart.SetDataFromQuery(snaps);
                ChartControl cc = Field<ChartControl>(chart, "ChartControl1");
                // Clicking db1, then the shared entry, then db2: the shared entry stays selected
                // beside one database, and db2 replaces db1, which leaves the shared entry and db2
                // with db2 as the current selection.
                ClickBar(cc, snaps[0]);
                ClickBar(cc, snaps[1]);
                ClickBar(cc, snaps[2]);
                Assert.Equal(new[] { Shared, "db2" }, chart.GetSelectedData().Select(s => s.ID));
                Assert.Equal("db2", chart.GetSelection());
                // Selecting db1 by name swaps it in for db2 and lists it ahead of the shared
                // entry.
                chart.SetSelectedData("db1");
                Assert.Equal(new[] { "db1", Shared }, chart.GetSelectedData().Select(s => s.ID));

                Type dialog;
                // The snapshot list shows every snapshot in its original order, with the shared
                // entry under its display name, and it opens the item chart's own dialog type.
                Assert.Equal(new[] { "db1", "Shared SQL", "db2" }, OpenSnapshotList(chart, "hypShowSnapshotGrid", out dialog));
                Assert.Equal(typeof(frmSnapshotStatSS), dialog);
            }
        }

        [Fact]
        public void ItemChartShowsThePlanCacheStatisticsItsCheckBoxesOffer()
        {
            // One database snapshot with a CPU value and 40 physical reads.
            SnapshotStat snap = Snap("db1", 300, 1);
            snap.Stat[CriteriaGraphData.Total_Physical_Reads] = 40;
            var chart = new ucWorkloadChartItemSS();
            chart.OnGetFieldName = g => SQLWorkloadString.ActualStatFieldName(CollectSource.SSPlanCache, g);
            using (Host(chart))
            {
                // What 017's criteria page does for its Plan Cache and SoSSE sources: the chart cleared, then asked for data
                // when a connection is chosen.
                chart.SetMaxNumOfSeries(6);
                // Clearing before showing leaves the chart without data until
                // PopulateWorkloadChart is called.
                chart.ClearData();
                chart.ShowChart(true);
                Assert.False(chart.HasData());
                chart.PopulateWorkloadChart(ChartDataType.Scope, new List<SnapshotStat> { snap }, "Databases");
                // The physical reads series is named Crit3 in the chart. It holds the value 40
                // after population, but its pane stays hidden until its check box is ticked.
                Series reads = Field<ChartControl>(chart, "ChartControl1").GetSeriesByName("Crit3");
                Assert.Equal(new object[] { 40.0 }, reads.Points.Cast<SeriesPoint>().Select(p => (object)p.Values[0]));
                Assert.False(((BarSeriesView)reads.View).Pane.Visible);
                // Ticking the box through the private dictionary that maps each statistic to its
                // check box makes the pane visible.
                Field<Dictionary<CriteriaGraphData, CheckEdit>>(chart, "FDictCheckEdit")[CriteriaGraphData.Total_Physical_Reads].Checked = true;
                Assert.True(((BarSeriesView)reads.View).Pane.Visible);
            }
        }

        [Fact]
        public void TimeslotChartListsTheSnapshotsItsHostHandsIn()
        {
            // Only the two database snapshots are kept; the shared entry is left out.
            List<SnapshotStat> snaps = Workload().Where(s => s.ID != Shared).ToList();
            var chart = new ucWorkloadChartTimeslotSS();
            chart.OnGetFieldName = g => SQLWorkloadString.ActualStatFieldName(CollectSource.SSSQLProfiler, g);
            chart.OnGetToolTip = (s, fromStat) => SQLWorkloadString.ToPopupLabelsArgument(CollectSource.SSSQLProfiler, s, false, fromStat, true);
            List<SnapshotStat> handedBack = null;
            // The chart asks its host for the snapshots to list through OnGetFormSnapshots and
            // reports the chosen list back through OnUpdateSelectedSnapshot.
            chart.OnGetFormSnapshots += () => snaps;
            chart.OnUpdateSelectedSnapshot += l => handedBack = l;
            using (Host(chart))
            {
                chart.SetMaxNumOfSeries(12);
                chart.SetDate(snaps[0].Start.Date);
                // The criteria are empty, so whatever the dialog lists can only come from the
                // host's snapshots.
                chart.SetDataFromCriteria(new List<SnapshotStat>(), null);
                chart.PopulateWorkloadChart(ChartDataType.Scope, snaps, "Workload");
                Type dialog;
                Assert.Equal(new[] { "db1", "db2" }, OpenSnapshotList(chart, "hypShowGrid", out dialog));
                Assert.Equal(typeof(frmSnapshotStatTimelotSS), dialog);
                // The chart hands back the very list instance the host gave, not a copy.
                Assert.Same(snaps, handedBack);
            }
        }

        [Fact]
        public void VirtualIndexQueriesTakeTheSchemaAndNamesAsParameters()
        {
            // frmVirtualIndex lists through TDBAccessHelper.GetExistVirtualIndexesBySchema / GetVirtualIndexColumnsInfo
            // and checks a failed drop with CheckForVirtualIndex: the SQL that SQL Server 2005+ gets for them.
            SQLLib sql = new SQLLib2K5(DBVersions.SQL2005);
            // The owner, table and index names must reach SQL Server as the parameters @a, @b and
            // @c, so none of their text appears in the generated SQL. The first argument is
            // written into the statement as the database prefix of the sys views.
            string list = sql.GetExistVirtualIndexSQL("[Sales]", "o'Brien");
            string cols = sql.GetVirtualIndexColumnsInfoBySchema("[Sales]", "o'Brien");
            string check = sql.CheckForVirtualIndex("[Sales]", "o'Brien", "Orders", "IX_hypo");
            Assert.Contains("= @a", list);
            Assert.Contains("is_hypothetical = 1", list);
            Assert.Contains("= @a", cols);
            Assert.Contains("idx.name = @a", check);
            Assert.Contains("SCHEMA_NAME(obj.schema_id) = @b", check);
            Assert.Contains("obj.name = @c", check);
            foreach (string s in new[] { list, cols, check })
            {
                Assert.Contains("[Sales].sys.", s);
                Assert.DoesNotContain("Brien", s);
            }
            Assert.DoesNotContain("IX_hypo", check);
            Assert.DoesNotContain("Orders", check);
        }

        [Fact]
        public void PAInstanceWithoutHostIsChosenAgainWhenItsCriteriaComeBack()
        {
            // Both ways an instance without a host comes from the engine: no host part, and an empty one.
            foreach (string listed in new[] { "SQLTEST", "SQLTEST\r\n" })
            {
                // SQLPROD lists a host after the line break; SQLTEST lists none, in each of the
                // two forms being tested.
                var instances = new List<KeyValueString> { new KeyValueString("SQLPROD", "SQLPROD\r\nHOST1"), new KeyValueString("SQLTEST", listed) };
                var criteria = new BaseCollectCriteria();
                var pa = new ucCriteriaPA();
                pa.OnGetDBKeyValuesArgument += a => a == "PAInstance" ? instances : new List<KeyValueString>();
                pa.OnDropDownEditValueChanged += m => { };
                using (Host(pa))
                {
                    pa.Allow = true;
                    pa.GetInstanceFromEngine();
                    LookUpEdit instance = Field<LookUpEdit>(pa, "lkEditInstance");
                    // Picks SQLTEST from the lookup's own data source, as a user's choice would.
                    instance.EditValue = ((List<PAInstaceArgument>)instance.Properties.DataSource).Single(i => i.Key == "SQLTEST");
                    // GrabInputValues writes the chosen instance key and value into the criteria
                    // that are handed to the second control below.
                    pa.GrabInputValues(criteria);
                }
                // The set reopened: 017 hands the saved criteria back through Populate.
                var again = new ucCriteriaPA();
                again.OnGetDBKeyValuesArgument += a => a == "PAInstance" ? instances : new List<KeyValueString>();
                using (Host(again))
                {
                    // Only the instance key and value are given; every other criterion is passed
                    // as null.
                    again.Populate(DateTime.Today, criteria.InstanceKey, criteria.InstanceValue, null, null, null, null, null, null, null, null, null, null);
                    Assert.Equal("SQLTEST", again.GetInstanceKey);
                }
            }
        }

        [Fact]
        public void PlanCachePlaceholderIsNoDatabaseAndLeavesTheUserListOff()
        {
            var planCache = new ucCriteriaPlanCache();
            using (Host(planCache))
            {
                // What 017's criteria page does when it clears, then when the source connection is usable.
                planCache.Database = null;
                planCache.Allow = true;
                // With no database chosen the combo shows the placeholder, yet HasDatabase is
                // false and Database reads back as an empty string, not the placeholder and not
                // null.
                Assert.Equal("<Please select>", Field<ComboBoxEdit>(planCache, "comboSQLProfDatabase").Text);
                Assert.False(planCache.HasDatabase());
                Assert.Equal("", planCache.Database);
                // The user list stays disabled even though Allow was just set.
                Assert.False(Field<ComboBoxEdit>(planCache, "comboUser").Enabled);
            }
        }
    }
}
