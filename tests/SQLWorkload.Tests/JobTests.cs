/*
 * Drives the workload charts, dialogs and input controls on the Workload data. Each test hosts one
 * control in a real form, feeds it data and reads back what it drew, selected or listed. Private
 * fields are reached through Field and protected event methods through Call. Chart clicks are
 * aimed by scanning pixels with the chart's own hit test, so they take the mouse code path. A
 * WinForms Timer waits for each dialog to appear, acts on it and closes it, which lets the
 * blocking call in the test return. The static constructor installs the colour-store handlers and
 * the product icon before any test runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using Xunit;

namespace ZenmeMex.SQLWorkload.Tests
{
    /// <summary>The part's screens on the workload of workload.xml, driven the way the editions drive them.</summary>
    public class JobTests
    {
        static JobTests()
        {
            // The host's chart-colour store (016's SQLWorkloadSQLServerCommon keeps it in the registry): what the
            // charts save comes back, unsaved types get 004's own default colours.
            var store = new Dictionary<CriteriaChartColorType, Color>
            {
                { CriteriaChartColorType.StatisticsTotal, SQLWorkloadDraw.After }, { CriteriaChartColorType.StatisticsScope, Color.SteelBlue },
                { CriteriaChartColorType.ProjectionOriginal, SQLWorkloadDraw.Original }, { CriteriaChartColorType.ProjectionBetter, SQLWorkloadDraw.Better },
                { CriteriaChartColorType.ProjectionWorse, SQLWorkloadDraw.Worse }, { CriteriaChartColorType.ProjectionSame, SQLWorkloadDraw.Same },
            };
            // A saved colour overwrites its dictionary entry, and a type that was never seeded or
            // saved loads as White.
            ucWorkloadChartBase.OnSaveColorToReg += (t, c) => store[t] = c;
            ucWorkloadChartBase.OnLoadColorFromReg += t => store.TryGetValue(t, out Color c) ? c : Color.White;
            // The product logo that TCommon.GetProductIcon reads from the program's folder (the test host has none).
            typeof(TCommon).GetField("FProductIcon", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, SystemIcons.Application);
        }

        /// <summary>
        /// Searches the object's type and then each base type in turn, since GetField does not
        /// return private fields declared on a base class; a name found nowhere throws
        /// MissingFieldException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Invokes a non-public instance method as declared on the given type, so protected members
        /// such as Control.OnMouseDown can be called; any exception inside arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static void Call(object o, Type declaring, string method, params object[] args)
        {
            declaring.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Raises OnLinkClicked, as declared on LinkLabel, with the control's first link, or with a
        /// new empty link when it has none.
        /// </summary>
        static void ClickLink(HyperLinkEdit link)
        {
            Call(link, typeof(LinkLabel), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : new LinkLabel.Link()));
        }

        /// <summary>
        /// The control fills a shown 1100 by 760 form, and DoEvents pumps pending messages once, so
        /// it has a real size and handle before data arrives. Callers dispose the returned form
        /// with using.
        /// </summary>
        static Form Host(Control c)
        {
            Form f = new Form { Size = new Size(1100, 760) };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Paints the chart and returns what its CustomDrawSeriesPoint handlers left for each drawn point.</summary>
        static List<(string series, object tag, Color color, bool border)> Draw(ChartControl chart)
        {
            // The handler records, for each point, its series name, tag, fill colour and whether
            // its border shows. Being subscribed last, it sees the values after the chart's own
            // handlers ran. The cast assumes bar series.
            var drawn = new List<(string, object, Color, bool)>();
            CustomDrawSeriesPointEventHandler h = (s, e) =>
            {
                BarDrawOptions o = (BarDrawOptions)e.SeriesDrawOptions;
                drawn.Add((e.Series.Name, e.SeriesPoint.Tag, o.Color, o.Border.Visible));
            };
            chart.CustomDrawSeriesPoint += h;
            // Drawing into an off-screen bitmap raises CustomDrawSeriesPoint for every point drawn
            // without waiting for a screen paint; removing the handler afterwards keeps later
            // calls from adding duplicate entries.
            using (Bitmap b = new Bitmap(chart.Width, chart.Height))
                chart.DrawToBitmap(b, new Rectangle(0, 0, chart.Width, chart.Height));
            chart.CustomDrawSeriesPoint -= h;
            return drawn;
        }

        /// <summary>Clicks the chart where its own hit test finds the bar of series whose point is tagged with tag.</summary>
        static void ClickBar(ChartControl chart, string series, object tag)
        {
            // Drawing first makes the hit test below work on the chart's current layout.
            Draw(chart);
            // Pixels are tested row by row from the top left. The first one that hits a point of
            // the named series whose Tag is the very same object, compared by reference, gets a
            // left press there.
            for (int y = 0; y < chart.Height; y++)
                for (int x = 0; x < chart.Width; x++)
                {
                    ChartHitInfo hit = chart.CalcHitInfo(new Point(x, y));
                    if (hit.SeriesPoint != null && hit.Series.Name == series && hit.SeriesPoint.Tag == tag)
                    {
                        // Only the press is sent, so the selection change must come from
                        // OnMouseDown alone.
                        Call(chart, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                        return;
                    }
                }
            // No such pixel means the point was not drawn, for example because it lies outside the
            // visible range.
            throw new InvalidOperationException("no bar of " + series + " drawn for " + tag);
        }

        static void Wire(ucWorkloadChartBase chart)
        {
            // Both callbacks answer with the plan-cache source's field names and tooltip text.
            chart.OnGetFieldName = g => SQLWorkloadString.ActualStatFieldName(CollectSource.SSPlanCache, g);
            chart.OnGetToolTip = (s, fromStat) => SQLWorkloadString.ToPopupLabelsArgument(CollectSource.SSPlanCache, s, false, fromStat, true);
        }

        [Fact]
        public void TimeslotChartDrawsEachSnapshotPerSlotAndFollowsTheSelection()
        {
            // Two separate lists from Workload, so the total and scope data are distinct objects.
            List<SnapshotStat> snaps = Workload.Snaps(), total = Workload.Snaps();
            ucWorkloadChartTimeslot chart = new ucWorkloadChartTimeslot();
            Wire(chart);
            int changed = 0;
            // Counting the raises lets the test show that one click raises OnSelectionChanged
            // exactly once.
            chart.OnSelectionChanged += (s, e) => changed++;
            using (Host(chart))
            {
                chart.SetMaxNumOfSeries(12);
                chart.ShowSeries(CriteriaGraphData.CPU, true);
                chart.SetHasConnection(true);
                chart.CanClickChart = true;
                chart.SetDate(snaps[0].Start.Date);
                chart.SetDataFromCriteria(snaps, total);
                chart.PopulateWorkloadChart(ChartDataType.Total, total, "Workload");
                chart.PopulateWorkloadChart(ChartDataType.Scope, snaps, "Workload");
                ChartControl cc = Field<ChartControl>(chart, "chartStat");
                // Crit1 is the CPU series and Crit2 the IO one; each has one point per snapshot at
                // its start time, carrying that snapshot's value.
                Series cpu = cc.GetSeriesByName("Crit1"), io = cc.GetSeriesByName("Crit2");
                Assert.Equal(snaps.Select(s => s.Start), cpu.Points.Cast<SeriesPoint>().Select(p => p.DateTimeArgument));
                Assert.Equal(new double[] { 300, 150, 650, 90 }, cpu.Points.Cast<SeriesPoint>().Select(p => p.Values[0]));
                Assert.Equal(new double[] { 5000, 2000, 9000, 1200 }, io.Points.Cast<SeriesPoint>().Select(p => p.Values[0]));

                // Clicking the third snapshot's CPU bar selects it, returns it from
                // GetSelectedData and raises the event once. Only that bar then draws a border,
                // and every bar keeps the StatisticsScope colour from the store, SteelBlue.
                ClickBar(cc, "Crit1", snaps[2]);
                Assert.True(snaps[2].Selected);
                Assert.Equal(new[] { "3" }, chart.GetSelectedData().Select(s => s.ID));
                Assert.Equal(1, changed);
                var drawn = Draw(cc).Where(d => d.series == "Crit1").ToList();
                Assert.True(drawn.Single(d => d.tag == snaps[2]).border);
                Assert.All(drawn.Where(d => d.tag != snaps[2]), d => Assert.False(d.border));
                Assert.All(drawn, d => Assert.Equal(Color.SteelBlue.ToArgb(), d.color.ToArgb()));

                // A second click on the same bar clears the selection, so a click toggles.
                ClickBar(cc, "Crit1", snaps[2]);
                Assert.Empty(chart.GetSelectedData());
            }
        }

        [Fact]
        public void AZoomedTimeslotChartScrollsToALaterSnapshot()
        {
            // Snapshots a minute apart, then hours later: the chart zooms in on the first ones and enables scrolling.
            List<SnapshotStat> snaps = Workload.Snaps();
            DateTime day = snaps[0].Start.Date;
            // The first two snapshots start at 09:00 and 09:01, and with 9 + 3 * i the third
            // starts at 15:00 and the fourth at 18:00; each lasts one minute.
            for (int i = 0; i < snaps.Count; i++)
            {
                snaps[i].Start = day.AddHours(i < 2 ? 9 : 9 + 3 * i).AddMinutes(i < 2 ? i : 0);
                snaps[i].End = snaps[i].Start.AddMinutes(1);
            }
            ucWorkloadChartTimeslot chart = new ucWorkloadChartTimeslot();
            Wire(chart);
            using (Host(chart))
            {
                chart.SetMaxNumOfSeries(12);
                chart.ShowSeries(CriteriaGraphData.CPU, true);
                chart.SetHasConnection(true);
                chart.CanClickChart = true;
                chart.SetDate(day);
                chart.SetDataFromCriteria(snaps, snaps);
                chart.PopulateWorkloadChart(ChartDataType.Scope, snaps, "Workload");
                ChartControl cc = Field<ChartControl>(chart, "chartStat");
                // Before any scrolling the fourth snapshot lies outside the zoomed range, so no
                // point is drawn for it.
                Assert.DoesNotContain(Draw(cc), d => d.tag == snaps[3]);

                // The scroll bar is looked up among the chart's child controls; Single fails if
                // there is none or more than one.
                HScrollBar bar = cc.Controls.OfType<HScrollBar>().Single();
                Assert.True(bar.Visible);
                // Maximum - LargeChange + 1 is the highest Value a user can reach on a WinForms
                // scroll bar. Paging stops there, so the loop ends even if the point never
                // appears.
                int end = bar.Maximum - bar.LargeChange + 1;
                while (!Draw(cc).Any(d => d.tag == snaps[3]) && bar.Value < end)
                    bar.Value = Math.Min(end, bar.Value + bar.LargeChange);   // a page to the right, as a click beside the thumb
                // Once the fourth snapshot is drawn its bar can be clicked, and it becomes the
                // only selection.
                ClickBar(cc, "Crit1", snaps[3]);
                Assert.Equal(new[] { "4" }, chart.GetSelectedData().Select(s => s.ID));
            }
        }

        [Fact]
        public void ItemChartDrawsEachSnapshotAsAnItemAndSelectsOneAtATime()
        {
            List<SnapshotStat> snaps = Workload.Snaps();
            ucWorkloadChartItem chart = new ucWorkloadChartItem();
            Wire(chart);
            using (Host(chart))
            {
                // The item chart's control is ChartControl1, and each point's argument is the
                // snapshot's ID rather than a time.
                chart.SetMaxNumOfSeries(10);
                chart.ShowSeries(CriteriaGraphData.CPU, true);
                chart.SetHasConnection(true);
                chart.CanClickChart = true;
                chart.SetDataFromCriteria(snaps, null);
                chart.PopulateWorkloadChart(ChartDataType.Scope, snaps, "Items");
                chart.SetDataFromQuery(snaps);
                ChartControl cc = Field<ChartControl>(chart, "ChartControl1");
                Series cpu = cc.GetSeriesByName("Crit1");
                Assert.Equal(new[] { "1", "2", "3", "4" }, cpu.Points.Cast<SeriesPoint>().Select(p => p.Argument));
                Assert.Equal(new double[] { 300, 150, 650, 90 }, cpu.Points.Cast<SeriesPoint>().Select(p => p.Values[0]));

                // The second click replaces the first, so this chart keeps a single selection.
                ClickBar(cc, "Crit1", snaps[1]);
                ClickBar(cc, "Crit1", snaps[3]);
                Assert.Equal(new[] { "4" }, chart.GetSelectedData().Select(s => s.ID));
                Assert.True(Draw(cc).Single(d => d.series == "Crit1" && d.tag == snaps[3]).border);
            }
        }

        [Fact]
        public void ProjectionChartShowsBetterAndWorsePerSlot()
        {
            List<SnapshotStat> snaps = Workload.Snaps();
            TimeslotedProjections projs = Workload.Projections();
            ucWorkloadChartTimeslotProjection chart = new ucWorkloadChartTimeslotProjection();
            using (Host(chart))
            {
                chart.SetMaxNumOfSeries(5);   // SQL Server maps Balance, CPU, IO, PhysicalIO and Cost to pairs 0-4
                chart.PopulateTimeslotChangeChart(Goal.CPU, projs, snaps, snaps[0].Start.Date, false, false, true);
                ChartControl cc = Field<ChartControl>(chart, "chartStat");
                // Crit0 holds the projected CPU bars (SQL Server without the debug balance goal: pair 0), tagged with their slot.
                var cpu = Draw(cc).Where(d => d.series == "Crit0").ToList();
                // Finds the drawn CPU bar whose tag is the ProjectionStats of the given slot and
                // returns its colour.
                Color Of(string slot) => cpu.Single(d => ((ProjectionStats)d.tag).TimeslotID == slot).color;
                Assert.Equal(SQLWorkloadDraw.Better.ToArgb(), Of("1").ToArgb());   // 300 -> 250
                Assert.Equal(SQLWorkloadDraw.Worse.ToArgb(), Of("2").ToArgb());    // 150 -> 180
                Assert.Equal(SQLWorkloadDraw.Same.ToArgb(), Of("4").ToArgb());     // 100 -> 100
            }
        }

        [Fact]
        public void StatisticsSummaryShowsOriginalAgainstProjected()
        {
            // The type is set explicitly because other tests leave the static on Oracle.
            TCommon.DatabaseType = TDatabaseType.SQL_Server;
            ucStatChart chart = new ucStatChart();
            using (Host(chart))
            {
                chart.SetGoal(Goal.CPU);
                // The first series holds the originals and the second the projected values. The
                // first pair, 1200 to 900, is the same CPU total behind the 0.25 reduction in
                // DataTests.
                chart.UpdateSummaryProjection(new Workload.Impact { Stat = Workload.PlanStat(), ProjectionStats = Workload.Projections() });
                ChartControl cc = Field<ChartControl>(chart, "chartControl1");
                Series before = cc.Series.Cast<Series>().First(), after = cc.Series.Cast<Series>().Skip(1).First();
                Assert.Equal(new double[] { 1200, 3050, 17200 }, before.Points.Cast<SeriesPoint>().Select(p => p.Values[0]));
                Assert.Equal(new double[] { 900, 2700, 15000 }, after.Points.Cast<SeriesPoint>().Select(p => p.Values[0]));
            }
        }

        [Fact]
        public void AStatementThatGetsDearerShowsItsBarBelowZero()
        {
            ucStatChart chart = new ucStatChart();
            using (Host(chart))
            {
                // Cost 2.5 times the original: -150 %, the range the chart sets from the values is the one shown.
                chart.UpdateSummary(new GoalStat { Cost = 2.5, CPU = 2.5, IO = 2.5, ElapsedTime = 2.5 });
                ChartControl cc = Field<ChartControl>(chart, "chartControl1");
                cc.Refresh();
                // Each pixel row down the chart's middle column is mapped to a diagram value, rows
                // outside the diagram are skipped, and what remains is the value range actually on
                // screen.
                var shown = Enumerable.Range(0, cc.Height).Select(y => ((XYDiagram)cc.Diagram).PointToDiagram(new Point(cc.Width / 2, y)))
                    .Where(d => !d.IsEmpty).Select(d => d.NumericalValue).ToList();
                // On failure the message shows the lowest and highest values that were seen.
                Assert.True(shown.Min() <= -150 && shown.Max() >= 0, shown.Min() + ".." + shown.Max());
            }
        }

        [Fact]
        public void SnapshotDialogListsTheSnapshotsAndAClickInTheSelectColumnSelectsOne()
        {
            List<SnapshotStat> snaps = Workload.Snaps();
            ucWorkloadChartTimeslot chart = new ucWorkloadChartTimeslot();
            Wire(chart);
            // These are filled inside the timer handler and checked only after the dialog has
            // closed, because the link click does not return while it is open.
            List<string> listed = null;
            bool before = false, after = false;
            Exception error = null;
            using (Host(chart))
            using (Timer t = new Timer { Interval = 50 })
            {
                chart.SetMaxNumOfSeries(12);
                chart.SetDate(snaps[0].Start.Date);
                chart.SetDataFromCriteria(snaps, null);
                chart.PopulateWorkloadChart(ChartDataType.Scope, snaps, "Workload");
                chart.CanClickChart = true;
                // Each tick looks for the snapshot dialog; stopping the timer once it is found
                // makes the handler act only once.
                t.Tick += (s, e) =>
                {
                    frmSnapshotStat f = Application.OpenForms.OfType<frmSnapshotStat>().FirstOrDefault();
                    if (f == null) return;
                    t.Stop();
                    GridView v = f.TimeslotView;
                    // Records every row's snapshot ID in grid order.
                    listed = Enumerable.Range(0, v.RowCount).Select(i => ((SnapshotStat)v.GetRow(i)).ID).ToList();
                    // A click in the second row's select cell (its in-place check editor hands the click to the dialog).
                    v.GridControl.Refresh();
                    // The grid is refreshed so the bounds read next are current, and the click
                    // lands at the centre of row 1's Selected cell.
                    Rectangle cell = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)v.GetViewInfo()).GetGridCellInfo(1, v.Columns["Selected"]).Bounds;
                    var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                    before = ((SnapshotStat)v.GetRow(1)).Selected;
                    // Exceptions from the invoked mouse handlers are caught and kept for a later
                    // assertion, so the dialog still gets closed and the test does not hang.
                    try
                    {
                        Call(v.GridControl, typeof(Control), "OnMouseDown", click);
                        Call(v.GridControl, typeof(Control), "OnMouseUp", click);
                        after = ((SnapshotStat)v.GetRow(1)).Selected;
                    }
                    catch (TargetInvocationException ex) { error = ex.InnerException; }
                    // Closing the dialog ends its loop and lets ClickLink return.
                    f.Close();
                };
                t.Start();
                // Opens the snapshot dialog; the timer handler does all the work on it before this
                // call returns.
                ClickLink(Field<HyperLinkEdit>(chart, "hypShowGrid"));
            }
            Assert.Equal(new[] { "1", "2", "3", "4" }, listed);
            Assert.Null(error);
            // The row's Selected must flip for the click to count.
            Assert.NotEqual(before, after);
        }

        static WindowsSchedule Schedule(WindowsScheduleMode mode)
        {
            // Starting two days ahead keeps the schedule in the future whenever the test runs. All
            // kinds share the 22:00 start, 90 minutes, Every of 2 and an end date 30 days later.
            DateTime day = DateTime.Today.AddDays(2);
            WindowsSchedule ws = new WindowsSchedule { Blank = false, Enable = true, Mode = mode, StartDate = day, StartTime = day.AddHours(22), Duration = TimeSpan.FromMinutes(90), Every = 2, EnableEndDate = mode != WindowsScheduleMode.Once, EndDate = day.AddDays(30) };
            // Weekly sets days 1 and 5. Monthly sets months 2 and 4, month days 10 and 29 and the
            // week fields, with MonthDayInsteadOfMonthWeekDay set to true.
            if (mode == WindowsScheduleMode.Weekly) ws.WeekDays = new List<int> { 1, 5 };
            if (mode == WindowsScheduleMode.Monthly) { ws.Months = new List<int> { 2, 4 }; ws.MonthDayInsteadOfMonthWeekDay = true; ws.MonthDays = new List<int> { 10, 29 }; ws.Week = Week.Second; ws.DayOfWeek = 3; }
            return ws;
        }

        [Fact]
        public void ScheduleDialogEditsEachKindAndRefusesAnIncompleteOne()
        {
            foreach (WindowsScheduleMode mode in new[] { WindowsScheduleMode.Daily, WindowsScheduleMode.Weekly, WindowsScheduleMode.Monthly, WindowsScheduleMode.Once })
            {
                WindowsSchedule ws = Schedule(mode);
                using (frmWindowsSchedule f = new frmWindowsSchedule())
                {
                    // Set followed by Get round-trips each kind through the dialog's controls.
                    f.Set(ws);
                    WindowsSchedule back = f.Get();
                    Assert.Equal(mode, back.Mode);
                    Assert.Equal(ws.StartDate.Date, back.StartDate.Date);
                    Assert.Equal(ws.StartTime.TimeOfDay, back.StartTime.TimeOfDay);
                    Assert.Equal(ws.Duration, back.Duration);
                    Assert.Equal(ws.EnableEndDate, back.EnableEndDate);
                    // Every is compared only for the daily and weekly kinds; the lists are
                    // compared for all four.
                    if (mode != WindowsScheduleMode.Once && mode != WindowsScheduleMode.Monthly) Assert.Equal(2, back.Every);
                    Assert.Equal(ws.WeekDays, back.WeekDays);
                    Assert.Equal(ws.Months, back.Months);
                    Assert.Equal(ws.MonthDays, back.MonthDays);
                }
            }

            // A weekly schedule with no day ticked is refused with an error and the dialog stays open.
            WindowsSchedule bad = Schedule(WindowsScheduleMode.Weekly);
            bad.WeekDays = null;
            using (frmWindowsSchedule f = new frmWindowsSchedule())
            using (Timer t = new Timer { Interval = 50 })
            {
                f.Set(bad);
                // The form is shown modelessly, so the OK click runs here. The error box that the
                // click opens is found and closed by the timer.
                f.Show();
                bool refused = false;
                t.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.OfType<frmMessageDialog>().FirstOrDefault();
                    if (dlg == null) return;
                    t.Stop();
                    refused = true;
                    dlg.Close();
                };
                t.Start();
                // The click does not return until the timer has closed the error box, so refused
                // is already set when it is asserted.
                Field<SimpleButton>(f, "btnOK").PerformClick();
                Assert.True(refused);
                // A DialogResult of None and a form still visible show that OK was refused.
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.True(f.Visible);
            }
        }

        [Fact]
        public void ManualInputTakesSqlFromAFileAndFromTheClipboard()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "select * from emp where deptno = 10");
            ucManualInputUI ui = new ucManualInputUI();
            List<string> scanned = new List<string>();
            // The edition's handlers read the file or the clipboard and list the SQL found.
            ui.OnClickOpenFile += (s, e) => { scanned.Add(TCommon.ReadAllText(file)); ui.ScannedSQLGridControl.RefreshDataSource(); };
            ui.OnClickPasteFromClipboard += (s, e) => { scanned.Add(Clipboard.GetText()); ui.ScannedSQLGridControl.RefreshDataSource(); };
            // Focusing a row puts that row's string into the SQL editor.
            ui.OnGridViewFocusedRowChanged += (s, e) => ui.SQLTextEditor.Text = ui.ScannedSQLGridView.GetFocusedRow() as string;
            using (Host(ui))
            {
                // The list is bound before the clicks so that each refresh shows the rows just
                // added.
                ui.ScannedSQLGridControl.DataSource = scanned;
                ClickLink(ui.hypFile);
                Clipboard.SetText("update emp set sal = sal * 2");
                ClickLink(ui.hypClipboard);
                Assert.Equal(new[] { "select * from emp where deptno = 10", "update emp set sal = sal * 2" }, scanned);
                Assert.Equal(2, ui.ScannedSQLGridView.RowCount);
                // Focusing row 1 raises the focused-row handler, which fills the editor with the
                // pasted statement.
                ui.ScannedSQLGridView.FocusedRowHandle = 1;
                Assert.Equal("update emp set sal = sal * 2", ui.SQLTextEditor.Text);
            }
            File.Delete(file);
        }

        [Fact]
        public void CollectInfoShowsTheSameCountsAgainAfterAClear()
        {
            ucSQLCollectInfo info = new ucSQLCollectInfo();
            // Two statement types with their names, and two RTF templates whose {0}, {1} and {2}
            // placeholders have their braces escaped with backslashes as RTF requires.
            info.Init(new List<object> { "S", "U" }, new List<string> { "SELECT", "UPDATE" },
                @"{\rtf1\ansi \{0\} in workload \{1\} collected\par}", @"{\rtf1\ansi \{0\} of \{1\}, \{2\} ignored\par}");
            // Five statements in the workload, four of them used, and all four of type S.
            SQLCounters counters = new SQLCounters { All = 5, UsedSQL = 4 };
            counters.SetUsedSQL("S", 4);
            using (Host(info))
            {
                Control text = Field<Control>(info, "rchEdtSQLCount");
                TableLayoutPanel bars = Field<TableLayoutPanel>(info, "tableLayoutStatementType");
                info.DisplaySQLWorkload(counters);
                Assert.Contains("5", text.Text);
                // A project load clears the display: each type shows 0 with a bar of no share.
                info.Clear();
                Assert.DoesNotContain("5", text.Text);
                // Column 3 of rows 0 and 1 holds each type's bar; after the clear both are 1 pixel
                // wide.
                Assert.Equal(new[] { 1, 1 }, new[] { 0, 1 }.Select(r => bars.GetControlFromPosition(3, r).Width));
                // Showing the same counters again brings the count back, so the control still
                // works after Clear.
                info.DisplaySQLWorkload(counters);
                Assert.Contains("5", text.Text);
            }
        }

        [Fact]
        public void PopupLabelsFitEachTextWhenTheyAreFilledAgain()
        {
            ucPopupLabels popup = new ucPopupLabels();
            Func<string, PopupLabelsEntry> label = t => new PopupLabelsEntry(PopupLabelsEntryType.Label, t);
            Func<string, PopupLabelsEntry> value = t => new PopupLabelsEntry(PopupLabelsEntryType.Value, t);
            using (Host(popup))
            {
                // A short fill comes first, so the longer second fill must resize labels already
                // laid out for short text.
                popup.Populate(new List<PopupLabelsEntry> { label("Hi"), value("1") });
                popup.Populate(new List<PopupLabelsEntry> { label("Statements collected in this slot"), value("12345") });
                LabelControl[] shown = popup.Controls.OfType<LabelControl>().Where(l => l.Visible).ToArray();
                Assert.Equal(new[] { "Statements collected in this slot", "12345" }, shown.Select(l => l.Text));
                // Each shown label is at least as wide as it asks to be, so no text is cut, and
                // the value starts to the right of its label.
                Assert.All(shown, l => Assert.True(l.Width >= l.GetPreferredSize(Size.Empty).Width, l.Text + " is cut"));
                Assert.True(shown[1].Left > shown[0].Right);
            }
        }
    }
}
