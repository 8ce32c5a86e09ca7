/*
 * A preferences page for execution plan options: two spin edits hold the full table scan and plan
 * comparison warning thresholds, and an explain-plan property editor hosted in pnlQExplain holds
 * the plan color settings. LoadSetting copies the stored values from the shared
 * TParaComm.TParaExePla.Instance into the controls and builds the editor. SaveSetting writes them
 * back and persists them. SaveParamToXml and LoadParamFromXml move the same three values through
 * an in-memory XML string instead.
 */
namespace ZenmeMex.SQLSvr.Common {
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.XtraEditors;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.Preferences;
    using ZenmeMex.SQLSvr.Business.Common;
    using ZenmeMex.SQLSvr.Common.CommonCtrls;

    public partial class ucPrefPlan : ucPrefBase
    {
        public ucPrefPlan()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Element names under the document root; SaveParamToXml writes them and LoadParamFromXml
        /// matches them, so both must use the same names.
        /// </summary>
        private const string XML_Color = "PlanColor";
        private const string XML_WarningThreshold = "WarningThreshold";
        private const string XML_ComparisonWarningThreshold = "ComparisonWarningThreshold";

        /// <summary>
        /// Assigned only in LoadQExplain, so SaveSetting and both XML methods need LoadSetting to
        /// have reached LoadQExplain first.
        /// </summary>
        private ucExplainPlanSS FExplainPlan;

        /// <summary>
        /// To Load PlanColor Control.
        /// </summary>
        private void LoadQExplain()
        {
            this.FExplainPlan = new ucExplainPlanSS();
            this.FExplainPlan.Init(TDatabaseType.SQL_Server);
            // The stored plan color value seeds the editor, and the editor is placed into
            // pnlQExplain.
            this.FExplainPlan.CreatePropertyEditor(TParaComm.TParaExePla.Instance.PlanColor.Value, this.pnlQExplain);
        }

        /// <summary>
        /// To initialize the help on the page
        /// </summary>
        private void initHelp()
        {
            this.hpPlan.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            // The help file path must be set before the topic is assigned to this page.
            THelpFile.AssignHelpTopic(this.hpPlan, this, HelpTopics.Pref_Execution_Plan_Options);
        }

        /// <summary>
        /// To load the options from the stored settings.
        /// </summary>
        /// <param name="aErrMsg"></param>
        /// <returns></returns>
        public override bool LoadSetting(out string aErrMsg)
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.Preferences, "Loading common - Explain Plan");

                //To set Table Scan Warning Threshold
                this.SetSpinEdit(this.speFullTableScan, TParaComm.TParaExePla.Instance.FullTableScanWarningThreshold);

                //To set Plan Comparison Warning Threshold
                this.SetSpinEdit(this.edtPlanComparisonWarningPercentage, TParaComm.TParaExePla.Instance.ComparisonWarningThreshold);

                // Runs after the thresholds are set; if a threshold throws, the editor is not
                // built and the catch returns false.
                LoadQExplain();
                initHelp();
                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, becomes the error message.
                aErrMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Save explain plan color, table scan and plan comparison warning thresholds to the stored settings.
        /// </summary>
        /// <param name="aErrMsg"></param>
        /// <returns></returns>
        public override bool SaveSetting(out string aErrMsg)
        {
            try
            {

                // GlobalPreferencesXML is read back from the editor here, so color changes made in
                // the editor are saved.
                TParaComm.TParaExePla.Instance.PlanColor.Value = this.FExplainPlan.GlobalPreferencesXML;
                TParaComm.TParaExePla.Instance.FullTableScanWarningThreshold.Value = this.speFullTableScan.Value;
                TParaComm.TParaExePla.Instance.ComparisonWarningThreshold.Value = this.edtPlanComparisonWarningPercentage.Value;
                // The Value assignments above only change the shared instance; this call persists
                // them.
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

        /// <summary>
        /// Implementation for save other preferences to in memory xml.
        /// </summary>
        /// <param name="aXmlDocument"></param>
        public override void SaveParamToXml(ref string aXmlDocument)
        {
            XmlNode xmlNode;
            ZenmeMex.Common.Foundation.SecurityXmlDocument xDoc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
            // With no resolver, external DTDs or entities are not fetched while the input string
            // is parsed.
            xDoc.XmlResolver = null;

            xDoc.LoadXml(aXmlDocument);

            xmlNode = this.CreateXmlSubNode(ref xDoc, xDoc.DocumentElement, XML_WarningThreshold, ""); // Table Scan warning threshold
            xmlNode.InnerText = this.speFullTableScan.Value.ToString();

            xmlNode = this.CreateXmlSubNode(ref xDoc, xDoc.DocumentElement, XML_ComparisonWarningThreshold, ""); // Plan comparison warning threshold
            xmlNode.InnerText = this.edtPlanComparisonWarningPercentage.Value.ToString();

            xmlNode = this.CreateXmlSubNode(ref xDoc, xDoc.DocumentElement, XML_Color, ""); // common
            xmlNode.InnerText = this.FExplainPlan.GlobalPreferencesXML;

            // The caller's string is replaced with the updated document.
            aXmlDocument = xDoc.InnerXml.ToString();
        }

        /// <summary>
        /// Implementation for load other preferences from in memory xml.
        /// </summary>
        /// <param name="aXmlDocument"></param>
        public override void LoadParamFromXml(string aXmlDocument)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;

            xDoc.LoadXml(aXmlDocument);

            // Only direct children of the root are checked; unknown names are ignored, and a
            // missing node leaves its control unchanged. If a name repeats, the last one wins.
            foreach (XmlNode node in xDoc.DocumentElement.ChildNodes)
            {
                if (node.Name == XML_WarningThreshold)
                {
                    // Decimal.Parse uses the current culture and throws on non-numeric text, so
                    // the text should come from SaveParamToXml under the same culture.
                    this.speFullTableScan.Value = Decimal.Parse(node.InnerText);
                }
                else if (node.Name == XML_ComparisonWarningThreshold)
                {
                    this.edtPlanComparisonWarningPercentage.Value = Decimal.Parse(node.InnerText);
                }
                else if (node.Name == XML_Color)
                {
                    this.FExplainPlan.GlobalPreferencesXML = node.InnerText;
                }
            }
        }
    }
}
