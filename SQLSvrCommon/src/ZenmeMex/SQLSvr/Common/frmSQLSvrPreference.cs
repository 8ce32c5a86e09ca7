// Written for the build: no copy came with the source. The SQL Server edition's preferences dialog:
// frmBasePreference filled from the embedded tree SQLSvrPreferenceTree.xml, each leaf naming the 014
// ucPref* page it shows (as 011's frmSQLabPreference does for the Oracle SQL Lab pages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Common.SQLClassification;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Wraps each preference page in the tree built from the embedded XML, creating a page only
    /// when its node's Tag is first needed and picking the help topic from the type of the page a
    /// node holds.
    /// </summary>
    public class frmSQLSvrPreference : frmBasePreference
    {
        /// <summary>
        /// Maps the text in a leaf's NODE_CONTENT column to a factory for its page; a leaf whose
        /// text is not a key here is left with no page and a null Tag.
        /// </summary>
        private static readonly Dictionary<string, Func<ucPrefBase>> C_Pages = new Dictionary<string, Func<ucPrefBase>>
        {
            { nameof(ucPrefCommOptions), () => new ucPrefCommOptions() },
            { nameof(ucPrefCommDataDir), () => new ucPrefCommDataDir() },
            { nameof(ucPrefCommAppearance), () => new ucPrefCommAppearance() },
            { nameof(ucPrefPlan), () => new ucPrefPlan() },
            { nameof(ucPrefDBSetting), () => new ucPrefDBSetting() },
            { nameof(ucPrefCommonSC), () => new ucPrefCommonSC() },
        };
        /// <summary>
        /// Keyed by the page's runtime type, so the help lookup can work from whatever control sits
        /// in a node's Tag; a type not listed here falls back to the general options topic.
        /// </summary>
        private static readonly Dictionary<Type, HelpTopics> C_Topics = new Dictionary<Type, HelpTopics>
        {
            { typeof(ucPrefCommOptions), HelpTopics.Pref_General_Options }, { typeof(ucPrefCommDataDir), HelpTopics.Pref_Directory_Setup_Options },
            { typeof(ucPrefCommAppearance), HelpTopics.Pref_Appearance }, { typeof(ucPrefPlan), HelpTopics.Pref_Execution_Plan_Options },
            { typeof(ucPrefDBSetting), HelpTopics.Pref_Database_Setting_Options }, { typeof(ucPrefCommonSC), HelpTopics.Pref_SQL_Classification_Options },
        };
        private readonly HelpProvider FHelp = new HelpProvider();

        public frmSQLSvrPreference()
        {
            // Must be set before OnLoad, which reads the embedded resource under exactly this
            // name.
            TreeXMLName = "ZenmeMex.SQLSvr.Common.SQLSvrPreferenceTree.xml";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The focus is set only when LoadTree reports success, so a tree that failed to load
            // gets no focused node.
            using (var reader = new StreamReader(typeof(frmSQLSvrPreference).Assembly.GetManifestResourceStream(TreeXMLName)))
                if (LoadTree(reader.ReadToEnd()))
                    SetFocusedNode(FirstNode);
        }

        public override void LoadTreeNodeTag(TreeListNode aNode)
        {
            // A non-null Tag means the page already exists, so repeated calls for the same node
            // never build a second page.
            if (aNode == null || aNode.Tag != null)
                return;
            // A branch shows its first page.
            if (aNode.HasChildren)
            {
                // Recurses down first children, so root, then group, then leaf all end up holding
                // the leaf's single page instance.
                LoadTreeNodeTag(aNode.Nodes[0]);
                aNode.Tag = aNode.Nodes[0].Tag;
                return;
            }
            Func<ucPrefBase> create;
            if (!C_Pages.TryGetValue(Convert.ToString(aNode.GetValue(NODE_CONTENT)), out create))
                return;
            aNode.Tag = create();
            LoadNodeTagControl(aNode);
        }

        public override void SetTreeListHelpTopic(TreeListNode aNode)
        {
            HelpTopics topic;
            // Nodes with no page, or with a page type missing from the map, show the general
            // options topic.
            if (aNode.Tag == null || !C_Topics.TryGetValue(aNode.Tag.GetType(), out topic))
                topic = HelpTopics.Pref_General_Options;
            FHelp.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(FHelp, TreeNav, topic);
        }
    }
}
