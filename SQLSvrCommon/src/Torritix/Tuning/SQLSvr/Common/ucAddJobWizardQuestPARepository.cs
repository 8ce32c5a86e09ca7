/*
 * Wizard page that turns a Performance Analysis repository into one scan job. The user picks a PA
 * connection, or the page borrows the wizard's scan connection through PADBAccessHelper, and then
 * picks a database. CheckDatabaseIsPA tests that database and, on success, shows the criteria
 * group filled with the repository's time range. AddGroupJob_PARepository reads the filter boxes,
 * time options and top-N statistic back into a CommonScanJob. FPAHelper, ParsingDatabase,
 * hasValidPA and recordStat carry state between the handlers. Load must run before use, and
 * CurrentModule names layout files that ResetDefaultLayout deletes under the same names.
 */
namespace ZenmeMex.SQLSvr.Common
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using ZenmeMex.Common;
	using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
	using MessageBox = ZenmeMex.MessageBox.ShowMessage;
	 
	 
	/// <summary>
	/// DBAccessHelper, the fallback connection for PADBAccessHelper, is inherited from
	/// ucBaseAddScanJobWizardCtrl because this class does not declare it.
	/// </summary>
	public class ucAddJobWizardQuestPARepository : ucBaseAddScanJobWizardCtrl
	{
		private const string C_PAJobType = "Quest PA Repository";
		private const string C_PAJob = "Quest Performance Analyze";

		/// <summary>
		/// "&lt;All&gt;" is the text shown in all four filter boxes, and the QuestPARepo name
		/// properties swap it for C_PA_Value_ALL before it goes into the job.
		/// </summary>
		public const string C_PA_Text_ALL = "<All>";
		public const string C_PA_Text_ANYTIME = "<Any Time>";
		public const string C_PA_Value_ALL = "%";

		/// <summary>
		/// {0} is the spin value and {1} is the statistic's display text; for example, 25 and a
		/// chosen statistic S give "Top 25, S".
		/// </summary>
		public const string C_PA_Statistic = "Top {0}, {1}";

		/// <summary>
		/// Names the database that holds the repository and is passed to every repository query. An
		/// empty string means the "&lt;Default&gt;" row. The lookup's EditValueChanged sets it, and
		/// a new PA connection clears it.
		/// </summary>
		private string ParsingDatabase = "";
		/// <summary>
		/// Holds the result of the last repository check and is false until CheckDatabaseIsPA runs.
		/// It decides whether the filter popups list repository values or only "&lt;All&gt;".
		/// </summary>
		private bool hasValidPA;
		/// <summary>
		/// This is the suffix of the database lookup's layout file; CurrentModule and
		/// ResetDefaultLayout must build the same name from it.
		/// </summary>
		private const string FileDefaultXML = "PARepository.xml";
		/// <summary>
		/// ForPA and ForScan keep the two connection choosers' layout files apart under the same
		/// module and sub-module prefix.
		/// </summary>
		private const string ConnectionSubType_PA = "ForPA";
		private const string ConnectionSubType_Scan = "ForScan";

		/// <summary>
		/// Stores the chosen statistic by its display text. The popup reselects it by exact text
		/// match, and Closed updates it.
		/// </summary>
		private string recordStat;

		/// <summary>
		/// Stays null until the user picks a PA connection on this page. After that the same helper
		/// is kept and only its profile string changes.
		/// </summary>
		private TScanDBAccessHelper FPAHelper;
		private TSqlsvrCommon.Layouts FCurrentModule;
		/// <summary>
		/// This field is static because the static ResetDefaultLayout needs it to build the same
		/// file names as the instance setter.
		/// </summary>
		private static readonly TSqlsvrCommon.TLayoutsSubName FCurrentSubModule = TSqlsvrCommon.TLayoutsSubName.PA;

		#region Windows Forms Designer generated fields

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkQuestPARepository;
		private DevExpress.XtraEditors.GroupControl grpPARep;
		private DevExpress.XtraEditors.ComboBoxEdit cbxInstanceName;
		private DevExpress.XtraEditors.ComboBoxEdit cbxSeverName;
		private DevExpress.XtraEditors.LabelControl lblProgramName;
		private DevExpress.XtraEditors.ComboBoxEdit cbxProgramName;
		private DevExpress.XtraEditors.ComboBoxEdit cbxOSUserName;
		private DevExpress.XtraEditors.LabelControl lblOSUserName;
		private DevExpress.XtraEditors.LabelControl lblHostName;
		private DevExpress.XtraEditors.LabelControl lblStartTime;
		private DevExpress.XtraEditors.LabelControl lblInstanceName;
		private DevExpress.XtraEditors.LabelControl lblEndTime;
		private DevExpressLookUpEdit lkpParsingDatabaseForPA;
		private DevExpress.XtraEditors.LabelControl lblPADatabase;
		private DevExpress.XtraEditors.TimeEdit edtEndTime;
		private DevExpress.XtraEditors.TimeEdit edtStartTime;
		private DevExpress.XtraEditors.DateEdit edtEndDate;
		private DevExpress.XtraEditors.DateEdit edtStartDate;
		private DevExpress.XtraEditors.LabelControl lblRetrieveRec;
		private DevExpress.XtraEditors.CheckEdit chkAnyStartTime;
		private DevExpress.XtraEditors.CheckEdit chkSetStartTime;
		private DevExpress.XtraEditors.CheckEdit chkSetEndTime;
		private DevExpress.XtraEditors.CheckEdit chkAnyEndTime;
		private DevExpress.XtraEditors.CheckEdit chkRetrieveAny;
		private DevExpress.XtraEditors.CheckEdit chkRetrieveRecNo;
		private DevExpress.XtraEditors.LabelControl lblChecking;
		private DevExpress.XtraEditors.PopupContainerEdit popStatisticContainerEdit;
		private DevExpress.XtraEditors.PopupContainerControl popStatisticContainerControl;
		private DevExpress.XtraEditors.ListBoxControl lbRecStat;
		private DevExpress.XtraEditors.LabelControl lblRecordStat;
		private DevExpress.XtraEditors.SpinEdit speRetrieveRec;
		private DevExpress.XtraEditors.LabelControl lblTopNoSql;
		private DevExpress.XtraEditors.LabelControl lblQuestPARepository;
		private DevExpress.XtraEditors.LabelControl lblPAConnection;
		/// <summary>
		/// There are two separate connection choosers: the one for PA feeds FPAHelper, and the one
		/// for Scan sets the wizard-wide profile.
		/// </summary>
		private ucChooseConnection ucChooseConnectionForPA;
		private DevExpress.XtraEditors.LabelControl lblScanConnection;
		private ucChooseConnection ucChooseConnectionForScan;
		/// <summary>
		/// Supplies the job's ParsingDatabase and ParsingSchema, which are separate from the PA
		/// repository database chosen in the lookup.
		/// </summary>
		private ucDBSchemaList ucDBSchemaListScan;
		private System.Windows.Forms.TableLayoutPanel tlpScanConnection;
		private DevExpress.XtraEditors.GroupControl grpScanConn;
		public DevExpress.XtraEditors.LabelControl lblSelectCaptured;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl pnlBody;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.LabelControl lblInstruction;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

		#endregion
		private TScanDBAccessHelper PADBAccessHelper
		{
			get
			{
				 
				// Returns the PA connection picked on this page if there is one. Otherwise it
				// falls back to the wizard's scan connection, but only when a wizard profile is
				// set. It returns null when neither exists, so callers must check for null before
				// use.
				if (FPAHelper != null)
					return FPAHelper;
				else
					if (!string.IsNullOrEmpty(CommonScanJobWizard.GetAddJobConnectionProfile()))
						return DBAccessHelper;
					else
						return null;
			}
		}
		 
		private DateTime StartTime
		{
			get
			{
				DateTime StartTimestamp = Convert.ToDateTime(DateTime.MinValue);
				// Takes the date part from the date editor and the time part from the time editor.
				// Anything below seconds is dropped.
				StartTimestamp = new DateTime(edtStartDate.DateTime.Year, edtStartDate.DateTime.Month, edtStartDate.DateTime.Day, edtStartTime.Time.Hour, edtStartTime.Time.Minute, edtStartTime.Time.Second); 
				StartTimestamp = Convert.ToDateTime(StartTimestamp);
				return StartTimestamp;
			}
		}

		/// <summary>
		/// Built the same way as StartTime, taking the date part from the end date editor and the
		/// time part from the end time editor.
		/// </summary>
		private DateTime EndTime
		{
			get
			{				 
				DateTime EndTimestamp = Convert.ToDateTime(DateTime.MinValue);
				EndTimestamp = new DateTime(edtEndDate.DateTime.Year, edtEndDate.DateTime.Month, edtEndDate.DateTime.Day, edtEndTime.Time.Hour, edtEndTime.Time.Minute, edtEndTime.Time.Second);
				EndTimestamp = Convert.ToDateTime(EndTimestamp);
				return EndTimestamp;
			}
		}
		#region Start and End Time Controls:
		private string QuestPARepoInstanceName
		{
			 
			get
			{
				// "<All>" in the box is sent as the "%" wildcard. Any other text is passed through
				// as typed.
				if (cbxInstanceName.Text == C_PA_Text_ALL)
					return C_PA_Value_ALL;
				else
					return cbxInstanceName.Text;
			}
		}

		/// <summary>
		/// The host, OS user and program properties below use the same "&lt;All&gt;" to "%" swap as
		/// the instance name.
		/// </summary>
		private string QuestPARepoServerName
		{
			 
			get
			{
				if (cbxSeverName.Text == C_PA_Text_ALL)
					return C_PA_Value_ALL;
				else
					return cbxSeverName.Text;
			}
		}

		private string QuestPARepoOSUserName
		{
			 
			get
			{
				if (cbxOSUserName.Text == C_PA_Text_ALL)
					return C_PA_Value_ALL;
				else
					return cbxOSUserName.Text;
			}
		}

		private string QuestPARepoProgramName
		{
			 
			get
			{
				if (cbxProgramName.Text == C_PA_Text_ALL)
					return C_PA_Value_ALL;
				else
					return cbxProgramName.Text;
			}
		}

		#endregion

		/// <summary>
		/// The constructor only builds the controls. Data setup waits for Load, which skips it in
		/// design mode.
		/// </summary>
		public ucAddJobWizardQuestPARepository() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Returns a table with a value column and a display column, holding one row whose value is
		/// empty and whose display is "&lt;Default&gt;". Both lookup setups start from this table.
		/// </summary>
		private DataTable GetDefaultDatabaseList()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("ParsingDatabase");
			dt.Columns.Add("ParsingDatabase_Display");

			DataRow dr = dt.NewRow();
			dr["ParsingDatabase"] = string.Empty;
			dr["ParsingDatabase_Display"] = "<Default>";
			dt.Rows.Add(dr);

			return dt;
		}

		/// <summary>
		/// Returns the lookup to only the "&lt;Default&gt;" row with no value. The gray text
		/// matches the no-database look that EditValueChanged uses.
		/// </summary>
		private void InitParsingDatabaseDropDownList_Default()
		{
			lkpParsingDatabaseForPA.Properties.DataSource = GetDefaultDatabaseList();
			// The value is null rather than the empty row value, so the lookup shows NullText. If
			// EditValueChanged fires, a null value with a one-row list returns before
			// CheckDatabaseIsPA, so this reset does not start a repository check.
			lkpParsingDatabaseForPA.EditValue = null;
			lkpParsingDatabaseForPA.Properties.ForceInitialize();
			// The Columns[0] access below depends on the columns built here, so this call must
			// come first.
			lkpParsingDatabaseForPA.Properties.PopulateColumns();
			lkpParsingDatabaseForPA.Properties.NullText = "<Default>";
			lkpParsingDatabaseForPA.Properties.ShowHeader = false;
			// Hiding the raw value column leaves only the display text visible in the drop-down.
			lkpParsingDatabaseForPA.Properties.Columns[0].Visible = false;
			lkpParsingDatabaseForPA.Properties.DisplayMember = "ParsingDatabase_Display";
			lkpParsingDatabaseForPA.Properties.ValueMember = "ParsingDatabase";
			lkpParsingDatabaseForPA.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
		}

		/// <summary>
		/// Rebuilds the list as "&lt;Default&gt;" plus one row per database the PA helper returns,
		/// using the name as both value and display. The only caller checks for a helper and a
		/// working connection first.
		/// </summary>
		private void InitParsingDatabaseDropDownList()
		{
			try
			{
				DataTable dt = GetDefaultDatabaseList();

				foreach (string item in this.PADBAccessHelper.GetDatabases())
				{
					dt.Rows.Add(new object[] { item, item });
				}

				lkpParsingDatabaseForPA.Properties.DataSource = dt;
				lkpParsingDatabaseForPA.Properties.ForceInitialize();
				lkpParsingDatabaseForPA.Properties.PopulateColumns();
				// This method does not set DisplayMember, ValueMember or NullText, so the default
				// setup must already have run; Load runs it through ResetPAReposCtrl.
				lkpParsingDatabaseForPA.Properties.Columns[0].Visible = false;
			}
			catch (ConnException ex)
			{
				// A cancelled profile check just closes the popup. Other connection errors leave
				// the list as it was, with no message.
				if (ex.CancelledCheckProfile)
				{
					 
					lkpParsingDatabaseForPA.ClosePopup();
				}
			}
			catch (Exception ex)
			{
				 
				MessageBox.Error(ex.Message);
			}
		}

		/// <summary>
		/// Puts all four filters back to "&lt;All&gt;", so the job and its name carry no filter
		/// until the user picks one.
		/// </summary>
		private void InitComboBoxCtrl()
		{
			 
			cbxInstanceName.EditValue = C_PA_Text_ALL;
			cbxOSUserName.EditValue = C_PA_Text_ALL;
			cbxProgramName.EditValue = C_PA_Text_ALL;
			cbxSeverName.EditValue = C_PA_Text_ALL;
		}

		/// <summary>
		/// Limits the record count to the range 1 to int.MaxValue with a default of 100. It then
		/// loads the statistic choices from an XML resource into the list box.
		/// </summary>
		private void InitStatContainerCtrl()
		{
			speRetrieveRec.Properties.MaxValue = int.MaxValue;
			speRetrieveRec.Properties.MinValue = 1;
			speRetrieveRec.Value = 100;
			// The defaults are "Top 100, Physical IO". The list box selection is then matched to
			// this text.
			recordStat = "Physical IO";   
			setStatisticContainerEditValue(speRetrieveRec.Value, recordStat);
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			// The resource is read into a DataSet. The first table's ItemName is displayed, and
			// its ItemValue is what the job stores as the statistic.
			xmlDoc.LoadXml(ZenmeMex.SQLSvr.Common.rcCommon.recordstat);
			System.Data.DataSet ds = new System.Data.DataSet();
			using (System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(xmlDoc))
			{
				ds.ReadXml(reader);
			}
			lbRecStat.DataSource = ds.Tables[0];
			lbRecStat.DisplayMember = "ItemName";
			lbRecStat.ValueMember = "ItemValue";
			// If no item has exactly this text, FindStringExact gives -1 and no item is selected.
			lbRecStat.SelectedIndex = lbRecStat.FindStringExact(recordStat);
		}

		/// <summary>
		/// Hides the no-repository warning, the add-as-job check box and the criteria group.
		/// CheckDatabaseIsPA then shows whichever one fits its result. Disabling the check box also
		/// makes the job builder return an empty group.
		/// </summary>
		private void InitialAddJobWizardQuestPARepository()
		{
			 
			lblQuestPARepository.Visible = false;
			chkQuestPARepository.Visible = false;
			chkQuestPARepository.Enabled = false;
			grpPARep.Visible = false;
		}

		/// <summary>
		/// Enables or disables all controls in the PA constraint criteria group box
		/// </summary>
		private void EnableDisableControl(bool aEnable)
		{
			 
			grpPARep.Enabled = aEnable;
			lblInstanceName.Enabled = aEnable;
			cbxInstanceName.Enabled = aEnable;
			lblHostName.Enabled = aEnable;
			cbxSeverName.Enabled = aEnable;
			lblOSUserName.Enabled = aEnable;
			cbxOSUserName.Enabled = aEnable;
			lblProgramName.Enabled = aEnable;
			cbxProgramName.Enabled = aEnable;
			lblStartTime.Enabled = aEnable;
			chkSetStartTime.Enabled = aEnable;
			chkAnyStartTime.Enabled = aEnable;
			// Date and time editors are enabled only when the group is enabled and their "Time"
			// option is checked.
			if (chkSetStartTime.Checked && aEnable)
			{
				 
				edtStartDate.Enabled = true;
				edtStartTime.Enabled = true;
			}
			else
			{
				edtStartDate.Enabled = false;
				edtStartTime.Enabled = false;
			}
			lblEndTime.Enabled = aEnable;
			chkSetEndTime.Enabled = aEnable;
			chkAnyEndTime.Enabled = aEnable;
			if (chkSetEndTime.Checked && aEnable)
			{
				 
				edtEndTime.Enabled = true;
				edtEndDate.Enabled = true;
			}
			else
			{
				edtEndTime.Enabled = false;
				edtEndDate.Enabled = false;
			}
			lblRetrieveRec.Enabled = aEnable;
			chkRetrieveRecNo.Enabled = aEnable; ;
			if (chkRetrieveRecNo.Checked && aEnable)
			{
				 
				popStatisticContainerEdit.Enabled = true;
			}
			else
			{
				popStatisticContainerEdit.Enabled = false;
			}
			chkRetrieveAny.Enabled = aEnable;
		}
		#region Start and End Time Controls: BEGIN
		private void CheckExecutionTimeSetting()
		{
			if (chkSetStartTime.Checked && chkSetEndTime.Checked)
			{
				// Keeps the range ordered when both bounds are set. If start is at or after end,
				// end moves to the start date and the start time plus one hour. For example, start
				// 10:00 and end 09:30 become start 10:00 and end 11:00 on the start date.
				if (this.StartTime.CompareTo(this.EndTime) >= 0)
				{
					edtEndDate.EditValue = edtStartDate.EditValue;
					edtEndTime.EditValue = ((DateTime)edtStartTime.EditValue).AddHours(1);
				}
			}
		}

		/// <summary>
		/// Fills both date and both time editors from the repository's earliest and latest times
		/// for ParsingDatabase, and StartTime and EndTime each keep only their own part. It is
		/// called only after a successful check, so the helper is not null here.
		/// </summary>
		private void SelectExecutionTime()
		{
			DateTime MinDateTime;
			DateTime MaxDateTime;
			this.PADBAccessHelper.QuestPARepositoryMinMaxDateTime(this.ParsingDatabase, out MinDateTime, out MaxDateTime);
			edtStartDate.EditValue = MinDateTime;
			edtStartTime.EditValue = MinDateTime;
			edtEndDate.EditValue = MaxDateTime;
			edtEndTime.EditValue = MaxDateTime;
		}
		#endregion

		private string PAJobName()
		{			 
			string JobName;
			bool Add = false;
			 
			// With no filter set, the name holds only connection and database. Otherwise it
			// becomes "PA (" followed by each set item, joined by ", ". For example, "PA
			// (Connection: c, Database: d, Instance: i)".
			if (cbxInstanceName.Text == C_PA_Text_ALL &&
				cbxSeverName.Text == C_PA_Text_ALL &&
				cbxOSUserName.Text == C_PA_Text_ALL &&
				cbxProgramName.Text == C_PA_Text_ALL &&
				chkSetStartTime.Checked == false &&
				chkSetEndTime.Checked == false &&
				chkRetrieveRecNo.Checked == false)
			{
				JobName = "Performance Analysis Repository, " +
					"Connection: " + TConnectionManager.ReverseConnectionString(PADBAccessHelper.ProfileString) +
					", Database: " + lkpParsingDatabaseForPA.EditValue;
			}
			else
			{
				JobName = "PA (";
				if (PADBAccessHelper != null)
				{
					// Add tracks whether an item is already written, so only later items get a
					// leading comma.
					if (Add == false)
						JobName = JobName + "Connection: " + TConnectionManager.ReverseConnectionString(PADBAccessHelper.ProfileString);
					else
						JobName = JobName + ", Connection: " + TConnectionManager.ReverseConnectionString(PADBAccessHelper.ProfileString);

					Add = true;
				}

				if (lkpParsingDatabaseForPA.EditValue != null)
				{
					if (Add == false)
						JobName = JobName + "Database: " + lkpParsingDatabaseForPA.EditValue;
					else
						JobName = JobName + ", Database: " + lkpParsingDatabaseForPA.EditValue;
					Add = true;
				}

				if (cbxInstanceName.Text != C_PA_Text_ALL)
				{
					if (Add == false)
						JobName = JobName + "Instance: " + cbxInstanceName.Text;
					else
						JobName = JobName + ", Instance: " + cbxInstanceName.Text;
					Add = true;
				}

				if (cbxSeverName.Text != C_PA_Text_ALL)
				{
					if (Add == false)
						JobName = JobName + "Server: " + cbxSeverName.Text;
					else
						JobName = JobName + ", Server: " + cbxSeverName.Text;
					Add = true;
				}

				if (cbxOSUserName.Text != C_PA_Text_ALL)
				{
					if (Add == false)
						JobName = JobName + "OS User: " + cbxOSUserName.Text;
					else
						JobName = JobName + ", OS User: " + cbxOSUserName.Text;
					Add = true;
				}

				if (cbxProgramName.Text != C_PA_Text_ALL)
				{
					if (Add == false)
						JobName = JobName + "Program: " + cbxProgramName.Text;
					else
						JobName = JobName + ", Program: " + cbxProgramName.Text;
					Add = true;
				}

				// The editors' display text is used here, so the name follows the editors' date
				// and time format rather than the StartTime value.
				if (chkSetStartTime.Checked)
				{
					if (Add == false)
						JobName = JobName + "Start Time: " + edtStartDate.Text + " " + edtStartTime.Text;
					else
						JobName = JobName + ", Start Time: " + edtStartDate.Text + " " + edtStartTime.Text;
					Add = true;
				}

				if (chkSetEndTime.Checked)
				{
					if (Add == false)
						JobName = JobName + "End Time: " + edtEndDate.Text + " " + edtEndTime.Text;
					else
						JobName = JobName + ", End Time: " + edtEndDate.Text + " " + edtEndTime.Text;
					Add = true;
				}
				// The popup editor's text is the "Top n, statistic" string that was written when
				// the popup closed.
				if (chkRetrieveRecNo.Checked)
				{
					if (Add == false)
						JobName = JobName + "Record Retrieval: By Statistic - " + popStatisticContainerEdit.Text;
					else
						JobName = JobName + ", Record Retrieval: By Statistic - " + popStatisticContainerEdit.Text;
					Add = true;
				}

				JobName = JobName + ")";
			}
			return JobName;
		}

		private CommonScanGroup GetGroupScanJob_QstPARepository()
		{
			CommonScanGroup aGroupResult = new CommonScanGroup();
			try
			{
				// A job is built only when the repository check box is shown, enabled and checked.
				// Otherwise the returned group is empty.
				if (chkQuestPARepository.Checked && chkQuestPARepository.Enabled)
				{
					CommonScanJob aJobSetting = new CommonScanJob();

					aJobSetting.JobType = TCommonScanJobType.QuestPARepository;
					aJobSetting.QstPARepo_InstanceName = QuestPARepoInstanceName;
					aJobSetting.QstPARepo_ServerName = QuestPARepoServerName;
					aJobSetting.QstPARepo_OSUserName = QuestPARepoOSUserName;
					aJobSetting.QstPARepo_ProgramName = QuestPARepoProgramName;
					// Any exception while filling the job is shown to the user. The group is then
					// returned without the job, because the job is added only as the last step.
					aJobSetting.QstPARepo_PADatabase = Convert.ToString(lkpParsingDatabaseForPA.EditValue);
					// The helper is not null here: the check box becomes enabled only after a
					// repository check succeeds through PADBAccessHelper, and a null helper would
					// have thrown and left hasValidPA false.
					aJobSetting.QstPARepo_ConnectionProfileForPA = PADBAccessHelper.ProfileString;
					 
					// -1 marks a job that has not yet been saved.
					aJobSetting.JobID = -1;
					// The scan database and user come from the scan schema list, not from the PA
					// database lookup.
					aJobSetting.ParsingDatabase = ucDBSchemaListScan.SelectedDatabase;
					aJobSetting.ParsingSchema = ucDBSchemaListScan.SelectedUser;
					aJobSetting.PathORSchema = "dbo";
					aJobSetting.EliminSQL = 0;
					aJobSetting.Name = PAJobName();
					// The start and end times are set only when their "Time" option is chosen;
					// otherwise the job keeps its own defaults.
					if (chkSetStartTime.Checked)
						aJobSetting.QstPARepo_StartTime = StartTime;
					if (chkSetEndTime.Checked)
						aJobSetting.QstPARepo_EndTime = EndTime;
					if (chkRetrieveRecNo.Checked)
					{
						// The spin editor's mask allows whole numbers only, and its range is 1 to
						// int.MaxValue, so the text parses as an int.
						aJobSetting.QstPARepo_RowCount = int.Parse(speRetrieveRec.Text);
						// Stores the list's ItemValue, not the display text kept in recordStat.
						aJobSetting.QstPARepo_Statistic = lbRecStat.SelectedValue.ToString();
					}
					aGroupResult.CommonScanJobs.Add(aJobSetting);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Error(ex.Message);
			}
			return aGroupResult;
		}

		/// <summary>
		/// Each read builds a new group, so every read returns a new object and can show its own
		/// error message.
		/// </summary>
		public CommonScanGroup AddGroupJob_PARepository { get { return GetGroupScanJob_QstPARepository(); } }

		private void CheckHasValidQuestPA()
		{
			try
			{
				string aParsingDatabase = ParsingDatabase;
				// The result decides whether the filter boxes list repository values or only
				// "<All>". Any error counts as no repository.
				hasValidPA =
					PADBAccessHelper.QuestPARepositoryExists(aParsingDatabase);
			}
			catch (Exception ex)
			{
				MessageBox.Error(ex.Message);
				hasValidPA = false;
			}
		}

		/// <summary>
		/// Returns the page to the no-database state: lookup at "&lt;Default&gt;", criteria hidden,
		/// filters at "&lt;All&gt;". It does not change ParsingDatabase or hasValidPA, so callers
		/// that need those cleared do it themselves, as the PA connection handler does.
		/// </summary>
		private void ResetPAReposCtrl()
		{			
			 
			InitParsingDatabaseDropDownList_Default();			
			InitialAddJobWizardQuestPARepository();
			InitComboBoxCtrl();
		}

		/// <summary>
		/// Also runs DisplayUIByHasConnection again, so the database lookup follows whether a
		/// connection is now available.
		/// </summary>
		public void IsLblSelectSchemaVisible(bool aIsVisible)
		{
			lblSelectCaptured.Visible = aIsVisible;
			// While the hint label shows, the database and user choice is disabled until a scan
			// connection is chosen.
			ucDBSchemaListScan.Enabled = !aIsVisible;
			DisplayUIByHasConnection();
		}

		/// <summary>
		/// 是否启用PA Repository数据源UI的部分控件
		/// </summary>
		private void DisplayUIByHasConnection()
		{
			// The lookup and its label are enabled exactly when some helper exists, whether chosen
			// on this page or borrowed from the wizard.
			if (PADBAccessHelper == null)
			{
				lkpParsingDatabaseForPA.Enabled = false;
				lblPADatabase.Enabled = false;
			}
			else
			{
				lkpParsingDatabaseForPA.Enabled = true;
				lblPADatabase.Enabled = true;
			}

			if (PADBAccessHelper != null && FPAHelper == null)
			{
				// The hint is shown only while the page is borrowing the wizard connection.
				ucChooseConnectionForPA.SelectHint = rcCommon.AddJobWizardQuestPARepository_SelectHint;
			}
		}

		/// <summary>
		/// Set the ChooseConnection UI display status.
		/// </summary>
		public void SetChooseConnectionVisible(bool abol)
		{
			// The label and chooser are changed only when the chooser's visibility actually
			// differs, and they always change together.
			if (ucChooseConnectionForScan.Visible != abol)
			{
				lblScanConnection.Visible = abol;
				ucChooseConnectionForScan.Visible = abol;
			}
		}

		public void ResetDBSchema()
		{
			// A PA connection chosen on this page keeps its repository state across schema resets.
			// Only the fallback state is reset.
			if (FPAHelper == null)
				ResetPAReposCtrl();
			ucDBSchemaListScan.ResetDBSchema();
		}

		#region Event Procedure
		private void cbxInstanceName_QueryPopUp(object sender, CancelEventArgs e)
		{
			try
			{
				if (hasValidPA)
				{
					// The list is cleared before the query, so a failing query shows its error and
					// leaves the list empty or only partly filled.
					this.cbxInstanceName.Properties.Items.Clear();
					foreach (string ScanJobName in PADBAccessHelper.RetrieveQuestPARepoInstanceList(ParsingDatabase))
					{
						this.cbxInstanceName.Properties.Items.Add(ScanJobName);
					}
					// The list is rebuilt on every popup from the current database, and "<All>" is
					// added last. Without a valid repository, "<All>" is the only choice.
					this.cbxInstanceName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxInstanceName.Refresh();
				}
				else
				{
					this.cbxInstanceName.Properties.Items.Clear();
					this.cbxInstanceName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxInstanceName.Refresh();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Error(ex.Message);
			}
		}

		/// <summary>
		/// Follows the same pattern as the instance popup, using the repository's host list.
		/// </summary>
		private void cbxSeverName_QueryPopUp(object sender, CancelEventArgs e)
		{
			try
			{
				if (hasValidPA)
				{
					this.cbxSeverName.Properties.Items.Clear();
					foreach (string ScanJobName in PADBAccessHelper.RetrieveQuestPARepoHostList(ParsingDatabase))
					{
						this.cbxSeverName.Properties.Items.Add(ScanJobName);
					}
					this.cbxSeverName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxSeverName.Refresh();
				}
				else
				{
					this.cbxSeverName.Properties.Items.Clear();
					this.cbxSeverName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxSeverName.Refresh();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Error(ex.Message);
			}
		}

		/// <summary>
		/// Follows the same pattern as the instance popup, using the repository's OS user list.
		/// </summary>
		private void cbxOSUserName_QueryPopUp(object sender, CancelEventArgs e)
		{
			try
			{
				if (hasValidPA)
				{
					this.cbxOSUserName.Properties.Items.Clear();
					foreach (string ScanJobName in PADBAccessHelper.RetrieveQuestPARepoOSUserList(ParsingDatabase))
					{
						this.cbxOSUserName.Properties.Items.Add(ScanJobName);
					}
					this.cbxOSUserName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxOSUserName.Refresh();
				}
				else
				{
					this.cbxOSUserName.Properties.Items.Clear();
					this.cbxOSUserName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxOSUserName.Refresh();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Error(ex.Message);
			}
		}

		/// <summary>
		/// Follows the same pattern as the instance popup, using the repository's program list.
		/// </summary>
		private void cbxProgramName_QueryPopUp(object sender, CancelEventArgs e)
		{
			try
			{
				if (hasValidPA)
				{
					this.cbxProgramName.Properties.Items.Clear();
					foreach (string ScanJobName in PADBAccessHelper.RetrieveQuestPARepoProgramList(ParsingDatabase))
					{
						this.cbxProgramName.Properties.Items.Add(ScanJobName);
					}
					this.cbxProgramName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxProgramName.Refresh();
				}
				else
				{
					this.cbxProgramName.Properties.Items.Clear();
					this.cbxProgramName.Properties.Items.Add(C_PA_Text_ALL);
					this.cbxProgramName.Refresh();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Error(ex.Message);
			}
		}

		/// <summary>
		/// Unchecking disables the whole criteria group, and the job builder also adds no job while
		/// the box is unchecked.
		/// </summary>
		private void chkQuestPARepository_CheckedChanged(object sender, EventArgs e)
		{
			if (chkQuestPARepository.Checked)
			{
				 
				EnableDisableControl(true);
			}
			else
			{
				EnableDisableControl(false);
			}
		}

		/// <summary>
		/// The order check runs only when a bound is switched on. Switching a bound off only
		/// disables its editors.
		/// </summary>
		private void chkSetStartTime_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSetStartTime.Checked)
			{
				 
				edtStartDate.Enabled = true;
				edtStartTime.Enabled = true;
				CheckExecutionTimeSetting();
			}
			else
			{
				edtStartDate.Enabled = false;
				edtStartTime.Enabled = false;
			}
		}

		private void chkSetEndTime_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSetEndTime.Checked)
			{
				 
				edtEndDate.Enabled = true;
				edtEndTime.Enabled = true;
				CheckExecutionTimeSetting();
			}
			else
			{
				 
				edtEndDate.Enabled = false;
				edtEndTime.Enabled = false;
			}
		}

		private void chkRetrieveRecNo_CheckedChanged(object sender, EventArgs e)
		{
			if (chkRetrieveRecNo.Checked)
			{
				 
				popStatisticContainerEdit.Enabled = true;
			}
			else
			{
				popStatisticContainerEdit.Enabled = false;
			}
		}

		/// <summary>
		/// All four date and time editors call the same order check, which acts only when both
		/// "Time" options are chosen.
		/// </summary>
		private void edtStartDate_EditValueChanged(object sender, EventArgs e)
		{
			CheckExecutionTimeSetting();
		}

		private void edtStartTime_EditValueChanged(object sender, EventArgs e)
		{
			CheckExecutionTimeSetting();
		}

		private void edtEndDate_EditValueChanged(object sender, EventArgs e)
		{
			CheckExecutionTimeSetting();
		}

		private void edtEndTime_EditValueChanged(object sender, EventArgs e)
		{
			CheckExecutionTimeSetting();
		}

		/// <summary>
		/// Writes the editor text using C_PA_Statistic. Load passes the defaults, and Closed passes
		/// the spin value and the list's text.
		/// </summary>
		private void setStatisticContainerEditValue(object aTop, string aRecStat)
		{
			 
			popStatisticContainerEdit.Text = string.Format(C_PA_Statistic, aTop, aRecStat);
		}

		private void popStatisticContainerEdit_Closed(object sender, ClosedEventArgs e)
		{
			// The chosen statistic is kept by its display text. Popup selects it again by exact
			// text match, so both must use the same form.
			setStatisticContainerEditValue(speRetrieveRec.Value, this.lbRecStat.GetItemText(this.lbRecStat.SelectedIndex));
			recordStat = this.lbRecStat.GetItemText(this.lbRecStat.SelectedIndex);
		}

		/// <summary>
		/// Reselects the stored statistic each time the popup opens, so the highlighted item
		/// matches the editor text.
		/// </summary>
		private void popStatisticContainerEdit_Popup(object sender, EventArgs e)
		{
			 
			this.lbRecStat.SelectedIndex = this.lbRecStat.FindStringExact(recordStat);
		}

		private void lbRecStat_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			 
			// Releasing the mouse on a statistic closes the popup. That raises Closed, which
			// writes "Top n, statistic" into the editor.
			popStatisticContainerEdit.ClosePopup();
		}

		private void ucAddJobWizardQuestPARepository_Load(object sender, EventArgs e)
		{
			 
			// In the designer there is no wizard connection, so no setup runs.
			if (this.DesignMode)
				return;

			// The scan schema list gets the wizard helper before the enable state and resets use
			// it.
			ucDBSchemaListScan.DBAccessHelper = this.DBAccessHelper;
			DisplayUIByHasConnection();
			// The reset must run before the statistic setup. It hides the criteria group until a
			// repository is confirmed.
			ResetPAReposCtrl();
			 
			InitStatContainerCtrl();
		}
		 
		private void lkpParsingDatabase_QueryPopUp(object sender, CancelEventArgs e)
		{			 
			// The popup is cancelled when there is no connection or it cannot be opened. This
			// keeps an empty list from being shown.
			if (PADBAccessHelper == null)
			{
				e.Cancel = true;
				return;
			}
			if (!PADBAccessHelper.CheckConnection())
			{
				e.Cancel = true;
				return;
			}
		}

		private void lkpParsingDatabase_Click(object sender, EventArgs e)
		{
			// The wait cursor covers the server round trip that reloads the database list, and it
			// is reset at the end.
			this.Cursor = Cursors.WaitCursor;

			if (PADBAccessHelper != null && PADBAccessHelper.CheckConnection())
			{
				// The database list is reloaded from the server on each click. It always starts
				// with the "<Default>" row.
				InitParsingDatabaseDropDownList();
				lkpParsingDatabaseForPA.ShowPopup();
				ucChooseConnectionForPA.GetConnectionInfo();
			}

			this.Cursor = Cursors.Default;
		}

		private void lkpParsingDatabase_EditValueChanged(object sender, EventArgs e)
		{
			//没有显示控制的话，试图访问隐藏页面的控件把整个页面都弄得恶心顿死了

			if (lkpParsingDatabaseForPA.Enabled == false)
				return;
			// The "<Default>" row stores an empty string, so null and empty are both treated as no
			// database chosen. Gray text marks that state.
			if (lkpParsingDatabaseForPA.EditValue == null || lkpParsingDatabaseForPA.EditValue.ToString() == string.Empty)
			{
				lkpParsingDatabaseForPA.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
				ParsingDatabase = "";
			}
			else
			{
				lkpParsingDatabaseForPA.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
				ParsingDatabase = lkpParsingDatabaseForPA.EditValue.ToString();
			}
			//说明选择的是默认的值，是没有改变的
			System.Data.DataTable dt = lkpParsingDatabaseForPA.Properties.DataSource as System.Data.DataTable;
			// An empty database with a list that holds only the "<Default>" row means nothing was
			// really chosen yet. The repository check is skipped because there is no database list
			// to check against.
			if (ParsingDatabase == string.Empty && dt != null && dt.Rows.Count == 1)
				return;

			CheckDatabaseIsPA();
		}

		private void CheckDatabaseIsPA()
		{
			// The old state is hidden and the combo boxes are reset first. Update paints
			// "Checking..." before the blocking repository query.
			InitialAddJobWizardQuestPARepository();
			InitComboBoxCtrl();
			lblChecking.Visible = true;
			this.Update();
			this.Cursor = Cursors.WaitCursor;
			CheckHasValidQuestPA();
			lblChecking.Visible = false;
			if (hasValidPA)
			{
				chkQuestPARepository.Visible = true; 
				// Checking the box raises CheckedChanged, which enables the criteria controls
				// through EnableDisableControl.
				chkQuestPARepository.Checked = true;
				chkQuestPARepository.Enabled = true;
				// The time editors are filled with the repository's earliest and latest times. The
				// ordering check then runs on those values.
				SelectExecutionTime();
				CheckExecutionTimeSetting();
				grpPARep.Visible = true;
				lblPADatabase.Visible = true;
			}
			else
			{
				// Only the warning is shown. The check box stays hidden and disabled from the
				// reset above, so the job builder adds no job.
				lblQuestPARepository.Visible = true;
			}
			this.Cursor = Cursors.Default;
		}

		private void ucChooseConnectionForScan_OnSelectedGroupChanged()
		{
			this.Cursor = Cursors.WaitCursor;
			// The scan profile is stored for the whole wizard. PADBAccessHelper falls back to it
			// when no PA connection is chosen.
			CommonScanJobWizard.SetAddJobConnectionProfile(this.ucChooseConnectionForScan.ConnectionEditor.EditValue.ToString());
			this.Cursor = Cursors.Default;
		}

		private void ucChooseConnectionForPA_OnSelectedGroupChanged()
		{
			 
			if (FPAHelper == null)
			{
				// The first PA selection creates the helper. Later selections only change its
				// profile string. From then on PADBAccessHelper uses this helper instead of the
				// wizard connection.
				FPAHelper = new TScanDBAccessHelper(ucChooseConnectionForPA.ConnectionEditor.EditValue.ToString());
			}
			else
				FPAHelper.ProfileString = ucChooseConnectionForPA.ConnectionEditor.EditValue.ToString();

			lkpParsingDatabaseForPA.Enabled = true;
			lblPADatabase.Enabled = true;			 
			ResetPAReposCtrl();			 
			// The lookup was just reset to "<Default>", so the stored database is cleared to
			// match.
			ParsingDatabase = "";
			// The repository is checked only when the new connection can be opened. Otherwise the
			// page stays reset.
			if (FPAHelper.CheckConnection())
			{				 
				CheckDatabaseIsPA();
			}
		}

		private void tlpScanConnection_SizeChanged(object sender, EventArgs e)
		{
			// The group height follows the layout panel's bottom edge plus a 3 pixel margin.
			grpScanConn.Height = tlpScanConnection.Top + tlpScanConnection.Height + 3;
		}

		private void speRetrieveRec_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Values outside the spin editor's range (1 to int.MaxValue) are rejected before they
			// are applied.
			decimal curValue = Decimal.Parse(e.NewValue.ToString());
			if (curValue.CompareTo(speRetrieveRec.Properties.MinValue) < 0 || curValue.CompareTo(speRetrieveRec.Properties.MaxValue) > 0)
			{
				e.Cancel = true;
			}		
		}

		#endregion

		#region Property Procedure
		/// <summary>
		/// Gets or sets the design mode default layout.
		/// </summary>
		/// <remarks>The default value is None.</remarks>
		[
		Browsable(true),
		DefaultValue(typeof(TSqlsvrCommon.Layouts), "None"),
		Category("Layout"),
		Description("Save layout by the module name, except the module name is None.")
		]
		public TSqlsvrCommon.Layouts CurrentModule
		{
			get
			{
				return FCurrentModule;
			}
			set
			{
				FCurrentModule = value;
				// In the designer the layout file names are not set at all.
				if (!DesignMode)
				{
					
					if (FCurrentModule != TSqlsvrCommon.Layouts.None)
					{
						// File names are built from the module name. For module "X", the files are
						// "XPARepository.xml" and "XPAForPAChooseConnection.xml".
						// ResetDefaultLayout deletes these same names, so both places must stay in
						// step.
						lkpParsingDatabaseForPA.LayoutFileName = FCurrentModule.ToString() + ucAddJobWizardQuestPARepository.FileDefaultXML;
						this.ucChooseConnectionForPA.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + ucAddJobWizardQuestPARepository.ConnectionSubType_PA + "ChooseConnection.xml";
						this.ucChooseConnectionForScan.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + ucAddJobWizardQuestPARepository.ConnectionSubType_Scan + "ChooseConnection.xml";
						// The schema list gets sub-module PA here and None in the other branch, so
						// its layout names follow the same rule.
						this.ucDBSchemaListScan.SetDBSchemaLayout(FCurrentModule, FCurrentSubModule);
					}
					else
					{						 
						// With module None, layouts are neither saved nor loaded.
						lkpParsingDatabaseForPA.UseLayout = false;
						lkpParsingDatabaseForPA.LayoutFileName = string.Empty;
						this.ucChooseConnectionForPA.ConnectionLayout.UseLayout = false;
						this.ucChooseConnectionForPA.ConnectionLayout.LayoutFileName = string.Empty;
						this.ucChooseConnectionForScan.ConnectionLayout.UseLayout = false;
						this.ucChooseConnectionForScan.ConnectionLayout.LayoutFileName = string.Empty;
						this.ucDBSchemaListScan.SetDBSchemaLayout(FCurrentModule, TSqlsvrCommon.TLayoutsSubName.None);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// This method is static, so it can run without a control instance. It deletes the two
		/// chooser layout files and the lookup file that CurrentModule names for the given module,
		/// and resets the schema list's layout.
		/// </summary>
		public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
		{			 
			SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString()
				+ ucAddJobWizardQuestPARepository.ConnectionSubType_PA + "ChooseConnection.xml");

			SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString()
				+ ucAddJobWizardQuestPARepository.ConnectionSubType_Scan + "ChooseConnection.xml");
			 
			ucDBSchemaList.ResetDefaultLayout(aModule, FCurrentSubModule);
			// Only the result of the last delete is returned. The earlier deletes' results are
			// ignored.
			return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule + ucAddJobWizardQuestPARepository.FileDefaultXML); ;
		}

		#region Ignore
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Contained components are disposed only when called with true, and the base Dispose
			// always runs.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkQuestPARepository = new DevExpress.XtraEditors.CheckEdit();
			this.grpPARep = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.popStatisticContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
			this.popStatisticContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
			this.lbRecStat = new DevExpress.XtraEditors.ListBoxControl();
			this.lblRecordStat = new DevExpress.XtraEditors.LabelControl();
			this.speRetrieveRec = new DevExpress.XtraEditors.SpinEdit();
			this.lblTopNoSql = new DevExpress.XtraEditors.LabelControl();
			this.chkRetrieveRecNo = new DevExpress.XtraEditors.CheckEdit();
			this.chkRetrieveAny = new DevExpress.XtraEditors.CheckEdit();
			this.lblRetrieveRec = new DevExpress.XtraEditors.LabelControl();
			this.edtEndTime = new DevExpress.XtraEditors.TimeEdit();
			this.edtEndDate = new DevExpress.XtraEditors.DateEdit();
			this.chkSetEndTime = new DevExpress.XtraEditors.CheckEdit();
			this.chkAnyEndTime = new DevExpress.XtraEditors.CheckEdit();
			this.lblEndTime = new DevExpress.XtraEditors.LabelControl();
			this.edtStartTime = new DevExpress.XtraEditors.TimeEdit();
			this.edtStartDate = new DevExpress.XtraEditors.DateEdit();
			this.chkSetStartTime = new DevExpress.XtraEditors.CheckEdit();
			this.chkAnyStartTime = new DevExpress.XtraEditors.CheckEdit();
			this.lblStartTime = new DevExpress.XtraEditors.LabelControl();
			this.cbxProgramName = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblProgramName = new DevExpress.XtraEditors.LabelControl();
			this.cbxOSUserName = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblOSUserName = new DevExpress.XtraEditors.LabelControl();
			this.cbxSeverName = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblHostName = new DevExpress.XtraEditors.LabelControl();
			this.cbxInstanceName = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblInstanceName = new DevExpress.XtraEditors.LabelControl();
			this.lblQuestPARepository = new DevExpress.XtraEditors.LabelControl();
			this.lblChecking = new DevExpress.XtraEditors.LabelControl();
			this.lkpParsingDatabaseForPA = new ZenmeMex.Common.DevExpressLookUpEdit();
			this.lblPADatabase = new DevExpress.XtraEditors.LabelControl();
			this.lblInstruction = new DevExpress.XtraEditors.LabelControl();
			this.lblPAConnection = new DevExpress.XtraEditors.LabelControl();
			this.ucChooseConnectionForPA = new ZenmeMex.SQLSvr.Common.ucChooseConnection();
			this.lblScanConnection = new DevExpress.XtraEditors.LabelControl();
			this.ucChooseConnectionForScan = new ZenmeMex.SQLSvr.Common.ucChooseConnection();
			this.ucDBSchemaListScan = new ZenmeMex.SQLSvr.Common.ucDBSchemaList();
			this.tlpScanConnection = new System.Windows.Forms.TableLayoutPanel();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.grpScanConn = new DevExpress.XtraEditors.GroupControl();
			this.lblSelectCaptured = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.pnlBody = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.chkQuestPARepository.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpPARep)).BeginInit();
			this.grpPARep.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popStatisticContainerEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popStatisticContainerControl)).BeginInit();
			this.popStatisticContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbRecStat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.speRetrieveRec.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRetrieveRecNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRetrieveAny.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtEndTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSetEndTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAnyEndTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSetStartTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAnyStartTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxProgramName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxOSUserName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxSeverName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxInstanceName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpParsingDatabaseForPA.Properties)).BeginInit();
			this.tlpScanConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpScanConn)).BeginInit();
			this.grpScanConn.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBody)).BeginInit();
			this.pnlBody.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkQuestPARepository
			// 
			this.chkQuestPARepository.AllowDrop = true;
			this.chkQuestPARepository.Enabled = false;
			this.chkQuestPARepository.Location = new System.Drawing.Point(312, 29);
			this.chkQuestPARepository.Name = "chkQuestPARepository";
			this.chkQuestPARepository.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkQuestPARepository.Properties.Appearance.Options.UseFont = true;
			this.chkQuestPARepository.Properties.Caption = "Add the &PA Repository as a job";
			this.chkQuestPARepository.Size = new System.Drawing.Size(207, 19);
			this.chkQuestPARepository.TabIndex = 2;
			this.chkQuestPARepository.Visible = false;
			this.chkQuestPARepository.CheckedChanged += new System.EventHandler(this.chkQuestPARepository_CheckedChanged);
			// 
			// grpPARep
			// 
			this.grpPARep.Appearance.BackColor = System.Drawing.Color.Red;
			this.grpPARep.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpPARep.Appearance.Options.UseBackColor = true;
			this.grpPARep.Appearance.Options.UseFont = true;
			this.grpPARep.AutoSize = true;
			this.grpPARep.Controls.Add(this.tableLayoutPanel3);
			this.grpPARep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpPARep.Location = new System.Drawing.Point(0, 0);
			this.grpPARep.Name = "grpPARep";
			this.grpPARep.Size = new System.Drawing.Size(488, 216);
			this.grpPARep.TabIndex = 17;
			this.grpPARep.Text = "Foglight Performance Analysis Selection Criteria";
			this.grpPARep.Visible = false;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoScroll = true;
			this.tableLayoutPanel3.AutoScrollMinSize = new System.Drawing.Size(460, 193);
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.ColumnCount = 5;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.popStatisticContainerEdit, 3, 6);
			this.tableLayoutPanel3.Controls.Add(this.chkRetrieveRecNo, 2, 6);
			this.tableLayoutPanel3.Controls.Add(this.chkRetrieveAny, 1, 6);
			this.tableLayoutPanel3.Controls.Add(this.lblRetrieveRec, 0, 6);
			this.tableLayoutPanel3.Controls.Add(this.edtEndTime, 4, 5);
			this.tableLayoutPanel3.Controls.Add(this.edtEndDate, 3, 5);
			this.tableLayoutPanel3.Controls.Add(this.chkSetEndTime, 2, 5);
			this.tableLayoutPanel3.Controls.Add(this.chkAnyEndTime, 1, 5);
			this.tableLayoutPanel3.Controls.Add(this.lblEndTime, 0, 5);
			this.tableLayoutPanel3.Controls.Add(this.edtStartTime, 4, 4);
			this.tableLayoutPanel3.Controls.Add(this.edtStartDate, 3, 4);
			this.tableLayoutPanel3.Controls.Add(this.chkSetStartTime, 2, 4);
			this.tableLayoutPanel3.Controls.Add(this.chkAnyStartTime, 1, 4);
			this.tableLayoutPanel3.Controls.Add(this.lblStartTime, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.cbxProgramName, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.lblProgramName, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.cbxOSUserName, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.lblOSUserName, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.cbxSeverName, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.lblHostName, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.cbxInstanceName, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblInstanceName, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(9, 0, 3, 0);
			this.tableLayoutPanel3.RowCount = 8;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(484, 193);
			this.tableLayoutPanel3.TabIndex = 35;
			// 
			// popStatisticContainerEdit
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.popStatisticContainerEdit, 2);
			this.popStatisticContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.popStatisticContainerEdit.Location = new System.Drawing.Point(284, 159);
			this.popStatisticContainerEdit.Name = "popStatisticContainerEdit";
			this.popStatisticContainerEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.popStatisticContainerEdit.Properties.Appearance.Options.UseFont = true;
			this.popStatisticContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.popStatisticContainerEdit.Properties.PopupControl = this.popStatisticContainerControl;
			this.popStatisticContainerEdit.Size = new System.Drawing.Size(194, 20);
			this.popStatisticContainerEdit.TabIndex = 34;
			this.popStatisticContainerEdit.Popup += new System.EventHandler(this.popStatisticContainerEdit_Popup);
			this.popStatisticContainerEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.popStatisticContainerEdit_Closed);
			// 
			// popStatisticContainerControl
			// 
			this.popStatisticContainerControl.Controls.Add(this.lbRecStat);
			this.popStatisticContainerControl.Controls.Add(this.lblRecordStat);
			this.popStatisticContainerControl.Controls.Add(this.speRetrieveRec);
			this.popStatisticContainerControl.Controls.Add(this.lblTopNoSql);
			this.popStatisticContainerControl.Location = new System.Drawing.Point(499, 55);
			this.popStatisticContainerControl.Name = "popStatisticContainerControl";
			this.popStatisticContainerControl.Size = new System.Drawing.Size(240, 190);
			this.popStatisticContainerControl.TabIndex = 36;
			// 
			// lbRecStat
			// 
			this.lbRecStat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbRecStat.Location = new System.Drawing.Point(10, 55);
			this.lbRecStat.Name = "lbRecStat";
			this.lbRecStat.Size = new System.Drawing.Size(217, 118);
			this.lbRecStat.TabIndex = 3;
			this.lbRecStat.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbRecStat_MouseUp);
			// 
			// lblRecordStat
			// 
			this.lblRecordStat.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecordStat.Location = new System.Drawing.Point(7, 39);
			this.lblRecordStat.Name = "lblRecordStat";
			this.lblRecordStat.Size = new System.Drawing.Size(75, 13);
			this.lblRecordStat.TabIndex = 2;
			this.lblRecordStat.Text = "Record Statistic";
			// 
			// speRetrieveRec
			// 
			this.speRetrieveRec.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.speRetrieveRec.Location = new System.Drawing.Point(141, 10);
			this.speRetrieveRec.Name = "speRetrieveRec";
			this.speRetrieveRec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.speRetrieveRec.Properties.IsFloatValue = false;
			this.speRetrieveRec.Properties.Mask.EditMask = "N00";
			this.speRetrieveRec.Size = new System.Drawing.Size(86, 20);
			this.speRetrieveRec.TabIndex = 1;
			this.speRetrieveRec.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.speRetrieveRec_EditValueChanging);
			// 
			// lblTopNoSql
			// 
			this.lblTopNoSql.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTopNoSql.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblTopNoSql.Location = new System.Drawing.Point(7, 13);
			this.lblTopNoSql.Name = "lblTopNoSql";
			this.lblTopNoSql.Size = new System.Drawing.Size(112, 13);
			this.lblTopNoSql.TabIndex = 0;
			this.lblTopNoSql.Text = "Top Number of Record:";
			// 
			// chkRetrieveRecNo
			// 
			this.chkRetrieveRecNo.EditValue = true;
			this.chkRetrieveRecNo.Location = new System.Drawing.Point(194, 159);
			this.chkRetrieveRecNo.Name = "chkRetrieveRecNo";
			this.chkRetrieveRecNo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkRetrieveRecNo.Properties.Appearance.Options.UseFont = true;
			this.chkRetrieveRecNo.Properties.Caption = "By &Statistic:";
			this.chkRetrieveRecNo.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chkRetrieveRecNo.Properties.RadioGroupIndex = 3;
			this.chkRetrieveRecNo.Size = new System.Drawing.Size(84, 19);
			this.chkRetrieveRecNo.TabIndex = 15;
			this.chkRetrieveRecNo.CheckedChanged += new System.EventHandler(this.chkRetrieveRecNo_CheckedChanged);
			// 
			// chkRetrieveAny
			// 
			this.chkRetrieveAny.Location = new System.Drawing.Point(118, 159);
			this.chkRetrieveAny.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.chkRetrieveAny.Name = "chkRetrieveAny";
			this.chkRetrieveAny.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkRetrieveAny.Properties.Appearance.Options.UseFont = true;
			this.chkRetrieveAny.Properties.Caption = "A&ll";
			this.chkRetrieveAny.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chkRetrieveAny.Properties.RadioGroupIndex = 3;
			this.chkRetrieveAny.Size = new System.Drawing.Size(70, 19);
			this.chkRetrieveAny.TabIndex = 17;
			this.chkRetrieveAny.TabStop = false;
			// 
			// lblRetrieveRec
			// 
			this.lblRetrieveRec.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblRetrieveRec.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRetrieveRec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblRetrieveRec.Location = new System.Drawing.Point(12, 162);
			this.lblRetrieveRec.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.lblRetrieveRec.Name = "lblRetrieveRec";
			this.lblRetrieveRec.Size = new System.Drawing.Size(84, 13);
			this.lblRetrieveRec.TabIndex = 24;
			this.lblRetrieveRec.Text = "Record Retrieval:";
			// 
			// edtEndTime
			// 
			this.edtEndTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtEndTime.EditValue = new System.DateTime(2007, 7, 17, 0, 0, 0, 0);
			this.edtEndTime.Location = new System.Drawing.Point(384, 133);
			this.edtEndTime.Name = "edtEndTime";
			this.edtEndTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtEndTime.Properties.Appearance.Options.UseFont = true;
			this.edtEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtEndTime.Size = new System.Drawing.Size(94, 20);
			this.edtEndTime.TabIndex = 13;
			this.edtEndTime.EditValueChanged += new System.EventHandler(this.edtEndTime_EditValueChanged);
			// 
			// edtEndDate
			// 
			this.edtEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.edtEndDate.EditValue = new System.DateTime(2007, 7, 13, 0, 0, 0, 0);
			this.edtEndDate.Location = new System.Drawing.Point(284, 133);
			this.edtEndDate.Name = "edtEndDate";
			this.edtEndDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtEndDate.Properties.Appearance.Options.UseFont = true;
			this.edtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edtEndDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtEndDate.Size = new System.Drawing.Size(94, 20);
			this.edtEndDate.TabIndex = 12;
			this.edtEndDate.EditValueChanged += new System.EventHandler(this.edtEndDate_EditValueChanged);
			// 
			// chkSetEndTime
			// 
			this.chkSetEndTime.EditValue = true;
			this.chkSetEndTime.Location = new System.Drawing.Point(194, 133);
			this.chkSetEndTime.Name = "chkSetEndTime";
			this.chkSetEndTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSetEndTime.Properties.Appearance.Options.UseFont = true;
			this.chkSetEndTime.Properties.Caption = "Ti&me:";
			this.chkSetEndTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chkSetEndTime.Properties.RadioGroupIndex = 2;
			this.chkSetEndTime.Size = new System.Drawing.Size(55, 19);
			this.chkSetEndTime.TabIndex = 11;
			this.chkSetEndTime.CheckedChanged += new System.EventHandler(this.chkSetEndTime_CheckedChanged);
			// 
			// chkAnyEndTime
			// 
			this.chkAnyEndTime.Location = new System.Drawing.Point(118, 133);
			this.chkAnyEndTime.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.chkAnyEndTime.Name = "chkAnyEndTime";
			this.chkAnyEndTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAnyEndTime.Properties.Appearance.Options.UseFont = true;
			this.chkAnyEndTime.Properties.Caption = "A&ny Time";
			this.chkAnyEndTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chkAnyEndTime.Properties.RadioGroupIndex = 2;
			this.chkAnyEndTime.Size = new System.Drawing.Size(70, 19);
			this.chkAnyEndTime.TabIndex = 14;
			this.chkAnyEndTime.TabStop = false;
			// 
			// lblEndTime
			// 
			this.lblEndTime.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblEndTime.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEndTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblEndTime.Location = new System.Drawing.Point(12, 136);
			this.lblEndTime.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(97, 13);
			this.lblEndTime.TabIndex = 12;
			this.lblEndTime.Text = "Execution End Time:";
			// 
			// edtStartTime
			// 
			this.edtStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtStartTime.EditValue = new System.DateTime(2007, 7, 17, 0, 0, 0, 0);
			this.edtStartTime.Location = new System.Drawing.Point(384, 107);
			this.edtStartTime.Name = "edtStartTime";
			this.edtStartTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtStartTime.Properties.Appearance.Options.UseFont = true;
			this.edtStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtStartTime.Size = new System.Drawing.Size(94, 20);
			this.edtStartTime.TabIndex = 9;
			this.edtStartTime.EditValueChanged += new System.EventHandler(this.edtStartTime_EditValueChanged);
			// 
			// edtStartDate
			// 
			this.edtStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.edtStartDate.EditValue = new System.DateTime(2008, 1, 14, 0, 0, 0, 0);
			this.edtStartDate.Location = new System.Drawing.Point(284, 107);
			this.edtStartDate.Name = "edtStartDate";
			this.edtStartDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtStartDate.Properties.Appearance.Options.UseFont = true;
			this.edtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edtStartDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtStartDate.Size = new System.Drawing.Size(94, 20);
			this.edtStartDate.TabIndex = 8;
			this.edtStartDate.EditValueChanged += new System.EventHandler(this.edtStartDate_EditValueChanged);
			// 
			// chkSetStartTime
			// 
			this.chkSetStartTime.EditValue = true;
			this.chkSetStartTime.Location = new System.Drawing.Point(194, 107);
			this.chkSetStartTime.Name = "chkSetStartTime";
			this.chkSetStartTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSetStartTime.Properties.Appearance.Options.UseFont = true;
			this.chkSetStartTime.Properties.Caption = "&Time:";
			this.chkSetStartTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chkSetStartTime.Properties.RadioGroupIndex = 1;
			this.chkSetStartTime.Size = new System.Drawing.Size(55, 19);
			this.chkSetStartTime.TabIndex = 7;
			this.chkSetStartTime.CheckedChanged += new System.EventHandler(this.chkSetStartTime_CheckedChanged);
			// 
			// chkAnyStartTime
			// 
			this.chkAnyStartTime.Location = new System.Drawing.Point(118, 107);
			this.chkAnyStartTime.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.chkAnyStartTime.Name = "chkAnyStartTime";
			this.chkAnyStartTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAnyStartTime.Properties.Appearance.Options.UseFont = true;
			this.chkAnyStartTime.Properties.Caption = "&Any Time";
			this.chkAnyStartTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.chkAnyStartTime.Properties.RadioGroupIndex = 1;
			this.chkAnyStartTime.Size = new System.Drawing.Size(70, 19);
			this.chkAnyStartTime.TabIndex = 10;
			this.chkAnyStartTime.TabStop = false;
			// 
			// lblStartTime
			// 
			this.lblStartTime.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblStartTime.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartTime.Location = new System.Drawing.Point(12, 110);
			this.lblStartTime.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(103, 13);
			this.lblStartTime.TabIndex = 8;
			this.lblStartTime.Text = "Execution Start Time:";
			// 
			// cbxProgramName
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.cbxProgramName, 4);
			this.cbxProgramName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbxProgramName.Location = new System.Drawing.Point(121, 81);
			this.cbxProgramName.Name = "cbxProgramName";
			this.cbxProgramName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxProgramName.Properties.Appearance.Options.UseFont = true;
			this.cbxProgramName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbxProgramName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbxProgramName.Size = new System.Drawing.Size(357, 20);
			this.cbxProgramName.TabIndex = 6;
			this.cbxProgramName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbxProgramName_QueryPopUp);
			// 
			// lblProgramName
			// 
			this.lblProgramName.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblProgramName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgramName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblProgramName.Location = new System.Drawing.Point(12, 81);
			this.lblProgramName.Name = "lblProgramName";
			this.lblProgramName.Size = new System.Drawing.Size(74, 13);
			this.lblProgramName.TabIndex = 3;
			this.lblProgramName.Text = "Program Name:";
			// 
			// cbxOSUserName
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.cbxOSUserName, 4);
			this.cbxOSUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbxOSUserName.Location = new System.Drawing.Point(121, 55);
			this.cbxOSUserName.Name = "cbxOSUserName";
			this.cbxOSUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxOSUserName.Properties.Appearance.Options.UseFont = true;
			this.cbxOSUserName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbxOSUserName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbxOSUserName.Size = new System.Drawing.Size(357, 20);
			this.cbxOSUserName.TabIndex = 5;
			this.cbxOSUserName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbxOSUserName_QueryPopUp);
			// 
			// lblOSUserName
			// 
			this.lblOSUserName.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblOSUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOSUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblOSUserName.Location = new System.Drawing.Point(12, 55);
			this.lblOSUserName.Name = "lblOSUserName";
			this.lblOSUserName.Size = new System.Drawing.Size(73, 13);
			this.lblOSUserName.TabIndex = 2;
			this.lblOSUserName.Text = "OS User Name:";
			// 
			// cbxSeverName
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.cbxSeverName, 4);
			this.cbxSeverName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbxSeverName.Location = new System.Drawing.Point(121, 29);
			this.cbxSeverName.Name = "cbxSeverName";
			this.cbxSeverName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxSeverName.Properties.Appearance.Options.UseFont = true;
			this.cbxSeverName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbxSeverName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbxSeverName.Size = new System.Drawing.Size(357, 20);
			this.cbxSeverName.TabIndex = 4;
			this.cbxSeverName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbxSeverName_QueryPopUp);
			// 
			// lblHostName
			// 
			this.lblHostName.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblHostName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHostName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblHostName.Location = new System.Drawing.Point(12, 29);
			this.lblHostName.Name = "lblHostName";
			this.lblHostName.Size = new System.Drawing.Size(56, 13);
			this.lblHostName.TabIndex = 1;
			this.lblHostName.Text = "Host Name:";
			// 
			// cbxInstanceName
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.cbxInstanceName, 4);
			this.cbxInstanceName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbxInstanceName.Location = new System.Drawing.Point(121, 3);
			this.cbxInstanceName.Name = "cbxInstanceName";
			this.cbxInstanceName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxInstanceName.Properties.Appearance.Options.UseFont = true;
			this.cbxInstanceName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbxInstanceName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbxInstanceName.Size = new System.Drawing.Size(357, 20);
			this.cbxInstanceName.TabIndex = 3;
			this.cbxInstanceName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbxInstanceName_QueryPopUp);
			// 
			// lblInstanceName
			// 
			this.lblInstanceName.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblInstanceName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInstanceName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblInstanceName.Location = new System.Drawing.Point(12, 3);
			this.lblInstanceName.Name = "lblInstanceName";
			this.lblInstanceName.Size = new System.Drawing.Size(76, 13);
			this.lblInstanceName.TabIndex = 0;
			this.lblInstanceName.Text = "Instance Name:";
			// 
			// lblQuestPARepository
			// 
			this.lblQuestPARepository.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQuestPARepository.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lblQuestPARepository.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblQuestPARepository.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblQuestPARepository.Location = new System.Drawing.Point(12, 0);
			this.lblQuestPARepository.Name = "lblQuestPARepository";
			this.lblQuestPARepository.Size = new System.Drawing.Size(454, 26);
			this.lblQuestPARepository.TabIndex = 29;
			this.lblQuestPARepository.Text = "No Performance Analysis tables were found. Check to see if the Performance Analys" +
				"is tables have been created and that SQL statements have been captured using Per" +
				"formance Analysis.";
			this.lblQuestPARepository.Visible = false;
			// 
			// lblChecking
			// 
			this.lblChecking.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChecking.Location = new System.Drawing.Point(12, 0);
			this.lblChecking.Name = "lblChecking";
			this.lblChecking.Size = new System.Drawing.Size(55, 13);
			this.lblChecking.TabIndex = 33;
			this.lblChecking.Text = "Checking...";
			this.lblChecking.Visible = false;
			// 
			// lkpParsingDatabaseForPA
			// 
			this.lkpParsingDatabaseForPA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lkpParsingDatabaseForPA.Location = new System.Drawing.Point(77, 29);
			this.lkpParsingDatabaseForPA.Name = "lkpParsingDatabaseForPA";
			this.lkpParsingDatabaseForPA.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lkpParsingDatabaseForPA.Properties.Appearance.Options.UseFont = true;
			this.lkpParsingDatabaseForPA.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpParsingDatabaseForPA.Properties.DropDownRows = 10;
			this.lkpParsingDatabaseForPA.Size = new System.Drawing.Size(229, 20);
			this.lkpParsingDatabaseForPA.TabIndex = 18;
			this.lkpParsingDatabaseForPA.Click += new System.EventHandler(this.lkpParsingDatabase_Click);
			this.lkpParsingDatabaseForPA.EditValueChanged += new System.EventHandler(this.lkpParsingDatabase_EditValueChanged);
			this.lkpParsingDatabaseForPA.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lkpParsingDatabase_QueryPopUp);
			// 
			// lblPADatabase
			// 
			this.lblPADatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPADatabase.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPADatabase.Location = new System.Drawing.Point(12, 29);
			this.lblPADatabase.Name = "lblPADatabase";
			this.lblPADatabase.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);
			this.lblPADatabase.Size = new System.Drawing.Size(52, 15);
			this.lblPADatabase.TabIndex = 25;
			this.lblPADatabase.Text = "Database:";
			// 
			// lblInstruction
			// 
			this.lblInstruction.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblInstruction.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInstruction.Location = new System.Drawing.Point(16, 3);
			this.lblInstruction.Margin = new System.Windows.Forms.Padding(16, 3, 3, 3);
			this.lblInstruction.Name = "lblInstruction";
			this.lblInstruction.Size = new System.Drawing.Size(475, 26);
			this.lblInstruction.TabIndex = 33;
			this.lblInstruction.Text = "Select a database to search for the Foglight Performance Analysis Repository used" +
				" to store captured SQL.";
			// 
			// lblPAConnection
			// 
			this.lblPAConnection.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPAConnection.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPAConnection.Location = new System.Drawing.Point(12, 3);
			this.lblPAConnection.Name = "lblPAConnection";
			this.lblPAConnection.Padding = new System.Windows.Forms.Padding(1, 2, 0, 0);
			this.lblPAConnection.Size = new System.Drawing.Size(59, 15);
			this.lblPAConnection.TabIndex = 35;
			this.lblPAConnection.Text = "Connection:";
			// 
			// ucChooseConnectionForPA
			// 
			this.ucChooseConnectionForPA.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ucChooseConnectionForPA.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.ucChooseConnectionForPA.Appearance.Options.UseBackColor = true;
			this.ucChooseConnectionForPA.Appearance.Options.UseFont = true;
			this.ucChooseConnectionForPA.AutoSize = true;
			this.ucChooseConnectionForPA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucChooseConnectionForPA.CreateHint = "Create a connection for the PA Repository.";
			this.ucChooseConnectionForPA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucChooseConnectionForPA.Location = new System.Drawing.Point(0, 0);
			this.ucChooseConnectionForPA.Margin = new System.Windows.Forms.Padding(0);
			this.ucChooseConnectionForPA.MinimumSize = new System.Drawing.Size(200, 20);
			this.ucChooseConnectionForPA.Name = "ucChooseConnectionForPA";
			this.ucChooseConnectionForPA.Size = new System.Drawing.Size(229, 20);
			this.ucChooseConnectionForPA.TabIndex = 36;
			this.ucChooseConnectionForPA.OnSelectedGroupChanged += new ZenmeMex.SQLSvr.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnectionForPA_OnSelectedGroupChanged);
			// 
			// lblScanConnection
			// 
			this.lblScanConnection.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblScanConnection.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblScanConnection.Location = new System.Drawing.Point(9, 7);
			this.lblScanConnection.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.lblScanConnection.Name = "lblScanConnection";
			this.lblScanConnection.Size = new System.Drawing.Size(58, 13);
			this.lblScanConnection.TabIndex = 49;
			this.lblScanConnection.Text = "Connection:";
			// 
			// ucChooseConnectionForScan
			// 
			this.ucChooseConnectionForScan.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ucChooseConnectionForScan.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucChooseConnectionForScan.Appearance.Options.UseBackColor = true;
			this.ucChooseConnectionForScan.Appearance.Options.UseFont = true;
			this.ucChooseConnectionForScan.AutoSize = true;
			this.ucChooseConnectionForScan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucChooseConnectionForScan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucChooseConnectionForScan.Location = new System.Drawing.Point(0, 1);
			this.ucChooseConnectionForScan.Margin = new System.Windows.Forms.Padding(0);
			this.ucChooseConnectionForScan.MinimumSize = new System.Drawing.Size(200, 20);
			this.ucChooseConnectionForScan.Name = "ucChooseConnectionForScan";
			this.ucChooseConnectionForScan.Size = new System.Drawing.Size(231, 21);
			this.ucChooseConnectionForScan.TabIndex = 48;
			this.ucChooseConnectionForScan.OnSelectedGroupChanged += new ZenmeMex.SQLSvr.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnectionForScan_OnSelectedGroupChanged);
			// 
			// ucDBSchemaListScan
			// 
			this.ucDBSchemaListScan.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ucDBSchemaListScan.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.ucDBSchemaListScan.Appearance.Options.UseBackColor = true;
			this.ucDBSchemaListScan.Appearance.Options.UseFont = true;
			this.tlpScanConnection.SetColumnSpan(this.ucDBSchemaListScan, 2);
			this.ucDBSchemaListScan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucDBSchemaListScan.Horizontal = true;
			this.ucDBSchemaListScan.LableUserText = "Set user:";
			this.ucDBSchemaListScan.Location = new System.Drawing.Point(9, 31);
			this.ucDBSchemaListScan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.ucDBSchemaListScan.Name = "ucDBSchemaListScan";
			this.ucDBSchemaListScan.RowSpace = 6;
			this.ucDBSchemaListScan.Size = new System.Drawing.Size(516, 27);
			this.ucDBSchemaListScan.SpaceBetweenCaptionAndEditor = 14;
			this.ucDBSchemaListScan.TabIndex = 50;
			// 
			// tlpScanConnection
			// 
			this.tlpScanConnection.AutoSize = true;
			this.tlpScanConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpScanConnection.ColumnCount = 2;
			this.tlpScanConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpScanConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpScanConnection.Controls.Add(this.ucDBSchemaListScan, 0, 1);
			this.tlpScanConnection.Controls.Add(this.lblScanConnection, 0, 0);
			this.tlpScanConnection.Controls.Add(this.panelControl2, 1, 0);
			this.tlpScanConnection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpScanConnection.Location = new System.Drawing.Point(2, 21);
			this.tlpScanConnection.Name = "tlpScanConnection";
			this.tlpScanConnection.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.tlpScanConnection.RowCount = 1;
			this.tlpScanConnection.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpScanConnection.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpScanConnection.Size = new System.Drawing.Size(484, 61);
			this.tlpScanConnection.TabIndex = 52;
			this.tlpScanConnection.SizeChanged += new System.EventHandler(this.tlpScanConnection_SizeChanged);
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.ucChooseConnectionForScan);
			this.panelControl2.Location = new System.Drawing.Point(73, 3);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.panelControl2.Size = new System.Drawing.Size(231, 22);
			this.panelControl2.TabIndex = 51;
			// 
			// grpScanConn
			// 
			this.grpScanConn.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpScanConn.Appearance.Options.UseFont = true;
			this.grpScanConn.AutoSize = true;
			this.grpScanConn.Controls.Add(this.lblSelectCaptured);
			this.grpScanConn.Controls.Add(this.tlpScanConnection);
			this.grpScanConn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpScanConn.Location = new System.Drawing.Point(3, 315);
			this.grpScanConn.Name = "grpScanConn";
			this.grpScanConn.Size = new System.Drawing.Size(488, 84);
			this.grpScanConn.TabIndex = 53;
			this.grpScanConn.Text = "Connection for scanning";
			// 
			// lblSelectCaptured
			// 
			this.lblSelectCaptured.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSelectCaptured.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblSelectCaptured.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelectCaptured.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lblSelectCaptured.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSelectCaptured.Location = new System.Drawing.Point(183, 3);
			this.lblSelectCaptured.Name = "lblSelectCaptured";
			this.lblSelectCaptured.Size = new System.Drawing.Size(295, 13);
			this.lblSelectCaptured.TabIndex = 53;
			this.lblSelectCaptured.Text = "(Select a connection before selecting the Database and User)";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lblPAConnection, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblPADatabase, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lkpParsingDatabaseForPA, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkQuestPARepository, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.panelControl1, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(488, 52);
			this.tableLayoutPanel1.TabIndex = 54;
			// 
			// panelControl1
			// 
			this.panelControl1.AutoSize = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.ucChooseConnectionForPA);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(77, 3);
			this.panelControl1.MinimumSize = new System.Drawing.Size(0, 20);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(229, 20);
			this.panelControl1.TabIndex = 36;
			// 
			// pnlBody
			// 
			this.pnlBody.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlBody.Appearance.Options.UseBackColor = true;
			this.pnlBody.AutoSize = true;
			this.pnlBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBody.Controls.Add(this.lblQuestPARepository);
			this.pnlBody.Controls.Add(this.lblChecking);
			this.pnlBody.Controls.Add(this.grpPARep);
			this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBody.Location = new System.Drawing.Point(3, 93);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Size = new System.Drawing.Size(488, 216);
			this.pnlBody.TabIndex = 55;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.panelControl3, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblInstruction, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.grpScanConn, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.pnlBody, 0, 2);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 4;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(494, 402);
			this.tableLayoutPanel2.TabIndex = 56;
			// 
			// panelControl3
			// 
			this.panelControl3.AutoSize = true;
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.tableLayoutPanel1);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl3.Location = new System.Drawing.Point(3, 35);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(488, 52);
			this.panelControl3.TabIndex = 35;
			// 
			// ucAddJobWizardQuestPARepository
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.popStatisticContainerControl);
			this.Name = "ucAddJobWizardQuestPARepository";
			this.Size = new System.Drawing.Size(494, 402);
			this.Load += new System.EventHandler(this.ucAddJobWizardQuestPARepository_Load);
			((System.ComponentModel.ISupportInitialize)(this.chkQuestPARepository.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpPARep)).EndInit();
			this.grpPARep.ResumeLayout(false);
			this.grpPARep.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popStatisticContainerEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popStatisticContainerControl)).EndInit();
			this.popStatisticContainerControl.ResumeLayout(false);
			this.popStatisticContainerControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbRecStat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.speRetrieveRec.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRetrieveRecNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRetrieveAny.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtEndTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSetEndTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAnyEndTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSetStartTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAnyStartTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxProgramName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxOSUserName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxSeverName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbxInstanceName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpParsingDatabaseForPA.Properties)).EndInit();
			this.tlpScanConnection.ResumeLayout(false);
			this.tlpScanConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpScanConn)).EndInit();
			this.grpScanConn.ResumeLayout(false);
			this.grpScanConn.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBody)).EndInit();
			this.pnlBody.ResumeLayout(false);
			this.pnlBody.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		#endregion
	}
}
