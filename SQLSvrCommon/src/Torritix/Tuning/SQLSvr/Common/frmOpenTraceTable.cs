/*
 * A dialog that lets the user pick a database and schema, lists that schema's trace tables (or
 * every user table when the check box is set) in a multi-select list, and hands the chosen names
 * to the wizard control on OK. At load, Current_DB and Current_Schema come from the access helper
 * and the list is filled at once. The database lookup fills on its first popup. Choosing a
 * database checks it, refills the schema lookup and reloads the list, and choosing a schema
 * reloads the list. CurrentModule sets the file names under which both lookups keep their layouts.
 */
using ZenmeMex.MessageBox;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.CompilerServices;
using ZenmeMex.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.SQLSvr.Common;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	/// Built with the wizard control that receives the selection and the helper that runs every
	/// database query in this form.
	/// </summary>
	public class frmOpenTraceTable : BaseXtraForm
	{
		/// <summary>
		/// CurrentModule and ResetDefaultLayout spell out the same text as a literal, so a change
		/// here must be made in both of those places too.
		/// </summary>
		private const string FileDefaultXML = "frmOpenTraceTable.xml";

		private ucAddJobWizardSQLProfilerCtrl AddJobWizardSQLProfilerCtrl;

		/// <summary>
		/// Database name shared by the handlers and passed to every list reload and to the wizard;
		/// it is taken from the helper at load, set by the database lookup, and emptied after OK
		/// hands it over.
		/// </summary>
		private string Current_DB;

		/// <summary>
		/// Schema counterpart of Current_DB, with the same life cycle but updated by the schema
		/// lookup.
		/// </summary>
		private string Current_Schema;

		/// <summary>
		/// Display text of the empty-valued first row in both lookups; SetLookUpEditForeColor
		/// compares the shown text with it to choose gray.
		/// </summary>
		private string strDefault = "<Default>";

		private TScanDBAccessHelper FDBAccessHelper;

		private TSqlsvrCommon.Layouts FCurrentModule;

		private IContainer components;

		private SimpleButton btnOK;

		private SimpleButton btnCancel;

		private CheckEdit chkShowAllTable;

		private DataSet dataSet1;

		private DevExpressLookUpEdit lkpDatabase;

		private DevExpressLookUpEdit lkpSchema;

		private LabelControl lblDatabase;

		private LabelControl lblSchema;

		private DevExpressTreeList lstTraceTable;

		private TreeListColumn treeListColumn1;

		/// <summary>
		/// Tables[0] of dataSet1; DBTable and SchemaTable follow at indexes 1 and 2, and the Init
		/// and Bind methods reach them only by those indexes.
		/// </summary>
		private DataTable tblTrace;

		private DataTable DBTable;

		private DataColumn colDB;

		private DataColumn colDB_Disp;

		private DataTable SchemaTable;

		private DataColumn colSchema;

		private DataColumn colSchema_Disp;

		private DataColumn colTraceName;

		private TableLayoutPanel tableLayoutPanel1;

		private TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// The two lookups save their layouts under separate files, named from the module plus the
		/// First or Second sub name plus FileDefaultXML. Setting the module to None turns layouts
		/// off for both lookups. In design mode only the field is stored.
		/// </summary>
		[DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
		[Browsable(true)]
		[Category("Layout")]
		[Description("Save layout by the module name, except the module name is None.")]
		public TSqlsvrCommon.Layouts CurrentModule
		{
			get
			{
				return this.FCurrentModule;
			}
			set
			{
				this.FCurrentModule = value;
				if (!base.DesignMode)
				{
					if (this.FCurrentModule != TSqlsvrCommon.Layouts.None)
					{
						// For a module value M the database lookup uses
						// "MFirstfrmOpenTraceTable.xml" and the schema lookup
						// "MSecondfrmOpenTraceTable.xml", since enum ToString yields the member
						// name.
						this.lkpDatabase.LayoutFileName = string.Concat(new string[]
						{
							this.FCurrentModule.ToString(),
							TSqlsvrCommon.TLayoutsSubName.First.ToString(),
							"frmOpenTraceTable.xml"
						});
						this.lkpSchema.LayoutFileName = string.Concat(new string[]
						{
							this.FCurrentModule.ToString(),
							TSqlsvrCommon.TLayoutsSubName.Second.ToString(),
							"frmOpenTraceTable.xml"
						});
						// UseLayout is not set on this path, so each lookup keeps whatever
						// UseLayout value it already had.
						return;
					}
					this.lkpDatabase.UseLayout = false;
					this.lkpDatabase.LayoutFileName = string.Empty;
					this.lkpSchema.UseLayout = false;
					this.lkpSchema.LayoutFileName = string.Empty;
				}
			}
		}

		public frmOpenTraceTable(ucAddJobWizardSQLProfilerCtrl aAddJobWizardSQLProfilerCtrl, TScanDBAccessHelper aDBAccessHelper)
		{
			// The helper is assigned before InitializeComponent so it is already set if any
			// handler fires while the controls are built.
			this.FDBAccessHelper = aDBAccessHelper;
			this.InitializeComponent();
			this.AddJobWizardSQLProfilerCtrl = aAddJobWizardSQLProfilerCtrl;
		}

		private void frmOpenTraceTable_Load(object sender, EventArgs e)
		{
			// Loading from the helper's current context lets the list show tables before the user
			// touches either lookup, whose own tables stay empty until they pop up.
			this.Current_DB = this.FDBAccessHelper.CurrentDatabase;
			this.Current_Schema = this.FDBAccessHelper.CurrentSchema;
			this.btnOK.Enabled = false;
			this.chkShowAllTable.Checked = false;
			this.AddToTreeList(this.Current_DB, this.Current_Schema);
		}

		/// <summary>
		/// Rebuilds the list from scratch for the given database and schema, showing trace tables
		/// or, when "show all" is checked, every user table. Any error is shown to the user rather
		/// than thrown. OK is enabled only when at least one row was added, and this check runs
		/// even after a failure.
		/// </summary>
		private void AddToTreeList(string aDBName, string aSchema)
		{
			try
			{
				// Clearing first keeps rows from piling up when the check box or a lookup triggers
				// another reload.
				this.lstTraceTable.Nodes.Clear();
				if (!this.chkShowAllTable.Checked)
				{
					// The retrieval is called once for the null check and again for the loop, so
					// the server is queried twice.
					if (this.FDBAccessHelper.RetrieveTraceTables(aDBName, aSchema) != null)
					{
						foreach (string traceTable in this.FDBAccessHelper.RetrieveTraceTables(aDBName, aSchema))
						{
							// A parent id of -1 appends a root-level node holding the single
							// column value.
							this.lstTraceTable.AppendNode(new object[]
							{
								traceTable.ToString()
							}, -1);
						}
						this.lstTraceTable.Refresh();
					}
				}
				else if (this.FDBAccessHelper.RetrieveUserTables(aDBName, aSchema) != null)
				{
					foreach (string current2 in this.FDBAccessHelper.RetrieveUserTables(aDBName, aSchema))
					{
						this.lstTraceTable.AppendNode(new object[]
						{
							current2.ToString()
						}, -1);
					}
					this.lstTraceTable.Refresh();
				}
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
			// Placed after the try/catch so a failed load leaves OK disabled on an empty list.
			this.btnOK.Enabled = (this.lstTraceTable.Nodes.Count > 0);
		}

		/// <summary>
		/// All selected names go into the collection, but the database and schema come from the
		/// last selected node only. For example, "Perf" + "dbo" + "Trace1" gives "Perf.dbo.Trace1",
		/// which splits into ["Perf", "dbo", "Trace1"].
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			string[] nameParts = null;
			string nameSeparator = ".";
			string qualifiedName = "";
			StringCollection selectedTableNames = new StringCollection();
			// qualifiedName is overwritten for each selected node, so only the last one's
			// database, schema and name survive the loop.
			foreach (TreeListNode node in this.lstTraceTable.Selection)
			{
				// The collection gets the display text of column 0, while qualifiedName uses the
				// stored value of the same column.
				selectedTableNames.Add(node.GetDisplayText(0).ToString());
				qualifiedName = string.Concat(new object[]
				{
					this.Current_DB,
					".",
					this.Current_Schema,
					".",
					node.GetValue(0).ToString()
				});
			}
			string[] separator = new string[]
			{
				nameSeparator
			};
			// With no selection, qualifiedName stays empty, the split yields no entries, and nothing is
			// handed to the wizard; the form still closes.
			nameParts = qualifiedName.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			if (nameParts.Length > 0)
			{
				this.Current_DB = nameParts[0];
				this.Current_Schema = nameParts[1];
				string tableName = nameParts[2];
				// The wizard receives the whole collection of selected names alongside the single
				// database and schema.
				this.AddJobWizardSQLProfilerCtrl.AddTraceTable_CalledByForm(this.Current_DB, this.Current_Schema, selectedTableNames);
				// Reset after the wizard has the values, so the next selection starts from empty
				// fields.
				this.Current_DB = "";
				this.Current_Schema = "";
			}
			// The form closes whether or not anything was handed to the wizard.
			base.Close();
		}

		/// <summary>
		/// btnCancel is also the form's CancelButton with DialogResult Cancel, so Escape reaches
		/// this handler too; an error while closing is shown, not thrown.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
			}
		}

		private void chkShowAllTable_CheckedChanged(object sender, EventArgs e)
		{
            // Each combination of empty and non-empty values reaches the same reload call, so
            // toggling the box rebuilds the list for the current database and schema.
            if (this.Current_DB != "" && this.Current_Schema != "")
            {
                this.AddToTreeList(this.Current_DB, this.Current_Schema);
            }
            else if (this.Current_DB == "" && this.Current_Schema == "")
            {
                this.AddToTreeList(this.Current_DB, this.Current_Schema);
            }
            else if (this.Current_DB != "" && this.Current_Schema == "")
            {
                this.AddToTreeList(this.Current_DB, this.Current_Schema);
            }
            else if (this.Current_DB == "" && this.Current_Schema != "")
            {
                this.AddToTreeList(this.Current_DB, this.Current_Schema);
            }
		}

		private void chkShowAllTable_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Fills the database lookup only when its table is empty (see lookUpEdit1_QueryPopUp), so
		/// the list loads when it is first opened. Tables[1] is DBTable because of the AddRange
		/// order in InitializeComponent.
		/// </summary>
		private void InitDatabase()
		{
			List<string> databases = new List<string>();
			// The default row comes first. Its empty value displays as "<Default>" and means "use
			// the helper's current database".
			DataRow dataRow = this.dataSet1.Tables[1].NewRow();
			// An empty value here is what lkpDatabase_EditValueChanged maps back to the helper's
			// current database.
			dataRow["colDB"] = string.Empty;
			dataRow["colDB_Disp"] = this.strDefault;
			this.dataSet1.Tables[1].Rows.Add(dataRow);
			try
			{
				databases = this.FDBAccessHelper.GetDatabases();
				foreach (string databaseName in databases)
				{
					// Each row carries the name as both value and display text.
					this.dataSet1.Tables[1].Rows.Add(new object[]
					{
						databaseName,
						databaseName
					});
				}
				this.BindDBLookupEditDataSource();
			}
			catch (ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnException ex)
			{
				// On a ConnException the lookup is bound only when the profile check was
				// cancelled; otherwise it stays unbound. Other exceptions are not caught here.
				if (ex.CancelledCheckProfile)
				{
					this.BindDBLookupEditDataSource();
				}
			}
			// The color is set whether the load succeeded, failed or was left unbound.
			this.SetLookUpEditForeColor(this.lkpDatabase);
			this.lkpDatabase.Refresh();
		}

		private void BindDBLookupEditDataSource()
		{
			// PopulateColumns adds one popup column per table column; hiding column 0 (the value)
			// leaves only the display name visible.
			this.lkpDatabase.Properties.DataSource = this.dataSet1.Tables[1];
			this.lkpDatabase.Properties.PopulateColumns();
			this.lkpDatabase.Properties.Columns[0].Visible = false;
			this.lkpDatabase.Properties.DisplayMember = "colDB_Disp";
			this.lkpDatabase.Properties.ValueMember = "colDB";
		}

		/// <summary>
		/// Same pattern as InitDatabase, using Tables[2] (SchemaTable). Callers clear the table
		/// first so the default row is not added twice.
		/// </summary>
		private void InitSchema(string database)
		{
			List<string> schemas = new List<string>();
			DataRow dataRow = this.dataSet1.Tables[2].NewRow();
			dataRow["colSchema"] = string.Empty;
			dataRow["colSchema_Disp"] = this.strDefault;
			this.dataSet1.Tables[2].Rows.Add(dataRow);
			try
			{
				// From lkpSchema_QueryPopUp this can be called with an empty Current_DB when no
				// database is known.
				schemas = this.FDBAccessHelper.GetSchemas(database);
				foreach (string schemaName in schemas)
				{
					this.dataSet1.Tables[2].Rows.Add(new object[]
					{
						schemaName,
						schemaName
					});
				}
				this.BindSchemaLookupDataSource();
			}
			catch (ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnException ex)
			{
				if (ex.CancelledCheckProfile)
				{
					this.BindSchemaLookupDataSource();
				}
			}
			this.SetLookUpEditForeColor(this.lkpSchema);
			this.lkpSchema.Refresh();
		}

		private void BindSchemaLookupDataSource()
		{
			this.lkpSchema.Properties.DataSource = this.dataSet1.Tables[2];
			this.lkpSchema.Properties.PopulateColumns();
			this.lkpSchema.Properties.Columns[0].Visible = false;
			this.lkpSchema.Properties.DisplayMember = "colSchema_Disp";
			this.lkpSchema.Properties.ValueMember = "colSchema";
		}

		/// <summary>
		/// Emptying the table makes the next InitSchema or schema popup rebuild it, default row
		/// included.
		/// </summary>
		private void ClearSchema()
		{
			this.dataSet1.Tables[2].Rows.Clear();
		}

		/// <summary>
		/// Wired to lkpDatabase's QueryPopUp. DBTable is never cleared elsewhere, so databases are
		/// read once per form instance.
		/// </summary>
		private void lookUpEdit1_QueryPopUp(object sender, CancelEventArgs e)
		{
			if (this.dataSet1.Tables[1].Rows.Count <= 0)
			{
				this.InitDatabase();
			}
		}

		/// <summary>
		/// Gray marks no value or the default entry; any real choice is shown in black.
		/// </summary>
		private void SetLookUpEditForeColor(LookUpEdit aLookUpEdit)
		{
			// EditValue is null before any choice, and the default row shows strDefault as its
			// text; both count as no real choice.
			if (aLookUpEdit.EditValue == null || aLookUpEdit.Text == this.strDefault)
			{
				aLookUpEdit.Properties.Appearance.ForeColor = Color.Gray;
				return;
			}
			aLookUpEdit.Properties.Appearance.ForeColor = Color.Black;
		}

		/// <summary>
		/// Both branches behave the same: schemas for Current_DB are loaded only when SchemaTable
		/// is empty, for example after ClearSchema.
		/// </summary>
		private void lkpSchema_QueryPopUp(object sender, CancelEventArgs e)
		{
			if (this.Current_DB != "")
			{
				if (this.dataSet1.Tables[2].Rows.Count <= 0)
				{
					this.InitSchema(this.Current_DB);
				}
			}
			else if (this.dataSet1.Tables[2].Rows.Count <= 0)
			{
				this.InitSchema(this.Current_DB);
			}
		}

		private void lkpDatabase_EditValueChanged(object sender, EventArgs e)
		{
			// string.Concat turns a null EditValue into "", so a cleared lookup is treated like
			// the default row.
			this.Current_DB = string.Concat(this.lkpDatabase.EditValue);
			string errorMessage = string.Empty;
			bool canUseDatabase = true;
			if (!string.IsNullOrEmpty(this.Current_DB))
			{
				// On failure the helper returns false and fills errorMessage, which is shown
				// below.
				canUseDatabase = this.FDBAccessHelper.TryToUseDatabase(this.Current_DB, ref errorMessage);
			}
			// When the database cannot be used, the lookup reverts to its previous value and
			// schema choice is disabled until a usable database is picked.
			if (!canUseDatabase)
			{
                ShowMessage.Error(errorMessage, MessageBoxButtons.OK);
				this.lkpDatabase.Undo();
				this.lkpDatabase.EditValue = this.lkpDatabase.OldEditValue;
				this.lkpSchema.Enabled = false;
				return;
			}
			this.lkpSchema.Enabled = true;
			// Cleared before InitSchema so the schemas of the old database are not mixed with the
			// new ones.
			this.ClearSchema();
			// An empty value falls back to the helper's current database only after the usability
			// check, which is skipped for the default row.
			if (this.Current_DB == string.Empty)
			{
				this.Current_DB = this.FDBAccessHelper.CurrentDatabase;
			}
			this.InitSchema(this.Current_DB);
			// The list reloads with whatever schema Current_Schema still holds, since this handler
			// does not change it.
			this.AddToTreeList(this.Current_DB, this.Current_Schema);
			this.SetLookUpEditForeColor(this.lkpDatabase);
		}

		private void lkpSchema_EditValueChanged(object sender, EventArgs e)
		{
			// string.Concat maps a null EditValue to "", which the next check treats like the
			// default row.
			this.Current_Schema = string.Concat(this.lkpSchema.EditValue);
			// An empty value is the "<Default>" row, which maps to the helper's current schema.
			if (this.Current_Schema == string.Empty)
			{
				this.Current_Schema = this.FDBAccessHelper.CurrentSchema;
			}
			this.AddToTreeList(this.Current_DB, this.Current_Schema);
			this.SetLookUpEditForeColor(this.lkpSchema);
		}

		/// <summary>
		/// Deletes both saved lookup layouts for the module. Only the result of the second deletion
		/// is returned.
		/// </summary>
		public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
		{
			// The result of the first deletion is discarded.
			SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First.ToString() + "frmOpenTraceTable.xml");
			return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TSqlsvrCommon.TLayoutsSubName.Second.ToString() + "frmOpenTraceTable.xml");
		}

		/// <summary>
		/// lstTraceTable was created with the components container, so disposing the container
		/// disposes it as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires every event handler used above. The AddRange order
		/// tblTrace, DBTable, SchemaTable fixes the Tables indexes 0, 1 and 2. MultiSelect on the
		/// list lets OK pass several tables at once. OK is the AcceptButton, so Enter raises
		/// btnOK_Click. The Load handler is attached here, so the constructor's helper is in place
		/// before frmOpenTraceTable_Load reads it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmOpenTraceTable));
			this.btnOK = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.chkShowAllTable = new CheckEdit();
			this.dataSet1 = new DataSet();
			this.tblTrace = new DataTable();
			this.colTraceName = new DataColumn();
			this.DBTable = new DataTable();
			this.colDB = new DataColumn();
			this.colDB_Disp = new DataColumn();
			this.SchemaTable = new DataTable();
			this.colSchema = new DataColumn();
			this.colSchema_Disp = new DataColumn();
			this.lkpDatabase = new DevExpressLookUpEdit();
			this.lkpSchema = new DevExpressLookUpEdit();
			this.lblDatabase = new LabelControl();
			this.lblSchema = new LabelControl();
			this.lstTraceTable = new DevExpressTreeList(this.components);
			this.treeListColumn1 = new TreeListColumn();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			((ISupportInitialize)this.chkShowAllTable.Properties).BeginInit();
			((ISupportInitialize)this.dataSet1).BeginInit();
			((ISupportInitialize)this.tblTrace).BeginInit();
			((ISupportInitialize)this.DBTable).BeginInit();
			((ISupportInitialize)this.SchemaTable).BeginInit();
			((ISupportInitialize)this.lkpDatabase.Properties).BeginInit();
			((ISupportInitialize)this.lkpSchema.Properties).BeginInit();
			((ISupportInitialize)this.lstTraceTable).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			base.SuspendLayout();
			this.btnOK.Appearance.Options.UseFont = true;
			componentResourceManager.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Appearance.Options.UseFont = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			componentResourceManager.ApplyResources(this.chkShowAllTable, "chkShowAllTable");
			this.chkShowAllTable.Name = "chkShowAllTable";
			this.chkShowAllTable.Properties.Appearance.Options.UseFont = true;
			this.chkShowAllTable.Properties.Caption = componentResourceManager.GetString("chkShowAllTable.Properties.Caption");
			this.chkShowAllTable.CheckedChanged += new EventHandler(this.chkShowAllTable_CheckedChanged);
			this.chkShowAllTable.Click += new EventHandler(this.chkShowAllTable_Click);
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Tables.AddRange(new DataTable[]
			{
				this.tblTrace,
				this.DBTable,
				this.SchemaTable
			});
			this.tblTrace.Columns.AddRange(new DataColumn[]
			{
				this.colTraceName
			});
			this.tblTrace.TableName = "tblTrace";
			this.colTraceName.ColumnName = "colTraceName";
			this.DBTable.Columns.AddRange(new DataColumn[]
			{
				this.colDB,
				this.colDB_Disp
			});
			this.DBTable.TableName = "DBTable";
			this.colDB.ColumnName = "colDB";
			this.colDB_Disp.ColumnName = "colDB_Disp";
			this.SchemaTable.Columns.AddRange(new DataColumn[]
			{
				this.colSchema,
				this.colSchema_Disp
			});
			this.SchemaTable.TableName = "SchemaTable";
			this.colSchema.ColumnName = "colSchema";
			this.colSchema_Disp.ColumnName = "colSchema_Disp";
			componentResourceManager.ApplyResources(this.lkpDatabase, "lkpDatabase");
			this.lkpDatabase.Name = "lkpDatabase";
			this.lkpDatabase.Properties.Appearance.ForeColor = ((Color)componentResourceManager.GetObject("lkpDatabase.Properties.Appearance.ForeColor"));
			this.lkpDatabase.Properties.Appearance.Options.UseForeColor = true;
			this.lkpDatabase.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("lkpDatabase.Properties.Buttons"))
			});
			this.lkpDatabase.Properties.NullText = componentResourceManager.GetString("lkpDatabase.Properties.NullText");
			this.lkpDatabase.Properties.ShowHeader = false;
			this.lkpDatabase.EditValueChanged += new EventHandler(this.lkpDatabase_EditValueChanged);
			this.lkpDatabase.QueryPopUp += new CancelEventHandler(this.lookUpEdit1_QueryPopUp);
			componentResourceManager.ApplyResources(this.lkpSchema, "lkpSchema");
			this.lkpSchema.Name = "lkpSchema";
			this.lkpSchema.Properties.Appearance.ForeColor = ((Color)componentResourceManager.GetObject("lkpSchema.Properties.Appearance.ForeColor"));
			this.lkpSchema.Properties.Appearance.Options.UseForeColor = true;
			this.lkpSchema.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)componentResourceManager.GetObject("lkpSchema.Properties.Buttons"))
			});
			this.lkpSchema.Properties.NullText = componentResourceManager.GetString("lkpSchema.Properties.NullText");
			this.lkpSchema.Properties.ShowHeader = false;
			this.lkpSchema.EditValueChanged += new EventHandler(this.lkpSchema_EditValueChanged);
			this.lkpSchema.QueryPopUp += new CancelEventHandler(this.lkpSchema_QueryPopUp);
			componentResourceManager.ApplyResources(this.lblDatabase, "lblDatabase");
			this.lblDatabase.Name = "lblDatabase";
			componentResourceManager.ApplyResources(this.lblSchema, "lblSchema");
			this.lblSchema.Name = "lblSchema";
			this.lstTraceTable.Appearance.CustomizationFormHint.Options.UseFont = true;
			this.lstTraceTable.Appearance.Empty.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.Empty.BackColor"));
			this.lstTraceTable.Appearance.Empty.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.EvenRow.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.EvenRow.BackColor"));
			this.lstTraceTable.Appearance.EvenRow.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.EvenRow.ForeColor"));
			this.lstTraceTable.Appearance.EvenRow.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.EvenRow.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.FixedLine.Options.UseFont = true;
			this.lstTraceTable.Appearance.FocusedCell.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FocusedCell.BackColor"));
			this.lstTraceTable.Appearance.FocusedCell.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FocusedCell.ForeColor"));
			this.lstTraceTable.Appearance.FocusedCell.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.FocusedCell.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.FocusedRow.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FocusedRow.BackColor"));
			this.lstTraceTable.Appearance.FocusedRow.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FocusedRow.ForeColor"));
			this.lstTraceTable.Appearance.FocusedRow.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.FocusedRow.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.FooterPanel.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FooterPanel.BackColor"));
			this.lstTraceTable.Appearance.FooterPanel.BackColor2 = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FooterPanel.BackColor2"));
			this.lstTraceTable.Appearance.FooterPanel.BorderColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FooterPanel.BorderColor"));
			this.lstTraceTable.Appearance.FooterPanel.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.FooterPanel.ForeColor"));
			this.lstTraceTable.Appearance.FooterPanel.GradientMode = (LinearGradientMode)componentResourceManager.GetObject("lstTraceTable.Appearance.FooterPanel.GradientMode");
			this.lstTraceTable.Appearance.FooterPanel.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.lstTraceTable.Appearance.FooterPanel.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.GroupButton.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.GroupButton.BackColor"));
			this.lstTraceTable.Appearance.GroupButton.BorderColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.GroupButton.BorderColor"));
			this.lstTraceTable.Appearance.GroupButton.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.GroupButton.ForeColor"));
			this.lstTraceTable.Appearance.GroupButton.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.GroupButton.Options.UseBorderColor = true;
			this.lstTraceTable.Appearance.GroupButton.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.GroupFooter.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.GroupFooter.BackColor"));
			this.lstTraceTable.Appearance.GroupFooter.BorderColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.GroupFooter.BorderColor"));
			this.lstTraceTable.Appearance.GroupFooter.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.GroupFooter.ForeColor"));
			this.lstTraceTable.Appearance.GroupFooter.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.lstTraceTable.Appearance.GroupFooter.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.HeaderPanel.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HeaderPanel.BackColor"));
			this.lstTraceTable.Appearance.HeaderPanel.BackColor2 = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HeaderPanel.BackColor2"));
			this.lstTraceTable.Appearance.HeaderPanel.BorderColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HeaderPanel.BorderColor"));
			this.lstTraceTable.Appearance.HeaderPanel.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HeaderPanel.ForeColor"));
			this.lstTraceTable.Appearance.HeaderPanel.GradientMode = (LinearGradientMode)componentResourceManager.GetObject("lstTraceTable.Appearance.HeaderPanel.GradientMode");
			this.lstTraceTable.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.lstTraceTable.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.HideSelectionRow.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HideSelectionRow.BackColor"));
			this.lstTraceTable.Appearance.HideSelectionRow.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HideSelectionRow.ForeColor"));
			this.lstTraceTable.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.HorzLine.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.HorzLine.BackColor"));
			this.lstTraceTable.Appearance.HorzLine.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.OddRow.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.OddRow.BackColor"));
			this.lstTraceTable.Appearance.OddRow.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.OddRow.ForeColor"));
			this.lstTraceTable.Appearance.OddRow.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.OddRow.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.Preview.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.Preview.BackColor"));
			this.lstTraceTable.Appearance.Preview.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.Preview.ForeColor"));
			this.lstTraceTable.Appearance.Preview.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.Preview.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.Row.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.Row.BackColor"));
			this.lstTraceTable.Appearance.Row.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.Row.ForeColor"));
			this.lstTraceTable.Appearance.Row.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.Row.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.SelectedRow.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.SelectedRow.BackColor"));
			this.lstTraceTable.Appearance.SelectedRow.ForeColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.SelectedRow.ForeColor"));
			this.lstTraceTable.Appearance.SelectedRow.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.SelectedRow.Options.UseForeColor = true;
			this.lstTraceTable.Appearance.TreeLine.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.TreeLine.BackColor"));
			this.lstTraceTable.Appearance.TreeLine.Options.UseBackColor = true;
			this.lstTraceTable.Appearance.VertLine.BackColor = ((Color)componentResourceManager.GetObject("lstTraceTable.Appearance.VertLine.BackColor"));
			this.lstTraceTable.Appearance.VertLine.Options.UseBackColor = true;
			this.lstTraceTable.Columns.AddRange(new TreeListColumn[]
			{
				this.treeListColumn1
			});
			componentResourceManager.ApplyResources(this.lstTraceTable, "lstTraceTable");
			this.lstTraceTable.Name = "lstTraceTable";
			this.lstTraceTable.OptionsSelection.MultiSelect = true;
			this.lstTraceTable.OptionsView.EnableAppearanceEvenRow = true;
			this.lstTraceTable.OptionsView.EnableAppearanceOddRow = true;
			this.lstTraceTable.OptionsView.ShowColumns = false;
			this.lstTraceTable.OptionsView.ShowIndicator = false;
			this.lstTraceTable.OptionsView.ShowRoot = false;
			this.treeListColumn1.AppearanceCell.Options.UseFont = true;
			this.treeListColumn1.AppearanceHeader.Options.UseFont = true;
			componentResourceManager.ApplyResources(this.treeListColumn1, "treeListColumn1");
			this.treeListColumn1.FieldName = "treeListColumn1";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.AllowEdit = false;
			this.treeListColumn1.OptionsColumn.AllowFocus = false;
			this.treeListColumn1.OptionsColumn.ReadOnly = true;
			componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblDatabase, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lkpDatabase, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkShowAllTable, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lkpSchema, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblSchema, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnOK, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnCancel, 2, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			base.AcceptButton = this.btnOK;
			componentResourceManager.ApplyResources(this, "$this");
			base.CancelButton = this.btnCancel;
			base.Controls.Add(this.lstTraceTable);
			base.Controls.Add(this.tableLayoutPanel2);
			base.Controls.Add(this.tableLayoutPanel1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.Name = "frmOpenTraceTable";
			base.ShowInTaskbar = false;
			base.Load += new EventHandler(this.frmOpenTraceTable_Load);
			((ISupportInitialize)this.chkShowAllTable.Properties).EndInit();
			((ISupportInitialize)this.dataSet1).EndInit();
			((ISupportInitialize)this.tblTrace).EndInit();
			((ISupportInitialize)this.DBTable).EndInit();
			((ISupportInitialize)this.SchemaTable).EndInit();
			((ISupportInitialize)this.lkpDatabase.Properties).EndInit();
			((ISupportInitialize)this.lkpSchema.Properties).EndInit();
			((ISupportInitialize)this.lstTraceTable).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
