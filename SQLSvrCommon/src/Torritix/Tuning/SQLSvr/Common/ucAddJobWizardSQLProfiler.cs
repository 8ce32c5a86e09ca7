/*
 * A wizard page that builds a list of SQL Profiler trace sources, either trace files or trace
 * tables, and turns that list into a group of scan jobs. Two grids are bound to one DataSet.
 * tblAvailableTrace always begins with two link rows, one opening a file dialog and one opening a
 * table picker, and real traces follow from index 2. tblSelectedTrace holds the chosen traces.
 * Buttons, double-clicks and drags all move rows through AddProfile, RemoveProfile or the "all"
 * handlers, and these finish by calling UpdateButtonEnableStatus so the four buttons match the
 * lists. The host reads AddGroupJob_TraceFile to collect the jobs, and sets CurrentModule to
 * choose the layout files used by the connection picker, the schema list and the table picker.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Collections.Specialized;
using System.Threading;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;
using System.Resources;
using System.Reflection;


namespace ZenmeMex.SQLSvr.Common {
	/// <summary>
	/// DBAccessHelper, which the Load handler and the table link use, is inherited from
	/// ucBaseAddScanJobWizardCtrl.
	/// </summary>
	public class ucAddJobWizardSQLProfilerCtrl : ucBaseAddScanJobWizardCtrl {
    #region  Local constants
    private const string C_Job_Type = "SQL Profiler";
    /// <summary>
    /// This is the index of the first real trace row in the available table.
    /// SetDefaultFocusRowForAvailableTrace reads it, but the other methods use a literal 2, so
    /// changing this value alone would not move them.
    /// </summary>
    private const int intStartOfAvaliableList = 2;

    #endregion
    #region  Local members

    /// <summary>
    /// The table-link handler replaces this dialog with a new instance on every click, so settings
    /// made in InitializeComponent do not carry over to later dialogs.
    /// </summary>
    private OpenFileDialog OpenTraceFileDialog;
    /// <summary>
    /// Holds the localized text of the first link row, read from the rcCommon resources in
    /// InitFormControl.
    /// </summary>
    private string strSelectTraceFiles;
    private string strSelectTraceTables;
    private DataSet TraceDataSet;
    /// <summary>
    /// These two names index TraceDataSet.Tables. They must equal the TableName values set in
    /// InitializeComponent, or every lookup returns null. Field initializers run before the
    /// constructor body, so the names are set before InitFormControl uses them.
    /// </summary>
    private string strTableNameOfAvailableTrace = "tblAvailableTrace";
    private string strTableNameOfSelectedTrace = "tblSelectedTrace";

    /// <summary>
    /// Set only through CurrentModule. It is also handed to the table picker, so both use the same
    /// layout module.
    /// </summary>
    private TSqlsvrCommon.Layouts FCurrentModule;
    /// <summary>
    /// Static so that the static ResetDefaultLayout builds the same file name as the CurrentModule
    /// setter. Its ToString text is "SQLProfiler".
    /// </summary>
    private static readonly TSqlsvrCommon.TLayoutsSubName FCurrentSubModule = TSqlsvrCommon.TLayoutsSubName.SQLProfiler;

    #endregion
    #region form controls

    public Label lblSelectUser;
    public Label lblSelectDatabase;


    /// <summary>
    /// These flags record drag direction. isDragDropSelected means rows are dragged from the
    /// available grid toward the selected grid, and isDragDropAvailable means the reverse.
    /// DragLeave sets them, DragEnter and DragDrop read them, and a drop clears them.
    /// </summary>
    private bool isDragDropSelected = false;
    private bool isDragDropAvailable = false;

    /// <summary>
    /// Both grids share this field. Each MouseDown overwrites it, MouseMove uses it to measure drag
    /// distance and find the dragged cell, and a drop sets it back to null.
    /// </summary>
    GridHitInfo hitInfo;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraEditors.SimpleButton btnAddAll;
    private DevExpress.XtraEditors.SimpleButton btnRemove;
    private DevExpress.XtraEditors.SimpleButton btnRemoveAll;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
    private DevExpress.XtraGrid.GridControl grdSelectedTrace;
    private ZenmeMex.Common.DevExpressGridView gridViewSelectedTrace;
    private DevExpress.XtraGrid.GridControl grdAvailableTrace;
    private ZenmeMex.Common.DevExpressGridView gridViewAvailableTrace;
    private DevExpress.XtraGrid.Columns.GridColumn colAvailableTrace;
    private DevExpress.XtraGrid.Columns.GridColumn colSelectedTrace;
    private System.Data.DataTable tblSelectedTrace;
    private System.Data.DataTable tblAvailableTrace;
    private System.Data.DataColumn SelectedTraceName;
    private System.Data.DataColumn TraceName;
    private DevExpress.XtraGrid.Columns.GridColumn colTraceType;
    private System.Data.DataColumn SelectedTraceType;
    private System.Data.DataColumn TraceType;
    private DevExpress.XtraGrid.Columns.GridColumn colSelectedTraceType;
    private ucDBSchemaList ucDBSchemaList1;
    private DevExpress.XtraGrid.Columns.GridColumn colImag;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
    private System.Windows.Forms.ImageList SQLProfilerImageList;
    /// <summary>
    /// Holds the row icon in the selected list: image 0 for a file and image 1 for a table.
    /// </summary>
    private System.Data.DataColumn ImageList;
    private System.Data.DataTable tblParsingDB;
    private System.Data.DataColumn PasingDB;
    private System.Data.DataTable tblParsingUser;
    private System.Data.DataColumn ParsingUser;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEditTraceFile;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEditTraceTable;
    /// <summary>
    /// These object columns carry the TraceTable instance for table rows and stay empty for file
    /// rows. The duplicate checks and job building read them.
    /// </summary>
    private System.Data.DataColumn colSelectedTraceTable;
    private System.Data.DataColumn colAvailableTraceTable;
    private DevExpress.XtraEditors.LabelControl lblConnection;
    private ucChooseConnection ucChooseConnection;
    public DevExpress.XtraEditors.LabelControl lblSelectCaptured;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private DevExpress.XtraEditors.PanelControl panelControl1;

    #endregion

    #region  Constructor

    /// <summary>
    /// InitializeComponent must run first, because InitFormControl uses the DataSet, tables and
    /// buttons that it creates.
    /// </summary>
    public ucAddJobWizardSQLProfilerCtrl() : base() {
			InitializeComponent();
			InitFormControl();
		}

		/// <summary>
		/// The two link rows are added first so they keep row handles 0 and 1. Sorting is disabled
		/// on the name column, which keeps them at the top.
		/// </summary>
		private void InitFormControl()
		{
			// All four buttons start disabled. Only UpdateButtonEnableStatus turns them on later.
			btnAdd.Enabled = false;
			btnAddAll.Enabled = false;
			btnRemove.Enabled = false;
			btnRemoveAll.Enabled = false;
			// The link texts come from the executing assembly's rcCommon resources in the current
			// UI culture.
			ResourceManager rm = new ResourceManager("ZenmeMex.SQLSvr.Common.rcCommon", Assembly.GetExecutingAssembly());
			strSelectTraceFiles = rm.GetString("SelectFiles", System.Threading.Thread.CurrentThread.CurrentUICulture);
			strSelectTraceTables = rm.GetString("SelectTables", System.Threading.Thread.CurrentThread.CurrentUICulture);
			// Each array gives name then type, in the column order of tblAvailableTrace. The
			// TraceTable column is left empty for both link rows.
			TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Add(new object[] {strSelectTraceFiles, GridTraceType.SelectFilesButton});
			TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Add(new object[] {strSelectTraceTables, GridTraceType.SelectTablesButton});
			// Right after construction only the two link rows exist, so RowCount is 2 and this
			// call changes nothing.
			SetDefaultFocusRowForAvailableTrace();
		}

		/// <summary>
		/// Moves focus off the link rows onto the first real trace, but only when at least one
		/// trace exists and the focus is still on a link row.
		/// </summary>
		private void SetDefaultFocusRowForAvailableTrace()
		{
			// With 5 rows and focus on handle 0, focus moves to handle 2. With 2 rows nothing
			// changes, because no real trace exists.
			if (gridViewAvailableTrace.RowCount > intStartOfAvaliableList && gridViewAvailableTrace.FocusedRowHandle < intStartOfAvaliableList) {
				gridViewAvailableTrace.FocusedRowHandle = intStartOfAvaliableList;
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			AddProfile();
		}

    /// <summary>
    /// Moves the first real trace among the selected rows of the available grid to the selected
    /// list, then stops. Rows 0 and 1 are the two link rows, so a data-source index below 2 is
    /// skipped, and the whole step is skipped while the available table holds only those two rows.
    /// </summary>
    private void AddProfile() {
      try {
        if (TraceDataSet.Tables[strTableNameOfAvailableTrace] != null) {
          // The focused handle must be 0 or more and inside the row count, and the table must hold
          // more than the two link rows. With only 2 rows nothing moves, but the buttons are still
          // updated.
          if (gridViewAvailableTrace.FocusedRowHandle >= 0 && TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count > gridViewAvailableTrace.FocusedRowHandle && TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count > 2) {
            int[] rowHandles;
            // The handles belong to the view, so each one is turned into a data-source index
            // before the DataTable is read.
            rowHandles = gridViewAvailableTrace.GetSelectedRows();

            if (rowHandles != null) {
              for (int i = 0; i < rowHandles.Length; i++) {
                int SelecthandleValue = gridViewAvailableTrace.GetDataSourceRowIndex(rowHandles[i]);

                // Index 2 is the first real trace. Rows 0 and 1 are always the "select files" and
                // "select tables" link rows added in InitFormControl.
                if (SelecthandleValue >= 2) {
                  string strTraceName = TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[SelecthandleValue][TraceName].ToString();
                  // TraceType is an object column, so the stored enum is unboxed here. A row of
                  // any other type is deleted without being added.
                  if ((GridTraceType)TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[SelecthandleValue][TraceType] == GridTraceType.Files) {
                    AddSelectedFileToDT(strTraceName);
                  } else if ((GridTraceType)TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[SelecthandleValue][TraceType] == GridTraceType.Tables) {
                    TraceTable JustCreateTable = (TraceTable)TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[SelecthandleValue][colAvailableTraceTable];
                    AddSelectedTableToDT(JustCreateTable);
                  }
                  // Rows added at run time are in the Added state, so Delete removes them from the
                  // collection instead of leaving them marked as deleted.
                  TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[SelecthandleValue].Delete();
                  // Only one row moves per call. Any further selected rows stay in the available
                  // list.
                  break;
                }
              }
            }
          }
          // Runs whether or not a row moved, so the buttons follow the focus and row counts after
          // every call.
          UpdateButtonEnableStatus();
        }
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Adds one file row with the file icon unless the same path string is already selected. A
    /// duplicate is skipped with no message.
    /// </summary>
    private void AddSelectedFileToDT(string aFileName) {
      try {
        if (!IsTraceSelected(GridTraceType.Files, aFileName)) {
          DataRow SelectTrace = TraceDataSet.Tables[strTableNameOfSelectedTrace].NewRow();
          SelectTrace[SelectedTraceName] = aFileName;
          // Image 0 is the file icon. The table path uses image 1.
          SelectTrace[ImageList] = SQLProfilerImageList.Images[0];
          SelectTrace[SelectedTraceType] = GridTraceType.Files;
          TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Add(SelectTrace);
        }


      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Adds one table row unless an equal TraceTable is already selected. The display name comes
    /// from TraceTable.ToString, and the object is kept in colSelectedTraceTable for later
    /// comparisons and job building.
    /// </summary>
    private void AddSelectedTableToDT(TraceTable aTraceTable) {
      try {
        if (!IsTraceSelected(GridTraceType.Tables, aTraceTable)) {
          DataRow SelectTrace = TraceDataSet.Tables[strTableNameOfSelectedTrace].NewRow();
          SelectTrace[SelectedTraceName] = aTraceTable.ToString();
          SelectTrace[ImageList] = SQLProfilerImageList.Images[1];
          SelectTrace[SelectedTraceType] = GridTraceType.Tables;
          SelectTrace[colSelectedTraceTable] = aTraceTable;
          TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Add(SelectTrace);
          ForSummaryString(aTraceTable);
        }
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Files count as equal when their full path strings match. Tables count as equal when
    /// database, schema and name all match through TraceTable.Equals. Both comparisons are ordinal
    /// and case-sensitive. Any error is shown in a message box and the method returns false.
    /// </summary>
    private bool IsTraceSelected(GridTraceType aTraceType, object aObject) {
      // Starts false, so an empty or missing selected table reports "not selected".
      bool Result = false;
      try {
        if (TraceDataSet.Tables[strTableNameOfSelectedTrace] != null) {
          for (int i = 0; i < TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Count; i++) {
            DataRow TraceRow = TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows[i];
            // The caller's object is compared through ToString, so a file path passed in as a
            // DataRow cell value still matches.
            if (aTraceType == GridTraceType.Files && (GridTraceType)TraceRow[SelectedTraceType] == GridTraceType.Files && TraceRow[SelectedTraceName].ToString() == aObject.ToString()) {
              Result = true;
              break;
            } else if (aTraceType == GridTraceType.Tables && (GridTraceType)TraceRow[SelectedTraceType] == GridTraceType.Tables && ((TraceTable)TraceRow[colSelectedTraceTable]).Equals((TraceTable)aObject)) {
              Result = true;
              break;
            }
          }
        }

      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
      return Result;
    }
    /// <summary>
    /// Mirrors IsTraceSelected over the available table. The link rows carry the two button types,
    /// so they never match either branch.
    /// </summary>
    private bool IsTraceAvailable(GridTraceType aTraceType, object aObject) {
      bool Result = false;
      try {
        if (TraceDataSet.Tables[strTableNameOfAvailableTrace] != null) {
          for (int i = 0; i < TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count; i++) {
            DataRow TraceRow = TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i];
            if (aTraceType == GridTraceType.Files && (GridTraceType)TraceRow[TraceType] == GridTraceType.Files && TraceRow[TraceName].ToString() == aObject.ToString()) {
              Result = true;
              break;
            } else if (aTraceType == GridTraceType.Tables && (GridTraceType)TraceRow[TraceType] == GridTraceType.Tables && ((TraceTable)TraceRow[colAvailableTraceTable]).Equals((TraceTable)aObject)) {
              Result = true;
              break;
            }
          }
        }
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }

      return Result;
    }

    /// <summary>
    /// Forwards to RemoveProfile, which the drop on the available grid also uses.
    /// </summary>
    private void btnRemove_Click(object sender, System.EventArgs e) {
      RemoveProfile();
    }

    /// <summary>
    /// Returns each selected row to the available list unless an equal trace is already there, then
    /// drops it from the selected list. Rows are only moved when the grid handle exists.
    /// </summary>
    private void RemoveProfile() {
      try {
        if (grdSelectedTrace.IsHandleCreated) {

          int[] rowHandles;
          rowHandles = gridViewSelectedTrace.GetSelectedRows();
          if (rowHandles != null) {
            foreach (int handleValue in rowHandles) {
              // Each view handle is turned into a data-source index before the row is read.
              DataRow DR = TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows[gridViewSelectedTrace.GetDataSourceRowIndex(handleValue)];
              bool IsRepeat = false;
              // Any type other than Files takes the table branch, so only file and table rows are
              // expected in this list.
              if ((GridTraceType)DR[SelectedTraceType] == GridTraceType.Files) {
                IsRepeat = IsTraceAvailable(GridTraceType.Files, DR[SelectedTraceName]);
              } else {
                IsRepeat = IsTraceAvailable(GridTraceType.Tables, DR[colSelectedTraceTable]);
              }
              if (!IsRepeat) {
                // The columns are name, type and table object, in the column order of
                // tblAvailableTrace. For file rows the table object is empty.
                TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Add(DR[SelectedTraceName], DR[SelectedTraceType], DR[colSelectedTraceTable]);
              }
              // Rows.Remove takes the row out of the collection at once instead of marking it
              // deleted.
              TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Remove(DR);
            }
          }
        }
        // After rows come back, focus moves off a link row so Add can act on a real trace.
        SetDefaultFocusRowForAvailableTrace();
        UpdateButtonEnableStatus();
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Copies every selected trace back to the available list, skipping duplicates.
    /// </summary>
    private void btnRemoveAll_Click(object sender, System.EventArgs e) {
      try {
        if (TraceDataSet.Tables[strTableNameOfSelectedTrace] != null) {
          if (TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Count > 0) {
            // Each selected row is checked against the available list, so a trace already shown
            // there is not added twice.
            foreach (DataRow DR in TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows) {
              bool IsRepeat = false;
              if ((GridTraceType)DR[SelectedTraceType] == GridTraceType.Files) {
                IsRepeat = IsTraceAvailable(GridTraceType.Files, DR[SelectedTraceName]);
              } else {
                IsRepeat = IsTraceAvailable(GridTraceType.Tables, DR[colSelectedTraceTable]);
              }
              if (!IsRepeat) {
                TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Add(DR[SelectedTraceName], DR[SelectedTraceType], DR[colSelectedTraceTable]);
              }
            }
            // The rows are cleared after the foreach rather than inside it, because removing rows
            // from a collection while enumerating it throws.
            TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Clear();
          }
          // Runs even when the selected list was already empty.
          SetDefaultFocusRowForAvailableTrace();
          UpdateButtonEnableStatus();
        }

      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Moves every real trace, keeping the two link rows. The index stays at 2 because each Delete
    /// on an Added row removes it and shifts the next row down. With 5 rows, three passes at index
    /// 2 leave 2 rows and end the loop.
    /// </summary>
    private void btnAddAll_Click(object sender, System.EventArgs e) {
      try {

        // A missing table returns before the buttons are updated.
        if (TraceDataSet.Tables[strTableNameOfAvailableTrace] == null)
          return;

        // Does nothing while only the link rows exist.
        if (TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count > 2) {
          int i = 2;
          while (i < TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count) {
            // Always reads index 2, which holds the next real trace after each deletion.
            string strTraceName = TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i][TraceName].ToString();
            if ((GridTraceType)TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i][TraceType] == GridTraceType.Files) {
              AddSelectedFileToDT(strTraceName);
            } else if ((GridTraceType)TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i][TraceType] == GridTraceType.Tables) {
              TraceTable JustCreateTable = (TraceTable)TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i][colAvailableTraceTable];
              AddSelectedTableToDT(JustCreateTable);
            }
            // The loop ends only because this removes the row. If the row were kept, index 2 would
            // be read again on the next pass.
            TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i].Delete();
          }
        }
        UpdateButtonEnableStatus();
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// Add All needs more than the two link rows. Add needs the focus on a real trace (handle 2 or
    /// more). Remove All needs any selected row. Remove needs any focused selected row.
    /// </summary>
    private void UpdateButtonEnableStatus() {
      try {
        if (TraceDataSet.Tables[strTableNameOfAvailableTrace] != null) {
          // With exactly 2 rows, that is only the link rows, Add All is disabled.
          if (TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count > 2) {
            btnAddAll.Enabled = true;
          } else {
            btnAddAll.Enabled = false;
          }
        }
        if (gridViewAvailableTrace != null) {
          // A handle of 2 or more means a real trace is focused. Handles 0 and 1 are the link
          // rows, and negative handles mean nothing is focused.
          if (gridViewAvailableTrace.FocusedRowHandle >= 2 && gridViewAvailableTrace.GetSelectedRows() != null) {
            btnAdd.Enabled = true;
          } else {
            btnAdd.Enabled = false;
          }
        }

        if (TraceDataSet.Tables[strTableNameOfSelectedTrace] != null) {
          if (TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Count > 0) {
            btnRemoveAll.Enabled = true;
          } else {
            btnRemoveAll.Enabled = false;
          }
        }

        if (gridViewSelectedTrace != null) {
          // Any handle of 0 or more counts, because the selected list has no link rows.
          if (gridViewSelectedTrace.FocusedRowHandle >= 0 && gridViewSelectedTrace.GetSelectedRows() != null) {
            btnRemove.Enabled = true;
          } else {
            btnRemove.Enabled = false;
          }
        }
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    private void LoadAvailableTreace() {
      TraceDataSet.Tables["tblAvailableTrace"].NewRow();
    }
    /// <summary>
    /// Splits "db.schema.name" into its three parts, for example "Sales.dbo.Trace1" gives "Sales",
    /// "dbo" and "Trace1". Without a dot the ref arguments keep the values the caller passed in.
    /// The indexing expects at least three parts.
    /// </summary>
    private void DecodeNameStr(string aObject, ref string aDB, ref string aSchema, ref string aName) {
      string[] arrResult = null;
      int nIndex = aObject.IndexOf(".");
      if (nIndex != -1) {
        char[] chDot = { '.' };
        arrResult = aObject.Split(chDot);
        aDB = arrResult[0];
        aSchema = arrResult[1];
        aName = arrResult[2];
      }
    }

    /// <summary>
    /// Each read builds a new group from the current selected rows, so two reads give two separate
    /// groups with separate job objects.
    /// </summary>
    public CommonScanGroup AddGroupJob_TraceFile {
      get {
        return GetGroupScanJob_SelectedTrace();
      }
    }

    /// <summary>
    /// Builds one scan job per selected row. Every job takes the same parsing database and user
    /// from ucDBSchemaList1. On an error the message is shown and the group is returned with the
    /// jobs added so far.
    /// </summary>
    private CommonScanGroup GetGroupScanJob_SelectedTrace() {
      // With an empty selected list the group is returned with no jobs.
      CommonScanGroup ResultGroupJob = new CommonScanGroup();
      try {
        if (TraceDataSet.Tables[strTableNameOfSelectedTrace] != null) {
          for (int i = 0; i < TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Count; i++) {
            CommonScanJob job = new CommonScanJob();
            job.JobType = TCommonScanJobType.SQLProfiler;
            DataRow SourceRowValue = TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows[i];
            // File rows keep the full path in SelectedTraceName, and the path is split into file
            // name and folder below.
            if ((GridTraceType)TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows[i][SelectedTraceType] == GridTraceType.Files) {
              string strJobName = SourceRowValue[SelectedTraceName].ToString();
              job.JobSubType = TCommonScanJobSubType.TraceFile;
              // The path is split at the last backslash. "C:\traces\a.trc" gives Name "a.trc" and
              // PathORSchema "C:\traces".
              job.Name = strJobName.Substring(strJobName.LastIndexOf("\\") + 1);
              job.PathORSchema = strJobName.Remove(strJobName.LastIndexOf("\\"));
            } else if ((GridTraceType)TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows[i][SelectedTraceType] == GridTraceType.Tables) {
              // Table rows take name, database and schema from the stored TraceTable object, not
              // from the display text.
              job.JobSubType = TCommonScanJobSubType.TraceTable;
              TraceTable TraceTableValue = (TraceTable)SourceRowValue[colSelectedTraceTable];
              job.Name = TraceTableValue.TableName;
              job.DatabaseName = TraceTableValue.Database;
              job.PathORSchema = TraceTableValue.Schema;
            }
            // A JobID of -1 marks a job that has not been stored yet. EliminSQL starts at 0.
            job.JobID = -1;
            // These values are read from the schema list at the moment the property is read, not
            // when the row was added.
            job.ParsingDatabase = ucDBSchemaList1.SelectedDatabase;
            job.ParsingSchema = ucDBSchemaList1.SelectedUser;
            job.EliminSQL = 0;
            ResultGroupJob.CommonScanJobs.Add(job);
          }
        }

      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
      return ResultGroupJob;
    }
    /// <summary>
    /// This method is Called by form frmOpenTracetable,when user checked tables
    /// And click 'OK' button,the tables checked will be added 
    /// to the right list user grid
    /// </summary>
    /// <param name="aDatabase"></param>
    /// <param name="aSchema"></param>
    /// <param name="aSelectedTraceTableName"></param>
    public void AddTraceTable_CalledByForm(string aDatabase, string aSchema, StringCollection aSelectedTraceTableName) {
      try {
        foreach (string aTableName in aSelectedTraceTableName) {
          // A new row is created for each name, but it is added only when the table is not already
          // selected.
          DataRow SelectTrace = TraceDataSet.Tables[strTableNameOfSelectedTrace].NewRow();
          // Built the same way as TraceTable.ToString, so the display text matches rows added
          // through AddSelectedTableToDT.
          string StrTraceNameForUser = aDatabase + "." + aSchema + "." + aTableName;
          TraceTable traceTableValue = new TraceTable(aDatabase, aSchema, aTableName);
          //Remove the repeat
          if (!IsTraceSelected(GridTraceType.Tables, traceTableValue)) {
            SelectTrace[SelectedTraceName] = StrTraceNameForUser;
            SelectTrace[ImageList] = SQLProfilerImageList.Images[1];
            SelectTrace[SelectedTraceType] = GridTraceType.Tables;
            SelectTrace[colSelectedTraceTable] = traceTableValue;
            // Scanning starts at 2 so the two link rows are never removed.
            for (int i = 2; i < TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count; i++) {
              TraceTable availableTable = TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[i][colAvailableTraceTable] as TraceTable;
              if (availableTable != null && availableTable.Equals(traceTableValue)) {
                // RemoveAt takes the row out at once, so that trace no longer shows in the
                // available list.
                TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.RemoveAt(i);
              }
            }
            TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Add(SelectTrace);
          }
        }
        // Buttons are not updated here. The table-link handler calls UpdateButtonEnableStatus
        // after the picker closes.
        grdSelectedTrace.Refresh();
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// For "Sales", "dbo" and "T1" this returns "Database=Sales; Schema=dbo; Object Name=T1;".
    /// </summary>
    private string ForSummaryString(string Database, string Schema, string TraceName) {
      return string.Format("Database={0}; Schema={1}; Object Name={2};", Database, Schema, TraceName);
    }
    private string ForSummaryString(TraceTable aTraceTable) {
      return ForSummaryString(aTraceTable.Database, aTraceTable.Schema, aTraceTable.TableName);
    }
    /// <summary>
    /// Visible and Enabled both follow the same flag.
    /// </summary>
    public void IsLblSelectUserVisible(bool aIsVisible) {
      lblSelectUser.Visible = aIsVisible;
      lblSelectUser.Enabled = aIsVisible;
    }
    public void IsLblSelectDatabaseVisible(bool aIsVisible) {
      lblSelectDatabase.Visible = aIsVisible;
      lblSelectDatabase.Enabled = aIsVisible;
    }
    /// <summary>
    /// Turns every child control on or off, then always re-enables the connection label, the
    /// connection picker and the captured label so a connection can still be chosen.
    /// </summary>
    public void EnableUserControl(bool aIsEnable) {
      // Only direct children are covered: the three layout panels and the captured label. Nested
      // controls follow their parent's Enabled state.
      for (int i = 0; i < this.Controls.Count; i++) {
        this.Controls[i].Enabled = aIsEnable;
      }
      this.lblConnection.Enabled = true;
      this.ucChooseConnection.Enabled = true;
      this.lblSelectCaptured.Enabled = true;
      // Called last, so the four buttons get their state from the list contents again.
      this.UpdateButtonEnableStatus();
    }
    public void IsLblSelectSchemaVisible(bool aIsVisible) {
      this.lblSelectCaptured.Visible = aIsVisible;
      this.lblSelectCaptured.Enabled = aIsVisible;
    }
    #endregion

    #region UserControl Envent Handle
    /// <summary>
    /// The schema list gets the same DBAccessHelper before it is used.
    /// </summary>
    private void ucAddJobWizardSQLProfilerCtrl_Load(object sender, System.EventArgs e) {
      // The schema list gets the helper before Endisable runs, so it has a connection source once
      // the page is shown.
      ucDBSchemaList1.DBAccessHelper = DBAccessHelper;
      this.Endisable();
    }
    #endregion

    #region Control-GenerateEvent
    /// <summary>
    /// Re-enables the connection row: its layout panel, the panel around the picker, and the
    /// picker.
    /// </summary>
    public void Endisable() {

      this.tableLayoutPanel1.Enabled = true;
      this.panelControl1.Enabled = true;
      this.ucChooseConnection.Enabled = true;
    }
    private void repositoryItemHyperLinkEditTraceFile_Click(object sender, System.EventArgs e) {
      try {
        // Each chosen file is first removed from the available list, starting past the link rows,
        // then added to the selected list, so a file is never in both lists.
        OpenTraceFileDialog = new OpenFileDialog();
        OpenTraceFileDialog.Multiselect = true;
        // The title is a localized string from rcCommon.
        OpenTraceFileDialog.Title = rcCommon.OpenTraceFiles;
        // Three filters: .trc files, .txt files and all files.
        OpenTraceFileDialog.Filter = "All trace files (*.trc)|*.trc|Text Files (*.txt)|*.txt|All files (*.*)|*.*";
        if (OpenTraceFileDialog.ShowDialog() == DialogResult.OK) {

          for (int i = 0; i < OpenTraceFileDialog.FileNames.Length; i++) {
            // File names are matched by exact string, so the same path in different letter case
            // counts as a different file.
            for (int j = 2; j < TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.Count; j++) {
              if (TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows[j][TraceName].ToString() == OpenTraceFileDialog.FileNames[i]) {
                TraceDataSet.Tables[strTableNameOfAvailableTrace].Rows.RemoveAt(j);
              }
            }
            // AddSelectedFileToDT skips a path that is already in the selected list.
            AddSelectedFileToDT(OpenTraceFileDialog.FileNames[i]);

          }
        }
        // Runs whether the dialog was confirmed or cancelled.
        UpdateButtonEnableStatus();
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// The table picker opens only when DBAccessHelper.CheckConnection succeeds. The picker adds
    /// its tables back through AddTraceTable_CalledByForm.
    /// </summary>
    private void repositoryItemHyperLinkEditTraceTable_Click(object sender, System.EventArgs e) {
      try {
        // The finally block restores the default cursor even when the check or the dialog throws.
        this.Cursor = Cursors.WaitCursor;
        // When the check fails nothing more happens here, and no picker opens.
        if (DBAccessHelper.CheckConnection()) {
          // The picker gets this control so it can call AddTraceTable_CalledByForm, and it gets
          // the same connection helper.
          frmOpenTraceTable ftraceTable = new frmOpenTraceTable(this, DBAccessHelper);
          ftraceTable.CurrentModule = FCurrentModule;
          ftraceTable.ShowDialog();
          UpdateButtonEnableStatus();
        }
      } catch (System.Exception ex) {
		  ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
      } finally {
        this.Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// Rows 0 and 1 get hyperlink editors, so clicking them opens the file dialog or the table
    /// picker.
    /// </summary>
    private void gridViewAvailableTrace_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e) {
      // These are row handles. Sorting is off on the name column, so handles 0 and 1 stay on the
      // two link rows.
      if (e.RowHandle == 0) {
        e.RepositoryItem = repositoryItemHyperLinkEditTraceFile;
      } else if (e.RowHandle == 1) {
        e.RepositoryItem = repositoryItemHyperLinkEditTraceTable;
      }
    }

    /// <summary>
    /// Focus changes in either grid recompute the buttons, because Add and Remove depend on the
    /// focused handle.
    /// </summary>
    private void gridViewAvailableTrace_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      UpdateButtonEnableStatus();
    }

    private void gridViewSelectedTrace_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      UpdateButtonEnableStatus();
    }

    #endregion

    #region draggable-GenerateEvent
    /// <summary>
    /// Row handles 0 and 1 are the link rows and are drawn blue. A focused trace row gets a
    /// highlight colour.
    /// </summary>
    private void gridViewAvailableTrace_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
      // Checked before the focus test, so a focused link row stays blue and gets no highlight.
      if (e.RowHandle == 0 || e.RowHandle == 1) {
        e.Appearance.ForeColor = Color.Blue;
      } else if (e.RowHandle == gridViewAvailableTrace.FocusedRowHandle) {
        e.Appearance.BackColor = SystemColors.InactiveCaption;
        e.Appearance.ForeColor = Color.White;
      }
    }
    #endregion

    #region Public method

    /// <summary>
    /// Empties the selected list only. Its traces are not returned to the available list.
    /// </summary>
    public void ResetSQlProfile() {
      // Rows.Clear empties the table at once. The available list keeps only what it already held.
      TraceDataSet.Tables[strTableNameOfSelectedTrace].Rows.Clear();
      UpdateButtonEnableStatus();
      SetDefaultFocusRowForAvailableTrace();
      // The parsing database and user choice is reset as well.
      ucDBSchemaList1.ResetDBSchema();
    }

    #endregion

    #region draggable-GenerateEvent-part

    /// <summary>
    /// Dropping reuses the Add path, then clears the hit info and the flag so a later drag starts
    /// fresh.
    /// </summary>
    private void grdSelectedTrace_DragDrop(object sender, DragEventArgs e) {
      // The flag is true only when DragLeave on the available grid marked a move toward this grid.
      if (isDragDropSelected) {
        this.AddProfile();
        this.hitInfo = null;
        this.isDragDropSelected = false;
      }
    }

    /// <summary>
    /// A drop here moves the selected rows back through the same path as the Remove button.
    /// </summary>
    private void grdAvailableTrace_DragDrop(object sender, DragEventArgs e) {
      if (isDragDropAvailable) {
        RemoveProfile();
        this.hitInfo = null;
        isDragDropAvailable = false;
      }
    }

    /// <summary>
    /// A move is accepted only when the drag started in the other grid, as DragLeave recorded it.
    /// Anything else shows no drop effect.
    /// </summary>
    private void grdSelectedTrace_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
      if (isDragDropSelected) {
        e.Effect = DragDropEffects.Move;
      } else {
        e.Effect = DragDropEffects.None;

      }
    }


    /// <summary>
    /// Mirrors the selected grid: a move is accepted only when the drag came from the selected
    /// grid.
    /// </summary>
    private void grdAvailableTrace_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
      if (isDragDropAvailable) {
        e.Effect = DragDropEffects.Move;
      } else {
        e.Effect = DragDropEffects.None;
      }
    }

    /// <summary>
    /// Drags start only from real trace rows, only with the left button, and only after a
    /// mouse-down recorded hitInfo.
    /// </summary>
    private void grdAvailableTrace_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      // A handle of 1 or less is a link row or no row, and neither can be dragged.
      if (gridViewAvailableTrace.FocusedRowHandle <= 1)
        return;

      if (hitInfo == null)
        return;

      if (e.Button != MouseButtons.Left)
        return;

      // The drag starts only once the pointer leaves a DragSize box centred on the mouse-down
      // point. A 4x4 size around (100,50) gives the box from (98,48) to (102,52).
      Rectangle dragRect = new Rectangle(new Point(hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2, hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
      if (!dragRect.Contains(new Point(e.X, e.Y))) {
        // When the pointer is over a real trace, that row becomes focused before the drag starts.
        GridHitInfo pointerHitInfo = gridViewAvailableTrace.CalcHitInfo(new Point(e.X, e.Y));
        if (pointerHitInfo.RowHandle > 1 && pointerHitInfo.RowHandle != gridViewAvailableTrace.FocusedRowHandle)
        {
          gridViewAvailableTrace.FocusedRowHandle = pointerHitInfo.RowHandle;
        }
        if (hitInfo.InRowCell) {
          // The payload is only the cell's display text. The drop handlers ignore it and move rows
          // from the grid selection.
          grdAvailableTrace.DoDragDrop(gridViewAvailableTrace.GetRowCellDisplayText(hitInfo.RowHandle, hitInfo.Column), DragDropEffects.Move);
          // DoDragDrop returns only after the drag ends, so the flag is reset once the operation
          // is over.
          this.isDragDropSelected = false;
        }
      }
    }

    /// <summary>
    /// Clicking a real trace leaves it as the only selected row. A double-click acts like the Add
    /// button, but only while Add is enabled.
    /// </summary>
    private void grdAvailableTrace_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
      GridView targetView = gridViewAvailableTrace;
      // Recorded on every mouse-down, including clicks outside rows, so a later MouseMove can
      // check it.
      this.hitInfo = targetView.CalcHitInfo(new Point(e.X, e.Y));
      // Only clicks on row cells count. Column headers and empty space are ignored.
      if (!hitInfo.InColumn && hitInfo.InRow) {
        if (gridViewAvailableTrace.FocusedRowHandle > 1)
        {
          gridViewAvailableTrace.ClearSelection();
          gridViewAvailableTrace.SelectRow(gridViewAvailableTrace.FocusedRowHandle);
        }
        // A double-click is two clicks. It goes through the button, so the enabled check and
        // AddProfile apply.
        if (e.Clicks == 2 && btnAdd.Enabled) {

          this.btnAdd.PerformClick();
        }
      }
    }

    private void grdSelectedTrace_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      // The pointer's hit info is computed before the guards, and it is used only to move focus.
      GridHitInfo info = gridViewSelectedTrace.CalcHitInfo(new Point(e.X, e.Y));
      if (this.hitInfo == null)
        return;
      if (e.Button != MouseButtons.Left)
        return;
      Rectangle dragRect = new Rectangle(new Point(hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2, hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
      if (!dragRect.Contains(new Point(e.X, e.Y))) {
        // Focus follows the pointer once it has left the drag box.
        if (info.RowHandle != gridViewSelectedTrace.FocusedRowHandle) {
          gridViewSelectedTrace.FocusedRowHandle = info.RowHandle;
        }
        if (hitInfo.InRowCell) {
          grdSelectedTrace.DoDragDrop(gridViewSelectedTrace.GetRowCellDisplayText(hitInfo.RowHandle, hitInfo.Column), DragDropEffects.Move);
          this.isDragDropAvailable = false;
        }
      }
    }


    /// <summary>
    /// Same as the available grid: single selection on click, and a double-click acts like Remove
    /// while it is enabled.
    /// </summary>
    private void grdSelectedTrace_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
      GridView targetView = gridViewSelectedTrace;
      this.hitInfo = targetView.CalcHitInfo(new Point(e.X, e.Y));
      if (!hitInfo.InColumn && hitInfo.InRow) {
        // Any focused row counts here, because this grid has no link rows.
        if (gridViewSelectedTrace.FocusedRowHandle >= 0) {
          gridViewSelectedTrace.ClearSelection();
          gridViewSelectedTrace.SelectRow(gridViewSelectedTrace.FocusedRowHandle);
        }
        if (e.Clicks == 2 && btnRemove.Enabled) {
          this.btnRemove.PerformClick();
        }
      }
    }

    /// <summary>
    /// The drag direction is decided by the grid the drag leaves. Leaving the available grid marks
    /// a drag toward the selected grid, unless the opposite flag is already set.
    /// </summary>
    private void grdAvailableTrace_DragLeave(object sender, System.EventArgs e) {
      if (isDragDropAvailable == false)
        this.isDragDropSelected = true;
    }

    /// <summary>
    /// Mirrors the available grid: leaving the selected grid marks a drag back toward the available
    /// grid.
    /// </summary>
    private void grdSelectedTrace_DragLeave(object sender, System.EventArgs e) {
      if (isDragDropSelected == false)
        this.isDragDropAvailable = true;
    }

    /// <summary>
    /// Editing is cancelled on real trace rows. Only the two link rows can open an editor, which is
    /// what makes their hyperlink clicks work.
    /// </summary>
    private void gridViewAvailableTrace_ShowingEditor(object sender, CancelEventArgs e) {
      // The sender is the available grid's view, so its focused handle decides the result.
      GridView targetView = sender as GridView;
      if (targetView.FocusedRowHandle > 1)
        e.Cancel = true;
    }

    #endregion

    #region public method

    /// <summary>
    /// Hiding the connection row moves both grids up by 26 px (from y 46 to y 20) and makes them 26
    /// px taller (from 240 to 266), so the bottom edge stays at 286.
    /// </summary>
    public void SetChooseConnectionVisible(bool abol) {
      // The label and the picker are always shown or hidden together.
      this.lblConnection.Visible = abol;
      this.ucChooseConnection.Visible = abol;
      if (abol) {
        // These sizes and positions are set directly on both grids, which sit in
        // tableLayoutPanel2.
        this.grdAvailableTrace.Location = new System.Drawing.Point(15, 46);
        this.grdAvailableTrace.Size = new System.Drawing.Size(217, 240);
        this.grdSelectedTrace.Location = new System.Drawing.Point(269, 46);
        this.grdSelectedTrace.Size = new System.Drawing.Size(227, 240);
      } else {
        this.grdAvailableTrace.Location = new System.Drawing.Point(15, 20);
        this.grdAvailableTrace.Size = new System.Drawing.Size(217, 266);
        this.grdSelectedTrace.Location = new System.Drawing.Point(269, 20);
        this.grdSelectedTrace.Size = new System.Drawing.Size(227, 266);
      }
    }
    #endregion

    #region 

    /// <summary>
    /// Passes the chosen connection profile to the wizard, but only when this page is hosted in
    /// frmAddCommonScanJobWizard.
    /// </summary>
    private void ucChooseConnection_OnSelectedGroupChanged() {
      // The cursor is set back to the default after the hand-off.
      Cursor = Cursors.WaitCursor;
      frmAddCommonScanJobWizard ownerForm = this.ParentForm as frmAddCommonScanJobWizard;
      if (ownerForm != null)
        ownerForm.SetAddJobConnectionProfile(this.ucChooseConnection.ConnectionEditor.EditValue.ToString());
      Cursor = Cursors.Default;
    }
    #endregion

    #region Property

    /// <summary>
    /// The property shows in the designer's Layout category, with None as its default.
    /// </summary>
    [DefaultValue(TSqlsvrCommon.Layouts.None),
    Browsable(true),
    Category("Layout"),
    Description("Save layout by the module name, except the module name is None.")]
    public TSqlsvrCommon.Layouts CurrentModule {
      get {
        return FCurrentModule;
      }
      // The layout file name is the module name followed by "SQLProfiler" and
      // "ChooseConnection.xml". ResetDefaultLayout deletes a file built the same way, so the two
      // must stay in step. The None module turns saved layouts off. Nothing is applied at design
      // time.
      set {
        FCurrentModule = value;
        // In design mode only the field is stored, and no layout objects are touched.
        if (!DesignMode) {
          if (FCurrentModule != TSqlsvrCommon.Layouts.None) {
            // For a module named Foo the file name is "FooSQLProfilerChooseConnection.xml".
            this.ucChooseConnection.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml";
            ucDBSchemaList1.SetDBSchemaLayout(FCurrentModule, FCurrentSubModule);
          }
          else {
            // UseLayout is turned off only here, and the other branch does not turn it back on.
            this.ucChooseConnection.ConnectionLayout.UseLayout = false;
            this.ucChooseConnection.ConnectionLayout.LayoutFileName = string.Empty;
            ucDBSchemaList1.SetDBSchemaLayout(FCurrentModule, TSqlsvrCommon.TLayoutsSubName.None);
          }
        }
      }
    }
    #endregion

    #region Public Static Methods

    /// <summary>
    /// Resets the saved layouts of the table picker and the schema list, then deletes the
    /// connection layout file and returns the result of that deletion.
    /// </summary>
    public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule) {
      // Static, so layouts can be reset without an instance. The table picker and the schema list
      // are reset first, then the connection layout file is deleted.
      frmOpenTraceTable.ResetDefaultLayout(aModule);
      ucDBSchemaList.ResetDefaultLayout(aModule, FCurrentSubModule);
      // The result is only that of deleting the connection layout file.
      return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml");
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Disposing the components container also disposes the image list created with it.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the DataSet schema. tblSelectedTrace has name, type, image and table columns in that
    /// order, and tblAvailableTrace has name, type and table. The positional Rows.Add calls
    /// elsewhere depend on these orders. It also binds both grids and wires every handler.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddJobWizardSQLProfilerCtrl));
      this.TraceDataSet = new System.Data.DataSet();
      this.tblSelectedTrace = new System.Data.DataTable();
      this.SelectedTraceName = new System.Data.DataColumn();
      this.SelectedTraceType = new System.Data.DataColumn();
      this.ImageList = new System.Data.DataColumn();
      this.colSelectedTraceTable = new System.Data.DataColumn();
      this.tblAvailableTrace = new System.Data.DataTable();
      this.TraceName = new System.Data.DataColumn();
      this.TraceType = new System.Data.DataColumn();
      this.colAvailableTraceTable = new System.Data.DataColumn();
      this.tblParsingDB = new System.Data.DataTable();
      this.PasingDB = new System.Data.DataColumn();
      this.tblParsingUser = new System.Data.DataTable();
      this.ParsingUser = new System.Data.DataColumn();
      this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
      this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
      this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
      this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
      this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.OpenTraceFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.grdSelectedTrace = new DevExpress.XtraGrid.GridControl();
      this.gridViewSelectedTrace = new ZenmeMex.Common.DevExpressGridView();
      this.colImag = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
      this.colSelectedTrace = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSelectedTraceType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.grdAvailableTrace = new DevExpress.XtraGrid.GridControl();
      this.gridViewAvailableTrace = new ZenmeMex.Common.DevExpressGridView();
      this.colAvailableTrace = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colTraceType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemHyperLinkEditTraceFile = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.repositoryItemHyperLinkEditTraceTable = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.ucDBSchemaList1 = new ucDBSchemaList();
      this.SQLProfilerImageList = new System.Windows.Forms.ImageList(this.components);
      this.lblConnection = new DevExpress.XtraEditors.LabelControl();
      this.ucChooseConnection = new ucChooseConnection();
      this.lblSelectCaptured = new DevExpress.XtraEditors.LabelControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.TraceDataSet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblSelectedTrace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblAvailableTrace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblParsingDB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblParsingUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdSelectedTrace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedTrace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdAvailableTrace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableTrace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditTraceFile)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditTraceTable)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // TraceDataSet
      // 
      this.TraceDataSet.DataSetName = "dsTrace";
      this.TraceDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblSelectedTrace,
            this.tblAvailableTrace,
            this.tblParsingDB,
            this.tblParsingUser});
      // 
      // tblSelectedTrace
      // 
      this.tblSelectedTrace.Columns.AddRange(new System.Data.DataColumn[] {
            this.SelectedTraceName,
            this.SelectedTraceType,
            this.ImageList,
            this.colSelectedTraceTable});
      this.tblSelectedTrace.TableName = "tblSelectedTrace";
      // 
      // SelectedTraceName
      // 
      this.SelectedTraceName.ColumnName = "SelectedTraceName";
      // 
      // SelectedTraceType
      // 
      this.SelectedTraceType.ColumnName = "SelectedTraceType";
      this.SelectedTraceType.DataType = typeof(object);
      // 
      // ImageList
      // 
      this.ImageList.ColumnName = "ImageList";
      this.ImageList.DataType = typeof(object);
      this.ImageList.ReadOnly = true;
      // 
      // colSelectedTraceTable
      // 
      this.colSelectedTraceTable.ColumnName = "colSelectedTraceTable";
      this.colSelectedTraceTable.DataType = typeof(object);
      // 
      // tblAvailableTrace
      // 
      this.tblAvailableTrace.Columns.AddRange(new System.Data.DataColumn[] {
            this.TraceName,
            this.TraceType,
            this.colAvailableTraceTable});
      this.tblAvailableTrace.TableName = "tblAvailableTrace";
      // 
      // TraceName
      // 
      this.TraceName.Caption = "TraceName";
      this.TraceName.ColumnName = "TraceName";
      this.TraceName.ReadOnly = true;
      // 
      // TraceType
      // 
      this.TraceType.ColumnName = "TraceType";
      this.TraceType.DataType = typeof(object);
      // 
      // colAvailableTraceTable
      // 
      this.colAvailableTraceTable.ColumnName = "colAvailableTraceTable";
      this.colAvailableTraceTable.DataType = typeof(object);
      // 
      // tblParsingDB
      // 
      this.tblParsingDB.Columns.AddRange(new System.Data.DataColumn[] {
            this.PasingDB});
      this.tblParsingDB.TableName = "tblParsingDB";
      // 
      // PasingDB
      // 
      this.PasingDB.ColumnName = "PasingDB";
      // 
      // tblParsingUser
      // 
      this.tblParsingUser.Columns.AddRange(new System.Data.DataColumn[] {
            this.ParsingUser});
      this.tblParsingUser.TableName = "tblParsingUser";
      // 
      // ParsingUser
      // 
      this.ParsingUser.ColumnName = "ParsingUser";
      // 
      // btnAdd
      // 
      this.btnAdd.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.btnAdd, "btnAdd");
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnAddAll
      // 
      this.btnAddAll.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.btnAddAll, "btnAddAll");
      this.btnAddAll.Name = "btnAddAll";
      this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.btnRemove, "btnRemove");
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnRemoveAll
      // 
      this.btnRemoveAll.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.btnRemoveAll, "btnRemoveAll");
      this.btnRemoveAll.Name = "btnRemoveAll";
      this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
      // 
      // treeListColumn1
      // 
      resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
      this.treeListColumn1.FieldName = "Available trace files/tables";
      this.treeListColumn1.Name = "treeListColumn1";
      // 
      // treeListColumn2
      // 
      resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
      this.treeListColumn2.FieldName = "Selected trace files/tables";
      this.treeListColumn2.Name = "treeListColumn2";
      // 
      // OpenTraceFileDialog
      // 
      this.OpenTraceFileDialog.FilterIndex = -1;
      this.OpenTraceFileDialog.Multiselect = true;
      // 
      // grdSelectedTrace
      // 
      this.grdSelectedTrace.AllowDrop = true;
      resources.ApplyResources(this.grdSelectedTrace, "grdSelectedTrace");
      this.grdSelectedTrace.DataSource = this.TraceDataSet;
      this.grdSelectedTrace.EmbeddedNavigator.AllowDrop = true;
      this.grdSelectedTrace.MainView = this.gridViewSelectedTrace;
      this.grdSelectedTrace.Name = "grdSelectedTrace";
      this.grdSelectedTrace.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
      this.grdSelectedTrace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelectedTrace});
      this.grdSelectedTrace.DragLeave += new System.EventHandler(this.grdSelectedTrace_DragLeave);
      this.grdSelectedTrace.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdSelectedTrace_DragDrop);
      this.grdSelectedTrace.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdSelectedTrace_MouseMove);
      this.grdSelectedTrace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdSelectedTrace_MouseDown);
      this.grdSelectedTrace.DragEnter += new System.Windows.Forms.DragEventHandler(this.grdSelectedTrace_DragEnter);
      // 
      // gridViewSelectedTrace
      // 
      this.gridViewSelectedTrace.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImag,
            this.colSelectedTrace,
            this.colSelectedTraceType});
      this.gridViewSelectedTrace.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridViewSelectedTrace.GridControl = this.grdSelectedTrace;
      this.gridViewSelectedTrace.Name = "gridViewSelectedTrace";
      this.gridViewSelectedTrace.OptionsCustomization.AllowFilter = false;
      this.gridViewSelectedTrace.OptionsMenu.EnableColumnMenu = false;
      this.gridViewSelectedTrace.OptionsView.ShowGroupPanel = false;
      this.gridViewSelectedTrace.OptionsView.ShowHorzLines = false;
      this.gridViewSelectedTrace.OptionsView.ShowIndicator = false;
      this.gridViewSelectedTrace.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewSelectedTrace_FocusedRowChanged);
      // 
      // colImag
      // 
      this.colImag.AppearanceCell.Options.UseFont = true;
      this.colImag.ColumnEdit = this.repositoryItemPictureEdit1;
      this.colImag.FieldName = "ImageList";
      this.colImag.Name = "colImag";
      this.colImag.OptionsColumn.AllowEdit = false;
      this.colImag.OptionsColumn.AllowIncrementalSearch = false;
      this.colImag.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
      this.colImag.OptionsColumn.AllowMove = false;
      this.colImag.OptionsColumn.AllowSize = false;
      this.colImag.OptionsColumn.ReadOnly = true;
      this.colImag.OptionsColumn.ShowCaption = false;
      resources.ApplyResources(this.colImag, "colImag");
      // 
      // repositoryItemPictureEdit1
      // 
      this.repositoryItemPictureEdit1.Appearance.Options.UseFont = true;
      this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
      // 
      // colSelectedTrace
      // 
      this.colSelectedTrace.AppearanceCell.Options.UseFont = true;
      resources.ApplyResources(this.colSelectedTrace, "colSelectedTrace");
      this.colSelectedTrace.FieldName = "SelectedTraceName";
      this.colSelectedTrace.Name = "colSelectedTrace";
      this.colSelectedTrace.OptionsColumn.AllowEdit = false;
      this.colSelectedTrace.OptionsColumn.AllowFocus = false;
      this.colSelectedTrace.OptionsColumn.ReadOnly = true;
      // 
      // colSelectedTraceType
      // 
      this.colSelectedTraceType.AppearanceCell.Options.UseFont = true;
      resources.ApplyResources(this.colSelectedTraceType, "colSelectedTraceType");
      this.colSelectedTraceType.FieldName = "SelectedTraceType";
      this.colSelectedTraceType.Name = "colSelectedTraceType";
      this.colSelectedTraceType.OptionsColumn.AllowEdit = false;
      this.colSelectedTraceType.OptionsColumn.AllowFocus = false;
      this.colSelectedTraceType.OptionsColumn.ReadOnly = true;
      // 
      // grdAvailableTrace
      // 
      this.grdAvailableTrace.AllowDrop = true;
      resources.ApplyResources(this.grdAvailableTrace, "grdAvailableTrace");
      this.grdAvailableTrace.DataSource = this.TraceDataSet;
      this.grdAvailableTrace.EmbeddedNavigator.AllowDrop = true;
      this.grdAvailableTrace.MainView = this.gridViewAvailableTrace;
      this.grdAvailableTrace.Name = "grdAvailableTrace";
      this.grdAvailableTrace.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEditTraceFile,
            this.repositoryItemHyperLinkEditTraceTable});
      this.grdAvailableTrace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAvailableTrace});
      this.grdAvailableTrace.DragLeave += new System.EventHandler(this.grdAvailableTrace_DragLeave);
      this.grdAvailableTrace.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdAvailableTrace_DragDrop);
      this.grdAvailableTrace.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdAvailableTrace_MouseMove);
      this.grdAvailableTrace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdAvailableTrace_MouseDown);
      this.grdAvailableTrace.DragEnter += new System.Windows.Forms.DragEventHandler(this.grdAvailableTrace_DragEnter);
      // 
      // gridViewAvailableTrace
      // 
      this.gridViewAvailableTrace.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAvailableTrace,
            this.colTraceType});
      this.gridViewAvailableTrace.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridViewAvailableTrace.GridControl = this.grdAvailableTrace;
      this.gridViewAvailableTrace.Name = "gridViewAvailableTrace";
      this.gridViewAvailableTrace.OptionsCustomization.AllowFilter = false;
      this.gridViewAvailableTrace.OptionsMenu.EnableColumnMenu = false;
      this.gridViewAvailableTrace.OptionsView.ShowGroupPanel = false;
      this.gridViewAvailableTrace.OptionsView.ShowHorzLines = false;
      this.gridViewAvailableTrace.OptionsView.ShowIndicator = false;
      this.gridViewAvailableTrace.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewAvailableTrace_FocusedRowChanged);
      this.gridViewAvailableTrace.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewAvailableTrace_CustomRowCellEdit);
      this.gridViewAvailableTrace.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewAvailableTrace_CustomDrawCell);
      this.gridViewAvailableTrace.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewAvailableTrace_ShowingEditor);
      // 
      // colAvailableTrace
      // 
      this.colAvailableTrace.AppearanceCell.Options.UseFont = true;
      resources.ApplyResources(this.colAvailableTrace, "colAvailableTrace");
      this.colAvailableTrace.FieldName = "TraceName";
      this.colAvailableTrace.Name = "colAvailableTrace";
      this.colAvailableTrace.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colAvailableTrace.OptionsColumn.ReadOnly = true;
      // 
      // colTraceType
      // 
      this.colTraceType.AppearanceCell.Options.UseFont = true;
      resources.ApplyResources(this.colTraceType, "colTraceType");
      this.colTraceType.FieldName = "TraceType";
      this.colTraceType.Name = "colTraceType";
      // 
      // repositoryItemHyperLinkEditTraceFile
      // 
      this.repositoryItemHyperLinkEditTraceFile.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemHyperLinkEditTraceFile.Appearance.ForeColor")));
      this.repositoryItemHyperLinkEditTraceFile.Appearance.Options.UseFont = true;
      this.repositoryItemHyperLinkEditTraceFile.Appearance.Options.UseForeColor = true;
      resources.ApplyResources(this.repositoryItemHyperLinkEditTraceFile, "repositoryItemHyperLinkEditTraceFile");
      this.repositoryItemHyperLinkEditTraceFile.Name = "repositoryItemHyperLinkEditTraceFile";
      this.repositoryItemHyperLinkEditTraceFile.SingleClick = true;
      this.repositoryItemHyperLinkEditTraceFile.Click += new System.EventHandler(this.repositoryItemHyperLinkEditTraceFile_Click);
      // 
      // repositoryItemHyperLinkEditTraceTable
      // 
      this.repositoryItemHyperLinkEditTraceTable.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemHyperLinkEditTraceTable.Appearance.ForeColor")));
      this.repositoryItemHyperLinkEditTraceTable.Appearance.Options.UseFont = true;
      this.repositoryItemHyperLinkEditTraceTable.Appearance.Options.UseForeColor = true;
      resources.ApplyResources(this.repositoryItemHyperLinkEditTraceTable, "repositoryItemHyperLinkEditTraceTable");
      this.repositoryItemHyperLinkEditTraceTable.Name = "repositoryItemHyperLinkEditTraceTable";
      this.repositoryItemHyperLinkEditTraceTable.Click += new System.EventHandler(this.repositoryItemHyperLinkEditTraceTable_Click);
      // 
      // ucDBSchemaList1
      // 
      this.ucDBSchemaList1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDBSchemaList1.Appearance.BackColor")));
      this.ucDBSchemaList1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucDBSchemaList1.Appearance.Font")));
      this.ucDBSchemaList1.Appearance.Options.UseBackColor = true;
      this.ucDBSchemaList1.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.ucDBSchemaList1, "ucDBSchemaList1");
      this.ucDBSchemaList1.Horizontal = true;
      this.ucDBSchemaList1.Name = "ucDBSchemaList1";
      // 
      // SQLProfilerImageList
      // 
      this.SQLProfilerImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SQLProfilerImageList.ImageStream")));
      this.SQLProfilerImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.SQLProfilerImageList.Images.SetKeyName(0, "qso_complex.png");
      this.SQLProfilerImageList.Images.SetKeyName(1, "qso_newDoc.png");
      // 
      // lblConnection
      // 
      resources.ApplyResources(this.lblConnection, "lblConnection");
      this.lblConnection.Name = "lblConnection";
      // 
      // ucChooseConnection
      // 
      this.ucChooseConnection.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnection.Appearance.BackColor")));
      this.ucChooseConnection.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucChooseConnection.Appearance.Font")));
      this.ucChooseConnection.Appearance.Options.UseBackColor = true;
      this.ucChooseConnection.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.ucChooseConnection, "ucChooseConnection");
      this.ucChooseConnection.MinimumSize = new System.Drawing.Size(200, 20);
      this.ucChooseConnection.Name = "ucChooseConnection";
      this.ucChooseConnection.OnSelectedGroupChanged += new ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnection_OnSelectedGroupChanged);
      // 
      // lblSelectCaptured
      // 
      this.lblSelectCaptured.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectCaptured.Appearance.Font")));
      this.lblSelectCaptured.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSelectCaptured.Appearance.ForeColor")));
      resources.ApplyResources(this.lblSelectCaptured, "lblSelectCaptured");
      this.lblSelectCaptured.Name = "lblSelectCaptured";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblConnection, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panelControl1, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // panelControl1
      // 
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.ucChooseConnection);
      this.panelControl1.Name = "panelControl1";
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.grdAvailableTrace, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.grdSelectedTrace, 2, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.btnAdd, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnAddAll, 0, 2);
      this.tableLayoutPanel3.Controls.Add(this.btnRemove, 0, 4);
      this.tableLayoutPanel3.Controls.Add(this.btnRemoveAll, 0, 6);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // tableLayoutPanel4
      // 
      resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
      this.tableLayoutPanel4.Controls.Add(this.ucDBSchemaList1, 1, 0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      // 
      // ucAddJobWizardSQLProfilerCtrl
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddJobWizardSQLProfilerCtrl.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel2);
      this.Controls.Add(this.tableLayoutPanel4);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.lblSelectCaptured);
      this.Name = "ucAddJobWizardSQLProfilerCtrl";
      this.Load += new System.EventHandler(this.ucAddJobWizardSQLProfilerCtrl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.TraceDataSet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblSelectedTrace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblAvailableTrace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblParsingDB)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblParsingUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdSelectedTrace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedTrace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdAvailableTrace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableTrace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditTraceFile)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEditTraceTable)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel4.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region  private  class
    /// <summary>
    /// Identifies a trace table by database, schema and table name. ToString gives the
    /// "db.schema.name" text that is shown in the grids.
    /// </summary>
    private class TraceTable {
      private string strDatabase;
      private string strSchema;
      private string strTableName;

      public string Database {
        get {
          return strDatabase;
        }
        set {
          strDatabase = value;
        }
      }
      public string TableName {
        get {
          return strTableName;
        }
        set {
          strTableName = value;
        }
      }
      public string Schema {
        get {
          return strSchema;
        }
        set {
          strSchema = value;
        }
      }

      /// <summary>
      /// The three parts are stored as given, with no checks, so null parts are kept.
      /// </summary>
      public TraceTable(string aDatabase, string aSchema, string aTableName) {
        strDatabase = aDatabase;
        strSchema = aSchema;
        strTableName = aTableName;
      }
      /// <summary>
      /// "Sales", "dbo" and "T1" give "Sales.dbo.T1".
      /// </summary>
      public override string ToString() {
        return strDatabase + "." + strSchema + "." + strTableName;
      }
      /// <summary>
      /// Compares all three parts by ordinal string equality. This is an overload, not an override
      /// of Object.Equals, so callers must pass a TraceTable for it to apply.
      /// </summary>
      public bool Equals(TraceTable aTraceTable) {
        // A null argument throws a NullReferenceException, because its properties are read without
        // a check.
        if (strDatabase == aTraceTable.Database && strSchema == aTraceTable.Schema && strTableName == aTraceTable.TableName)
          return true;
        return false;
      }
    }

    /// <summary>
    /// The values are stored in the TraceType columns. The two button values mark the link rows,
    /// which are never moved between the lists.
    /// </summary>
    private enum GridTraceType : int {
      /// <summary>
      /// SelectFilesButton and SelectTablesButton appear only in the two link rows. Files and
      /// Tables appear in real trace rows and in both lists.
      /// </summary>
      SelectFilesButton = 0,
      SelectTablesButton = 1,
      Files = 2,
      Tables = 3,
    }
    #endregion

    #region  Delegates
    private delegate void delegate_DeleteSelectedFiles();
    private delegate void delegate_RefreshSelectedFilesList();

    #endregion  Delegates
  }


}
