/*
 * A wizard page that collects source code files and folders to scan, each tagged with the source
 * type chosen in the radio group, and turns them into scan jobs. The add buttons append rows to
 * two tables of one DataSet, and the two grids display those tables. The remove buttons delete the
 * focused row. Reading AddGroupJob_SourceCodeFile builds a CommonScanGroup from every row in both
 * tables, filling the parsing database and schema from the schema list. The Load handler must run
 * before the schema list is used, because it hands that list the base class DBAccessHelper.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class ucAddJobWizardSourceCodeCtrl : ucBaseAddScanJobWizardCtrl
    {

		/// <summary>
		/// Shared by the CurrentModule setter and the static ResetDefaultLayout, so both build the
		/// same layout file name.
		/// </summary>
		static readonly TSqlsvrCommon.TLayoutsSubName FCurrentSubModule = TSqlsvrCommon.TLayoutsSubName.SourceCode;

		private TSqlsvrCommon.Layouts FCurrentModule;

		/// <summary>
		/// Indexed both by radio SelectedIndex and by (int)TSourceCodeFileType, so its order must
		/// match the radio items and that enum.
		/// </summary>
		string[] ArrStrSourceCodeType = new string[] { "Text/Binary", "COBOL" };

        // Const
        private const string C_Job_Type = "Source Code";
		/// <summary>
		/// These names are also used as DataColumn and grid FieldName values in
		/// InitializeComponent; changing one renames both sides together.
		/// </summary>
		private const string C_Type = "Type";
		private const string C_FileName = "FileName";
		private const string C_FileType = "FileType";

		private const string C_FolderName = "FolderName";
		private const string C_FolderFileType = "FolderFileType";
		private const string C_ChkSubDir = "ChkSubDir";


	    private delegate void delegate_DeleteSelectedFiles();
	    private delegate void delegate_DeleteSelectedFolders();
		private delegate void delegate_RefreshSelectedFilesList();

		/// <summary>
		/// Both remove buttons start disabled, because neither table has rows yet.
		/// </summary>
		public ucAddJobWizardSourceCodeCtrl()
		{
			InitializeComponent();

			btnRemoveFile.Enabled = false;
			btnRemoveFolder.Enabled = false;
		}

		#region Public Event

		#region Add File
	    private void btnAddFile_Click(object sender, EventArgs e)
	    {
			// A new dialog is created on every click, replacing the designer instance, so the
			// title and filter are rebuilt each time.
			OpenSourceCodeFileDialog = new OpenFileDialog();
	    	OpenSourceCodeFileDialog.Multiselect = true;
			OpenSourceCodeFileDialog.Title = rcCommon.TCommonAddJobSourceCodebyFileTitle;

			if (radSourceCodeType.SelectedIndex == (int)TSourceCodeFileType.Text)
			{
				// If the selected index matches neither case, no filter is set.
				OpenSourceCodeFileDialog.Filter = "All files (*.*)|*.*";
			}
			else if (radSourceCodeType.SelectedIndex == (int)TSourceCodeFileType.COBOL)
			{
				OpenSourceCodeFileDialog.Filter = "COBOL(COB) Files (*.COB)|*.COB|" +
													"COBOL(CBL) Files (*.CBL)|*.CBL|" +
													"All files (*.*)|*.*";
			}

	        if (OpenSourceCodeFileDialog.ShowDialog() == DialogResult.OK)
	        {
				// Each chosen path goes through AddSelectedFileToDT, which skips a path already
				// listed with the same type.
				for (int i = 0; i < OpenSourceCodeFileDialog.FileNames.Length; i++)
				{
					AddSelectedFileToDT(radSourceCodeType.SelectedIndex, OpenSourceCodeFileDialog.FileNames[i]);
				}

				btnRemoveFile.Enabled = true;
	        }
	    }
	    #endregion

		#region Remove File
		private void btnRemoveFile_Click(object sender, EventArgs e)
	    {
			if (grdSelectedSourceCodeFiles.IsHandleCreated)
			{
				// Invoke runs DeleteSelectedFiles on the thread that owns the grid handle; without
				// a handle, nothing is deleted.
				grdSelectedSourceCodeFiles.Invoke(new delegate_DeleteSelectedFiles(DeleteSelectedFiles));
			}

			// Once the table has no rows, the remove button is disabled again until the next add.
			if (SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows.Count == 0)
			{
				btnRemoveFile.Enabled = false;
			}
	    }
	    #endregion
		
		#region AddSelectedFileToDT
		private void AddSelectedFileToDT(int aSelectedFileType, string aFileName)
		{
			if (IsFileSelected(aSelectedFileType, aFileName) == false)
			{
				DataRow newRow = SourceCodeFileDataSet.Tables["tblSourceCodeFile"].NewRow();

				// The type icon follows the radio selection: Text uses image 1, COBOL uses image
				// 0, and index 2 uses image 2.
				if (radSourceCodeType.SelectedIndex == (int)TSourceCodeFileType.Text)
				{
				    newRow[C_Type] = SourceCodeImageList.Images[1];
				}
				else if (radSourceCodeType.SelectedIndex == (int)TSourceCodeFileType.COBOL)
				{
				    newRow[C_Type] = SourceCodeImageList.Images[0];
				} 
				else if (radSourceCodeType.SelectedIndex == 2)
				{
					newRow[C_Type] = SourceCodeImageList.Images[2];
				} 

                newRow[C_FileName] = aFileName;
				// The stored type is the radio item's Value string, the same text IsFileSelected
				// and GetGroupScanJob_SelectedSourceCodeFile compare against.
				newRow[C_FileType] = radSourceCodeType.Properties.Items[aSelectedFileType].Value.ToString();

				SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows.Add(newRow);
			}
		}
		#endregion

        //Add Folder
		#region AddSelectedFolderToDT
		private void AddSelectedFolderToDT(int aSelectedFileType, string aFolderName)
		{
			if (IsFolderSelected(aSelectedFileType, aFolderName) == false)
			{
				DataRow newRow = SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].NewRow();

				if (radSourceCodeType.SelectedIndex == (int)TSourceCodeFileType.Text)
				{
					newRow[C_Type] = SourceCodeImageList.Images[1];
				}
				else if (radSourceCodeType.SelectedIndex == (int)TSourceCodeFileType.COBOL)
				{
					newRow[C_Type] = SourceCodeImageList.Images[0];
				}

				newRow[C_FolderName] = aFolderName;
				// Unlike file rows, folder rows store the label from ArrStrSourceCodeType.
				// GetGroupScanJob_SelectedSourceCodeFile matches folder rows against that array.
				newRow[C_FolderFileType] = ArrStrSourceCodeType[aSelectedFileType];

				SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows.Add(newRow);
			}
		}
		#endregion

		#region IsFileSelected
		/// <summary>
		/// A duplicate means the same full path and the same type text. The same path can therefore
		/// be listed once per type.
		/// </summary>
		private bool IsFileSelected(int aSelectedFileType, string aFileName)
		{
			bool IsSelected = false;

			if (SourceCodeFileDataSet.Tables["tblSourceCodeFile"] != null)
			{
				for (int i = 0; i < SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows.Count; i++)
				{
					if (SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[i][C_FileName].ToString() == aFileName &&
						SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[i][C_FileType].ToString() == radSourceCodeType.Properties.Items[aSelectedFileType].Value.ToString())
					{
						IsSelected = true;
						break;
					}
				}
			}

			return IsSelected;
		}
		#endregion

        //IsFolderSelected
		#region IsFolderSelected
		private bool IsFolderSelected(int aSelectedFileType, string aFolderName)
		{
			bool IsSelected = false;

			if (SourceCodeFileDataSet.Tables["tblSourceCodeFolder"] != null)
			{
				for (int i = 0; i < SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows.Count; i++)
				{
					var Row = SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i];
					// Deleted or detached rows are skipped before their fields are read, since
					// reading a deleted row's current values throws.
					if (Row != null &&
						Row.RowState != DataRowState.Deleted && Row.RowState != DataRowState.Detached &&
						SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i][C_FolderName].ToString() == aFolderName &&
						SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i][C_FolderFileType].ToString() == radSourceCodeType.Properties.Items[aSelectedFileType].Value.ToString())
					{
						IsSelected = true;
						break;
					}
				}
			}

			return IsSelected;
		}
		#endregion

		#region DeleteSelectedFiles
		private void DeleteSelectedFiles()
		{
			// A negative handle means no data row is focused, so nothing is deleted. The handle is
			// used directly as the DataTable row index.
			if (this.grdViewSelectedSourceCodeFiles.FocusedRowHandle >= 0)
			{
				string tObjName = SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[grdViewSelectedSourceCodeFiles.FocusedRowHandle][C_FileName].ToString();
				SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[grdViewSelectedSourceCodeFiles.FocusedRowHandle].Delete();
			}
		}
		#endregion

        // DeleteSelectedFolders
		#region DeleteSelectedFolders
		private void DeleteSelectedFolders()
		{
			if (this.grdViewSelectedSourceCodeFolders.FocusedRowHandle >= 0)
			{
				DataRow row = SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[grdViewSelectedSourceCodeFolders.FocusedRowHandle];
				string tObjName = SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[grdViewSelectedSourceCodeFolders.FocusedRowHandle][C_FolderName].ToString();
				SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[grdViewSelectedSourceCodeFolders.FocusedRowHandle].Delete();
			}
		}
		#endregion

		#region AddGroupJob_SourceCodeFile
        /// <summary>
        /// Builds a new group on every read; nothing is cached.
        /// </summary>
        public CommonScanGroup AddGroupJob_SourceCodeFile
        {
			get	
			{ 
				return GetGroupScanJob_SelectedSourceCodeFile();
			}
        }
		#endregion

        // GetGroupScanJob_SelectedSourceCodeFile
		#region GetGroupScanJob_SelectedSourceCodeFile
		private CommonScanGroup GetGroupScanJob_SelectedSourceCodeFile()
		{
			CommonScanGroup tGroupScanJob = new CommonScanGroup();

			if (SourceCodeFileDataSet.Tables["tblSourceCodeFile"] != null)
			{
				for (int i = 0; i < SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows.Count; i++)
				{
					CommonScanJob tJob = new CommonScanJob();

					tJob.JobType = TCommonScanJobType.File;
					// File jobs use -1 here, while folder jobs use 1 or 0 from their checkbox.
					tJob.ChkSubDir = -1;

					string tFilePath = SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[i][C_FileName].ToString();
					// Expects a full path with a backslash. For example, C:\src\a.cob gives Name
					// a.cob and PathORSchema C:\src. With no backslash, LastIndexOf returns -1 and
					// Remove(-1) throws.
					tJob.Name = tFilePath.Substring(tFilePath.LastIndexOf(@"\") + 1);
					tJob.PathORSchema = tFilePath.Remove(tFilePath.LastIndexOf(@"\"));

					// A row whose type matches neither radio item's Value leaves JobSubType at its
					// default.
					if (SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[i][C_FileType].ToString() == radSourceCodeType.Properties.Items[(int)TSourceCodeFileType.Text].Value.ToString())
					{
						tJob.JobSubType = TCommonScanJobSubType.Default;
					}
					else if (SourceCodeFileDataSet.Tables["tblSourceCodeFile"].Rows[i][C_FileType].ToString() == radSourceCodeType.Properties.Items[(int)TSourceCodeFileType.COBOL].Value.ToString())
					{
						tJob.JobSubType = TCommonScanJobSubType.Cobol;
					}

					tJob.JobID = -1;
					tJob.ConnectionProfile = "";
					// Every job takes the parsing database and schema currently selected in the
					// schema list, not values stored per row.
					tJob.ParsingDatabase = ucDBSchemaList1.SelectedDatabase;
					tJob.ParsingSchema = ucDBSchemaList1.SelectedUser;
					tJob.EliminSQL = 0;

					tGroupScanJob.CommonScanJobs.Add(tJob);
				}
			}

			if (SourceCodeFileDataSet.Tables["tblSourceCodeFolder"] != null)
			{
				for (int i = 0; i < SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows.Count; i++)
				{
					CommonScanJob tJob = new CommonScanJob();

					tJob.JobType = TCommonScanJobType.File;

					string tFolderName = SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i][C_FolderName].ToString();
					// Folder jobs get a trailing backslash on Name and keep the bare folder as the
					// path. For example, C:\src gives Name C:\src\ and PathORSchema C:\src.
					tJob.Name = tFolderName + @"\";

					// The column defaults to true, so a folder is scanned with subdirectories
					// unless the checkbox is cleared.
					if (Convert.ToBoolean((SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i][C_ChkSubDir])))
					{
						tJob.ChkSubDir = 1;
					}
					else
					{
						tJob.ChkSubDir = 0;
					}

					tJob.PathORSchema = tFolderName;

					if (SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i][C_FolderFileType].ToString() == ArrStrSourceCodeType[(int)TSourceCodeFileType.Text])
					{
						tJob.JobSubType = TCommonScanJobSubType.Default;
					}
					else if (SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows[i][C_FolderFileType].ToString() == ArrStrSourceCodeType[(int)TSourceCodeFileType.COBOL])
					{
						tJob.JobSubType = TCommonScanJobSubType.Cobol;
					}

					tJob.JobID = -1;
					tJob.ConnectionProfile = "";
					tJob.ParsingDatabase = ucDBSchemaList1.SelectedDatabase;
					tJob.ParsingSchema = ucDBSchemaList1.SelectedUser;
					tJob.EliminSQL = 0;

					tGroupScanJob.CommonScanJobs.Add(tJob);
				}
			}

			return tGroupScanJob;
		}
		#endregion

		private void ucAddJobWizardSourceCodeCtrl_Load(object sender, EventArgs e)
		{
			// The schema list has no data access until this assignment runs.
			ucDBSchemaList1.DBAccessHelper = DBAccessHelper;
		}

		public void IsLblSelectSchemaVisible(bool aIsVisible)
		{
			lblSelectCaptured.Visible = aIsVisible;
		}

		/// <summary>
		/// Only the schema list follows the flag. The connection label and chooser are set to
		/// enabled in both cases.
		/// </summary>
		public void EnableUserControl(bool aIsEnable)
		{
			ucDBSchemaList1.Enabled = aIsEnable;
			lblConnection.Enabled = true;
			ucChooseConnection.Enabled = true;
		}

		public void ResetDBSchaml()
		{
			ucDBSchemaList1.ResetDBSchema();
		}
		#endregion

		public void SetChooseConnectionVisible(bool abol)
		{
			// The guard applies the shift only when visibility actually changes, so repeated calls
			// do not move the controls twice.
			if (ucChooseConnection.Visible != abol)
			{
				lblConnection.Visible = abol;
				ucChooseConnection.Visible = abol;

				// For example, a chooser 20 pixels high gives h = 20 / 2 + 3 = 13. The folder
				// controls move 13 pixels, the grids shrink or grow by 13, and the connection
				// group moves 25 pixels.
				int h = ucChooseConnection.Height / 2 + 3;
				if (abol)
				{
					lblAddFolder.Top -= h;
					btnAddFolder.Top -= h;
					btnRemoveFolder.Top -= h;
					grdSelectedSourceCodeFolders.Top -= h;

					grpScanConn.Top -= ucChooseConnection.Height + 5;
					grdSelectedSourceCodeFiles.Height -= h;
					grdSelectedSourceCodeFolders.Height -= h;
				}
				else
				{
					lblAddFolder.Top += h;
					btnAddFolder.Top += h;
					btnRemoveFolder.Top += h;
					grdSelectedSourceCodeFolders.Top += h;
					grpScanConn.Top += ucChooseConnection.Height + 5;
					grdSelectedSourceCodeFiles.Height += h;
					grdSelectedSourceCodeFolders.Height += h;
				}
			}
		}
	
		private void ucChooseConnection_OnSelectedGroupChanged()
		{
			// The wait cursor covers the call into the wizard.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			frmAddCommonScanJobWizard tWizard = this.ParentForm as frmAddCommonScanJobWizard;
			// If the control is hosted on any other form, the selected profile is not forwarded.
			if (tWizard != null)
			{
				tWizard.SetAddJobConnectionProfile(ucChooseConnection.ConnectionEditor.EditValue.ToString());
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		#region Save Layout

		[Category("Layout")]
		[Browsable(true)]
		[Description("Save layout by the module name, except the module name is None.")]
		[DefaultValue(TSqlsvrCommon.Layouts.None)]
		public TSqlsvrCommon.Layouts CurrentModule
		{
			get { return FCurrentModule; }
			// The value is stored first, so the getter reflects it even in design mode, where no
			// layout work is done.
			set
			{
				FCurrentModule = value;
				if (DesignMode == false)
				{
					if (FCurrentModule != TSqlsvrCommon.Layouts.None)
					{
						// The file name is module name, then sub-module name, then
						// ChooseConnection.xml. ResetDefaultLayout deletes a file of exactly this
						// name, so both must stay in step.
						ucChooseConnection.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml";
						ucDBSchemaList1.SetDBSchemaLayout(FCurrentModule, FCurrentSubModule);
					}
					else
					{
						// With no module, the connection layout is turned off and the schema list
						// gets the None sub-module.
						ucChooseConnection.ConnectionLayout.UseLayout = false;
						ucChooseConnection.ConnectionLayout.LayoutFileName = string.Empty;
						ucDBSchemaList1.SetDBSchemaLayout(FCurrentModule, TSqlsvrCommon.TLayoutsSubName.None);
					}
				}
			}
		}

		/// <summary>
		/// Clears the schema list layout for the module, then returns the result of deleting the
		/// matching chooser layout file.
		/// </summary>
		public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
		{
			ucDBSchemaList.ResetDefaultLayout(aModule, FCurrentSubModule);
			return ZenmeMex.Common.SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml");
		}

		#endregion

		#region Add Folder
		private void btnAddFolder_Click(object sender, EventArgs e)
		{
			if (OpenSourceCodeFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Only one folder is added per click, using the type selected at that moment.
				// Duplicates are skipped by AddSelectedFolderToDT.
				AddSelectedFolderToDT(radSourceCodeType.SelectedIndex, OpenSourceCodeFolderDialog.SelectedPath);
				btnRemoveFolder.Enabled = true;
			}
		}
		#endregion

		#region Remove Folder
		private void btnRemoveFolder_Click(object sender, EventArgs e)
		{
			if (grdSelectedSourceCodeFolders.IsHandleCreated)
			{
				// DeleteSelectedFolders runs through Invoke only once the grid handle exists.
				grdSelectedSourceCodeFolders.Invoke(new delegate_DeleteSelectedFolders(DeleteSelectedFolders));
			}

			if (SourceCodeFileDataSet.Tables["tblSourceCodeFolder"].Rows.Count == 0)
			{
				btnRemoveFolder.Enabled = false;
			}
		}
		#endregion

		/// <summary>
		/// The designer wires this handler to the layout panel's SizeChanged event.
		/// </summary>
		private void tlpScanConn_SizeChanged(object sender, EventArgs e)
		{
		}
	}
}
