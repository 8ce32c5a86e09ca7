/*
 * Hosts a preference dialog: a navigation tree built from XML on the left and, on the right, a
 * panel of preference pages (ucPrefBase controls), where each page is stored in the Tag of its
 * tree node. LoadTree fills dataSet1 from the XML and binds the tree to its first table. When
 * focus moves to a node with no page yet, the derived form creates one through LoadTreeNodeTag;
 * the page is then shown and the previous page is disabled. OK validates every created leaf page
 * in tree order, then saves each changed page found on the panel. Save and Load first create every
 * page, then pass XML text through all pages on the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.Common;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.MessageBox;
using System.IO;

namespace ZenmeMex.Preferences
{
    public partial class frmBasePreference : BaseXtraForm
    {
        /// <summary>
        /// ID of the top-level Development Options node; its children get IDs of roughly 999.01,
        /// 999.02 and so on, under ParentID 999.
        /// </summary>
        private const int C_DevelopmentOptions_ID = 999;

        /// <summary>
        /// Column names expected in the XML table; LoadTree looks up tree columns by these names,
        /// and the new rows built for development options list their values in this same order.
        /// </summary>
        public const string NODE_ID = "ID";
        public const string NODE_PARENTID = "ParentID";
        public const string NODE_CATEGORY = "Category";
        public const string NODE_CAPTION = "Caption";
        public const string NODE_CONTENT = "Content";

        private string FResourceName = string.Empty;
        private string FTreeXMLName = string.Empty;

        public string ResourceName
        {
            get { return FResourceName; }
            set { FResourceName = value; }
        }
        public string TreeXMLName
        {
            get { return FTreeXMLName; }
            set { FTreeXMLName = value; }
        }

        /// <summary>
        /// Hides or shows the whole button strip (Cancel, OK, Save, Load) as one unit.
        /// </summary>
        public bool ShowButtons
        {
            get { return this.vsFlowLayoutPanel1.Visible; }
            set { this.vsFlowLayoutPanel1.Visible = value; }
        }

        public TreeList TreeNav
        {
            get { return this.trvNav; }
        }

        #region Virtual methods

        /// <summary>
        /// Called when a focused node has no page yet, and for every leaf by LoadTreeNodePages; the
        /// base version throws, so a derived form must supply it.
        /// </summary>
        public virtual void LoadTreeNodeTag(TreeListNode aNode)
        {
            throw (new Exception(rcPreference.TheMethodOrOperationIsNotImplemented));
        }
        /// <summary>
        /// Depth-first walk that calls LoadTreeNodeTag only on leaves, whether or not their Tag is
        /// already set, so the override decides what to do with an already loaded node.
        /// </summary>
        public virtual void LoadTreeNodePages(TreeListNode aNode)
        {
            if (aNode.Nodes.Count > 0)
            {
                foreach (TreeListNode childNode in aNode.Nodes)
                {
                    LoadTreeNodePages(childNode);
                }
            }
            else
            {
                LoadTreeNodeTag(aNode);
            }
        }
        /// <summary>
        /// Creates the pages of every leaf under each root node; SaveToXml and LoadFromXml call it
        /// first so that every page is on pnlContent before they loop over its controls.
        /// </summary>
        public virtual void LoadAllPages()
        {
            foreach (TreeListNode node in this.trvNav.Nodes)
            {
                LoadTreeNodePages(node);
            }
        }
        /// <summary>
        /// Called on every focus change once data is loaded; the base version throws.
        /// </summary>
        public virtual void SetTreeListHelpTopic(TreeListNode aNode)
        {
            throw (new Exception(rcPreference.TheMethodOrOperationIsNotImplemented));
        }
        #endregion

        #region Private methods

        /// <summary>
        /// If either node has no control, nothing happens. The old page is disabled only when it is
        /// a different control from the new one; a parent that shares a child's control, such as
        /// the development root, would otherwise disable the page just shown.
        /// </summary>
        private void DisableNodeControl(TreeListNode aPrvNode, TreeListNode aCurNode)
        {
            if (aCurNode.Tag == null || aPrvNode.Tag == null)
                return;

            if (aCurNode.Tag != aPrvNode.Tag)
            {
                ucPrefBase prefUC = (ucPrefBase)aPrvNode.Tag;

                if (prefUC != null)
                    prefUC.Enabled = false;
            }
        }
        /// <summary>
        /// Pages are all docked to fill pnlContent, so raising one to the top of the z-order is
        /// what makes it the visible page; BeforeBringToFront runs first so the page can prepare
        /// itself.
        /// </summary>
        private void NodeControlBringToFront(TreeListNode aNode)
        {
            TBaseLogMessage.EnterMethod(LogCategory.Debug, "Enter method: " + "NodeControlBringToFront");
            try
            {
                if (aNode == null)
                    return;

                ucPrefBase prefUC = (ucPrefBase)aNode.Tag;

                if (prefUC != null)
                {
                    prefUC.Enabled = true;
                    prefUC.BeforeBringToFront();
                    prefUC.BringToFront();
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Debug, "Exit method: " + "NodeControlBringToFront");
            }
        }

        /// <summary>
        /// Validate input of all nodes
        /// </summary>
        private bool ValidateNodes(TreeListNodes aNodes)
        {
            string strMsg = "";
            TBaseLogMessage.EnterMethod(LogCategory.Debug, "Enter method: " + "ValidateNodes");
            try
            {
                // Recursive and depth-first: a parent is checked only through its children. Leaves
                // whose page has not been created are skipped. The first failing page is shown and
                // focused, and the walk stops; an error box appears only for ErrorPopErrorWindow,
                // while other error results stop silently.
                foreach (TreeListNode node in aNodes)
                {
                    if (node.HasChildren)
                    {
                        if (!ValidateNodes(node.Nodes))
                            return false;

                        continue;
                    }

                    ucPrefBase prefUC = (ucPrefBase)node.Tag;

                    if (prefUC != null)
                    {
                        ValidateResult res = prefUC.ValidateInput(out strMsg);
                        if (res != ValidateResult.NoError)
                        {
                            prefUC.BringToFront();
                            this.trvNav.FocusedNode = node;

                            if (res == ValidateResult.ErrorPopErrorWindow)
                                ShowMessage.Error(strMsg, MessageBoxButtons.OK);

                            return false;
                        }
                    }
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Debug, "Exit method: " + "ValidateNodes");
            }
            return true;
        }
        /// <summary>
        /// Save options of all nodes
        /// </summary>
        protected bool SaveNodes(TreeListNodes aNodes)
        {
            string strMsg = "";
            TBaseLogMessage.EnterMethod(LogCategory.Debug, "Enter method: " + "SaveNodes");
            try
            {
                // Walks the panel's controls instead of the tree, so only pages that have been
                // created are saved. On the first failed save the page is shown with its message
                // and the method returns false; pages saved before it stay saved.
                foreach (Control control in this.pnlContent.Controls)
                {
                    ucPrefBase prefUC = (ucPrefBase)control;

                    if (prefUC != null)
                    {
                        // Save the ones which changed
                        if (prefUC.IsSettingChanged)
                        {
                            if (!prefUC.SaveSetting(out strMsg))
                            {
                                prefUC.BringToFront();

                                ShowMessage.Error(strMsg, MessageBoxButtons.OK);

                                return false;
                            }
                        }
                    }
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Debug, "Exit method: " + "SaveNodes");
            }
            return true;
        }
        /// <summary>
        /// Saves against the whole tree; the work itself happens over the panel's controls.
        /// </summary>
        protected bool SaveNodes()
        {
            return SaveNodes(this.trvNav.Nodes);
        }

        /// <summary>
        /// Adds the development branch only when the HKCU parameter "DevT" reads "T" and
        /// DoCreateDevelopmentOptions returns at least one entry.
        /// </summary>
        private void CheckAndCreateDevelopmentOptions()
        {
            string strRegValue;
            strRegValue = TParaBase.GetKeyStringValue(TParaBase.regHKCUParameter, "DevT", "");
            if (strRegValue == "T")
            {
                Dictionary<string, ucPrefBase> Dev_options = DoCreateDevelopmentOptions();
                if (Dev_options != null && Dev_options.Count > 0)
                {
                    DataRow drValues = null;
                    TreeListNode Sub_rootNode = null;
                    float DevRootId = C_DevelopmentOptions_ID;
                    drValues = this.dataSet1.Tables[0].NewRow();
                    // Values follow the column order ID, ParentID, Category, Caption, Content;
                    // ParentID "0" and parent -1 place the node at the top level.
                    drValues.ItemArray = new object[] { DevRootId, "0", "Development", "Development Options", "Development Options" };
                    TreeListNode Main_rootNode = trvNav.AppendNode(drValues, -1);
                    foreach (KeyValuePair<string, ucPrefBase> kvp in Dev_options)
                    {
                        // Each child ID is the previous one plus 0.01, so with two entries the IDs
                        // are about 999.01 and 999.02.
                        DevRootId = DevRootId + 0.01F;
                        drValues = this.dataSet1.Tables[0].NewRow();
                        drValues.ItemArray = new object[] { DevRootId, C_DevelopmentOptions_ID, "Development", kvp.Key, kvp.Key };
                        Sub_rootNode = trvNav.AppendNode(drValues, Main_rootNode);
                        Sub_rootNode.Tag = kvp.Value;
                        // Unlike nodes from the XML, these pages are placed on the panel and
                        // loaded at once.
                        this.LoadNodeTagControl(Sub_rootNode);
                        // The root reuses the first child's control, so selecting the root shows
                        // that page.
                        if (Main_rootNode.Tag == null)
                        {
                            Main_rootNode.Tag = kvp.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the string form of xmlObj as XML into dataSet1 and binds the tree to its first
        /// table. On any exception it shows the message and returns false.
        /// </summary>
        protected bool LoadTree(object xmlObj)
        {
            try
            {
                // Clears previous rows and nodes so that a second call does not add duplicate
                // entries.
                this.dataSet1.Clear();
                this.trvNav.ClearNodes();
                this.trvNav.BeginUpdate();
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(xmlObj.ToString())))
                {
                    this.dataSet1.ReadXml(ms);
                    ms.Close();
                }
                this.trvNav.DataSource = dataSet1.Tables[0].DefaultView;
                this.trvNav.PopulateColumns();
                // Every column except Caption is hidden, so the tree shows captions only.
                this.trvNav.Columns[NODE_ID].VisibleIndex = -1;                         // Allow to hide ID
                this.trvNav.Columns[NODE_PARENTID].VisibleIndex = -1;                   // Allow to hide ParentID
                this.trvNav.Columns[NODE_CATEGORY].VisibleIndex = -1;                   // Allow to hide Category
                this.trvNav.Columns[NODE_CAPTION].VisibleIndex = 1;
                this.trvNav.Columns[NODE_CONTENT].VisibleIndex = -1;                    // Allow to hide Content
                this.trvNav.BestFitColumns();
                // Development nodes are added after the XML rows, inside the same update block.
                this.CheckAndCreateDevelopmentOptions();
                this.trvNav.EndUpdate();
                return true;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        /// <summary>
        /// Load UserControl to the node's Tag
        /// </summary>
        protected void LoadNodeTagControl(TreeListNode aNode)
        {
            // Setting Parent to pnlContent is what puts the page into the panel's Controls, the
            // collection that SaveNodes, SaveToXml and LoadFromXml loop over.
            string strMsg = "";

            TBaseLogMessage.SendLog(LogCategory.Debug, "Load user control of node: {0}", aNode != null ? aNode.GetValue(NODE_CAPTION) : null);

            if (aNode == null)
                return;

            ucPrefBase prefUC = (ucPrefBase)aNode.Tag;

            if (prefUC != null)
            {
                prefUC.Parent = this.pnlContent;
                prefUC.Dock = DockStyle.Fill;

                // When loading fails, the message is shown but the page stays on the panel.
                if (!prefUC.LoadSetting(out strMsg))
                {
                    ShowMessage.Error(strMsg, MessageBoxButtons.OK);
                    return;
                }
            }
            else
                TBaseLogMessage.SendLog(LogCategory.Debug, "prefUC is NULL in LoadNodeTagControl");
        }

        #endregion



        public frmBasePreference()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pages are created on demand here, so a node that is never focused gets no page unless
        /// LoadAllPages runs.
        /// </summary>
        private void trvNav_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TBaseLogMessage.EnterMethod(LogCategory.Debug, "Enter method: " + "trvNav_FocusedNodeChanged");
            try
            {
                if (this.trvNav.FocusedNode == null)
                    return;

                // Ignores focus events that arrive before LoadTree has filled dataSet1.
                if (this.dataSet1.Tables.Count > 0)
                {
                    // Create user controls dynamically
                    if (this.trvNav.FocusedNode.Tag == null)
                        this.LoadTreeNodeTag(this.trvNav.FocusedNode);

                    // Display corresponding user control to panel only
                    NodeControlBringToFront(this.trvNav.FocusedNode);

                    // Runs for each focused node, including nodes that already have a page.
                    SetTreeListHelpTopic(this.trvNav.FocusedNode);

                    // Disable corresponding user control to panel only
                    if (e.OldNode != null)
                        DisableNodeControl(e.OldNode, e.Node);
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Debug, "Exit method: " + "trvNav_FocusedNodeChanged");
            }
        }

        /// <summary>
        /// The dialog closes only when every page validates and every changed page saves; otherwise
        /// it stays open on the page that failed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateNodes(this.trvNav.Nodes))
            {
                if (SaveNodes(this.trvNav.Nodes))
                    this.Close();
            }
        }

        /// <summary>
        /// Closes without saving; the designer also gives this button a Cancel DialogResult.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected int SetFocusedNode(TreeListNode aNode)
        {
            return this.trvNav.SetFocusedNode(aNode);
        }

        protected TreeListNode FindNodeByFieldValue(string aFileName, System.Object aCellValue)
        {
            return this.trvNav.FindNodeByFieldValue(aFileName, aCellValue);
        }

        protected TreeListNode FirstNode
        {
            get { return this.trvNav.Nodes.FirstNode; }
        }

        /// <summary>
        /// Returns null in the base class, so no development branch appears unless a derived form
        /// overrides this; each key becomes a node caption and each value its page.
        /// </summary>
        protected virtual Dictionary<string, ucPrefBase> DoCreateDevelopmentOptions()
        {
            return null;
        }
        #region Load-Save Parameter from-to XML
        private void btnLoad_Click(object sender, EventArgs e)
        {
            LoadFromXml();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveToXml();
        }

        private void LoadFromXml()
        {
            SecurityXmlDocument sDoc;

            using (OpenFileDialog ofd = new OpenFileDialog())
                try
                {
                    ofd.RestoreDirectory = true;
                    sDoc = new SecurityXmlDocument();
                    ofd.Filter = TFileActions.FilterXmlAll;
                    ofd.DefaultExt = TFileActions.FilterXml;
                    // Runs before the file dialog, so every page exists even when the user then
                    // cancels.
                    LoadAllPages();
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        sDoc.Load(ofd.FileName);
                        // Only files whose first node is ProfileParam, as written by SaveToXml,
                        // are accepted; any other file shows an information box and loads nothing.
                        if (sDoc.FirstChild.Name != "ProfileParam")
                        {
                            ShowMessage.Information(rcPreference.Preference_LoadInfoContent, rcPreference.Preference_LoadInfoCaption, rcPreference.Preference_LoadInfoHeader, MessageBoxButtons.OK);
                            return;
                        }
                        // Each page receives the full document text and reads its own parameters
                        // from it.
                        for (int i = 0; i <= this.pnlContent.Controls.Count - 1; i++)
                        {
                            if (pnlContent.Controls[i] is ucPrefBase)
                                ((ucPrefBase)pnlContent.Controls[i]).LoadParamFromXml(sDoc.InnerXml.ToString());
                        }
                    }
                }
                finally
                {
                    if (ofd != null)
                        ofd.Dispose();
                }
        }

        private void SaveToXml()
        {
            System.Xml.XmlDocument sDoc = new SecurityXmlDocument();
            // Starts the document with only a ProfileParam root carrying a version attribute.
            CreatePreferencesOptionXmlRootNode(ref sDoc, "ProfileParam");
            // This text is passed by ref through each page in panel order, and each page can add
            // its part; the result is parsed again and written to the chosen file.
            string si = sDoc.InnerXml.ToString();
            LoadAllPages();
            using (SaveFileDialog sfd = new SaveFileDialog())
                try
                {
                    sfd.Filter = TFileActions.FilterXmlAll;
                    sfd.DefaultExt = TFileActions.FilterXml;
                    if (sfd.ShowDialog(this) == DialogResult.OK)
                    {
                        for (int i = 0; i <= this.pnlContent.Controls.Count - 1; i++)
                        {
                            if (pnlContent.Controls[i] is ucPrefBase)
                                ((ucPrefBase)pnlContent.Controls[i]).SaveParamToXml(ref si);
                        }
                        sDoc.LoadXml(si);
                        sDoc.Save(sfd.FileName);
                    }
                }
                finally
                {
                    if (sfd != null)
                        sfd.Dispose();
                }
        }

        private void CreatePreferencesOptionXmlRootNode(ref System.Xml.XmlDocument aXmlDoc, string aNodeName)
        {
            System.Xml.XmlElement eleTmp = aXmlDoc.CreateElement(aNodeName);
            // The version is written as "major.minor" from the product version parts.
            eleTmp.SetAttribute("version", TCommon.GetProductMajorVersion() + "." + TCommon.GetProductMinorVersion());

            aXmlDoc.AppendChild(eleTmp);
        }
        #endregion
    }
}
