/*
 * Lets the user choose which measure decides the best SQL alternative, and keeps that choice in a
 * radio group whose items come from two static maps keyed by goal type. LoadSetting copies the
 * stored OptimizationGoal into the group, and SaveSetting writes it back only when it has changed.
 * The static helpers use the same maps to translate between stored value strings, goal types and
 * display text. For batch runs, the criteria interface writes the selected value as an XML
 * attribute and reads it back, while UpdateControl and UpdateSetting lock the group or apply a
 * value from a predefined settings section. Each public static lookup builds the maps first if
 * they are still null.
 */
using System;
using System.Windows.Forms;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.Common;
using ZenmeMex.Preferences;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.SQLab
{
	/// <summary>
	/// Overrides the base page's load, validate and save steps, and implements the batch-criteria
	/// members explicitly, so those members are reachable only through an ILabBatchRunCriteria
	/// reference.
	/// </summary>
	public class ucPrefSQLabBestAltCriteria : ucPrefBase, ILabBatchRunCriteria
	{
		#region Private Variable

		private const string cMsg_InvaildUserDefinedTime = "Invalid User Defined Time";
		private const string FModule = "SQL Lab - Best Alternative Criteria";
		/// <summary>
		/// Shared by all instances and built lazily on first use; both maps use the same keys,
		/// value strings for storage and display strings for the radio items.
		/// </summary>
		private static Dictionary<OptimizationGoalType, string> OptimizationGoalValueList;
		private static Dictionary<OptimizationGoalType, string> OptimizationGoalDescList;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.RadioGroup rdgExecution;
		private DevExpress.XtraEditors.GroupControl grd;
		private DevExpress.XtraEditors.RadioGroup rdgGoal;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.HelpProvider hpOptions;
		private DevExpress.XtraEditors.LabelControl lblWarningMain;
		/// <summary>
		/// Serves as the XML element name, the attribute name and XMLNodeName, so changing it also
		/// changes what FromCriteriaXML searches for.
		/// </summary>
		private string Z_BestAlternativeCriteria = "BestAlternativeCriteria";
		DevExpress.XtraEditors.LabelControl label1;
		#endregion

		public ucPrefSQLabBestAltCriteria() 
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it adds items to rdgGoal, which that call
			// creates.
			InitOptimizationGoalItems();
		}

		private void InitOptimizationGoalItems()
		{
			// The maps are static, so only the first instance builds them, but every instance
			// still fills its own radio group with one item per goal.
			if (OptimizationGoalDescList == null)
			{
				InitOptimizationGoalList();
			}

			foreach (OptimizationGoalType optimizationGoalType in OptimizationGoalDescList.Keys)
			{
				// Each radio item keeps the stored value string as its value and shows the display
				// string, so settings compare and persist the value string.
				rdgGoal.Properties.Items.Add(new RadioGroupItem(OptimizationGoalValueList[optimizationGoalType],
					OptimizationGoalDescList[optimizationGoalType]));
			}
		}		

		/// <summary>
		/// True when the selected item's value string differs from the stored OptimizationGoal
		/// value.
		/// </summary>
		private bool SettingChanged()
		{								
			// Compares exact strings, so a stored value that differs only in case counts as a
			// change and gets saved.
			return TParaSQLab.Instance.OptimizationGoal.Value !=  rdgGoal.Properties.Items[rdgGoal.SelectedIndex].Value.ToString();
		}
		
		/// <summary>
		/// Called at the end of both LoadSetting and FromCriteriaXML, so help is wired whichever
		/// way the page is filled.
		/// </summary>
		private void initHelp()
		{
			this.hpOptions.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hpOptions, this, HelpTopics.SQLabPreferenceBestAlternative);
		}
		
		#region ILabPrefBase

		/// <summary>
		/// Any failure is logged and returned through aErrMsg with false instead of being thrown.
		/// </summary>
		public override bool LoadSetting(out string aErrMsg)
		{
			TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, "Loading common - Execution Option settings");
			try
			{				
				// Runs before initHelp, so if setting the group throws, help setup is skipped and
				// the message comes back with false.
				SetRadioGroup(rdgGoal, TParaSQLab.Instance.OptimizationGoal);
				initHelp();
					
				aErrMsg = "";
				return true;
			}
			catch(Exception ex)
			{
				TLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, ex);
				aErrMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// No input here can be invalid, so this reports Valid.
		/// </summary>
		public override ValidateResult ValidateInput(out string aErrMsg)
		{
			TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, "Common - Execution : Validate input.");
			try
			{				
				aErrMsg = "";
				return ValidateResult.NoError;
			}
			catch(Exception ex)
			{
				TLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, ex);
				aErrMsg = ex.Message;
				return ValidateResult.ErrorPopErrorWindow;
			}
		}

		public override bool SaveSetting(out string aErrMsg)
		{
			TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, "Common - Execution : Save setting.");
			try
			{		
				// Nothing is written when the selection matches what is already stored.
				if (!SettingChanged())
				{
					aErrMsg = "";
					return true;
				}

				// The new value is set on the OptimizationGoal property object before
				// SaveBestAlternativeCriteria runs, so the save sees the selection.
				TParaBase.RadProp radProp = TParaSQLab.Instance.OptimizationGoal;
				radProp.Value = rdgGoal.Properties.Items[rdgGoal.SelectedIndex].Value.ToString();

				TParaSQLab.Instance.SaveBestAlternativeCriteria();

				aErrMsg = "";
				return true;
			}
			catch(Exception ex)
			{
				TLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, ex);
				aErrMsg = ex.Message;
				return false;
			}
		}

		#endregion

		private void rdgExecution_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
		}

		/// <summary>
		/// When the stored value matches no goal, this returns TotalElapsedTime with empty display
		/// text.
		/// </summary>
		public static OptimizationGoalType OptimizationGoalDisplayText(out string aDisplayText)
		{
			OptimizationGoalType optimizationGoalType = OptimizationGoalType.TotalElapsedTime;
			aDisplayText = string.Empty;

			if (OptimizationGoalDescList == null)
			{
				InitOptimizationGoalList();
			}

			foreach (OptimizationGoalType optGoalType in OptimizationGoalDescList.Keys)
			{
				// Checks each goal's value string against the stored value; the first match sets
				// both the goal and its display text, then the loop stops.
				if (OptimizationGoalValueList[optGoalType] == TParaSQLab.Instance.OptimizationGoal.Value)
				{
					optimizationGoalType = optGoalType;
					aDisplayText = OptimizationGoalDescList[optGoalType];
					break;
				}
			}
			
			return optimizationGoalType;
		}

		/// <summary>
		/// Discards the display text, so it falls back to TotalElapsedTime in the same way the
		/// overload above does.
		/// </summary>
		public static OptimizationGoalType OptimizationGoalDisplayText()
		{
			string aDisplayText;
			return OptimizationGoalDisplayText(out aDisplayText);
		}

		public static string OptimizationGoalDisplayText(OptimizationGoalType aGoal)
		{
			if (OptimizationGoalDescList == null)
			{
				InitOptimizationGoalList();
			}

			// Indexes the map directly, so a goal that InitOptimizationGoalList never added throws
			// KeyNotFoundException instead of returning a default.
			return OptimizationGoalDescList[aGoal];
		}

		/// <summary>
		/// A value that matches no goal falls back to TotalElapsedTime.
		/// </summary>
		public static OptimizationGoalType GetOptGoal(string valueInReg)
		{
			// Tests the value map where the other helpers test the description map; both are built
			// together, so either check is enough.
			if (OptimizationGoalValueList == null)
			{
				InitOptimizationGoalList();
			}

			foreach (KeyValuePair<OptimizationGoalType, string> pair in OptimizationGoalValueList)
			{
				// An exact, case-sensitive match; for example, a string equal to the CPU value
				// string returns CPUTime.
				if (pair.Value == valueInReg)
				{
					return pair.Key;
				}
			}

			return OptimizationGoalType.TotalElapsedTime;
		}

		/// <summary>
		/// Creates fresh maps and adds five goals, each with a display string and a value string
		/// taken from resources; calling it again would replace the shared maps, so callers check
		/// for null first.
		/// </summary>
		private static void InitOptimizationGoalList()
		{
			OptimizationGoalValueList = new Dictionary<OptimizationGoalType, string>();
			OptimizationGoalDescList = new Dictionary<OptimizationGoalType, string>();

			// Total Time
			OptimizationGoalDescList.Add(OptimizationGoalType.TotalElapsedTime, rcSQLab.CoalTotal_Display);
			OptimizationGoalValueList.Add(OptimizationGoalType.TotalElapsedTime, rcSQLab.CoalTotal_Value);

			// First Row Time
			OptimizationGoalDescList.Add(OptimizationGoalType.FirstRowElapsedTime, rcSQLab.CoalFirstRow_Display);
			OptimizationGoalValueList.Add(OptimizationGoalType.FirstRowElapsedTime, rcSQLab.CoalFirstRow_Value);

			// Physical IO
			OptimizationGoalDescList.Add(OptimizationGoalType.PhysicalReads, rcSQLab.CoalPhysicalReads_Display);
			OptimizationGoalValueList.Add(OptimizationGoalType.PhysicalReads, rcSQLab.CoalPhysicalReads_Value);

			// Logical IO
			OptimizationGoalDescList.Add(OptimizationGoalType.LogicalReads, rcSQLab.CoalLogicalReads_Display);
			OptimizationGoalValueList.Add(OptimizationGoalType.LogicalReads, rcSQLab.CoalLogicalReads_Value);

			//CPU Time
			OptimizationGoalDescList.Add(OptimizationGoalType.CPUTime, rcSQLab.CoalCPU_Display);
			OptimizationGoalValueList.Add(OptimizationGoalType.CPUTime, rcSQLab.CoalCPU_Value);
		}


		public void UpdateControl(string aBatchRunSetting)
		{
			TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, "SQL Lab - Best Alternative Criteria: UpdateControl");

			// Only the exact string "Custom" unlocks the goal; any other setting disables every
			// control in the group and shows the predefined-mode warning.
			if (aBatchRunSetting=="Custom")
			{
				// Toggles every child of grd, which includes label1 and lblWarningMain as well as
				// rdgGoal; the warning's visibility is set separately.
				foreach (Control c in grd.Controls)
				{
					c.Enabled = true;
				}

				lblWarningMain.Visible = false;
			}
			else
			{
				foreach (Control c in grd.Controls)
				{
					c.Enabled = false;
				}

				lblWarningMain.Visible = true;
			}
		}

		public void UpdateSetting(System.Xml.XmlElement aXmlNode)
		{
			TLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Preferences, "SQL Lab - Best Alternative Criteria: UpdateSetting");

			// Parses a copy of the node's markup, so the caller's element is only read and its own
			// readers are not moved.
			string xmlString = aXmlNode.OuterXml;

			using (XmlReader rd = XmlTextReader.Create(new System.IO.StringReader(xmlString)))
			{
				rd.Read(); // positions the reader on first node.

				string nodeSQLSelection = "BestSQLSelectionCriteria";
				// Without a BestSQLSelectionCriteria start node the current selection is left as
				// it is.
				if (!TParaHelper.ReadToNode(rd, TParaNodeType.Section, nodeSQLSelection))
				{
					return;
				}

				string sOption;
				string sValue;

				// Reads option and value pairs until ReadNextOption returns false; each match
				// updates the group, so if the option repeats, its last value wins.
				while (TParaHelper.ReadNextOption(rd, out sOption, out sValue))
				{
					// Matched by the option's label text; all other options in the section are
					// ignored.
					if (sOption == "Best Alternative selected based on lowest")
						UpdateRadioGroup(rdgGoal, sValue);
				}
			}				 
		}

		/// <summary>
		/// Maps the selected value string back to its goal, so an unknown value reads as
		/// TotalElapsedTime.
		/// </summary>
		public OptimizationGoalType OptimizationGoal
		{
			// Reads the on-screen selection rather than the saved setting, so it reflects changes
			// that have not been saved yet.
			get {return GetOptGoal(rdgGoal.Properties.Items[rdgGoal.SelectedIndex].Value.ToString());}
		}

		#region ILabBatchRunCriteria Members

		/// <summary>
		/// Element and attribute share one name, e.g. &lt;BestAlternativeCriteria
		/// BestAlternativeCriteria="v"/&gt;, where v is the selected item's value string;
		/// FromCriteriaXML looks for that same name.
		/// </summary>
		void ILabBatchRunCriteria.ToCriteriaXML(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement(Z_BestAlternativeCriteria);
			writer.WriteAttributeString(Z_BestAlternativeCriteria, rdgGoal.Properties.Items[rdgGoal.SelectedIndex].Value.ToString());			
			writer.WriteEndElement();
		}

		/// <summary>
		/// Unlocks the group before reading, so criteria loaded here stay editable even if a
		/// predefined mode disabled them earlier.
		/// </summary>
		void ILabBatchRunCriteria.FromCriteriaXML(System.Xml.XmlReader reader)
		{
			this.UpdateControl("Custom");

			// When gotoNode reports false, the selection is left as it was, but the group stays
			// unlocked and help is still set up.
			bool gotBestAlternativeCriteria = TXMLOperator.gotoNode(reader, ((ILabBatchRunCriteria)this).XMLNodeName);
			if (gotBestAlternativeCriteria)
			{
				// Scans every node from the matched one to the end of the reader; each attribute
				// named BestAlternativeCriteria is applied in turn, so the last one found wins.
				do 
				{
					// From an attribute, MoveToContent returns to the owning element, and from an
					// element, MoveToNextAttribute steps onto its first attribute, so each pass
					// walks one element's attributes from the start.
					reader.MoveToContent();
					bool moreAttribute = reader.MoveToNextAttribute();
					while (moreAttribute)
					{
						if (reader.Name == Z_BestAlternativeCriteria)
							UpdateRadioGroup(rdgGoal, reader.Value);

						moreAttribute = reader.MoveToNextAttribute();
					}
				} while (reader.Read());
			}

			initHelp();

		}

		ValidateResult ILabBatchRunCriteria.ValidateInput(out string stringMsg)
		{
			// Returns whatever the page's own ValidateInput returns, so batch validation and the
			// preferences page report the same result.
			return this.ValidateInput(out stringMsg);
		}

		string ILabBatchRunCriteria.XMLNodeName
		{
			// The same string as the element written by ToCriteriaXML, which is what lets
			// FromCriteriaXML find it.
			get {return this.Z_BestAlternativeCriteria;}
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			// Disposes the component container only on explicit disposal; the base class then
			// releases its own resources in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout; grpContent and pnlSpace are used here but not declared in this class.
		/// rdgGoal starts with no items and a preset EditValue of "Total", which selects an item
		/// only if it equals one of the value strings that InitOptimizationGoalItems adds later.
		/// </summary>
		private void InitializeComponent()
		{
			this.rdgExecution = new DevExpress.XtraEditors.RadioGroup();
			this.grd = new DevExpress.XtraEditors.GroupControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.lblWarningMain = new DevExpress.XtraEditors.LabelControl();
			this.rdgGoal = new DevExpress.XtraEditors.RadioGroup();
			this.label4 = new System.Windows.Forms.Label();
			this.hpOptions = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
			this.grpContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rdgExecution.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
			this.grd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rdgGoal.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// rdgExecution
			// 
			this.rdgExecution.EditValue = "Original";
			this.rdgExecution.Location = new System.Drawing.Point(30, 35);
			this.rdgExecution.Name = "rdgExecution";
			this.rdgExecution.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rdgExecution.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.rdgExecution.Properties.Appearance.Options.UseBackColor = true;
			this.rdgExecution.Properties.Appearance.Options.UseFont = true;
			this.rdgExecution.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rdgExecution.Properties.Columns = 1;
			this.rdgExecution.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Original", "&Original SQL twice using second run time and all others once"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("AllSQLTwice", "&All SQL twice using the second run time"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("AllSQLOnce", "All S&QL once")});
			this.rdgExecution.Size = new System.Drawing.Size(430, 75);
			this.rdgExecution.TabIndex = 1;
			this.rdgExecution.SelectedIndexChanged += new System.EventHandler(this.rdgExecution_SelectedIndexChanged);
			// 
			// grpContent
			// 
			this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.grpContent.Appearance.Options.UseFont = true;
			this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
			this.grpContent.AppearanceCaption.Options.UseFont = true;
			this.grpContent.Controls.Add(this.label4);
			this.grpContent.Controls.Add(this.rdgExecution);
			this.grpContent.Dock = System.Windows.Forms.DockStyle.None;
			this.grpContent.Size = new System.Drawing.Size(468, 105);
			this.grpContent.Text = "Run Time Retrieval Method";
			// 
			// pnlSpace
			// 
			this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pnlSpace.Appearance.Options.UseFont = true;
			this.pnlSpace.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.pnlSpace.TabIndex = 0;
			// 
			// grd
			// 
			this.grd.Controls.Add(this.label1);
			this.grd.Controls.Add(this.lblWarningMain);
			this.grd.Controls.Add(this.rdgGoal);
			this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grd.Location = new System.Drawing.Point(0, 0);
			this.grd.Name = "grd";
			this.grd.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
			this.grd.Size = new System.Drawing.Size(468, 432);
			this.grd.TabIndex = 1;
			this.grd.Text = "Best SQL Alternative Selection Criteria";
			// 
			// label1
			// 
			this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.label1.Location = new System.Drawing.Point(13, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 13);
			this.label1.TabIndex = 54;
			this.label1.Text = "Best alternative selected based on lowest";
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
			// rdgGoal
			// 
			this.rdgGoal.EditValue = "Total";
			this.rdgGoal.Location = new System.Drawing.Point(30, 40);
			this.rdgGoal.Name = "rdgGoal";
			this.rdgGoal.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rdgGoal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.rdgGoal.Properties.Appearance.Options.UseBackColor = true;
			this.rdgGoal.Properties.Appearance.Options.UseFont = true;
			this.rdgGoal.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rdgGoal.Properties.Columns = 1;
			this.rdgGoal.Size = new System.Drawing.Size(314, 133);
			this.rdgGoal.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label4.Location = new System.Drawing.Point(10, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(140, 13);
			this.label4.TabIndex = 53;
			this.label4.Text = "Retrieve run time executing";
			// 
			// ucPrefSQLabBestAltCriteria
			// 
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.grd);
			this.Name = "ucPrefSQLabBestAltCriteria";
			this.Controls.SetChildIndex(this.grpContent, 0);
			this.Controls.SetChildIndex(this.pnlSpace, 0);
			this.Controls.SetChildIndex(this.grd, 0);
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
			this.grpContent.ResumeLayout(false);
			this.grpContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdgExecution.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
			this.grd.ResumeLayout(false);
			this.grd.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rdgGoal.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
