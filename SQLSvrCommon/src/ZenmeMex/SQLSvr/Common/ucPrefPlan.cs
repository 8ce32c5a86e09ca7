/*
 * Preferences page for SQL Server execution-plan options: two spin editors hold a full-table-scan
 * warning threshold and a plan-comparison warning threshold, and an embedded plan control edits
 * the plan color settings as an XML string. LoadSetting copies the values from the shared
 * TParaComm.TParaExePla.Instance into the editors and builds the plan control, while SaveSetting
 * writes them back and persists them. SaveParamToXml and LoadParamFromXml move the same three
 * values to and from an XML document instead. FExplainPlan is created only through LoadSetting, so
 * the save and XML methods need LoadSetting to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common.CommonCtrls;
using DevExpress.XtraEditors;
using ZenmeMex.SQLSvr.Business.Common.Interfaces;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.Common
{
    public class ucPrefPlan : ucPrefBase
    {
        /// <summary>
        /// Element names for the three values, shared by SaveParamToXml and LoadParamFromXml so a
        /// saved document loads back.
        /// </summary>
        private const string XML_Color = "PlanColor";
        private const string XML_WarningThreshold = "WarningThreshold";
        private const string XML_ComparisonWarningThreshold = "ComparisonWarningThreshold";
        private ucExplainPlanSS FExplainPlan;
        private IContainer components;
        private PanelControl pnlQExplain;
        private SpinEdit speFullTableScan;
        private LabelControl lblTableScanWarning;
        private HelpProvider hpPlan;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SpinEdit edtPlanComparisonWarningPercentage;
        private LabelControl lblPlanComparisonWarning;

		#region Constructor
		public ucPrefPlan()
		{
			InitializeComponent();
		}
		#endregion

		#region Help GUI Methods
		/// <summary>
		/// Creates a fresh plan control on each call, set up for SQL Server, and hosts its property
		/// editor in pnlQExplain, seeded from the stored PlanColor value.
		/// </summary>
		private void LoadQExplain()
		{
			this.FExplainPlan = new ucExplainPlanSS();
            this.FExplainPlan.Init(TDatabaseType.dbtSQLServer);
            this.FExplainPlan.CreatePropertyEditor(TParaComm.TParaExePla.Instance.PlanColor.Value, this.pnlQExplain);


		}
		private void initHelp()
		{
            hpPlan.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hpPlan, this, HelpTopics.Pref_Execution_Plan_Options);
		}
		#endregion

		#region Setting GUI Methods
		/// <summary>
		/// Any exception is caught and returned as its full text with false; editors filled before
		/// the failure keep their new values.
		/// </summary>
		public override bool LoadSetting(out string aErrMsg)
		{
			try
			{
                TBaseLogMessage.SendLog(LogCategory.Debug, "Loading common - Explain Plan");
                
                this.SetSpinEdit(this.speFullTableScan, TParaComm.TParaExePla.Instance.FullTableScanWarningThreshold);
                this.SetSpinEdit(this.edtPlanComparisonWarningPercentage, TParaComm.TParaExePla.Instance.ComparisonWarningThreshold);
                this.LoadQExplain();
				this.initHelp();
				aErrMsg = "";
				return true;
			}
			catch (Exception ex)
			{
				aErrMsg = ex.ToString();
				return false;
			}
		}
		public override bool SaveSetting(out string aErrMsg)
		{
			try
			{
				TParaComm.TParaExePla.Instance.PlanColor.Value = this.FExplainPlan.GlobalPreferencesXML;
                TParaComm.TParaExePla.Instance.FullTableScanWarningThreshold.Value = this.speFullTableScan.Value;
                TParaComm.TParaExePla.Instance.ComparisonWarningThreshold.Value = this.edtPlanComparisonWarningPercentage.Value;
                // Reached only after all three values are assigned; if an earlier step throws,
                // this persist call is skipped.
                TParaComm.TParaExePla.Instance.SaveExecutionPlanValuesToReg();
				aErrMsg = "";
				return true;
			}
			catch (Exception ex)
			{
				aErrMsg = ex.ToString();
				return false;
			}
		}
		#endregion

		#region XML-related methods

        /// <summary>
        /// aXmlDocument must be well-formed XML with a root element, or LoadXml throws; the updated
        /// document is handed back through the ref parameter.
        /// </summary>
        public override void SaveParamToXml(ref string aXmlDocument)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(aXmlDocument);
            System.Xml.XmlNode subNode;
            subNode = CreateXmlSubNode(ref doc, doc.DocumentElement, XML_WarningThreshold, "");
            // Decimal text is formatted with the current culture, which LoadParamFromXml's
            // decimal.Parse also uses.
            subNode.InnerText = (this.speFullTableScan.Value).ToString();
            subNode = CreateXmlSubNode(ref doc, doc.DocumentElement, XML_ComparisonWarningThreshold, "");
            subNode.InnerText = (this.edtPlanComparisonWarningPercentage.Value).ToString();
            subNode = CreateXmlSubNode(ref doc, doc.DocumentElement, XML_Color, "");
            subNode.InnerText = this.FExplainPlan.GlobalPreferencesXML;
            aXmlDocument = doc.InnerXml.ToString();
        }

        /// <summary>
        /// Only direct children of the root are read; unknown names are ignored and, for a repeated
        /// name, the last one wins.
        /// </summary>
        public override void LoadParamFromXml(String aXmlDocument)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(aXmlDocument);
            foreach (System.Xml.XmlNode xnode in doc.DocumentElement.ChildNodes)
            {
                if (xnode.Name.Equals(XML_WarningThreshold))
                {
                    // Non-numeric text throws a FormatException, which is not caught here.
                    this.speFullTableScan.Value = decimal.Parse(xnode.InnerText);
                }
                else if (xnode.Name.Equals(XML_ComparisonWarningThreshold))
                {
                    this.edtPlanComparisonWarningPercentage.Value = decimal.Parse(xnode.InnerText);
                }
                else if (xnode.Name.Equals(XML_Color))
                {
                    this.FExplainPlan.GlobalPreferencesXML = xnode.InnerText;
                }
            }
        }
		#endregion
        #region Deconstructor
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Lays out a table with the scan threshold in row 0, the comparison threshold in row 1 and
		/// the plan panel in row 2 spanning both columns; IsFloatValue false keeps the scan
		/// threshold whole.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrefPlan));
			this.pnlQExplain = new DevExpress.XtraEditors.PanelControl();
			this.speFullTableScan = new DevExpress.XtraEditors.SpinEdit();
			this.lblTableScanWarning = new DevExpress.XtraEditors.LabelControl();
			this.hpPlan = new System.Windows.Forms.HelpProvider();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.edtPlanComparisonWarningPercentage = new DevExpress.XtraEditors.SpinEdit();
			this.lblPlanComparisonWarning = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
			this.grpContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlQExplain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.speFullTableScan.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtPlanComparisonWarningPercentage.Properties)).BeginInit();
			this.SuspendLayout();

			this.grpContent.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.grpContent, "grpContent");
			// 
			// pnlSpace
			// 
			this.pnlSpace.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pnlSpace.Appearance.Font")));
			this.pnlSpace.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.pnlSpace, "pnlSpace");
			// 
			// pnlQExplain
			//
			resources.ApplyResources(this.pnlQExplain, "pnlQExplain");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlQExplain, 2);
			this.pnlQExplain.Name = "pnlQExplain";
			// 
			// speFullTableScan
			// 
			resources.ApplyResources(this.speFullTableScan, "speFullTableScan");
			this.speFullTableScan.Name = "speFullTableScan";
			this.speFullTableScan.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("speFullTableScan.Properties.Appearance.BackColor")));
			this.speFullTableScan.Properties.Appearance.Options.UseBackColor = true;
			this.speFullTableScan.Properties.Appearance.Options.UseFont = true;
			this.speFullTableScan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.speFullTableScan.Properties.IsFloatValue = false;
			this.speFullTableScan.Properties.Mask.EditMask = resources.GetString("speFullTableScan.Properties.Mask.EditMask");
			this.speFullTableScan.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speFullTableScan.Properties.Mask.UseMaskAsDisplayFormat")));
			// 
			// lblTableScanWarning
			// 
			resources.ApplyResources(this.lblTableScanWarning, "lblTableScanWarning");
			this.lblTableScanWarning.Name = "lblTableScanWarning";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pnlQExplain, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblTableScanWarning, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.speFullTableScan, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.edtPlanComparisonWarningPercentage, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblPlanComparisonWarning, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// edtPlanComparisonWarningPercentage
			// 
			resources.ApplyResources(this.edtPlanComparisonWarningPercentage, "edtPlanComparisonWarningPercentage");
			this.edtPlanComparisonWarningPercentage.Name = "edtPlanComparisonWarningPercentage";
			this.edtPlanComparisonWarningPercentage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("spinEdit1.Properties.Appearance.BackColor")));
			this.edtPlanComparisonWarningPercentage.Properties.Appearance.Options.UseBackColor = true;
			this.edtPlanComparisonWarningPercentage.Properties.Appearance.Options.UseFont = true;
			this.edtPlanComparisonWarningPercentage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtPlanComparisonWarningPercentage.Properties.Mask.EditMask = resources.GetString("spinEdit1.Properties.Mask.EditMask");
			// 
			// lblPlanComparisonWarning
			// 
			resources.ApplyResources(this.lblPlanComparisonWarning, "lblPlanComparisonWarning");
			this.lblPlanComparisonWarning.Name = "lblPlanComparisonWarning";
			// 
			// ucPrefPlan
			// 
			this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucPrefPlan.Appearance.Font")));
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.Name = "ucPrefPlan";
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
			this.grpContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlQExplain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.speFullTableScan.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtPlanComparisonWarningPercentage.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
