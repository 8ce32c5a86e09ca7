/*
 * Extends the shared explain-plan control for SQL Server plans by finding missing-index hints in
 * the plan XML and offering them to the user. When the plan XML changes, DoPlanXMLChanged drops
 * the cached data and ReadMissingIndexXML parses the top-level PlanElement entries into
 * MissingIndexGroup objects. Those objects then feed the plan-note link, the toolbar buttons, the
 * details panel script and the user-define event. The cached lists stay in place until
 * ClearMissingIndexData resets them to null, so a plan is parsed at most once between resets.
 * Whether anything appears depends on AllowShowMissingIndexWarning, the parsed HasMissingIndex
 * flag and whether the base warning panel is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.Business.Common;
using System.IO;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Common.CommonCtrls
{
  /// <summary>
  /// Adds missing-index parsing and UI to the base plan control, and overrides how it renders
  /// plan-panel messages and plan notes for SQL Server.
  /// </summary>
  public class ucExplainPlanSS : Torritix.Tuning.Common.ucExplainPlan
    {
        const string C_Link_GetPlan_Text = "Get Plan";
        const string C_Link_ViewMissingIdx_ID = "ViewMissingIdx_ID";
        const string C_WarningMessageXML_MissingIndex = "<WarningPanel msg_icon=\"{0}\"><Text><![CDATA[{1} ]]></Text></WarningPanel>";

        /// <summary>
        /// Element and attribute names that ReadMissingIndexXML looks for in the plan XML: the
        /// root, each plan step, the flag attribute on the root, and the element holding
        /// HTML-encoded missing-index XML.
        /// </summary>
        const string C_PlanXML_Node_ExplainPlan = "ExplainPlan";
        const string C_PlanXML_Node_PlanElement = "PlanElement";
        const string C_PlanXML_Atrr_HasMissingIndex = "HasMissingIndex";
        const string C_PlanXML_Node_MissingIndex_h = "MissingIndex_h";

        /// <summary>
        /// Parsed from the root's HasMissingIndex attribute; it stays false when the attribute is
        /// absent or the XML is blank.
        /// </summary>
        bool FHasMissingIndex;
        bool FAllowShowMissingIndexWarning;
        bool FAllowShowGenerateIndexes;
        /// <summary>
        /// Decoded missing-index XML fragments, one per matching top-level PlanElement. A null
        /// value means "not parsed yet", which is what lets ReadMissingIndexXML skip reparsing.
        /// </summary>
        List<String> FMissingIndexXMLList;
        /// <summary>
        /// Groups built from FMissingIndexXMLList, in document order; only the first group is used
        /// for the script and the user-define event.
        /// </summary>
        List<MissingIndexGroup> FMissingIndexGroupList;
        /// <summary>
        /// Created lazily on the first request to view details, then reused and toggled visible or
        /// hidden.
        /// </summary>
        ucMissingIndexInformation FMissingIndexInformationControl;
        /// <summary>
        /// Subscriber callbacks stored behind custom event accessors so the control can null-check
        /// them and read their return values directly.
        /// </summary>
        delegate_ReturnBool FIsFocusGroupRow;
        Action FShowSSPlanHelp;
        delegate_AssociateHelpId FAssociateHelpId;
        ucExplainPlan.stringTPlanType FCustomMessageNoActualPlan;

        /// <summary>
        /// One MissingIndexGroup element: its Impact text and the indexes parsed from its
        /// MissingIndex children.
        /// </summary>
        class MissingIndexGroup
        {
            public String Impact { get; set; }
            public List<TIndexObject> Indexes { get; set; }
            public MissingIndexGroup()
            {
                // Impact stays "-1" when the group element has no Impact attribute.
                Impact = "-1";
                Indexes = new List<TIndexObject>();
            }
        }

        public delegate void delegate_AssociateHelpId(Control ucMissingIndex, Control panelNote);
        /// <summary>
        /// Invoked once, when the details control is first created, with that control and the plan
        /// notes editor.
        /// </summary>
        public event ucExplainPlanSS.delegate_AssociateHelpId OnAssociateHelpId
        {
            add { FAssociateHelpId += value; }
            remove { FAssociateHelpId -= value; }
        }
        public void AssociateHelpIdForMissingIndexUI()
        {
            if (FMissingIndexInformationControl != null)
            {
            }
        }
        public delegate bool delegate_ReturnBool();
        /// <summary>
        /// Consulted by GenerateDisplayMessage for the "no plan" message types; a true result
        /// disables links in the message editor.
        /// </summary>
        public event ucExplainPlanSS.delegate_ReturnBool OnIsFocusGroupRow
        {
            add
            {
                FIsFocusGroupRow += value;
            }
            remove
            {
                FIsFocusGroupRow -= value;
            }
        }
        /// <summary>
        /// Raised from the base ShowPlanHelp event; the topic id is not passed on.
        /// </summary>
        public event Action ShowSSPlanHelp
        {
            add
            {
                FShowSSPlanHelp += value;
            }
            remove
            {
                FShowSSPlanHelp -= value;
            }
        }

      // For QSR
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override string ActualPlanXml
        {
            get
            {
                return base.ActualPlanXml;
            }
            set
            {
                base.ActualPlanXml = value;

                // Only an exact empty string clears the outdated flag; null or any other value
                // leaves it as the base setter left it.
                if (value == string.Empty)
                {
                    base.ActualPlanOutdated = false;
                }

            }
        }
        
        // For QSR
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override string VirtualPlanXml
        {
            get
            {
                return base.VirtualPlanXml;
            }
            set
            {
                base.VirtualPlanXml = value;

                if (value == string.Empty)
                {
                    // Same rule as ActualPlanXml: assigning string.Empty also resets the virtual
                    // plan's outdated flag.
                    base.VirtualPlanOutdated = false;
                }
            }
        }

        [DefaultValue(true)]
        public bool AllowShowMissingIndexWarning
        {
            get
            {
                return FAllowShowMissingIndexWarning;
            }
            set
            {
                FAllowShowMissingIndexWarning = value;
            }
        }

        [DefaultValue(false)]
        public bool AllowShowGenerateIndexes
        {
            get
            {
                return FAllowShowGenerateIndexes;
            }
            set
            {
                FAllowShowGenerateIndexes = value;
            }
        }

        /// <summary>
        /// Full visibility test for missing-index UI. It needs the parsed flag, so it is only
        /// meaningful after ReadMissingIndexXML has run for the current plan.
        /// </summary>
        protected bool ShowMissingIndexInformation
        {
            get
            {
                return AllowShowMissingIndexWarning &&
                       HasMissingIndex &&
                       !base.WarningPanelVisible;
            }
        }

        protected bool HasMissingIndex
        {
            get
            {
                return FHasMissingIndex;
            }
        }

        // Always return 1 if it has multiple records since it just provides single one of missing index
        protected int DisplayMissingIndexCount
        {
            get
            {
                int lCount = 0;
                foreach (MissingIndexGroup lMissingIndexGroup in FMissingIndexGroupList)
                {
                    lCount += lMissingIndexGroup.Indexes.Count;
                }

                if (lCount > 1)
                {
                    return 1;
                }
                else
                {
                    return lCount;
                }
            }
        }

        /// <summary>
        /// Fire when generate index button clicked.
        /// </summary>
        [Category("Contoso"),
        Description("Fire when generate index button clicked.")]
        public event EventHandler GenerateIndexClicked;

        /// <summary>
        /// Fire when user define index button clicked.
        /// </summary>
        [Category("Contoso"),
        Description("Fire when user define index button clicked.")]
        public event EventHandler<UserDefineIndexEventArgs> UserDefineIndexClicked;

        /// <summary>
        /// The missing-index buttons start hidden and are inserted into the base plan menu;
        /// UpdateUI later decides whether they become visible.
        /// </summary>
        public ucExplainPlanSS()
        {
            // Set before InitializeComponent so the warning is allowed by default, matching the
            // DefaultValue(true) attribute.
            FAllowShowMissingIndexWarning = true;

            InitializeComponent();

            btnViewMissingIndexDetails.Visibility = BarItemVisibility.Never;
            btnGenerateIndexes.Visibility = BarItemVisibility.Never;

            if (!DesignMode)
            {
                // Skipped at design time, so the designer surface does not get the extra menu
                // links.
                base.InsertPlanMenuButton(ucExplainPlan.PlanMenuItemLocation.Down, new LinkPersistInfo(btnViewMissingIndexDetails, true), new LinkPersistInfo(btnGenerateIndexes));
            }
        }

        /// <summary>
        /// Resets the cache to its "not parsed" state; setting the lists to null is what makes the
        /// next ReadMissingIndexXML call parse again.
        /// </summary>
        private void ClearMissingIndexData()
        {
            FHasMissingIndex = false;

            if (FMissingIndexXMLList != null)
            {
                FMissingIndexXMLList.Clear();
                FMissingIndexXMLList = null;
            }

            if (FMissingIndexGroupList != null)
            {
                FMissingIndexGroupList.Clear();
                FMissingIndexGroupList = null;
            }
        }

        /// <summary>
        /// Same test as ShowMissingIndexInformation without the HasMissingIndex flag. Callers use
        /// it before parsing, because the flag is only known after ReadMissingIndexXML runs.
        /// </summary>
        private bool CanShowMissingIndexInformation()
        {
          return AllowShowMissingIndexWarning && !base.WarningPanelVisible;
        }

        /// <summary>
        /// Parses in two passes. The first pass reads the root flag and collects the decoded
        /// MissingIndex_h text of each PlanElement at the depth of the first PlanElement. The
        /// second pass parses each collected fragment into groups and TIndexObject instances. It
        /// does nothing when the cache already exists or Xml is blank.
        /// </summary>
        void ReadMissingIndexXML()
        {
            if (FMissingIndexXMLList == null && !string.IsNullOrWhiteSpace(Xml))
            {
                FMissingIndexXMLList = new List<String>();
                FMissingIndexGroupList = new List<MissingIndexGroup>();

                // Holds the depth of the first PlanElement; later PlanElements at any other depth,
                // such as nested steps, are skipped.
                int? ExplainPlanDepth = null;
                using (StringReader lStringReader = new StringReader(Xml))
                {
                    using (XmlReader lReader = XmlReader.Create(lStringReader, TSQLSvrCommonXml.ReaderSettings))
                    {
                        // Get MissingIndex flag
                        if (TBaseXMLOperator.gotoNode(lReader, C_PlanXML_Node_ExplainPlan))
                        {
                            if (lReader.IsStartElement(C_PlanXML_Node_ExplainPlan))
                            {
                                while (lReader.MoveToNextAttribute())
                                {
                                    if (lReader.Name == C_PlanXML_Atrr_HasMissingIndex)
                                    {
                                        // Boolean.Parse accepts only "True" or "False"
                                        // (case-insensitive, trimmed); any other attribute text
                                        // throws FormatException.
                                        FHasMissingIndex = Boolean.Parse(lReader.Value);
                                    }
                                }
                            }

                            // Check missing index XML
                            do
                            {
                                // Skip white space or comments
                                lReader.MoveToContent();
                                if (lReader.IsStartElement(C_PlanXML_Node_PlanElement))
                                {
                                    if (!ExplainPlanDepth.HasValue)
                                    {
                                        // The first record is the result of current execution
                                        ExplainPlanDepth = lReader.Depth;
                                    }
                                    else if (lReader.Depth != ExplainPlanDepth)
                                    {
                                        // Inside a do-while, continue jumps to the while
                                        // condition, so lReader.Read() still advances the reader
                                        // past the skipped element.
                                        continue;
                                    }

                                    // Moves into the current PlanElement's subtree; the decoded
                                    // text is the inner XML parsed in the second pass.
                                    if (lReader.ReadToDescendant(C_PlanXML_Node_MissingIndex_h))
                                    {
                                        if (lReader.IsStartElement(C_PlanXML_Node_MissingIndex_h))
                                        {
                                            FMissingIndexXMLList.Add(TBaseXMLOperator.HtmlDecode(lReader.ReadString()));
                                        }
                                    }
                                }
                            } while (lReader.Read());
                        }
                    }
                }

                // Read single one of missing index
                if (FMissingIndexXMLList.Count > 0)
                {
                    foreach (String lMIXml in FMissingIndexXMLList)
                    {
                        using (StringReader lStringReader = new StringReader(lMIXml))
                        {
                            using (XmlReader lMIReader = XmlReader.Create(lStringReader, TSQLSvrCommonXml.ReaderSettings))
                            {
                                MissingIndexGroup lMIG = null;
                                TIndexObject lIndexObject = null;

                                // Walks each fragment node by node. A MissingIndexGroup element
                                // starts a new group, and every later MissingIndex element is
                                // added to that latest group, so MissingIndex elements are
                                // expected to sit inside a group.
                                do
                                {
                                    lMIReader.MoveToContent();

                                    if (lMIReader.IsStartElement("MissingIndexGroup"))
                                    {
                                        lMIG = new MissingIndexGroup();
                                        FMissingIndexGroupList.Add(lMIG);

                                        while (lMIReader.MoveToNextAttribute())
                                        {
                                            if (lMIReader.Name == "Impact")
                                            {
                                                lMIG.Impact = lMIReader.Value;
                                                // Stops at the first Impact attribute, so any later
                                                // attributes on the group are not read.
                                                break;
                                            }
                                        }
                                    }
                                    else if (lMIReader.IsStartElement("MissingIndex"))
                                    {
                                        // Each missing index becomes a nonclustered index with a
                                        // placeholder bracketed name and an empty table object,
                                        // which the attributes and column groups below fill in.
                                        lIndexObject = new TIndexObject();
                                        lIndexObject.Type = TIndexType.NONCLUSTERED;
                                        lIndexObject.Name = "[<Name of Missing Index>]";
                                        lIndexObject.IsNameBracketed = true;
                                        lIndexObject.TableObject = new TTableObject();

                                        lMIG.Indexes.Add(lIndexObject);

                                        // The subtree reader covers only this MissingIndex
                                        // element. Disposing it leaves lMIReader on that element's
                                        // end, so the outer loop resumes after it.
                                        using (XmlReader lSubReader = lMIReader.ReadSubtree())
                                        {
                                            // Table location comes from attributes on the
                                            // MissingIndex element itself, read through the parent
                                            // reader before the subtree reader is advanced.
                                            while (lMIReader.MoveToNextAttribute())
                                            {
                                                if (lMIReader.Name == "Database")
                                                {
                                                    lIndexObject.TableObject.Database = lMIReader.Value;
                                                }
                                                else if (lMIReader.Name == "Schema")
                                                {
                                                    lIndexObject.TableObject.Schema = lMIReader.Value;
                                                }
                                                else if (lMIReader.Name == "Table")
                                                {
                                                    lIndexObject.TableObject.Name = lMIReader.Value;
                                                }
                                            }

                                            // Back to the start element of it
                                            lMIReader.MoveToContent();

                                            // Parse the column nodes
                                            List<TIndexColumn> lIncludeCols = new List<TIndexColumn>();

                                            // Key-column order is equality columns first, then
                                            // inequality columns. For example, an INEQUALITY group
                                            // with column A followed by an EQUALITY group with
                                            // column B gives Columns [B, A], because INEQUALITY
                                            // columns wait in lIncludeCols until the loop ends.
                                            while (lSubReader.Read())
                                            {
                                                if (lSubReader.IsStartElement("ColumnGroup"))
                                                {
                                                    // Usage stays empty when the attribute is missing,
                                                    // and then the switch below adds none of the group's
                                                    // columns.
                                                    string lUsage = string.Empty;
                                                    while (lSubReader.MoveToNextAttribute())
                                                    {
                                                        if (lSubReader.Name == "Usage")
                                                        {
                                                            lUsage = lSubReader.Value;
                                                            break;
                                                        }
                                                    }

                                                    // An empty ColumnGroup element has no children, so
                                                    // reading on would move past it into the next
                                                    // sibling.
                                                    if (!lSubReader.IsEmptyElement)
                                                    {
                                                        // Reads child nodes until Read fails, an end element
                                                        // is reached, or a node named ColumnGroup appears.
                                                        // Each Column's Name attribute is routed by the
                                                        // group's Usage.
                                                        do
                                                        {
                                                            if (!lSubReader.Read()) break;
                                                            if (lSubReader.IsStartElement("Column"))
                                                            {
                                                                while (lSubReader.MoveToNextAttribute())
                                                                {
                                                                    if (lSubReader.Name == "Name")
                                                                    {
                                                                        TIndexColumn lIC = new TIndexColumn();
                                                                        lIC.Name = lSubReader.Value;

                                                                        switch (lUsage)
                                                                        {
                                                                            case "EQUALITY":
                                                                                lIndexObject.TableObject.Columns.Add(lIC);
                                                                                break;
                                                                            case "INEQUALITY":
                                                                                lIncludeCols.Add(lIC);
                                                                                break;
                                                                            case "INCLUDE":
                                                                                // INCLUDE columns are stored by name only, in
                                                                                // IncludedColumns rather than the key column list.
                                                                                lIndexObject.IncludedColumns.Add(lIC.Name);
                                                                                break;
                                                                        }
                                                                        // Only the first Name attribute of a Column creates
                                                                        // an entry.
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        while (lSubReader.NodeType != XmlNodeType.EndElement && lSubReader.Name != "ColumnGroup");
                                                    }
                                                }
                                            }

                                            // Appends inequality columns after all equality
                                            // columns, giving the key order described above.
                                            lIndexObject.TableObject.Columns.AddRange(lIncludeCols);
                                        }
                                    }

                                } while (lMIReader.Read());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the plan note and buttons. It hides any open details panel, parses only when
        /// showing is allowed, then writes the note with a link labelled by the capped count. The
        /// button update runs at once when nothing is shown, or is deferred when the note is shown.
        /// </summary>
        void DisplayMissingIndexWarningMessage()
        {
            HideMissingIndexDetails();

            if (CanShowMissingIndexInformation())
            {
                ReadMissingIndexXML();

                if (ShowMissingIndexInformation)
                {
                    // The link id C_Link_ViewMissingIdx_ID is the one OnPlanNotesLinkClick matches
                    // to open the details panel.
                    PlanNotesEditor.RtfFormatWithLink(rcCommon.PlanInformation_Note_MissingIndexRTF, new RichEditLink(String.Format(" {0} ", DisplayMissingIndexCount), C_Link_ViewMissingIdx_ID));
                    
                }
            }

            if (!ShowMissingIndexInformation)
            {
                UpdateUI();
            }
            else
            {
                LaterUpdateUI();
            }
        }

        /// <summary>
        /// The worker thread only sleeps 2000 ms. The RunWorkerCompleted handler then calls
        /// UpdateUI, which runs on the UI thread when the worker was started from it.
        /// </summary>
        void LaterUpdateUI()
        {
            // Refresh UI after the warning panel has been hided
            BackgroundWorker lUIWorker = new BackgroundWorker();
            lUIWorker.DoWork += new DoWorkEventHandler(delegate { System.Threading.Thread.Sleep(2000); });
            lUIWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(Object sender, RunWorkerCompletedEventArgs e) { UpdateUI(); });
            lUIWorker.RunWorkerAsync();
        }

        // In order to have better performance, only 1 index of missing index will be provided
        string GenerateMissingIndexScript()
        {
            StringBuilder lBuilder = new StringBuilder();

            foreach (MissingIndexGroup lMIG in FMissingIndexGroupList)
            {
                lBuilder.Append(String.Format(rcCommon.Plan_MissingIndex_ScriptInfo, lMIG.Impact));

                foreach (TIndexObject lIdx in lMIG.Indexes)
                {
                    lBuilder.Append(Environment.NewLine);
                    lBuilder.Append(TIndexObject.ConstructIndexCreationScript(lIdx, false, false));
                    lBuilder.Append(Environment.NewLine);
                }

                lBuilder.Append(Environment.NewLine);

                break;
            }

            return lBuilder.ToString();
        }

        /// <summary>
        /// Does nothing until the details control has been created by ViewMissingIndexDetail.
        /// </summary>
        void HideMissingIndexDetails()
        {
            if (FMissingIndexInformationControl!= null)
            {
                FMissingIndexInformationControl.Visible = false;
                FMissingIndexInformationControl.SendToBack();
            }
        }

        /// <summary>
        /// Syncs the plan note editor and both toolbar buttons with ShowMissingIndexInformation.
        /// Generate Indexes also needs AllowShowGenerateIndexes.
        /// </summary>
        void UpdateUI()
        {
            // Update for PlanNote of Plan Panel
            ShowPlanNoteEditor = CheckIsPlanNoteEditorVisible();

            if (ShowMissingIndexInformation)
            {
                btnViewMissingIndexDetails.Visibility = BarItemVisibility.Always;
                if (AllowShowGenerateIndexes)
                {
                    // For QSR for QSR - Virtual Edition, user cannot update statistic.
                    btnGenerateIndexes.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    btnGenerateIndexes.Visibility = BarItemVisibility.Never;
                }
            }
            else
            {
                btnViewMissingIndexDetails.Visibility = BarItemVisibility.Never;
                btnGenerateIndexes.Visibility = BarItemVisibility.Never;
            }
        }
      
        /// <summary>
        /// The toolbar button and the details panel's generate button raise the same
        /// GenerateIndexClicked event with empty args.
        /// </summary>
        void btnGenerateIndexes_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (GenerateIndexClicked != null)
            {
                GenerateIndexClicked(this, EventArgs.Empty);
            }
        }

        void btnViewMissingIndexDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            ViewMissingIndexDetail();
        }

        /// <summary>
        /// Creates, wires and docks the details control on first use and asks subscribers to attach
        /// help to it. On every call it shows the control, brings it to the front and loads the
        /// first group's script.
        /// </summary>
        void ViewMissingIndexDetail()
        {
            if (FMissingIndexInformationControl == null)
            {
                FMissingIndexInformationControl = new ucMissingIndexInformation();
                FMissingIndexInformationControl.Visible = false;
                FMissingIndexInformationControl.UserDefineIndexClicked += FMissingIndexInformationControl_UserDefineIndexClicked;
                FMissingIndexInformationControl.BackClicked += FMissingIndexInformationControl_BackClicked;
                FMissingIndexInformationControl.GenerateIndexesClicked += FMissingIndexInformationControl_GenerateIndexesClicked;
                this.Controls.Add(FMissingIndexInformationControl);

                FMissingIndexInformationControl.Dock = DockStyle.Fill;

                // To associate missingindex UI to help 
                if (FAssociateHelpId != null)
                {
                    FAssociateHelpId(FMissingIndexInformationControl, PlanNotesEditor);
                }
            }

            // To fix the issue: UI is not refreshed when plan is not changed
            FMissingIndexInformationControl.SQLText = String.Empty;

            FMissingIndexInformationControl.Visible = true;
            // The details control's user-define option follows the same setting as the Generate
            // Indexes button.
            FMissingIndexInformationControl.ShowUserDefineIndex = AllowShowGenerateIndexes;
            FMissingIndexInformationControl.BringToFront();
            FMissingIndexInformationControl.SQLText = GenerateMissingIndexScript();
        }

        void FMissingIndexInformationControl_BackClicked(object sender, EventArgs e)
        {
            HideMissingIndexDetails();
        }

        /// <summary>
        /// Sends subscribers the Clone() of each index in the first group only; the event is not
        /// raised at all when there are no subscribers.
        /// </summary>
        void FMissingIndexInformationControl_UserDefineIndexClicked(object sender, EventArgs e)
        {
            if (UserDefineIndexClicked != null)
            {
                List<TIndexObject> lIndexes = new List<TIndexObject>();

                foreach (MissingIndexGroup lMIG in FMissingIndexGroupList)
                {
                    foreach (TIndexObject lIdx in lMIG.Indexes)
                    {
                        lIndexes.Add(lIdx.Clone());
                    }

                    break;
                }

                UserDefineIndexClicked(this, new UserDefineIndexEventArgs(lIndexes));
            }
        }

        void FMissingIndexInformationControl_GenerateIndexesClicked(object sender, EventArgs e)
        {
            if (GenerateIndexClicked != null)
            {
                GenerateIndexClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Links are turned off only for the listed message types, and only when the focus-group
        /// callback returns true; every other type turns them back on. For QSO plans, a non-null
        /// RTF from the custom-message callback replaces the whole message. Otherwise each known
        /// type gets its own RTF and link ids, and unknown types fall back to the base.
        /// </summary>
        protected override void GenerateDisplayMessage(PlanPanelMsgType aType, DevExpressRichTextEdit aEdit, string aCustomMsg)
        {
            bool lDoClearLink = false;
            switch (aType)
            {
                // NoVirtualPlanAndNoAdvisorResult is missing from this list, so its links are
                // always enabled even though it gets its own message below.
                case PlanPanelMsgType.VirtualExecutionPlanMsg:
                case PlanPanelMsgType.NoActPlanAndNoAdvisorResult:
                case PlanPanelMsgType.OnlySQLTextMode:
                case PlanPanelMsgType.NoActPlanMsg:
                case PlanPanelMsgType.VirtualExecutionModeAndNoSQLTextInput:
                case PlanPanelMsgType.VirtualExecutionModeMsg:
                case PlanPanelMsgType.NoActualPlanMsg:
                    if (FIsFocusGroupRow != null)
                    {
                        lDoClearLink = FIsFocusGroupRow();
                    }
                    break;
            }
            if (lDoClearLink)
            {
                aEdit.EnableLink = false;
            }
            else
            {
                aEdit.EnableLink = true;
            }

            if (this.CurrentPlanType == TPlanType.QSO)
            {
                if (FCustomMessageNoActualPlan != null)
                {
                    string myStr = FCustomMessageNoActualPlan(TPlanType.QSO);
                    if (myStr != null)
                    {
                        aEdit.Rtf = myStr;
                        // This path returns early, so it repeats the Hide/Show pair that ends the
                        // normal path.
                        aEdit.Hide(); aEdit.Show();
                        return;
                    }
                }
            }
            switch (aType)
            {
                case PlanPanelMsgType.OnlySQLTextMode:
                case PlanPanelMsgType.VirtualExecutionModeAndNoSQLTextInput:
                    aEdit.RtfFormatWithLink(rcCommon.PlanControl_Rewrite_SQLDetail_NoSQLTextInputMsg_RTF,
                                                    new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"));
                    break;
                case PlanPanelMsgType.NoActPlanMsg:
                case PlanPanelMsgType.VirtualExecutionModeMsg:
                    aEdit.RtfFormatWithLink(rcCommon.PlanControl_Rewrite_Other_NoSQLTextInputMsg_RTF,
                                                    new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"));
                    break;
                case PlanPanelMsgType.NoActPlanAndNoAdvisorResult:
                    aEdit.RtfFormatWithLink(rcCommon.qsoss_NoSQLTextInputMsg,
                                                    new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"),
                                                    new RichEditLink(rcCommon.Link_Execute_AllRecord_Text, "Execute_ID"));

                    break;
                case PlanPanelMsgType.NoVirtualPlanAndNoAdvisorResult:
                    aEdit.RtfFormatWithLink(rcCommon.qsoss_NoSQLTextInputMsg_PlanControl,
                                                    new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"),
                                                    new RichEditLink(rcCommon.Link_Execute_AllRecord_Text, "Execute_ID"));

                    break;
                case PlanPanelMsgType.VirtualExecutionPlanMsg:
                    aEdit.RtfFormatWithLink(rcCommon.qsoss_NoVirtualPlanMsg,
                                                    new RichEditLink(rcCommon.Link_VirtualExecutionPlan_Text, "VirtualExplainPlan_ID"));
                    break;
                case PlanPanelMsgType.NoActualPlanMsg:
                    aEdit.RtfFormatWithLink(rcCommon.PlanControl_Rewrite_NoActExecutionPlanMsg_RTF,
                                                    new RichEditLink(rcCommon.Link_Execute_AllRecord_Text, "Execute_ID"));
                    break;
                default:
                    // The base implementation also gets aCustomMsg; none of the cases above use
                    // it.
                    base.GenerateDisplayMessage(aType, aEdit, aCustomMsg);
                    break;
            }

            aEdit.Hide(); aEdit.Show();
        }

        /// <summary>
        /// Calls UpdateUI after the base builds the warning panel, because the panel's visibility
        /// is part of ShowMissingIndexInformation.
        /// </summary>
        protected override bool DoProvideWarningPanelXML()
        {
            bool lResult = false;

            lResult = base.DoProvideWarningPanelXML();

            UpdateUI();

            return lResult;
        }

        protected override void UpdatePlanNotes()
        {
            DisplayMissingIndexWarningMessage();
        }

        /// <summary>
        /// The tooltip uses the capped DisplayMissingIndexCount, so it shows 1 whenever any missing
        /// index exists. It always returns true.
        /// </summary>
        protected override bool GetPlanNoteEditorHint(out String aTitle, out String aTooltip)
        {
            aTitle = rcCommon.PlanInformation_Caption;
            aTooltip = String.Format(rcCommon.PlanInformation_Tooltip_MissingIndex, DisplayMissingIndexCount);

            return true;
        }

        /// <summary>
        /// The plan note editor is shown exactly when missing-index information is shown.
        /// </summary>
        protected override bool CheckIsPlanNoteEditorVisible()
        {
            bool lVisible = false;

            lVisible = ShowMissingIndexInformation;

            return lVisible;
        }

        /// <summary>
        /// The cache must be cleared before reading; otherwise the null check in
        /// ReadMissingIndexXML would keep the previous plan's data.
        /// </summary>
        protected override void DoPlanXMLChanged()
        {
            ClearMissingIndexData();

            if (CanShowMissingIndexInformation())
            {
                ReadMissingIndexXML();
            }
        }

        /// <summary>
        /// Only QLinkClickedEventArgs carrying the missing-index link id is acted on; other links
        /// do nothing here and are not passed to the base.
        /// </summary>
        protected override void OnPlanNotesLinkClick(LinkClickedEventArgs e)
        {
            // So far there is only one custom link 
            QLinkClickedEventArgs lQlinkParam = e as QLinkClickedEventArgs;
            if ((lQlinkParam != null) && lQlinkParam.LinkID.Equals(C_Link_ViewMissingIdx_ID))
            {
                ViewMissingIndexDetail();
            }
        }

        /// <summary>
        /// Rejects every database type other than SQLSvr before any base initialization, then
        /// applies SQL Server captions for the virtual plan tab and its update button.
        /// </summary>
        public override void Init(TDatabaseType aDBType)
        {
            if (aDBType != TDatabaseType.SQLSvr)
            {
                throw new Exception("Invalid DB Type for Explain Plan control. DBType = " + aDBType.ToString());
            }

            base.Init(aDBType);

            base.TabPageVirtualPlanText = rcCommon.TabPageVirtualPlanText;
            base.UpdateVirtualPlanPopupButtonCaption = rcCommon.btnUpdateVirtualExecutionPlanText;



        }

        /// <summary>
        /// The stored callback is asked for QSO plans in GenerateDisplayMessage; a null result
        /// means the standard message is used instead.
        /// </summary>
        public event ucExplainPlan.stringTPlanType OnCustomMessageNoActualPlan
        {
            add
            {
                FCustomMessageNoActualPlan += value;
            }
            remove
            {
                FCustomMessageNoActualPlan -= value;
            }
        }
        void ucExplainPlanSS_ShowPlanHelp(int TopicId)
        {
            if (FShowSSPlanHelp != null)
            {
                FShowSSPlanHelp();
            }
        }

        /// <summary>
        /// Passes the base control's topic id straight to the SQL Server help-topic helper, with
        /// this control as the owner.
        /// </summary>
        void ucExplainPlanSS_ShowPlanStep(int TopicId)
        {
            TSqlsvrCommon.ShowSqlSvrPlanHelpTopic(this, TopicId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the DevExpress bar manager, its four zero-size dock controls and the two
        /// missing-index button items, and hooks their click handlers and the base help events.
        /// MaxItemId 2 is one above the highest item Id in use, which is 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExplainPlanSS));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.btnViewMissingIndexDetails = new DevExpress.XtraBars.BarButtonItem();
            this.btnGenerateIndexes = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnViewMissingIndexDetails,
            this.btnGenerateIndexes});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.barDockControl1.Size = new System.Drawing.Size(716, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 569);
            this.barDockControl2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.barDockControl2.Size = new System.Drawing.Size(716, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.barDockControl4.Size = new System.Drawing.Size(0, 569);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl3.Location = new System.Drawing.Point(716, 0);
            this.barDockControl3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.barDockControl3.Size = new System.Drawing.Size(0, 569);
            // 
            // btnViewMissingIndexDetails
            // 
            this.btnViewMissingIndexDetails.Caption = "View missing index details";
            this.btnViewMissingIndexDetails.Id = 0;
            this.btnViewMissingIndexDetails.Name = "btnViewMissingIndexDetails";
            this.btnViewMissingIndexDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnViewMissingIndexDetails_ItemClick);
            // 
            // btnGenerateIndexes
            // 
            this.btnGenerateIndexes.Caption = "Generate Indexes";
            this.btnGenerateIndexes.Glyph = ((System.Drawing.Image)(resources.GetObject("btnGenerateIndexes.Glyph")));
            this.btnGenerateIndexes.Id = 1;
            this.btnGenerateIndexes.Name = "btnGenerateIndexes";
            this.btnGenerateIndexes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGenerateIndexes_ItemClick);
            // 
            // ucExplainPlanSS
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(249, 249, 251);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ucExplainPlanSS";
            this.ShowPlanStep += new ucExplainPlan.ShowPlanStepHandler(this.ucExplainPlanSS_ShowPlanStep);
            this.ShowPlanHelp += new ucExplainPlan.ShowPlanHelpHandler(this.ucExplainPlanSS_ShowPlanHelp);
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem btnViewMissingIndexDetails;
        private DevExpress.XtraBars.BarButtonItem btnGenerateIndexes;
    }
}
