/*
 * Builds the Oracle SQL Lab preferences tree from an embedded XML resource. It creates a page
 * control for a node only when that node's tag is first needed. A leaf node's Content string holds
 * the page's type name, and the same string is the key in FPages, so pages can find one another by
 * type. The batch-run page sends its mode changes, and its requests to restore predefined
 * settings, through delegates to the order-termination and best-alternative pages, but only to
 * those that are already loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Preferences;

namespace ZenmeMex.Oracle.SQLab
{
    /// <summary>
    /// The Oracle edition's preferences dialog (written for frmBasePreference, whose LoadTreeNodeTag and
    /// SetTreeListHelpTopic the edition must give): the tree comes from the data file SQLabPreferenceTree.xml,
    /// each leaf's Content names its page, and the SQL Lab pages are joined through their hand-off delegates.
    /// </summary>
    public class frmSQLabPreference : frmBasePreference
    {
        /// <summary>
        /// An embedded resource that holds the named predefined settings sets read by
        /// RestorePredefinedValues.
        /// </summary>
        private const string C_PredefinedXMLName = "ZenmeMex.Oracle.SQLab.SQLabPredefinedSettings.xml";
        /// <summary>
        /// Keyed by a node's Content, which is a page type name; Page&lt;T&gt; depends on this.
        /// </summary>
        private readonly Dictionary<string, ucPrefBase> FPages = new Dictionary<string, ucPrefBase>();
        private readonly HelpProvider FHelp = new HelpProvider();

        public frmSQLabPreference()
        {
            // Set in the constructor because OnLoad reads it.
            TreeXMLName = "ZenmeMex.Oracle.SQLab.SQLabPreferenceTree.xml";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first node is focused only when LoadTree reports success.
            if (LoadTree(ReadData(TreeXMLName)))
                SetFocusedNode(FirstNode);
        }

        private static string ReadData(string aName)
        {
            // Both names are manifest resources of this assembly, read whole as text.
            using (var reader = new StreamReader(typeof(frmSQLabPreference).Assembly.GetManifestResourceStream(aName)))
                return reader.ReadToEnd();
        }

        private static string Content(TreeListNode aNode)
        {
            return Convert.ToString(aNode.GetValue(NODE_CONTENT));
        }

        /// <summary>
        /// The batch-run page hands its mode to the two criteria pages, so the three load together, it last.
        /// </summary>
        private static readonly string[] C_LabGroup =
            { nameof(ucPrefSQLLabOrderTermination), nameof(ucPrefSQLabBestAltCriteria), nameof(ucPrefSQLLabBatchRunSettings) };

        public override void LoadTreeNodeTag(TreeListNode aNode)
        {
            // A non-null Tag means the page is already loaded, so a second call does nothing.
            if (aNode == null || aNode.Tag != null)
                return;
            // A branch shows its first page, as the development branch does.
            if (aNode.HasChildren)
            {
                LoadTreeNodeTag(aNode.Nodes[0]);
                // The branch reuses the first child's page object, so both nodes show the same
                // control.
                aNode.Tag = aNode.Nodes[0].Tag;
            }
            else if (Array.IndexOf(C_LabGroup, Content(aNode)) >= 0)
            {
                // A node that FindNodeByFieldValue does not find comes back null, and LoadPage
                // skips it.
                foreach (string content in C_LabGroup)
                    LoadPage(FindNodeByFieldValue(NODE_CONTENT, content));
            }
            else
                LoadPage(aNode);
        }

        private void LoadPage(TreeListNode aNode)
        {
            if (aNode == null || aNode.Tag != null)
                return;
            // Content with no matching page type returns null, and the node stays without a tag.
            ucPrefBase page = CreatePage(Content(aNode));
            if (page == null)
                return;
            FPages[Content(aNode)] = page;
            aNode.Tag = page;
            LoadNodeTagControl(aNode);
        }

        private ucPrefBase CreatePage(string aContent)
        {
            if (aContent == nameof(ucPrefSQLLabBatchRunSettings))
            {
                var page = new ucPrefSQLLabBatchRunSettings();
                // These delegates let the batch-run page reach its sibling pages without holding a
                // reference to them.
                page.SQLabBatchRunSettingChange = BatchRunSettingChange;
                page.RestorePredefinedValues = RestorePredefinedValues;
                return page;
            }
            if (aContent == nameof(ucPrefSQLLabOrderTermination))
                return new ucPrefSQLLabOrderTermination();
            if (aContent == nameof(ucPrefSQLabBestAltCriteria))
                return new ucPrefSQLabBestAltCriteria();
            if (aContent == nameof(ucPrefFakeOptimizer))
            {
                var page = new ucPrefFakeOptimizer();
                // The optimization options live with the batch-run settings.
                page.GoToOptimizer += () => SetFocusedNode(FindNodeByFieldValue(NODE_CONTENT, nameof(ucPrefSQLLabBatchRunSettings)));
                return page;
            }
            return null;
        }

        private T Page<T>() where T : ucPrefBase
        {
            ucPrefBase page;
            // The lookup key is the type name; for example, Page<ucPrefSQLabBestAltCriteria> looks
            // up "ucPrefSQLabBestAltCriteria", the nameof key stored by LoadPage.
            return FPages.TryGetValue(typeof(T).Name, out page) ? (T)page : null;
        }

        private void BatchRunSettingChange(string aBatchRunSetting)
        {
            var order = Page<ucPrefSQLLabOrderTermination>();
            var bestAlt = Page<ucPrefSQLabBestAltCriteria>();
            // A page that has not been loaded yet is skipped and gets no update.
            if (order != null) order.UpdateControl(aBatchRunSetting);
            if (bestAlt != null) bestAlt.UpdateControl(aBatchRunSetting);
        }

        private void RestorePredefinedValues(string aSetName)
        {
            XmlDocument doc = new SecurityXmlDocument();
            doc.LoadXml(ReadData(C_PredefinedXMLName));
            // When aSetName is missing from the predefined file, the result is null and no page
            // changes.
            XmlElement level = TParaHelper.GoToLevel(doc, aSetName, 0);
            if (level == null)
                return;
            var order = Page<ucPrefSQLLabOrderTermination>();
            var bestAlt = Page<ucPrefSQLabBestAltCriteria>();
            if (order != null) order.UpdateSetting(level);
            if (bestAlt != null) bestAlt.UpdateSetting(level);
        }

        public override void SetTreeListHelpTopic(TreeListNode aNode)
        {
            HelpTopics topic;
            // Any other tag falls through to the batch-run topic, and this includes a branch node
            // that shares its first child's page.
            if (aNode.Tag is ucPrefSQLLabOrderTermination) topic = HelpTopics.SQLabTerminationCriteria;
            else if (aNode.Tag is ucPrefSQLabBestAltCriteria) topic = HelpTopics.SQLabPreferenceBestAlternative;
            else if (aNode.Tag is ucPrefFakeOptimizer) topic = HelpTopics.HID_INTERGRATION_HIDE;
            else topic = HelpTopics.SQLLab_BatchRun_Settings;
            // The help file is assigned on each call, just before the topic is bound to TreeNav.
            FHelp.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(FHelp, TreeNav, topic);
        }
    }
}
