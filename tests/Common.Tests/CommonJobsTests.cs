/*
 * Runs the shared WinForms controls and helpers of the Common library inside real, shown forms and
 * checks what a user would see: the plan viewer, the bind variables editor, the support bundle,
 * grid layouts, SQL diff highlighting, the common popup menu, the recent browser and a wizard. A
 * static constructor runs once before any test and sets up a temporary root folder, the
 * application path handler and the database type. Every test shares that setup, the clipboard and
 * process environment variables, so the assembly attribute turns off parallel test runs. The Call
 * and Field helpers reach non-public members by reflection, and Host docks a control into a shown
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.CommonUserCtrls;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenmeMex.Common.Tests
{
    public class CommonJobsTests
    {
        /// <summary>
        /// A folder unique to this run, from a Guid in "N" form (32 hex digits, no dashes). It ends
        /// with the directory separator so tests can build paths by plain concatenation, as in Root
        /// + "bundle.zip".
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "zm009_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        static CommonJobsTests()
        {
            // The folder has to exist before the application path handler below hands it out.
            Directory.CreateDirectory(Root);
            // the side-by-side version file an installation ships beside the program
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SBS.dat"), "9.9");
            // Every later request for the application path gets the temporary folder, so files the
            // library writes there stay out of any real installation.
            TBaseCommon.OnGetApplicationPath += () => Root;
            // Matches the Oracle operation names in the plan XML used by the plan tests.
            TCommon.DatabaseType = TDatabaseType.Oracle;
        }

        private static T Call<T>(object o, string name, params object[] args)
        {
            // Takes the first instance method, public or not, with this name and parameter count.
            // Overloads with the same number of parameters are not told apart.
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            // MethodInfo.Invoke writes ref and out results back into args. The support bundle test
            // depends on this when it reads args[4] after the call.
            return (T)m.Invoke(o, args);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static Form Host(Control c)
        {
            // A fixed 900x600 size, with the control docked to Fill, gives it room to lay out its
            // parts.
            var f = new Form { Width = 900, Height = 600 };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            // Pumps pending messages so handles, layout and visibility are settled before the test
            // reads them. Disposing the returned form also disposes the hosted control.
            Application.DoEvents();
            return f;
        }

        // ---- explain plan viewer ----

        private const string PlanXml = "<ExplainPlan><Step Operation=\"SELECT STATEMENT\" Cost=\"4\"><Step Operation=\"HASH JOIN\" Cost=\"4\">" +
            "<Step Operation=\"TABLE ACCESS FULL\" Object=\"EMP\" Cost=\"2\"/><Step Operation=\"INDEX RANGE SCAN\" Object=\"DEPT_PK\" Cost=\"1\"/>" +
            "</Step></Step></ExplainPlan>";

        /// <summary>
        /// The text plan must list every step, and a parent step must come before its children:
        /// SELECT STATEMENT sits above TABLE ACCESS FULL in PlanXml, so it must appear earlier in
        /// the text.
        /// </summary>
        [Fact]
        public void ExplainPlanViewerShowsTheActualPlan()
        {
            var plan = new ucExplainPlan();
            using (Form f = Host(plan))
            {
                plan.Init(TDatabaseType.Oracle);
                plan.ActualPlanXml = PlanXml;
                plan.ShowActualPlan();
                Application.DoEvents();
                string text = plan.GetTextPlan(plan.Font, 2);
                Assert.Contains("HASH JOIN", text);
                Assert.Contains("DEPT_PK", text);
                Assert.True(text.IndexOf("SELECT STATEMENT") < text.IndexOf("TABLE ACCESS FULL"));
            }
        }

        /// <summary>
        /// Clicking the view button that is already down must leave it down. A later plan with no
        /// steps must then bring up the host's message panel.
        /// </summary>
        [Fact]
        public void ExplainPlanViewerRefreshesAfterItsCurrentViewIsClickedAgain()
        {
            var plan = new ucExplainPlan();
            using (Form f = Host(plan))
            {
                plan.Init(TDatabaseType.Oracle);
                // the host's message for a plan that has no steps
                plan.OnCustomNoPlanMessage += t => string.IsNullOrEmpty(plan.ActualPlanXml) ? "Run the statement to get its plan." : null;
                plan.ActualPlanXml = PlanXml;
                plan.ShowActualPlan();
                // The no-plan panel stays hidden while the plan shown has steps.
                var noPlan = (Control)Field(plan, "panNoPlanMessage");
                Assert.False(noPlan.Visible);

                // the user clicks the view button that is already down: the view stays as it is
                var tree = (DevExpress.XtraBars.BarCheckItem)Field(plan, "chkAsTreePlan");
                Assert.True(tree.Checked);
                // PerformClick on a BarCheckItem that is already checked; the assert after it
                // requires the check to stay set.
                tree.PerformClick();
                Assert.True(tree.Checked);

                // the next plan shown has no steps: its message replaces the old plan
                plan.ActualPlanXml = string.Empty;
                plan.ShowActualPlan();
                // Lets the panel's visibility change go through before it is read.
                Application.DoEvents();
                Assert.True(noPlan.Visible);
            }
        }

        /// <summary>
        /// By these cases, an ExplainPlan element with no children counts as empty, whether it
        /// stands alone or sits inside Result. A plan with steps is not empty, and neither is a
        /// document with no ExplainPlan element at all.
        /// </summary>
        [Fact]
        public void EmptyPlanXmlRule()
        {
            Assert.True(PlanImageArrayHelper.IsEmptyPlanXml("<Result><ExplainPlan></ExplainPlan></Result>"));
            Assert.True(PlanImageArrayHelper.IsEmptyPlanXml("<ExplainPlan/>"));
            Assert.False(PlanImageArrayHelper.IsEmptyPlanXml(PlanXml));
            Assert.False(PlanImageArrayHelper.IsEmptyPlanXml("<Result/>"));
        }

        // ---- bind variables editor ----

        private static DataTable BindVarTable(ucBindVars uc)
        {
            // the host names the columns' fields (014 frmBindVariablesForJob.InitFiledName)
            string[] names = { "VarName", "DataType", "VarValue", "OwnerName", "BindVarID", "PreviousVarValue", "IsNull" };
            // Must follow the same order as names, because the loop below pairs them by index.
            var cols = new[] { uc.BindVarName, uc.BindVarType, uc.BindVarValue, uc.BindVarOwner, uc.BindVarID, uc.BindVarPrevioesValue, uc.BindVarIsNull };
            for (int i = 0; i < cols.Length; i++) cols[i].FieldName = names[i];
            var t = new DataTable();
            // Six columns are typed object. The IsNull column is typed bool, matching the true and
            // false values the rows put in it.
            foreach (var c in new[] { uc.BindVarName, uc.BindVarType, uc.BindVarValue, uc.BindVarOwner, uc.BindVarID, uc.BindVarPrevioesValue })
                t.Columns.Add(c.FieldName, typeof(object));
            t.Columns.Add(uc.BindVarIsNull.FieldName, typeof(bool));
            // Two more columns with fixed names, which the editor's columns do not name.
            t.Columns.Add("ParentID", typeof(object));
            t.Columns.Add("ParentName", typeof(object));
            return t;
        }

        /// <summary>
        /// Type "int" accepts text that int.TryParse reads and replaces the value with the int
        /// through ref. Type "varchar" accepts any non-empty text, and every other type is refused.
        /// For example, "12" becomes 12 and passes, "x1" fails, "" as varchar fails, and "abc" as
        /// varchar passes.
        /// </summary>
        private static bool IntValidator(ref object aValue, string aType)
        {
            int i;
            if (aType == "int" && int.TryParse(Convert.ToString(aValue), out i)) { aValue = i; return true; }
            return aType == "varchar" && !string.IsNullOrEmpty(Convert.ToString(aValue));
        }

        /// <summary>
        /// Four rows: A passes, B fails to parse, C is an empty varchar, and D is marked NULL. The
        /// validator must see only A, B and C in table order. The completion event must still fire
        /// once for each of the four rows.
        /// </summary>
        [Fact]
        public void BindVariablesEditorEditsAndValidatesValues()
        {
            var uc = new ucBindVars();
            using (Form f = Host(uc))
            {
                int completes = 0;
                var checkedValues = new List<string>();
                uc.ShowSelectedVarsInfo = false; // as 014's host sets it
                uc.OnValidateTypeAndValueIsMatch += (ref object v, string ty) => { checkedValues.Add(Convert.ToString(v)); return IntValidator(ref v, ty); };
                uc.OnDataValidComplete += (s, e) => completes++;
                DataTable t = BindVarTable(uc);
                t.Rows.Add(":A", "int", "12", "0", 1, DBNull.Value, false);
                t.Rows.Add(":B", "int", "x1", "0", 2, DBNull.Value, false);
                t.Rows.Add(":C", "varchar", "", "0", 3, DBNull.Value, false);
                t.Rows.Add(":D", "int", DBNull.Value, "0", 4, DBNull.Value, true); // marked NULL: never checked
                uc.InitBindVarsViews(t);
                // Counting starts here, so only calls made by ValidateAllData are counted, not any
                // made while the views were built.
                checkedValues.Clear(); completes = 0;
                uc.ValidateAllData();
                Assert.False(uc.AllDataValid);
                Assert.Equal(new[] { "12", "x1", "" }, checkedValues);
                Assert.Equal(4, completes);
                Assert.Same(t.Rows[1], ((DataRowView)uc.SelectedBindVarObj).Row); // focus goes to the first refused row

                // the user corrects both values; the next check passes
                t.Rows[1][uc.BindVarValue.FieldName] = "7";
                t.Rows[2][uc.BindVarValue.FieldName] = "abc";
                uc.ValidateAllData();
                Assert.True(uc.AllDataValid);
            }
        }

        // ---- support bundle ----

        [Fact]
        public void SupportBundleCollectsFilesIntoItsZip()
        {
            // Registers a handler that writes extra.txt into the folder it is given. The test then
            // requires that file inside the zip.
            TSupport.AddSupportInfoHandler((dir, name) => File.WriteAllText(Path.Combine(dir, name), "handler data"), "extra.txt");
            var uc = new ucSupportBundle();
            using (Form f = Host(uc))
            {
                uc.LoadInfo();
                string target = Root + "bundle.zip";
                File.WriteAllText(target, ""); // the Save button's handler leaves the chosen file in place first
                // The arguments in SendAndSaveInfo's order. The last one comes back filled through
                // ref or out and serves as the assert's failure message.
                object[] args = { false, true, target, null, null };
                Assert.True(Call<bool>(uc, "SendAndSaveInfo", args), (string)args[4]);
                using (var zip = new ZipFile(target))
                {
                    var names = zip.Cast<ZipEntry>().Select(e => Path.GetFileName(e.Name)).ToList();
                    Assert.Contains("SupportInfo.txt", names);
                    Assert.Contains("extra.txt", names);
                    // The bundle must not contain a zip file, neither itself nor any other.
                    Assert.DoesNotContain(names, n => n.EndsWith(".zip"));
                }
            }
        }

        // ---- layouts ----

        [Fact]
        public void GridLayoutSavesToXmlAndLoadsBack()
        {
            var grid = new DevExpressGridControl();
            var view = new DevExpressGridView();
            grid.MainView = view;
            using (Form f = Host(grid))
            {
                var t = new DataTable();
                t.Columns.Add("A"); t.Columns.Add("B"); t.Columns.Add("C");
                grid.DataSource = t;
                // Builds the view's columns from the DataTable now, so Columns["B"] and
                // Columns["A"] exist before they are changed.
                grid.ForceInitialize();
                view.Columns["B"].Visible = false;
                view.Columns["A"].Width = 123;
                // Saves the state with B hidden and A 123 wide.
                Assert.True(SaveLoadLayout.SaveGridView(view, "job_grid.xml"));
                // GetLayoutDirectory must end with a separator for this concatenation to name a
                // file inside it.
                string file = SaveLoadLayout.GetLayoutDirectory() + "job_grid.xml";
                Assert.Contains("<", File.ReadAllText(file));

                // Changes both settings away from the saved state. Loading must then bring back B
                // hidden and A at 123.
                view.Columns["B"].Visible = true;
                view.Columns["A"].Width = 40;
                Assert.True(SaveLoadLayout.LoadGridView(null, view, "job_grid.xml"));
                Assert.False(view.Columns["B"].Visible);
                Assert.Equal(123, view.Columns["A"].Width);
            }
        }

        // ---- compared SQL ----

        private static List<string> Highlighted(ActiproSoftware.SyntaxEditor.SyntaxEditor e)
        {
            // Gathers the trimmed text under every span indicator of every layer in the editor's
            // document.
            return e.Document.SpanIndicatorLayers.SelectMany(l => l).Select(i => e.Document.Text.Substring(i.StartOffset, i.Length).Trim()).ToList();
        }

        [Fact]
        public void ComparedSQLHighlightsTheChangedWordsOnBothSides()
        {
            var source = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            var dest = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            source.Document.Text = "SELECT ename FROM emp WHERE deptno = 10";
            dest.Document.Text = "SELECT ename FROM emp WHERE sal > 2000 AND deptno = 20"; // the longer line
            // The sides differ in "sal > 2000 AND" and in the number after deptno. The test
            // requires only that 10 is marked on the source and 20 on the destination.
            SQLHighlightUtils.HighlightSQLDiff(source, dest);
            Assert.Contains("10", Highlighted(source));
            Assert.Contains("20", Highlighted(dest));
        }

        // ---- common popup menu ----

        // Mono's save dialog opens in the desktop folder and refuses to save while that folder is missing
        private static string AnswerSaveDialog(string path, ToolStripMenuItem saveAs, string item)
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Root);
            // Only the first Save As dialog gets the path. Every other modal form the timer meets
            // is closed.
            bool answered = false;
            // A WinForms timer ticks on the UI thread while the modal dialog runs its own message
            // loop, so its handler can reach the dialog.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    {
                        if (!answered && dlg.Text.StartsWith(rsPopupMenu_strSaveAs))
                        {
                            answered = true;
                            // The first editable combo box in the dialog holds the file name.
                            All<ComboBox>(dlg).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                            // BeginInvoke holds the click until this tick handler has returned, so
                            // the dialog is not closed in the middle of the loop over open forms.
                            dlg.BeginInvoke((Action)All<Button>(dlg).First(b => b.Text.Replace("&", "") == "Save").PerformClick);
                        }
                        else dlg.Close(); // the "open it now?" question (and any error box) answered No
                    }
                };
                timer.Start();
                saveAs.ShowDropDown();
                // Clicking the format item opens the modal dialog and blocks here until the timer
                // has answered it.
                saveAs.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
            }
            // Null when the dialog saved nothing.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>
        /// Reads the dialog title from the library's non-public resource class, so the match
        /// follows that resource text.
        /// </summary>
        private static readonly string rsPopupMenu_strSaveAs = (string)typeof(TCommonPopupActions).Assembly
            .GetType("ZenmeMex.Common.rsPopupMenu").GetProperty("strSaveAs", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>
        /// Depth first: each control is added before the controls inside it.
        /// </summary>
        private static List<T> All<T>(Control parent) where T : Control
        {
            var list = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T t) list.Add(t);
                list.AddRange(All<T>(c));
            }
            return list;
        }

        [Fact]
        public void CommonPopupMenuCopiesAndSavesAGrid()
        {
            var grid = new DevExpressGridControl();
            var view = new DevExpressGridView();
            grid.MainView = view;
            var bars = new DevExpress.XtraBars.BarManager();
            var menu = new DevExpress.XtraBars.PopupMenu(bars);
            using (Form f = Host(grid))
            {
                bars.Form = f;
                var t = new DataTable();
                t.Columns.Add("Name"); t.Columns.Add("Cost");
                t.Rows.Add("EMP", "12"); t.Rows.Add("DEPT", "3");
                grid.DataSource = t;
                grid.ForceInitialize();
                TCommonPopupActions.GridView.AttachMenu(bars, menu, view);
                menu.ShowPopup(f.PointToScreen(new System.Drawing.Point(20, 20)));
                // The popup keeps its ContextMenuStrip in the non-public FStrip field. Reading it
                // lets the test click the menu's items directly.
                var strip = (ContextMenuStrip)typeof(DevExpress.XtraBars.PopupMenu).GetField("FStrip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
                var saveAs = strip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Save As");

                // The three saves share one menu, and each must write the grid rows in its own
                // format.
                string txt = AnswerSaveDialog(Root + "grid.txt", saveAs, "Text");
                Assert.Contains("EMP", txt); Assert.Contains("DEPT", txt);
                string htm = AnswerSaveDialog(Root + "grid.html", saveAs, "HTML");
                Assert.Contains("<td", htm.ToLowerInvariant()); Assert.Contains("DEPT", htm);
                string xml = AnswerSaveDialog(Root + "grid.xml", saveAs, "XML");
                Assert.Contains("DEPT", xml); Assert.StartsWith("<", xml.TrimStart());

                var memo = new DevExpress.XtraEditors.MemoEdit { Text = "select 1 from dual" };
                f.Controls.Add(memo);
                memo.SelectAll();
                // With all of the memo's text selected, the copy action must report success and
                // put that exact text on the clipboard.
                Assert.True(TCommonPopupActions.Editor.TakeAction(memo, TCommonPopupActions.Editor.EditorActions.eaCopy));
                Assert.Equal("select 1 from dual", Clipboard.GetText());
            }
        }

        // ---- recent browser ----

        [Fact]
        public void RecentBrowserRenamesAnItemOnce()
        {
            var recent = new ucRecentBrowser();
            using (Form f = Host(recent))
            {
                // A second control to take focus, so the rename editor loses it the way it would
                // when a user clicks away.
                var other = new TextBox { Dock = DockStyle.Top };
                f.Controls.Add(other);
                var t = new DataTable();
                t.Columns.Add("ItemName");
                t.Rows.Add("Old set");
                recent.DataSource = t;
                var names = new List<string>();
                // Collects every new name the control reports. The assert requires exactly one.
                recent.RecentItemModifyName += (n, s) => names.Add(n);

                ((DevExpress.XtraBars.BarButtonItem)Field(recent, "btnRename")).PerformClick();
                // Single also checks that Rename opened exactly one text editor.
                All<DevExpress.XtraEditors.TextEdit>(recent).Single().Text = "New set";
                other.Focus(); // the user leaves the editor
                Application.DoEvents();
                Assert.Equal(new[] { "New set" }, names);
            }
        }

        // ---- wizard ----

        private class ThreeStepWizard : frmWizardUI
        {
            /// <summary>
            /// One page for each step. Visible finds the current step by which page is shown.
            /// </summary>
            public readonly UserControl[] Pages = { new UserControl(), new UserControl(), new UserControl() };
            public bool AllowNext = true;

            protected override void CreateWizardMenuItem()
            {
                for (int i = 0; i < 3; i++)
                {
                    var item = new WizardMenuItem();
                    item.ItemName = "Step " + (i + 1);
                    item.HeaderCaption = "Caption " + (i + 1);
                    item.UserControl = Pages[i];
                    AddWizardMenuItem(item);
                }
            }

            /// <summary>
            /// Lets the test refuse the move to the next step.
            /// </summary>
            public override bool BeforeClickNextButton() { return AllowNext; }
            /// <summary>
            /// The index of the first visible page, or -1 when none is visible.
            /// </summary>
            public int Visible() { return Array.FindIndex(Pages, p => p.Visible); }
        }

        /// <summary>
        /// Previous at the first step must keep step 0 and be disabled. Next must stay on the same
        /// step while BeforeClickNextButton refuses. At the last step Next is disabled, and
        /// Previous goes back one step.
        /// </summary>
        [Fact]
        public void WizardStepsForwardAndBack()
        {
            using (var w = new ThreeStepWizard())
            {
                w.Show();
                w.ucWizardCommonBtnControl1.btnPrevious.PerformClick();
                w.ucWizardCommonBtnControl1.btnPrevious.PerformClick();
                Application.DoEvents();
                Assert.Equal(0, w.Visible());
                Assert.False(w.ucWizardCommonBtnControl1.btnPrevious.Enabled);

                w.ucWizardCommonBtnControl1.btnNext.PerformClick();
                Assert.Equal(1, w.Visible());
                w.AllowNext = false;
                w.ucWizardCommonBtnControl1.btnNext.PerformClick();
                Assert.Equal(1, w.Visible());
                w.AllowNext = true;
                w.ucWizardCommonBtnControl1.btnNext.PerformClick();
                Assert.Equal(2, w.Visible());
                Assert.False(w.ucWizardCommonBtnControl1.btnNext.Enabled);
                w.ucWizardCommonBtnControl1.btnPrevious.PerformClick();
                Assert.Equal(1, w.Visible());
            }
        }
    }
}
