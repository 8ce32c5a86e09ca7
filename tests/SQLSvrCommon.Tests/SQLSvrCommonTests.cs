/*
 * Drives the SQL Server common part's forms and controls (connection chooser, virtual-index
 * editor, scan-job wizard pages, preferences dialog) and the model classes under them, with no
 * server reachable. The static constructor runs once before any test and sends configuration,
 * registry and parameter state to places of the run's own. Field and All reach private controls by
 * reflection, and Run collects and closes message boxes that an action opens. The assembly-level
 * attribute runs every test one at a time, since they share process-wide environment variables,
 * registry keys and the static connection store.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The SQL Server common part's jobs under Xvfb, without a server: choosing a connection, the virtual-index editor,
/// the scan-job wizard pages and the preferences dialog; and the rules they rest on.
/// </summary>
public class SQLSvrCommonTests
{
    /// <summary>
    /// Runs once, before the first test touches the class; every test relies on the state it
    /// leaves.
    /// </summary>
    static SQLSvrCommonTests()
    {
        // The connection store (CONNPOOL.INI) goes to a folder of the run's own; preferences to a version of its own.
        string home = Path.Combine(Path.GetTempPath(), "014-tests-" + Guid.NewGuid().ToString("N"));
        // The "N" format gives 32 hex digits without hyphens, so each run gets a new folder.
        // CreateDirectory does not fail if the folder already exists.
        Directory.CreateDirectory(home);
        // Both variables point at the same folder, so either name finds it. SetEnvironmentVariable
        // changes only this process.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        Environment.SetEnvironmentVariable("APPDATA", home);
        TBaseCommon.DatabaseType = TDatabaseType.SQL_Server;
        // Writes the side-by-side version name that the next lines clear from the registry.
        File.WriteAllText(TBaseCommon.GetSideBySideVersionFilename(), "tests-014");
        // Removes the key left by an earlier run under that version name, so preferences start
        // empty and no earlier answers carry over.
        using (RegistryKey product = Registry.CurrentUser.CreateSubKey(@"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER))
            if (product.OpenSubKey("tests-014") != null) product.DeleteSubKeyTree("tests-014");
        // Puts a stock icon in the private static field. If the field is missing, GetField returns
        // null and SetValue throws, which fails the type initializer and every test in the class.
        typeof(ZenmeMex.Common.TCommon).GetField("FProductIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, System.Drawing.SystemIcons.Application);
        // The fonts and classification rules an installed program starts from (the parameter store has no defaults,
        // and the default rule text is not in the source); the rules are seeded before Mono compiles a method naming
        // TParaSCC, which runs that type's initializer.
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonSQLTextFontName, "Courier New");
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonSQLTextFontSize, "10");
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonDataGridFontName, "Tahoma");
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonDataGridFontSize, "8.25");
        // Each CreateSubKey opens the level if it exists or creates it, so running again just
        // overwrites the R006_1 value.
        TParaBase.regHKCUParameter.CreateSubKey("General").CreateSubKey("SQL Classification").CreateSubKey("Rules").SetValue("R006_1",
            "<Rule RuleID=\"R006_1\" Type=\"R006\" Enabled=\"True\" Classification=\"complex\"><Name>Big sorts</Name><Operation>Sort</Operation><Size>5000</Size></Rule>");
    }

    /// <summary>
    /// Walks from the runtime type up through its base types, because DeclaredOnly limits each
    /// lookup to one class. A designer field kept in a base form is found this way, and the most
    /// derived match wins. The cast throws InvalidCastException if T is wrong.
    /// </summary>
    static T Field<T>(object aObj, string aName)
    {
        for (Type t = aObj.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(aObj);
        }
        // Reached only when no class in the chain declares the name.
        throw new MissingFieldException(aName);
    }

    /// <summary>
    /// Depth-first and pre-order: each child is listed before its own descendants. A control with
    /// no children gives an empty list.
    /// </summary>
    static List<T> All<T>(Control aParent) where T : Control
    {
        var list = new List<T>();
        foreach (Control c in aParent.Controls)
        {
            if (c is T t) list.Add(t);
            list.AddRange(All<T>(c));
        }
        return list;
    }

    /// <summary>Runs aAction; the texts of every message box it opens are returned and the box closed.</summary>
    static List<string> Run(Action aAction)
    {
        var texts = new List<string>();
        // A snapshot of the forms already open, so only boxes that appear during the action are
        // read.
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        // A WinForms timer ticks on the UI thread only while messages are pumped. Ticks therefore
        // happen inside a modal loop or a DoEvents that the action enters.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                // Works on a copy, because Close changes Application.OpenForms while it is being
                // enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (!seen.Contains(f) && f.Visible && f is frmMessageDialog)
                    {
                        // Marked as seen before it is closed, so a box that is still listed while
                        // closing is not read twice.
                        seen.Add(f);
                        // Gathers every label, nested ones included, so the message text is caught
                        // wherever the dialog places it.
                        texts.AddRange(All<Label>(f).Select(l => l.Text));
                        f.Close();
                    }
            };
            timer.Start();
            // Runs synchronously. Disposing the timer at the end of the using block stops further
            // ticks. An empty result means no message box appeared.
            aAction();
        }
        return texts;
    }

    [Fact]
    public void A_connection_is_offered_only_with_a_server_name()
    {
        // The named server is a named pipe, which this machine lacks: checking it fails without any network traffic.
        DataTable table = null;
        // A profile without a server can't be saved; the dialog opened with it refuses it.
        var saved = new ConnectionProfile { ProfileString = "ConnectionProfile_sa@np:\\\\.\\pipe\\none(SQLNative)" };
        // Saves the profile to the connection store, so the chooser can find it when the dialog
        // opens.
        TConnectionManager.ModifyConnection(ref saved, ref table);
        Func<string, frmSelectConnection> open = aProfile =>
        {
            var dlg = new frmSelectConnection(aProfile, "", "", TBaseCommon.ProductModule.UIA);
            // Opening the dialog must not raise any message box.
            Assert.Empty(Run(() => { dlg.Show(); Application.DoEvents(); }));
            return dlg;
        };
        // Nothing between '@' and '(' means no server name: OK stays disabled and no profile is
        // handed back.
        using (frmSelectConnection refused = open("ConnectionProfile_sa@(SQLNative)"))
        {
            Assert.False(Field<SimpleButton>(refused, "BtnOK").Enabled);
            Assert.Equal("", refused.ConnectionProfiler);
        }
        using (frmSelectConnection chosen = open("ConnectionProfile_sa@np:\\\\.\\pipe\\none(SQLNative)"))
        {
            Assert.True(Field<SimpleButton>(chosen, "BtnOK").Enabled);
            Assert.Equal("ConnectionProfile_sa@np:\\\\.\\pipe\\none(SQLNative)", chosen.ConnectionProfiler);
            // The user label shows the login taken from the profile string.
            Assert.Equal("sa", Field<LabelControl>(chosen, "lblUserValue").Text);
            // A SQL Server login asks for its password.
            Assert.True(Field<TextEdit>(chosen, "TxtPassword").Enabled);
        }
    }

    [Fact]
    public void A_chosen_profile_is_matched_to_its_saved_spelling()
    {
        // The part after the comma is the login database, here Sales.
        var saved = new ConnectionProfile { ProfileString = "ConnectionProfile_kept,Sales@SRV1(SQLNative)" };
        DataTable table = null;
        TConnectionManager.ModifyConnection(ref saved, ref table);
        using (var form = new Form())
        {
            var choose = new ucChooseConnection();
            form.Controls.Add(choose);
            form.Show();
            Application.DoEvents();
            // The saved profile is listed once the control is shown.
            Assert.True(choose.IsContainConnectionProfile(saved.ProfileString));
            // A spelling that differs only in case maps to the saved spelling.
            Assert.Equal(saved.ProfileString, choose.EnsureMatch("connectionprofile_KEPT,sales@srv1(sqlnative)"));
            // A profile that is not in the store comes back unchanged.
            Assert.Equal("ConnectionProfile_other@SRV2(SQLNative)", choose.EnsureMatch("ConnectionProfile_other@SRV2(SQLNative)"));

            // Setting the lookup's value directly must be reflected in CurrentProfileString.
            choose.lkpConnection.EditValue = saved.ProfileString;
            Assert.Equal(saved.ProfileString, choose.CurrentProfileString);
        }
    }

    [Fact]
    public void The_virtual_index_editor_adds_an_index_to_its_list_and_removes_it()
    {
        const string profile = "ConnectionProfile_sa@SRV1(SQLNative)";
        var tables = new TLabConnectionTablesInfos();
        // Keyed by ID, so a remove command hands back the same object the add command created.
        var store = new Dictionary<int, TIndexObject>();
        using (var form = new Form())
        {
            var editor = new ucVirtualIndex { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            editor.SessionID = "S1";
            editor.ScenarioID = 5;
            editor.IndexReferences = new List<TIndexReference>();
            editor.ConnectionTablesInfo = tables;
            editor.SetConnection(profile, DBVersions.SQL2008);
            // The host connects when asked to, and answers the editor's index commands like the lab engine.
            editor.OnConnectClick += () => tables.CanConnect(profile);
            // Stands in for the lab engine. A new index is returned marked Add and referenced by
            // scenario 5, and a removed reference is returned marked Delete with scenario 5
            // dropped. Any other command gets null.
            editor.OnIndexCommand += arg =>
            {
                if (arg.Action == ucVirtualIndex.TAction.NewIndex)
                {
                    var io = new TIndexObject("IX_Orders_1", "Sales", "dbo") { ID = 1, UIAction = TLabSessionAndScenarioUIAction.Add };
                    io.ReferenceByScenarios.Add(5);
                    store[io.ID] = io;
                    return new List<TIndexObject> { io };
                }
                if (arg.Action == ucVirtualIndex.TAction.RemoveIndexReference)
                    return ((List<TIndexReference>)arg.Data).Select(r =>
                    {
                        TIndexObject io = store[r.ID];
                        io.ReferenceByScenarios.Remove(5);
                        io.UIAction = TLabSessionAndScenarioUIAction.Delete;
                        return io;
                    }).ToList();
                return null;
            };
            // added starts at -1, so an add event that reports 0 can still be told apart from no
            // event at all.
            int added = -1, deleted = 0;
            editor.OnIndexAdd += count => added = count;
            editor.OnIndexDelete += () => deleted++;
            form.Show();
            Application.DoEvents();

            // The add button must raise OnIndexAdd with a count of 1, reference index 1 in
            // scenario 5, and list it as available.
            Field<SimpleButton>(editor, "btnIndexAdd").PerformClick();
            Assert.Equal(1, added);
            Assert.Equal(new[] { 1 }, editor.IndexReferences.Select(r => r.ID));
            Assert.True(editor.AvailableIndexes.ContainsKey(1));

            // Removing the reference must raise OnIndexDelete exactly once and take index 1 out of
            // both lists.
            Field<SimpleButton>(editor, "btnIndexRemove").PerformClick();
            Assert.Equal(1, deleted);
            Assert.Empty(editor.IndexReferences);
            Assert.False(editor.AvailableIndexes.ContainsKey(1));
        }
    }

    [Fact]
    public void The_virtual_index_editor_shows_only_the_included_columns_it_is_given()
    {
        using (var form = new Form())
        {
            var editor = new ucVirtualIndex { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            Application.DoEvents();
            // Moving from an index that includes two columns to one that includes one of them.
            editor.IncludedColumns = new List<string> { "Amount", "City" };
            // The second assignment must replace the first list, not add to it, so "City" goes.
            editor.IncludedColumns = new List<string> { "Amount" };
            Assert.Equal(new[] { "Amount" }, editor.IncludedColumns);
        }
    }

    [Fact]
    public void The_virtual_index_editor_keeps_a_unique_clustered_index_clustered()
    {
        using (var form = new Form())
        {
            var editor = new ucVirtualIndex { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            editor.SessionID = "S1";
            editor.ScenarioID = 5;
            editor.IndexReferences = new List<TIndexReference>();
            editor.SetConnection("ConnectionProfile_sa@SRV1(SQLNative)", DBVersions.SQL2008);
            var index = new TIndexObject("PK_Orders", "Sales", "dbo", TIndexType.UniqueClustered) { ID = 1, UIAction = TLabSessionAndScenarioUIAction.Add };
            index.ReferenceByScenarios.Add(5);
            // Only NewIndex gets an answer, and it is the unique clustered index built above.
            editor.OnIndexCommand += arg => arg.Action == ucVirtualIndex.TAction.NewIndex ? new List<TIndexObject> { index } : null;
            form.Show();
            Application.DoEvents();
            Field<SimpleButton>(editor, "btnIndexAdd").PerformClick();
            // A unique clustered index must leave the clustered box checked.
            Assert.True(Field<CheckEdit>(editor, "chkClustered").Checked);
            // Reading the form back must give UniqueClustered again, not plain Clustered.
            Assert.Equal(TIndexType.UniqueClustered, editor.UIToIndexObject().Type);
        }
    }

    [Fact]
    public void The_database_object_page_turns_the_chosen_objects_into_scan_jobs_once_each()
    {
        using (var form = new Form())
        {
            var page = new ucAddJobWizardDatabaseObjectsCtrl();
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            page.AddObject_CalledByFilterForm("Sales", "dbo", "Procedure", new StringCollection { "usp_Orders", "usp_Lines" });
            // usp_Orders is added a second time and must not produce a second job.
            page.AddObject_CalledByFilterForm("Sales", "dbo", "Procedure", new StringCollection { "usp_Orders" });
            page.AddObject_CalledByFilterForm("Sales", "rpt", "View", new StringCollection { "vOrders" });

            List<CommonScanJob> jobs = page.AddGroupJob_DatabaseObject.CommonScanJobs;
            // Booleans sort false before true, so whatever order the page keeps, the sequence
            // becomes usp_Orders, usp_Lines, vOrders. Sequence equality also checks the count, so
            // a duplicate usp_Orders would fail.
            Assert.Equal(new[] { "usp_Orders", "usp_Lines", "vOrders" }, jobs.Select(j => j.Name).OrderBy(n => n == "vOrders").ThenBy(n => n == "usp_Lines"));
            Assert.All(jobs, j => Assert.Equal(TCommonScanJobType.Object, j.JobType));
            CommonScanJob view = jobs.Single(j => j.Name == "vOrders");
            Assert.Equal(TCommonScanJobSubType.View, view.JobSubType);
            Assert.Equal("rpt", view.PathORSchema);
            Assert.Equal("Sales", view.DatabaseName);
            Assert.Equal(TCommonScanJobSubType.Procedure, jobs.Single(j => j.Name == "usp_Lines").JobSubType);
        }
    }

    [Fact]
    public void The_pages_share_the_scan_connection_the_wizard_is_given()
    {
        using (var wizard = new frmAddCommonScanJobWizard())
        {
            // The profile goes into static wizard state, so every page reads the same profile
            // through CommonScanJobWizard.
            wizard.SetAddJobConnectionProfile("ConnectionProfile_sa@SRV1(SQLNative)");
            Assert.Equal("ConnectionProfile_sa@SRV1(SQLNative)", CommonScanJobWizard.GetAddJobConnectionProfile());
            Assert.Equal("ConnectionProfile_sa@SRV1(SQLNative)", CommonScanJobWizard.DBAccessHelper.ProfileString);
        }
    }

    [Fact]
    public void Removing_a_folder_with_no_row_focused_removes_nothing()
    {
        using (var form = new Form())
        {
            var page = new ucAddJobWizardSourceCodeCtrl();
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            DataTable folders = Field<DataSet>(page, "SourceCodeFileDataSet").Tables["tblSourceCodeFolder"];
            DataRow row = folders.NewRow();
            row["FolderName"] = "/src";
            folders.Rows.Add(row);
            // InvalidRowHandle leaves no row focused.
            Field<DevExpress.XtraGrid.Views.Grid.GridView>(page, "grdViewSelectedSourceCodeFolders").FocusedRowHandle = DevExpress.XtraGrid.GridControl.InvalidRowHandle;
            SimpleButton remove = Field<SimpleButton>(page, "btnRemoveFolder");
            // The button is enabled before the click, so that the handler, not the button's state,
            // is what must leave the row in place.
            remove.Enabled = true;
            remove.PerformClick();
            Assert.Equal(1, folders.Rows.Count);
        }
    }

    [Fact]
    public void A_scan_group_keeps_its_modified_time_when_saved_and_loaded()
    {
        // Minutes are set and seconds are zero, so a value saved with too little precision would
        // not match.
        var group = new CommonScanGroup { ModifyDT = new DateTime(2024, 3, 5, 14, 30, 0) };
        var loaded = new CommonScanGroup();
        loaded.FillFromXML(group.toXML());
        Assert.Equal(group.ModifyDT, loaded.ModifyDT);
    }

    [Fact]
    public void A_scan_job_keeps_its_size_when_saved_and_loaded()
    {
        // Must come back unchanged after toXML and FillfromXML.
        var job = new CommonScanJob { JobSize = 4096 };
        var loaded = new CommonScanJob();
        loaded.FillfromXML(job.toXML());
        Assert.Equal(4096, loaded.JobSize);
    }

    [Fact]
    public void The_preferences_dialog_saves_a_page_to_the_registry_and_shows_it_again()
    {
        Func<frmSQLSvrPreference> open = () =>
        {
            var dlg = new frmSQLSvrPreference();
            Assert.Empty(Run(() => { dlg.Show(); Application.DoEvents(); }));
            return dlg;
        };
        frmSQLSvrPreference form = open();
        // The page focused when the dialog opens is the common options page.
        var options = (ucPrefCommOptions)form.TreeNav.FocusedNode.Tag;
        Field<CheckEdit>(options, "radPlanControl").Checked = true;
        // OK must close the dialog without any message box.
        Assert.Empty(Run(() => Field<SimpleButton>(form, "btnOK").PerformClick()));
        Assert.True(form.IsDisposed);
        // Read back from the registry, not from what was kept in memory.
        TConnectionManager.ReinitParam();
        // The plan-control choice is stored under the name "PlanGuide".
        Assert.Equal("PlanGuide", TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.SSCommonSelectedOptimizationModule));

        form = open();
        options = (ucPrefCommOptions)form.TreeNav.FocusedNode.Tag;
        // Reopening must show the saved choice, with the other option cleared.
        Assert.True(Field<CheckEdit>(options, "radPlanControl").Checked);
        Assert.False(Field<CheckEdit>(options, "radRewrite").Checked);
        form.Close();
    }

    [Fact]
    public void Index_options_follow_the_server_version_and_index_types_read_back_from_their_text()
    {
        Func<DBVersions, TIndexOption> converted = aVersion =>
        {
            // Starts with fill factor 80, page locks OFF and filter ON, so each version shows
            // which options it keeps or drops.
            var option = new TIndexOption { FillFactor = 80, AllowPageLocks = EnumIdxAdvOptionState.OFF, FilterCondition = EnumIdxAdvOptionState.ON };
            option.ConvertOptionByDBVersion(aVersion);
            return option;
        };
        // 2000 has no lock, online or filter options; 2005 and 2008 keep locks but no filter; 2012 on keep both;
        // Azure has no fill factor or lock options.
        Assert.Equal(EnumIdxAdvOptionState.NONE, converted(DBVersions.SQL2000).AllowPageLocks);
        // On 2000 MaxDop becomes -1. On Azure, fill factor becomes -1 and MaxDop becomes 0.
        Assert.Equal(-1, converted(DBVersions.SQL2000).MaxDop);
        TIndexOption on2008 = converted(DBVersions.SQL2008R2);
        Assert.Equal(EnumIdxAdvOptionState.OFF, on2008.AllowPageLocks);
        Assert.Equal(EnumIdxAdvOptionState.ON, on2008.AllowRowLocks);
        Assert.Equal(EnumIdxAdvOptionState.NONE, on2008.FilterCondition);
        Assert.Equal(EnumIdxAdvOptionState.ON, converted(DBVersions.SQL2016).FilterCondition);
        TIndexOption onAzure = converted(DBVersions.SQLAzure);
        Assert.Equal(-1, onAzure.FillFactor);
        Assert.Equal(EnumIdxAdvOptionState.NONE, onAzure.AllowPageLocks);
        Assert.Equal(0, onAzure.MaxDop);
        // Assert.Throws needs the exact type System.Exception, not a subclass.
        Assert.Throws<Exception>(() => converted(DBVersions.Unknown));

        // Each of these four types must survive the trip to text and back.
        foreach (TIndexType type in new[] { TIndexType.Clustered, TIndexType.Nonclustered, TIndexType.UniqueClustered, TIndexType.UniqueNonclustered })
            Assert.Equal(type, TIndexCommon.ParseTIndexType(TIndexCommon.TIndexTypeToText(type)));
        // Spatial is written as NONCLUSTERED, so it would not read back as itself; that is why it
        // is outside the loop.
        Assert.Equal("NONCLUSTERED", TIndexCommon.TIndexTypeToText(TIndexType.Spatial));
    }

    [Fact]
    public void An_index_script_creates_the_index_under_its_whole_name()
    {
        // A long, multi-part name that a truncated or rebuilt name would not match.
        var index = new TIndexObject("IX_Orders_CustomerId_OrderDate_Amount_Region", "Sales", "dbo", TIndexType.Nonclustered);
        index.TableObject.Name = "Orders";
        index.TableObject.Columns.Add(new TIndexColumn("CustomerId", TColumnOrder.Asc));
        string script = TIndexObject.ConstructIndexCreationScript(index, true, false);
        // The script must put the full name in brackets, followed by the schema and table.
        Assert.StartsWith("CREATE NONCLUSTERED INDEX [IX_Orders_CustomerId_OrderDate_Amount_Region] ON [dbo].[Orders]", script);
    }

    [Fact]
    public void A_temp_table_script_takes_its_bind_comment_once()
    {
        var table = new TTempTable(1, "#t", "select * from t where a = @a") { BindVariablesList = new List<BindVariables> { new BindVariables("1", "@a", "int", 5, false) } };
        // Reading SQL twice must give the same text, so the bind comment is added only once,
        // however often it is read.
        Assert.Equal(table.SQL, table.SQL);
        // SQLScript stays the plain statement, without the comment.
        Assert.Equal("select * from t where a = @a", table.SQLScript);
    }
}
