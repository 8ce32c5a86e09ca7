/*
 * Lets the user view and edit a set of SQL classification rules kept in one rules manager and
 * shown as rows of a tree list, where each node's Tag holds its rule object. Loading parses rules
 * XML into the manager, from the shared parameter or from a matching child node of a given
 * document, then rebuilds the list and help. Saving serialises the manager back to XML. The grid's
 * in-place editors write straight into the focused rule, while New, Remove and Restore keep the
 * tree and the manager in step. Each appended rule's DescChanged event is wired here so its name
 * can follow its description.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Business.Common.SQLClassification;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common.SQLClassification
{
    public partial class ucPrefCommonSC : ucPrefBase
    {
        #region Fields
        /// <summary>
        /// The one rule collection this page edits; each load replaces its contents, and
        /// SaveSetting and SaveParamToXml serialise it.
        /// </summary>
        private TSCRulesManager FRulesManager = new TSCRulesManager();
        #endregion

        #region Properties
        /// <summary>
        /// Yields null when no row has focus or the focused node's Tag is not a TSCRule.
        /// </summary>
        private TSCRule CurrentRule
        {
            get
            {
                return trvRuleList.FocusedNode!=null ? trvRuleList.FocusedNode.Tag as TSCRule : null;
            }
        }
        #endregion

        public ucPrefCommonSC() {
            InitializeComponent();
        }

        /// <summary>
        /// Failures come back as false plus the exception message instead of a throw; the manager
        /// may be left partly loaded.
        /// </summary>
        public override bool LoadSetting(out string aErrMsg) {
            bool _Result = true;
            aErrMsg = "";
            try {
                FRulesManager.LoadFromXml(TParaComm.TParaSCC.Instance.RulesXml);
                InitRuleList();
                InitHelp();
            } catch (Exception e) {
                aErrMsg = e.Message;
                _Result = false;
            }
            return _Result;
        }

        public override bool SaveSetting(out string aErrMsg) {
            bool returnValue = true;
            aErrMsg = "";
            try {
                string oldValue = TParaComm.TParaSCC.Instance.RulesXml;
                string newValue = FRulesManager.ToXml();
                // The shared parameter is assigned only when the XML differs, so an unchanged page
                // leaves it untouched.
                if (oldValue != newValue) {
                    TParaComm.TParaSCC.Instance.RulesXml = newValue;
                }
            }
            catch (Exception e)
            {
                aErrMsg = e.Message;
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Puts the rules XML as the text of a child named after this control, under the document's
        /// first node, and returns the updated XML through the ref parameter.
        /// </summary>
        public override void SaveParamToXml(ref string aXmlDocument)
        {
            XmlNode _Node;
            ZenmeMex.Common.Foundation.SecurityXmlDocument _Doc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
            // With a null resolver, LoadXml does not fetch external resources referenced by the
            // XML.
            _Doc.XmlResolver = null;
            _Doc.LoadXml(aXmlDocument);
            string _RulesXml = FRulesManager.ToXml();
            _Node = base.CreateXmlSubNode(ref _Doc, _Doc.FirstChild, this.Name, "");
            _Node.InnerText = _RulesXml;
            aXmlDocument = _Doc.InnerXml.ToString();
        }

        /// <summary>
        /// Reverses SaveParamToXml: only the first child of the first node whose name equals this
        /// control's Name is loaded; with no match the current rules stay as they are.
        /// </summary>
        public override void LoadParamFromXml(string aXmlDocument)
        {
            XmlDocument _Doc = new XmlDocument();
            _Doc.XmlResolver = null;
            _Doc.LoadXml(aXmlDocument);
            foreach (XmlNode _Node in _Doc.FirstChild.ChildNodes)
            {
                if (_Node.Name != this.Name)
                    continue;
                FRulesManager.LoadFromXml(_Node.InnerText);
                InitRuleList();
                InitHelp();
                return;
            }
        }

        private void InitRuleList()
        {
            // The rebuild is wrapped in unbound-load mode so the tree refreshes once, and the
            // finally ends that mode even if appending a rule throws.
            trvRuleList.BeginUnboundLoad();
            try
            {
                trvRuleList.ClearNodes();
                foreach (TSCRule rule in FRulesManager.Rules)
                {
                    AppendRule(rule);
                }
                // After the rebuild the focused row may have changed or be gone, so the browser is
                // repointed, possibly to null.
                ucDescBrowser.Rule = CurrentRule;
                UpdateControls();
            }
            finally
            {
                trvRuleList.EndUnboundLoad();
            }
        }

        private void AppendRule(TSCRule aRule)
        {
            aRule.DescChanged += new EventHandler(Rule_DescChanged);
            // Values go in column order Enabled, Name, Classification, so index 1 is the name cell
            // that Rule_DescChanged writes; parent -1 makes a top-level row.
            TreeListNode _Node = trvRuleList.AppendNode(new object[] { aRule.Enabled, aRule.Name, aRule.ClassificationType.ToString() }, -1);
            _Node.Tag = aRule;
        }

        private void UpdateControls()
        {
            // Remove is enabled only when rows exist and one has focus.
            btnDel.Enabled = trvRuleList.Nodes.Count > 0 && trvRuleList.FocusedNode != null;
        }

        #region Help
        private void InitHelp()
        {
            hpSC.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hpSC, this, HelpTopics.Pref_SQL_Classification_Options);
        }
        #endregion

        #region Event Handlers

        private void btnNew_Click(object sender, EventArgs e)
        {
            TSCRule _NewRule;
            // Only when the dialog returns true is the new rule added to both the tree and the
            // manager.
            if (frmSCNewRule.Show(out _NewRule, FRulesManager))
            {
                AppendRule(_NewRule);
                ucDescBrowser.Rule = CurrentRule;
                FRulesManager.Add(_NewRule);
                UpdateControls();
            }
        }

        private void trvRuleList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            ucDescBrowser.Rule = CurrentRule;
        }

        private void ucPrefCommonSC_Load(object sender, EventArgs e)
        {
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (trvRuleList.FocusedNode != null)
            {
                // The Tag is read before DeleteNode because the node is gone afterwards.
                TSCRule _Rule = trvRuleList.FocusedNode.Tag as TSCRule;
                trvRuleList.DeleteNode(trvRuleList.FocusedNode);
                FRulesManager.Delete(_Rule);
                UpdateControls();
            }
        }

        private void ricboClassification_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            TreeListNode _Node = trvRuleList.FocusedNode;
            if (_Node != null)
            {
                TSCRule _Rule = _Node.Tag as TSCRule;
                // Maps the combo text to the enum; "Complex" sets TClassificationType.Complex, and
                // any text other than the two listed items leaves the rule unchanged.
                switch (e.NewValue.ToString())
                {
                    case "Problematic":
                        _Rule.ClassificationType = TClassificationType.Problematic;
                        break;
                    case "Complex":
                        _Rule.ClassificationType = TClassificationType.Complex;
                        break;
                }
            }
        }

        private void richkRuleEnabled_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            TreeListNode _Node = trvRuleList.FocusedNode;
            if (_Node != null)
            {
                TSCRule _Rule = _Node.Tag as TSCRule;
                // The check editor's new value is cast directly to bool.
                _Rule.Enabled = (bool)e.NewValue;
            }
        }

        private void riedtRuleName_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The duplicate check comes first, so a clashing name cancels the edit and the cell
            // keeps its old text.
            if (FRulesManager.RuleNameExists(e.NewValue.ToString()))
            {
                ShowMessage.Information(SCResources.ModifyRule_NameExists, MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
            TreeListNode _Node = trvRuleList.FocusedNode;
            if (_Node != null)
            {
                TSCRule _Rule = _Node.Tag as TSCRule;
                _Rule.Name = e.NewValue.ToString();
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Replaces the current rules with the manager's defaults; nothing reaches the shared
            // parameter until SaveSetting.
            FRulesManager.LoadFromXml(TSCRulesManager.DefaultRules);
            InitRuleList();
        }

        /// <summary>
        /// When a rule's description changes, its name is reset to the default name, silently if it
        /// still has the default, otherwise only after the user answers Yes.
        /// </summary>
        private void Rule_DescChanged(object sender, EventArgs e)
        {
            if (CurrentRule != null)
            {
                if (CurrentRule.NotDefaultName)
                {
                    if (ShowMessage.Question(SCResources.ModifyRule_ChangeNamePrompt, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        CurrentRule.Name = CurrentRule.DefaultName; //Suppressing RuleNameExists() check;
                        // The node holds its own copy of the values given in AppendRule, so the
                        // name cell must be set by hand to show the new name.
                        trvRuleList.FocusedNode.SetValue(1, CurrentRule.Name);
                    }
                }
                else
                {
                    CurrentRule.Name = CurrentRule.DefaultName;
                    trvRuleList.FocusedNode.SetValue(1, CurrentRule.Name);
                }
            }
        }

        #endregion
    }
}
