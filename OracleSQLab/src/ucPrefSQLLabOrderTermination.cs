/*
 * Runs a preference page for the SQL execution order and termination criteria, and the same
 * settings for a batch run. LoadSetting copies values from the TParaSQLab singleton into the radio
 * groups, spin editors and mm:ss time editor. ValidateInput checks them, and SaveSetting writes
 * them back only when SettingChanged finds a difference. Through ILabBatchRunCriteria, the same
 * five values go out and come back as attributes of one OrderTermination element. UpdateControl
 * and UpdateSetting lock or fill the controls from a batch run setting. SetExecuteCompletion
 * decides which editors are enabled from the chosen termination option, and each load path calls
 * it after the values are set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;

using ZenmeMex.Common;
using ZenmeMex.Preferences;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.SQLab
{
	/// <summary>
	/// Preference page for the SQL execution order and termination criteria.
	/// </summary>
	public class ucPrefSQLLabOrderTermination : ucPrefBase, ILabBatchRunCriteria
	{
        #region Local Constants
        /// <summary>
        /// Message returned by ValidateInput when the time editor has zero minutes and zero
        /// seconds.
        /// </summary>
        const string cMsg_InvaildUserDefinedTime                = "Invalid User Defined Time";
        #endregion

        #region Local members
		/// <summary>
		/// Prefix for the debug log lines written by UpdateControl and UpdateSetting.
		/// </summary>
		private const string FModule = "SQL Lab - Termination Criteria";
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.GroupControl grdRowRetrieval;
		/// <summary>
		/// An mm:ss editor; only its minutes and seconds are turned into the stored seconds count.
		/// </summary>
		private DevExpress.XtraEditors.TimeEdit timeUserDefined;
		/// <summary>
		/// Cancellation delay in seconds; the designer limits it to 1 through 999 with a default of
		/// 5.
		/// </summary>
		private SpinEdit speExecutionExceed;
		private LabelControl labExecutionExceed;
		/// <summary>
		/// Percentage of the original run time; the designer limits it to 1 through 9999 with a
		/// default of 100.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit speCancelWhenExceed;
		/// <summary>
		/// Holds four termination options, and the selected item's Value string is what gets stored
		/// and written to XML.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup rdgCompExecution;
		private DevExpress.XtraEditors.LabelControl lblExecutionOrder;
        private HelpProvider hpOptions;
        /// <summary>
        /// Holds two order options, "IntelligenceOrder" and "ByPlanCost", stored by their Value
        /// strings.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rdgExecutionOrder;
        /// <summary>
        /// Red warning that UpdateControl shows only when the batch setting is not "Custom";
        /// lblSQLTerminationCriteria below does the same for the termination group.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblWarningMain;
        private LabelControl lblSQLTerminationCriteria;
        private LabelControl label3;

		#endregion

		#region MyRegion
		public delegate void OrderTerminationChangeHandler(string aOrderTermination);
        public OrderTerminationChangeHandler OrderTerminationChange;
		#endregion

		#region Constructor

		/// <summary>
		/// Builds the controls only; values arrive later through LoadSetting, FromCriteriaXML or
		/// UpdateSetting.
		/// </summary>
		public ucPrefSQLLabOrderTermination()
		{
			InitializeComponent();
		}

		#endregion

		#region Private methods
        // This function is mainly for save function. Do not save anything unless the settings have been changed.
		private bool SettingChanged()
		{
            // The stored value is compared as the item's Value string, such as "CompleteAll", not
            // as the index.
            if (TParaSQLab.Instance.CompleteExecution.Value != rdgCompExecution.Properties.Items[rdgCompExecution.SelectedIndex].Value.ToString())
                return true;
            if (TParaSQLab.Instance.CancelWhenExceedValue.Value != speCancelWhenExceed.Value)
                return true;
            if (TParaSQLab.Instance.ExecutionExceedSecondValue.Value != speExecutionExceed.Value)
                return true;
            // The stored time is a string of seconds, so it is compared against the same text
            // form, such as "90".
            if (TParaSQLab.Instance.CancelWhenExceedTime != getUserDefinedTime().ToString())
                return true;
            if (TParaSQLab.Instance.ExecutionOrder.Value != rdgExecutionOrder.Properties.Items[rdgExecutionOrder.SelectedIndex].Value.ToString())
                return true;

            // Reached only when all five stored values equal the current control values.
            return false;
		}

		/// <summary>
		/// The percentage spin is enabled only for "CancelWhenExceed" and the time editor only for
		/// "CancelByUserDefinedTime". For example, choosing "CancelBytheFast" disables both.
		/// </summary>
		private void SetExecuteCompletion()
		{
            //only if the percentage option is selected by the user, enable the user gadgets to edit
            speCancelWhenExceed.Enabled = (rdgCompExecution.Properties.Items[rdgCompExecution.SelectedIndex].Value.ToString() == "CancelWhenExceed");

            //only if the user defined time option is chosen user can edit those.
            timeUserDefined.Enabled = (rdgCompExecution.Properties.Items[rdgCompExecution.SelectedIndex].Value.ToString() == "CancelByUserDefinedTime");
		
			//enable cancellation delay fields
			if (rdgCompExecution.SelectedIndex != 3) //<-- change type 3 if any new option added to the list in between any existing ones.
			{
			  // Index 3 is "CompleteAll" in the item list built in InitializeComponent. For every
			  // other option the delay fields are enabled here, so inserting an item before it
			  // shifts this test.
			  speExecutionExceed.Enabled = true;
			  // The delay label follows the delay spin. When index 3 is selected, this method
			  // leaves both in whatever state they already had.
			  labExecutionExceed.Enabled = true;
			}
		}
        #endregion

		#region Public methods

        /// <summary>
        /// Init the help of the bookmark
        /// </summary>
        private void initHelp()
        {
            // The help file comes from TOracleCommon, and the termination criteria topic is
            // attached to this whole control.
            hpOptions.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hpOptions, this, HelpTopics.SQLabTerminationCriteria);
        }

		/// <summary>
		/// This function is to Load Options settings into the controls
		/// </summary>
		public override bool LoadSetting(out string aErrMsg)
		{
			// Each control is filled from the TParaSQLab singleton by the ucPrefBase helpers, in
			// the same value forms that SettingChanged and SaveSetting use.
			TLogMessage.SendLog(LogCategory.Debug, "Loading common - Execution Option settings"); 
			try
			{
                SetRadioGroup(rdgExecutionOrder, TParaSQLab.Instance.ExecutionOrder);
                SetRadioGroup(rdgCompExecution, TParaSQLab.Instance.CompleteExecution);
                SetSpinEdit(speCancelWhenExceed, TParaSQLab.Instance.CancelWhenExceedValue);
                SetSpinEdit(speExecutionExceed, TParaSQLab.Instance.ExecutionExceedSecondValue);
				// The stored text is a whole number of seconds, such as "90", turned into the
				// mm:ss editor value.
				LoadUserDefinedTime(TParaSQLab.Instance.CancelWhenExceedTime);
                // This must come after the radio groups are loaded because it reads the selected
                // termination option.
                SetExecuteCompletion();
                initHelp();

				// An empty message goes with success, so callers can test the return value alone.
				aErrMsg = "";

				return true;
			}
			catch(Exception ex)
			{
				TLogMessage.SendException(LogCategory.Debug, ex);
				aErrMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Used both by the preference page and, through the explicit interface member, by the
		/// batch path.
		/// </summary>
		public override ValidateResult ValidateInput(out string aErrMsg)
		{
			TLogMessage.SendLog(LogCategory.Debug, "Common - Execution : Validate input.");
			try
			{
                aErrMsg = "";

                #region UserDefined
                // This check runs whichever termination option is selected, so 00:00 blocks saving
                // even when the user defined time is not chosen. Hours are ignored here, so
                // 1:00:00 also counts as zero.
                if (timeUserDefined.Time.Minute == 0 && timeUserDefined.Time.Second == 0)
                {
                    aErrMsg = cMsg_InvaildUserDefinedTime;
                    timeUserDefined.Focus();
                    return ValidateResult.ErrorPopErrorWindow;
                }
                #endregion

                // Only the time editor is checked; the spin editors are kept in range by their
                // designer MinValue and MaxValue.
                return ValidateResult.NoError;
			}
			catch (Exception e)
			{
				TLogMessage.SendException(LogCategory.Debug, e);
				aErrMsg = e.Message;
				return ValidateResult.ErrorPopErrorWindow;
			}
		}

		/// <summary>
		/// Works in two phases: it copies every control value into TParaSQLab, then persists them.
		/// </summary>
		public override bool SaveSetting(out string aErrMsg)
		{
			TLogMessage.SendLog(LogCategory.Debug, "Common - Execution : Save setting.");
			try
			{
                // When nothing differs from TParaSQLab, the method returns success without writing
                // to the registry.
                if (SettingChanged() == false)
                {
                    aErrMsg = "";
                    return true;
                }

                // Each value is stored in the same text or number form that SettingChanged
                // compares, so an unchanged page never counts as changed.
                TParaSQLab.Instance.CompleteExecution.Value = rdgCompExecution.Properties.Items[rdgCompExecution.SelectedIndex].Value.ToString();
                TParaSQLab.Instance.CancelWhenExceedValue.Value = speCancelWhenExceed.Value;
                TParaSQLab.Instance.ExecutionExceedSecondValue.Value = speExecutionExceed.Value;
                TParaSQLab.Instance.CancelWhenExceedTime = getUserDefinedTime().ToString();
                TParaSQLab.Instance.ExecutionOrder.Value = rdgExecutionOrder.Properties.Items[rdgExecutionOrder.SelectedIndex].Value.ToString();

                // This persists all five values in one call, so it must follow every assignment
                // above.
                TParaSQLab.Instance.SaveOrderTerminationValuesToReg();
				aErrMsg = "";

				return true;
			}
			catch (Exception e)
			{
				// If the registry write throws, the values already assigned to TParaSQLab above
				// stay assigned in memory, and the method returns false with the message.
				TLogMessage.SendException(LogCategory.Debug, e);
				aErrMsg = e.Message;
				return false;
			}
		}
		#endregion

		#region Event Hanlder
		/// <summary>
		/// Runs every time the termination option changes, so the enabled editors always match the
		/// selection.
		/// </summary>
		private void rdgCompExecution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetExecuteCompletion();
		}

		private void chkShowCanceled_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		private void rdgExecution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		#region Private Methods
		
		/// <summary>
		/// Shared by LoadSetting and FromCriteriaXML. A null string passes the empty check, and
		/// Convert.ToInt16(null) gives 0, so the editor shows 00:00, which ValidateInput then
		/// rejects. A negative number such as "-5" throws, because AddSeconds would move below
		/// DateTime.MinValue.
		/// </summary>
		private void LoadUserDefinedTime(string strTime)
		{
			// An empty string leaves the editor at its current value; the designer default is 30
			// seconds.
			if(strTime == "")
				return;

            // A default DateTime is DateTime.MinValue at midnight, so the added seconds become the
            // time of day.
            DateTime dtTime = new DateTime();
            // The stored value is a whole number of seconds added to DateTime's minimum value, so
            // "90" shows as 01:30 under the mm:ss mask. Convert.ToInt16 throws for text that is
            // not a number or is above 32767; LoadSetting catches this and returns false with the
            // message.
            dtTime = dtTime.AddSeconds((Convert.ToInt16(strTime)));

            // Seconds above 3599 show an hour part that the mm:ss mask hides and
            // getUserDefinedTime drops. For example, "3660" comes back as 60.
            timeUserDefined.Time = dtTime;
		}

		private int getUserDefinedTime()
		{
            // Only minutes and seconds count and hours are dropped, so 01:30 gives 90 and the
            // largest value the mm:ss mask can give is 59:59 = 3599. The same number is stored,
            // compared in SettingChanged and written to the batch XML.
            return ((timeUserDefined.Time.Minute * 60) + timeUserDefined.Time.Second);
		}

		#endregion

        #region ILabBatchRunCriteria implementation

        /// <summary>
        /// Names shared by the writer and the reader, giving XML such as &lt;OrderTermination
        /// Order="ByPlanCost" Termination="CompleteAll" ... /&gt;.
        /// </summary>
        const string Z_Order = "Order";
        const string Z_OrderTermination = "OrderTermination";
        const string Z_Termination = "Termination";

        public bool EnsureOriginalExecuted
        {
            get
            {
                // True only for the percentage option, which is measured against the original
                // SQL's run time.
                return rdgCompExecution.Properties.Items[rdgCompExecution.SelectedIndex].Value.ToString() == "CancelWhenExceed";
            }
        }

        #region ILabBatchRunCriteria Members

        /// <summary>
        /// Writes exactly one OrderTermination element with five attributes at the writer's current
        /// position, and FromCriteriaXML looks for that same element name.
        /// </summary>
        void ILabBatchRunCriteria.ToCriteriaXML(XmlWriter writer)
        {
            writer.WriteStartElement(Z_OrderTermination);

            // Attribute values are the radio items' Value strings, such as "ByPlanCost" or
            // "CancelWhenExceed", and are matched back by UpdateRadioGroup.
            writer.WriteAttributeString(Z_Order, rdgExecutionOrder.Properties.Items[rdgExecutionOrder.SelectedIndex].Value.ToString());
            writer.WriteAttributeString(Z_Termination, rdgCompExecution.Properties.Items[rdgCompExecution.SelectedIndex].Value.ToString());

            // The percentage spin value is written under the RunTimeOfFastestSQL key, and
            // FromCriteriaXML reads it back under that same key.
            writer.WriteAttributeString(TParaBase.ParameterKey.RunTimeOfFastestSQL.ToString(), speCancelWhenExceed.Value.ToString());
            // A time of 01:30 is written as "90", and FromCriteriaXML passes it to
            // LoadUserDefinedTime, which shows 01:30 again.
            writer.WriteAttributeString(TParaBase.ParameterKey.UserDefinedTime.ToString(), getUserDefinedTime().ToString());
            writer.WriteAttributeString(TParaBase.ParameterKey.CancellationDelay.ToString(), speExecutionExceed.Value.ToString());

            writer.WriteEndElement();
        }

        void ILabBatchRunCriteria.FromCriteriaXML(XmlReader reader)
        {
            // Controls are re-enabled and the warnings hidden before the values are loaded.
            UpdateControl("Custom");

            // If no OrderTermination node is found, the controls keep their values, but they stay
            // re-enabled and SetExecuteCompletion still runs.
            if (TXMLOperator.gotoNode(reader, (this as ILabBatchRunCriteria).XMLNodeName))
            {
                do
                {
                    // MoveToContent skips whitespace and comments so that the attribute loop
                    // starts on an element.
                    reader.MoveToContent();
                    // The do/while keeps calling Read to the end of the reader, so attributes with
                    // these names on later elements also update the controls, and the last one
                    // read wins.
                    while (reader.MoveToNextAttribute())
                    {
                        if (reader.Name == Z_Order)
                        {
                            this.UpdateRadioGroup(rdgExecutionOrder, reader.Value);
                        }
                        else if (reader.Name == Z_Termination)
                        {
                            this.UpdateRadioGroup(rdgCompExecution, reader.Value);
                        }
                        else if (reader.Name == TParaBase.ParameterKey.RunTimeOfFastestSQL.ToString())
                        {
                            this.UpdateSpinEdit(speCancelWhenExceed, reader.Value);
                        }
                        else if (reader.Name == TParaBase.ParameterKey.UserDefinedTime.ToString())
                        {
                            // This method has no catch, so a non-numeric UserDefinedTime attribute
                            // throws from Convert.ToInt16 to the caller.
                            LoadUserDefinedTime(reader.Value);
                        }
                        else if (reader.Name == TParaBase.ParameterKey.CancellationDelay.ToString())
                        {
                            this.UpdateSpinEdit(speExecutionExceed, reader.Value);
                        }
                    }
                } while (reader.Read());
            }

            // Runs after the Termination attribute is read, so the editors that can be changed
            // match the loaded option.
            SetExecuteCompletion();
            initHelp();
        }

        /// <summary>
        /// Forwards to the public override, so batch input is checked by the same time rule.
        /// </summary>
        ValidateResult ILabBatchRunCriteria.ValidateInput(out string stringMsg)
        {
            // The batch path uses the same validation as the preference page.
            return ValidateInput(out stringMsg);
        }

        /// <summary>
        /// Returns the same constant ToCriteriaXML uses for the element name, so FromCriteriaXML's
        /// gotoNode finds what was written.
        /// </summary>
        string ILabBatchRunCriteria.XMLNodeName
        {
            get
            {
                return Z_OrderTermination;
            }
        }

        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Releases the designer container when it was created, then lets ucPrefBase dispose the
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region InitializeComponent
        /// <summary>
        /// The order of the rdgCompExecution items matters because SetExecuteCompletion tests index
        /// 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdRowRetrieval = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lblSQLTerminationCriteria = new DevExpress.XtraEditors.LabelControl();
            this.timeUserDefined = new DevExpress.XtraEditors.TimeEdit();
            this.speExecutionExceed = new DevExpress.XtraEditors.SpinEdit();
            this.labExecutionExceed = new DevExpress.XtraEditors.LabelControl();
            this.speCancelWhenExceed = new DevExpress.XtraEditors.SpinEdit();
            this.rdgCompExecution = new DevExpress.XtraEditors.RadioGroup();
            this.lblExecutionOrder = new DevExpress.XtraEditors.LabelControl();
            this.hpOptions = new System.Windows.Forms.HelpProvider();
            this.rdgExecutionOrder = new DevExpress.XtraEditors.RadioGroup();
            this.lblWarningMain = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRowRetrieval)).BeginInit();
            this.grdRowRetrieval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeUserDefined.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speExecutionExceed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speCancelWhenExceed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgCompExecution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgExecutionOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.Appearance.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.AppearanceCaption.Options.UseFont = true;
            this.grpContent.Controls.Add(this.lblWarningMain);
            this.grpContent.Controls.Add(this.rdgExecutionOrder);
            this.grpContent.Controls.Add(this.lblExecutionOrder);
            this.grpContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpContent.Size = new System.Drawing.Size(468, 120);
            this.grpContent.Text = "Execution Order";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpace.Location = new System.Drawing.Point(0, 120);
            this.pnlSpace.Size = new System.Drawing.Size(468, 10);
            // 
            // grdRowRetrieval
            // 
            this.grdRowRetrieval.Controls.Add(this.label3);
            this.grdRowRetrieval.Controls.Add(this.lblSQLTerminationCriteria);
            this.grdRowRetrieval.Controls.Add(this.timeUserDefined);
            this.grdRowRetrieval.Controls.Add(this.speExecutionExceed);
            this.grdRowRetrieval.Controls.Add(this.labExecutionExceed);
            this.grdRowRetrieval.Controls.Add(this.speCancelWhenExceed);
            this.grdRowRetrieval.Controls.Add(this.rdgCompExecution);
            this.grdRowRetrieval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRowRetrieval.Location = new System.Drawing.Point(0, 130);
            this.grdRowRetrieval.Name = "grdRowRetrieval";
            this.grdRowRetrieval.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.grdRowRetrieval.Size = new System.Drawing.Size(468, 288);
            this.grdRowRetrieval.TabIndex = 12;
            this.grdRowRetrieval.Text = "SQL Termination Criteria";
            // 
            // label3
            // 
            this.label3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label3.Location = new System.Drawing.Point(11, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(288, 13);
            this.label3.TabIndex = 78;
            this.label3.Text = "Terminate execution of SQL alternative if it runs longer than";
            // 
            // lblSQLTerminationCriteria
            // 
            this.lblSQLTerminationCriteria.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSQLTerminationCriteria.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblSQLTerminationCriteria.Location = new System.Drawing.Point(259, 3);
            this.lblSQLTerminationCriteria.Name = "lblSQLTerminationCriteria";
            this.lblSQLTerminationCriteria.Size = new System.Drawing.Size(196, 13);
            this.lblSQLTerminationCriteria.TabIndex = 77;
            this.lblSQLTerminationCriteria.Text = "(Cannot be modified in predefined mode)";
            this.lblSQLTerminationCriteria.Visible = false;
            // 
            // timeUserDefined
            // 
            this.timeUserDefined.EditValue = new System.DateTime(2006, 12, 6, 0, 0, 30, 0);
            this.timeUserDefined.Location = new System.Drawing.Point(362, 103);
            this.timeUserDefined.Name = "timeUserDefined";
            this.timeUserDefined.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.timeUserDefined.Properties.Appearance.Options.UseFont = true;
            this.timeUserDefined.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeUserDefined.Properties.Mask.EditMask = "mm:ss";
            this.timeUserDefined.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.timeUserDefined.Size = new System.Drawing.Size(93, 20);
            this.timeUserDefined.TabIndex = 5;
            // 
            // speExecutionExceed
            // 
            this.speExecutionExceed.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.speExecutionExceed.Location = new System.Drawing.Point(362, 161);
            this.speExecutionExceed.Name = "speExecutionExceed";
            this.speExecutionExceed.Properties.Appearance.Options.UseTextOptions = true;
            this.speExecutionExceed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.speExecutionExceed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speExecutionExceed.Properties.Mask.EditMask = "n0";
            this.speExecutionExceed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.speExecutionExceed.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.speExecutionExceed.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speExecutionExceed.Size = new System.Drawing.Size(93, 20);
            this.speExecutionExceed.TabIndex = 6;
            // 
            // labExecutionExceed
            // 
            this.labExecutionExceed.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labExecutionExceed.Location = new System.Drawing.Point(12, 161);
            this.labExecutionExceed.Name = "labExecutionExceed";
            this.labExecutionExceed.Size = new System.Drawing.Size(139, 13);
            this.labExecutionExceed.TabIndex = 27;
            this.labExecutionExceed.Text = "Cancelation delay (seconds):";
            // 
            // speCancelWhenExceed
            // 
            this.speCancelWhenExceed.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.speCancelWhenExceed.Location = new System.Drawing.Point(362, 77);
            this.speCancelWhenExceed.Name = "speCancelWhenExceed";
            this.speCancelWhenExceed.Properties.Appearance.Options.UseTextOptions = true;
            this.speCancelWhenExceed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.speCancelWhenExceed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speCancelWhenExceed.Properties.Mask.EditMask = "n0";
            this.speCancelWhenExceed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.speCancelWhenExceed.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.speCancelWhenExceed.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speCancelWhenExceed.Size = new System.Drawing.Size(93, 20);
            this.speCancelWhenExceed.TabIndex = 4;
            // 
            // rdgCompExecution
            // 
            this.rdgCompExecution.EditValue = "CancelWhenExceed";
            this.rdgCompExecution.Location = new System.Drawing.Point(20, 46);
            this.rdgCompExecution.Name = "rdgCompExecution";
            this.rdgCompExecution.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdgCompExecution.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rdgCompExecution.Properties.Appearance.Options.UseBackColor = true;
            this.rdgCompExecution.Properties.Appearance.Options.UseFont = true;
            this.rdgCompExecution.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdgCompExecution.Properties.Columns = 1;
            this.rdgCompExecution.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CancelBytheFast", "Run time &of fastest SQL"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CancelWhenExceed", "&This percentage of the original SQL run time:"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CancelByUserDefinedTime", "&User defined time (mins/secs):"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CompleteAll", "Run &without termination")});
            this.rdgCompExecution.Size = new System.Drawing.Size(438, 109);
            this.rdgCompExecution.TabIndex = 3;
            this.rdgCompExecution.SelectedIndexChanged += new System.EventHandler(this.rdgCompExecution_SelectedIndexChanged);
            // 
            // lblExecutionOrder
            // 
            this.lblExecutionOrder.Location = new System.Drawing.Point(11, 27);
            this.lblExecutionOrder.Name = "lblExecutionOrder";
            this.lblExecutionOrder.Size = new System.Drawing.Size(115, 13);
            this.lblExecutionOrder.TabIndex = 0;
            this.lblExecutionOrder.Text = "Execution order for SQL";
            // 
            // rdgExecutionOrder
            // 
            this.rdgExecutionOrder.Location = new System.Drawing.Point(20, 44);
            this.rdgExecutionOrder.Name = "rdgExecutionOrder";
            this.rdgExecutionOrder.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdgExecutionOrder.Properties.Appearance.Options.UseBackColor = true;
            this.rdgExecutionOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdgExecutionOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("IntelligenceOrder", "&Intelligent order (Running representatives from different plan cost " +
                    "first)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ByPlanCost", "&Plan cost")});
            this.rdgExecutionOrder.Size = new System.Drawing.Size(442, 49);
            this.rdgExecutionOrder.TabIndex = 3;
            // 
            // lblWarningMain
            // 
            this.lblWarningMain.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblWarningMain.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblWarningMain.Location = new System.Drawing.Point(259, 3);
            this.lblWarningMain.Name = "lblWarningMain";
            this.lblWarningMain.Size = new System.Drawing.Size(196, 13);
            this.lblWarningMain.TabIndex = 76;
            this.lblWarningMain.Text = "(Cannot be modified in predefined mode)";
            this.lblWarningMain.Visible = false;
            // 
            // ucPrefSQLLabOrderTermination
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdRowRetrieval);
            this.Name = "ucPrefSQLLabOrderTermination";
            this.Size = new System.Drawing.Size(468, 418);
            this.Controls.SetChildIndex(this.grpContent, 0);
            this.Controls.SetChildIndex(this.pnlSpace, 0);
            this.Controls.SetChildIndex(this.grdRowRetrieval, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            this.grpContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRowRetrieval)).EndInit();
            this.grdRowRetrieval.ResumeLayout(false);
            this.grdRowRetrieval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeUserDefined.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speExecutionExceed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speCancelWhenExceed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgCompExecution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgExecutionOrder.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        #endregion

        /// <summary>
        /// Only the exact, case-sensitive text "Custom" unlocks the page; any other string,
        /// including null or an empty string, locks it.
        /// </summary>
        public void UpdateControl(string aBatchRunSetting)
        {
            TLogMessage.SendLog(LogCategory.Debug, FModule + ": UpdateControl");

            if (aBatchRunSetting == "Custom")
            {
                // grpContent holds the execution order label, the order radio group and the main
                // warning label added in InitializeComponent.
                foreach (Control control in grpContent.Controls)
                {
                    control.Enabled = true;
                }

                foreach (Control control in grdRowRetrieval.Controls)
                {
                    control.Enabled = true;
                }

                lblWarningMain.Visible = false;
                lblSQLTerminationCriteria.Visible = false;

                // Enabling every control above also enables the percentage and time editors, so
                // this disables again the ones the selected option does not use.
                SetExecuteCompletion();
            }
            else
            {
                // Locking disables the order radio group and its label as well, so the order
                // cannot be changed either.
                foreach (Control control in grpContent.Controls)
                {
                    control.Enabled = false;
                }

                foreach (Control control in grdRowRetrieval.Controls)
                {
                    // In a non-Custom mode the cancellation delay spin stays editable, but its
                    // label is disabled.
                    if (control != speExecutionExceed) control.Enabled = false;
                }

                lblWarningMain.Visible = true;
                lblSQLTerminationCriteria.Visible = true;
            }
        }

        /// <summary>
        /// Reads settings from a preferences XML element rather than from the OrderTermination
        /// attributes, and changes only the controls whose option names it finds.
        /// </summary>
        public void UpdateSetting(System.Xml.XmlElement aXmlNode)
        {
            TLogMessage.SendLog(LogCategory.Debug, FModule + ": UpdateSetting");

            // The element's outer XML is parsed by a separate reader, so aXmlNode itself is never
            // moved or changed, and the using block disposes that reader.
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(aXmlNode.OuterXml)))
            {
                // Moves onto the root element before ReadToNode searches from there.
                reader.Read();

                // When there is no "ExecutionOrder" section, nothing is read and every control
                // keeps its value.
                if (TParaHelper.ReadToNode(reader, TParaNodeType.Section, "ExecutionOrder"))
                {
                    string option;
                    string value;

                    // Reads one option name and value pair per pass until the section has no more
                    // options.
                    while (TParaHelper.ReadNextOption(reader, out option, out value))
                    {
                        // Option names must match this text exactly. Only these four options are
                        // applied, and any other name is skipped.
                        if (option ==  "Execution SQL in order of")
                        {
                            UpdateRadioGroup(rdgExecutionOrder, value);
                        }

                        if (option == "Terminate Execution if Longer than")
                        {
                            UpdateRadioGroup(rdgCompExecution, value);
                        }

                        if (option == "This Percentage of the Original SQL Runtime")
                        {
                            UpdateSpinEdit(speCancelWhenExceed, value);
                        }

                        if (option == "User Defined Time")
                        {
                            // The time goes through the ucPrefBase helper here, whereas
                            // FromCriteriaXML uses LoadUserDefinedTime with a seconds count.
                            UpdateTimeEdit(timeUserDefined, value);
                        }
                    }
                }
            }
        }
    }
}
