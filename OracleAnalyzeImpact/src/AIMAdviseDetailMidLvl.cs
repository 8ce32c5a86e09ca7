/*
 * Shared base for mid-level advise-detail pages: it sends abort and criteria-change requests for
 * the current set to another control through BaseExecuteUIToUI, and fills parsing-user lookup
 * editors. The abort methods first check the set's concurrency flags with ConcurrentHit and
 * register an abort flag with ConcurrentAdd. Only when that succeeds do they clear the running
 * flags, send a copy of the set and refresh the page with CurrentPageEndisable. The _Default
 * helper populates the editor's columns and one placeholder row. The other helper refills the rows
 * from the schemas of a connection profile, which GetConnProfile reads from a connection chooser,
 * and reuses those columns.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	/// <summary>
	/// Base class for Analyze Impact Mid Level Page.
	/// </summary>
	public class AIMAdviseDetailMidLvl : AIMPageMidLvl
	{
		//--- ctor ---
		public AIMAdviseDetailMidLvl()
		{
			InitializeComponent();
		}

		protected void AbortCollectSQL()
		{
			if (CurrentSet != null)
			{
				// Acts when either validation or collection is flagged for this set, so one abort
				// stops both.
				if ((ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL)) || (ConcurrentHit(CurrentSet.ID, Processing.CheckCollect)))
				{
					// The rest runs only when ConcurrentAdd reports success for the Abort flag;
					// otherwise nothing is removed or sent.
					if (ConcurrentAdd(CurrentSet.ID, Processing.Abort))
					{
						ConcurrentRemove(CurrentSet.ID, Processing.Collect);
						ConcurrentRemove(CurrentSet.ID, Processing.ValidateSQL);

						// Only the ID travels with this abort request, whereas AbortValidateSQL
						// below also copies State and RunMode.
						Set aidSet = CurrentSet.IDCopy();
						BaseExecuteUIToUI(UIToUI.AbortCollectSQL, AIMControl.Collect, aidSet);

						CurrentPageEndisable();
					}
				}
			}
		}

		protected void AbortValidateSQL()
		{
			if (CurrentSet != null)
			{
				// Unlike AbortCollectSQL, only the validation flag is checked and only the
				// ValidateSQL flag is cleared.
				if (ConcurrentHit(CurrentSet.ID, Processing.CheckValidateSQL))
				{
					if (ConcurrentAdd(CurrentSet.ID, Processing.AbortValidateSQL))
					{
						ConcurrentRemove(CurrentSet.ID, Processing.ValidateSQL);

						Set vSet = CurrentSet.IDCopy();
						vSet.State = CurrentSet.State;
						vSet.RunMode = CurrentSet.RunMode;
						BaseExecuteUIToUI(UIToUI.AbortValidateSQL, AIMControl.Collect, vSet);

						CurrentPageEndisable();
					}
				}
			}
		}

		/// <summary>
		/// Forwards the set to the Process control; no concurrency flags are checked here.
		/// </summary>
		protected void SendModifyAdviseCriteriaToEngine(Set aSet)
		{
			BaseExecuteUIToUI(UIToUI.ModifyAdviseCriteria, AIMControl.Process, aSet);
		}

		protected void InitParsingUserEXEDropDownList_Default(cConnectionObjectEditor aConnectObjEditor)
		{
			DataTable tblParsingUser = new DataTable();
			tblParsingUser.Columns.Add("ParsingUser");
			tblParsingUser.Columns.Add("ParsingUser_Display");
			aConnectObjEditor.Properties.DataSource = tblParsingUser;

			// A single row with an empty value stands for the default choice and shows the
			// rcAIM.ParsingUser_Default text.
			DataRow rowAll = tblParsingUser.NewRow();
			rowAll["ParsingUser"] = string.Empty;
			rowAll["ParsingUser_Display"] = rcAIM.ParsingUser_Default;
			tblParsingUser.Rows.Add(rowAll);

			aConnectObjEditor.EditValue = null;
			// PopulateColumns builds the Columns collection from the data source fields; the
			// lookups by name below need it, and InitParsingUserEXEDropDownList indexes the same
			// columns without repopulating them.
			aConnectObjEditor.Properties.ForceInitialize();
			aConnectObjEditor.Properties.PopulateColumns();
			aConnectObjEditor.Properties.Columns["ParsingUser"].Visible = false;
			aConnectObjEditor.Properties.DisplayMember = aConnectObjEditor.Properties.Columns["ParsingUser_Display"].FieldName;
			aConnectObjEditor.Properties.ValueMember = aConnectObjEditor.Properties.Columns["ParsingUser"].FieldName;
			aConnectObjEditor.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
		}

		protected void InitParsingUserEXEDropDownList(cConnectionObjectEditor aConnectObjEditor, string aConnProfile)
		{
			// Keeps the current selection so it can be restored after the data source is replaced.
			string parrsingUser = string.Empty;
			if (aConnectObjEditor.EditValue != null)
			{
				parrsingUser = (string)(aConnectObjEditor.EditValue);
			}

			DataTable tblParsingUser = new DataTable();
			tblParsingUser.Columns.Add("ParsingUser");
			tblParsingUser.Columns.Add("ParsingUser_Display");
			aConnectObjEditor.Properties.DataSource = tblParsingUser;

			//get schemas
			TDBAccessHelper dbAccessHelper = new TDBAccessHelper(aConnProfile);
			try
			{
                if (dbAccessHelper != null)
				{
	                if (dbAccessHelper.CheckConnection())
	                {
	                    // Each schema row contributes its ParsingUser value as both key and
	                    // display text; when the connection check fails or no table comes back,
	                    // the list stays empty.
	                    DataTable dt = dbAccessHelper.Schemas;
	                    if (dt != null)
	                    {
	                        for (int i = 0; i < dt.Rows.Count; i++)
	                        {
								DataRow newRow = tblParsingUser.NewRow();
                                newRow["ParsingUser"] = dt.Rows[i]["ParsingUser"].ToString();
                                newRow["ParsingUser_Display"] = dt.Rows[i]["ParsingUser"].ToString();
								tblParsingUser.Rows.Add(newRow);
	                        }
	                    }
	                }
				}
			}
			finally
			{
                // Disposal runs even if the connection check or the schema read throws.
                if (dbAccessHelper != null)
				{
                    dbAccessHelper.Dispose();
				}
			}

			aConnectObjEditor.Properties.Columns["ParsingUser"].Visible = false;
			aConnectObjEditor.Properties.DisplayMember = aConnectObjEditor.Properties.Columns["ParsingUser_Display"].FieldName;
			aConnectObjEditor.Properties.ValueMember = aConnectObjEditor.Properties.Columns["ParsingUser"].FieldName;

			// Restores the earlier selection; for example, a saved user absent from the new schema
			// list leaves Text empty, so the next step resets the value to empty.
			aConnectObjEditor.EditValue = parrsingUser;

			if (aConnectObjEditor.Text == string.Empty)
			{
				aConnectObjEditor.EditValue = string.Empty;
			}

			// An empty value means the default choice, which is shown in gray.
			if ((string)(aConnectObjEditor.EditValue) == string.Empty)
			{
				aConnectObjEditor.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
			}
		}

		/// <summary>
		/// Returns the chooser's selected value as text, or an empty string when the lookup or its
		/// value is null.
		/// </summary>
		protected string GetConnProfile(ucChooseConnection aEditor)
		{
			if (aEditor.lkpConnection != null)
			{
				if (aEditor.lkpConnection.EditValue != null)
				{
					return aEditor.lkpConnection.EditValue.ToString();
				}
				return string.Empty;
			}
			return string.Empty;
		}

		//*** designer
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
