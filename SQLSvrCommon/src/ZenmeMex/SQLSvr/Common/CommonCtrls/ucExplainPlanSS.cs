/*
 * Extends the base explain-plan control for SQL Server so that missing-index suggestions in the
 * plan XML are shown to the user. When the plan XML changes, DoPlanXMLChanged clears the cached
 * data and ReadMissingIndexXML parses the plan, keeping the embedded missing-index XML strings and
 * turning them into MissingIndexGroup objects holding TIndexObject entries. UpdatePlanNotes then
 * writes a note with a link into the plan-notes editor, and UpdateUI shows or hides the two
 * toolbar buttons. Clicking the link or a button opens a lazily created ucMissingIndexInformation
 * panel filled with an index creation script, and that panel's buttons raise this control's
 * GenerateIndexClicked and UserDefineIndexClicked events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using ZenmeMex.Common;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common.CommonCtrls
{
    public class ucExplainPlanSS : ucExplainPlan
    {
        #region Constants
        private const string C_Link_GetPlan_Text = "Get Plan";
        private const string C_Link_Execute_FirstRecord_Text = "Execute (First Record)";
        private const string C_Link_Execute_AllRecord_Text = "Execute (All Records)";

        /// <summary>
        /// Link ID for the execute-first-record link; UnhandleLinkClicked matches it and raises
        /// OnExecuteFirstRecord instead of passing the click to the base class.
        /// </summary>
        private const string C_Link_Execute_FirstRecord_ID = "Execute_First_Record_ID";
        /// <summary>
        /// Link ID placed in the missing-index note; OnPlanNotesLinkClick matches it to open the
        /// details panel.
        /// </summary>
        private const string C_Link_ViewMissingIdx_ID = "ViewMissingIdx_ID";
        #endregion

        #region Message
        private const string C_WarningMessageXML_MissingIndex = "<WarningPanel msg_icon=\"{0}\"><Text><![CDATA[{1} ]]></Text></WarningPanel>";
        #endregion

        #region Plan XML
        /// <summary>
        /// Element and attribute names ReadMissingIndexXML looks for in the plan XML; the
        /// MissingIndex_h element holds HTML-encoded missing-index XML that is decoded and then
        /// parsed a second time.
        /// </summary>
        private const string C_PlanXML_Node_ExplainPlan = "ExplainPlan";
        private const string C_PlanXML_Node_PlanElement = "PlanElement";
        private const string C_PlanXML_Atrr_HasMissingIndex = "HasMissingIndex";

        private const string C_PlanXML_Node_MissingIndex_h = "MissingIndex_h";
        #endregion

        #region MemberVariable
        /// <summary>
        /// Set from the HasMissingIndex attribute of the ExplainPlan element and reset to false by
        /// ClearMissingIndexData.
        /// </summary>
        private bool FHasMissingIndex;

        /// <summary>
        /// Set to true in the constructor, matching the DefaultValue attribute on
        /// AllowShowMissingIndexWarning.
        /// </summary>
        private bool FAllowShowMissingIndexWarning;
        private bool FAllowShowGenerateIndexes;
        /// <summary>
        /// Decoded missing-index XML strings. Null means the current plan has not been read, which
        /// is the only state in which ReadMissingIndexXML parses; ClearMissingIndexData sets it
        /// back to null.
        /// </summary>
        private List<string> FMissingIndexXMLList;
        /// <summary>
        /// Groups built from FMissingIndexXMLList; created at the same time as that list and
        /// cleared with it.
        /// </summary>
        private List<MissingIndexGroup> FMissingIndexGroupList;
        /// <summary>
        /// Details panel, null until first viewed, then kept as a child control and reused.
        /// </summary>
        private ucMissingIndexInformation FMissingIndexInformationControl;

        //Event
        public event System.EventHandler OnExecuteFirstRecord;
        /// <summary>
        /// Queried by GenerateDisplayMessage to learn whether a group row has focus, in which case
        /// links in the message are disabled.
        /// </summary>
        public event delegate_ReturnBool OnIsFocusGroupRow;
        public event Action ShowSSPlanHelp;
        /// <summary>
        /// Raised once, when the details panel is first created, with the panel and the plan-notes
        /// editor.
        /// </summary>
        public event delegate_AssociateHelpId OnAssociateHelpId;

        #endregion

        #region Event Declarations

        /// <summary>
        /// Signature for OnAssociateHelpId: the missing-index panel and the plan-notes editor.
        /// </summary>
        public delegate void delegate_AssociateHelpId(Control ucMissingIndex, Control panelNote);

        /// <summary>
        /// Fire when generate index button clicked.
        /// </summary>
        [Category("Quest")]
        [Description("Fire when generate index button clicked.")]
        public event EventHandler GenerateIndexClicked;

        /// <summary>
        /// Fire when user define index button clicked.
        /// </summary>
        [Category("Quest")]
        [Description("Fire when user define index button clicked.")]
        public event EventHandler<UserDefineIndexEventArgs> UserDefineIndexClicked;
        #endregion Event Declarations

        #region Type Declarations

        /// <summary>
        /// Signature for OnIsFocusGroupRow.
        /// </summary>
        public delegate bool delegate_ReturnBool();
        #endregion Type Declarations

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string ActualPlanXml
        {
            // Setting an empty string also resets ActualPlanOutdated, so a cleared plan is not
            // flagged as stale; a null value does not match the empty-string check.
            get { return base.ActualPlanXml; }
            set 
            {
                base.ActualPlanXml = value;

                if (value == string.Empty) base.ActualPlanOutdated = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string VirtualPlanXml
        {
            get { return base.VirtualPlanXml; }
            set 
            {
                // Same rule as ActualPlanXml: an empty string resets VirtualPlanOutdated.
                base.VirtualPlanXml = value;
                if (value == string.Empty) base.VirtualPlanOutdated = false;
            }
        }
        /// <summary>
        /// Gates both parsing and display of missing-index information.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowShowMissingIndexWarning
        {
            get { return FAllowShowMissingIndexWarning; }
            set { FAllowShowMissingIndexWarning = value; }
        }

        /// <summary>
        /// When false, the Generate Indexes button stays hidden and the details panel hides its
        /// user-define option.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowShowGenerateIndexes
        {
            get { return FAllowShowGenerateIndexes; }
            set { FAllowShowGenerateIndexes = value; }
        }
        #endregion

        /// <summary>
        /// True only when warnings are allowed, the parsed plan reports a missing index, and the
        /// base warning panel is not showing; the note, the buttons, the editor visibility and the
        /// delayed refresh all key off this.
        /// </summary>
        protected bool ShowMissingIndexInformation
        {
            get
            {
                return AllowShowMissingIndexWarning && HasMissingIndex && !WarningPanelVisible;
            }
        }

        protected bool HasMissingIndex
        {
            get
            {
                return FHasMissingIndex;
            }
        }

        /// <summary>
        /// Sums the indexes across all groups but caps the result at 1, so it yields only 0 or 1:
        /// groups holding 2 and 1 indexes give 3, shown as 1. Used in the note link text and the
        /// editor tooltip.
        /// </summary>
        protected int DisplayMissingIndexCount
        {
            get
            {
                int count = 0;
                foreach (var item in FMissingIndexGroupList)
                {
                    count = count + item.Indexes.Count;
                }
                return count <= 1 ? count : 1;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ucExplainPlanSS()
        {
            //prior to ucExplanPlanSQLSvr replacing this control
            //the default value was true
            FAllowShowMissingIndexWarning = true;
            // Designer setup creates both bar buttons; they start hidden until UpdateUI finds
            // missing-index data to show.
            InitializeComponent();
            btnViewMissingIndexDetails.Visibility = BarItemVisibility.Never;
            btnGenerateIndexes.Visibility = BarItemVisibility.Never;

            // The two buttons are inserted into the first part of the base plan menu only outside
            // design mode.
            if (!DesignMode)
            {
                InsertPlanMenuButton(PlanMenuItemLocation.FirstPart, new LinkPersistInfo(btnViewMissingIndexDetails, true),
                    new LinkPersistInfo(btnGenerateIndexes));
            }
        }

        public void AssociateHelpIdForMissingIndexUI()
        {
            if (FMissingIndexInformationControl == null) return;

        }

        #region Private Members

        /// <summary>
        /// Resets the cached parse so the next ReadMissingIndexXML call reads the current Xml
        /// again.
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
        /// Same as ShowMissingIndexInformation without the HasMissingIndex check, so it can gate
        /// the parse that sets that flag.
        /// </summary>
        private bool CanShowMissingIndexInformation()
        {
            return AllowShowMissingIndexWarning && !WarningPanelVisible;
        }

        /// <summary>
        /// Parses the base Xml in two passes, only when nothing is cached and Xml has
        /// non-whitespace text. The first pass reads forward through the plan: the HasMissingIndex
        /// attribute of ExplainPlan sets FHasMissingIndex, and for each PlanElement at the depth of
        /// the first one found, the text of its first MissingIndex_h descendant is HTML-decoded and
        /// stored. The second pass parses each stored string into groups and indexes.
        /// </summary>
        private void ReadMissingIndexXML()
        {
            if (FMissingIndexXMLList == null && !String.IsNullOrWhiteSpace(Xml))
            {
                FMissingIndexXMLList = new List<string>();
                FMissingIndexGroupList = new List<MissingIndexGroup>();

                // Depth of the first PlanElement found; PlanElements at any other depth are
                // skipped.
                int? parent_depth = null;

                using (var sReader = new StringReader(Xml))
                {
                    using (var xReader = XmlReader.Create(sReader, TSQLSvrCommonXml.ReaderSettings))
                    {
                        // If gotoNode returns false nothing is parsed, but both lists are already
                        // non-null and stay empty, so the plan is not read again until
                        // ClearMissingIndexData runs.
                        if (TBaseXMLOperator.gotoNode(xReader, C_PlanXML_Node_ExplainPlan))
                        {
                            if (xReader.IsStartElement(C_PlanXML_Node_ExplainPlan))
                            {
                                while (xReader.MoveToNextAttribute())
                                {
                                    if (xReader.Name == C_PlanXML_Atrr_HasMissingIndex)
                                    {
                                        // Boolean.Parse accepts only true or false, in any letter
                                        // case; any other attribute text throws.
                                        FHasMissingIndex = Boolean.Parse(xReader.Value);
                                    }
                                }
                            }

                            // A continue inside this do-while jumps to the while test, so
                            // xReader.Read() still advances the reader past a skipped element.
                            do
                            {
                                xReader.MoveToContent();

                                if (xReader.IsStartElement(C_PlanXML_Node_PlanElement))
                                {
                                    // The first PlanElement fixes the depth; later ones at a
                                    // different depth are passed over.
                                    if (!parent_depth.HasValue) parent_depth = xReader.Depth;
                                    else if (xReader.Depth != parent_depth.GetValueOrDefault() || !parent_depth.HasValue) continue;

                                    // ReadToDescendant searches only inside the current
                                    // PlanElement; when found, ReadString takes the element's text
                                    // content.
                                    if (xReader.ReadToDescendant(C_PlanXML_Node_MissingIndex_h) && xReader.IsStartElement(C_PlanXML_Node_MissingIndex_h))
                                    {
                                        FMissingIndexXMLList.Add(TBaseXMLOperator.HtmlDecode(xReader.ReadString()));
                                    }
                                }


                            } while (xReader.Read());
                        }
                    }
                }
                if (FMissingIndexXMLList.Count > 0)
                {
                    // should only be 1 missing index XML...
                    foreach (var missingIndexXML in FMissingIndexXMLList)
                    {
                        using (var sReader = new StringReader(missingIndexXML))
                        using (var xReader = XmlReader.Create(sReader, TSQLSvrCommonXml.ReaderSettings))
                        {                          
                            // Current group; each MissingIndex element is added to the most recent
                            // MissingIndexGroup read before it.
                            MissingIndexGroup missingIndexGroup = null;
                            TIndexObject missingIndex = null;
                            do
                            {
                                xReader.MoveToContent();
                                if (xReader.IsStartElement("MissingIndexGroup"))
                                {
                                    // Impact keeps the constructor's "-1" when the attribute is
                                    // absent; the loop stops at the first Impact attribute.
                                    missingIndexGroup = new MissingIndexGroup();
                                    FMissingIndexGroupList.Add(missingIndexGroup);
                                    while (xReader.MoveToNextAttribute())
                                    {
                                        if (xReader.Name == "Impact")
                                        {
                                            missingIndexGroup.Impact = xReader.Value;
                                            break;
                                        }
                                    }
                                }
                                else if (xReader.IsStartElement("MissingIndex"))
                                {
                                    // Each suggestion becomes a nonclustered index with a
                                    // bracketed placeholder name and a new table object that
                                    // collects its key columns.
                                    missingIndex = new TIndexObject();
                                    missingIndex.Type = TIndexType.Nonclustered;
                                    missingIndex.Name = "[<Name of Missing Index>]";
                                    missingIndex.IsNameBracketed = true;
                                    missingIndex.TableObject = new TTableObject();
                                    missingIndexGroup.Indexes.Add(missingIndex);
                                    
                                    // The subtree reader covers this MissingIndex element: its
                                    // Database, Schema and Table attributes are read on the outer
                                    // reader first, then the subtree reader walks the ColumnGroup
                                    // children.
                                    using (XmlReader subTreeReader = xReader.ReadSubtree())
                                    {
                                        while (xReader.MoveToNextAttribute())
                                        {
                                            if (xReader.Name == "Database")
                                            {
                                                missingIndex.TableObject.Database = xReader.Value;
                                            }
                                            else if (xReader.Name == "Schema")
                                            {
                                                missingIndex.TableObject.Schema = xReader.Value;
                                            }
                                            else if (xReader.Name == "Table")
                                            {
                                                missingIndex.TableObject.Name = xReader.Value;
                                            }
                                        }
                                        xReader.MoveToContent();

                                        // INEQUALITY columns are held aside and appended after the
                                        // EQUALITY columns once the element is done, so key order
                                        // is equality first whatever the XML order. Example:
                                        // INEQUALITY (c) before EQUALITY (a, b) gives key columns
                                        // a, b, c.
                                        var inequalityColumns = new List<TIndexColumn>();
                                        while (subTreeReader.Read())
                                        {
                                            if (subTreeReader.IsStartElement("ColumnGroup"))
                                            {
                                                // Usage stays empty when the attribute is missing,
                                                // and columns with no recognised usage are dropped
                                                // by the switch default.
                                                string usage = string.Empty;

                                                while (subTreeReader.MoveToNextAttribute())
                                                {
                                                    if (subTreeReader.Name == "Usage")
                                                    {
                                                        usage = subTreeReader.Value;
                                                        break;
                                                    }
                                                }
                                                // An empty ColumnGroup has no Column children, so no
                                                // reading is attempted.
                                                if (!subTreeReader.IsEmptyElement)
                                                {
                                                    // Reads Column children until the first end element
                                                    // or end of input; only each Column's Name attribute
                                                    // is used.
                                                    do
                                                    {
                                                        if (!subTreeReader.Read()) break;
                                                        if (subTreeReader.IsStartElement("Column"))
                                                        {
                                                            while (subTreeReader.MoveToNextAttribute())
                                                            {
                                                                if (subTreeReader.Name == "Name")
                                                                {
                                                                    TIndexColumn column = new TIndexColumn();
                                                                    column.Name = subTreeReader.Value;

                                                                    // EQUALITY columns become key columns, INEQUALITY
                                                                    // columns wait for the append after the subtree, and
                                                                    // INCLUDE columns go to the included-column list by
                                                                    // name.
                                                                    switch (usage)
                                                                    {
                                                                        case "EQUALITY":
                                                                            missingIndex.TableObject.Columns.Add(column);
                                                                            break;
                                                                        case "INEQUALITY":
                                                                            inequalityColumns.Add(column);
                                                                            break;
                                                                        case "INCLUDE":
                                                                            missingIndex.IncludedColumns.Add(column.Name);
                                                                            break;
                                                                        default:
                                                                            break;
                                                                    }
                                                                    // Leaves the attribute loop once the Name attribute
                                                                    // has been handled.
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                    } while (subTreeReader.NodeType != XmlNodeType.EndElement && subTreeReader.Name != "ColumnGroup");
                                                }
                                            }
                                        }
                                        // Appends the inequality columns after every equality
                                        // column of this index.
                                        missingIndex.TableObject.Columns.AddRange(inequalityColumns);                                        
                                    }
                                }
                            } while (xReader.Read());
                        }
                    }
                }

                
            }
        }

        /// <summary>
        /// Hides any open details panel, parses the plan when warnings may show, and writes the
        /// missing-index note whose link text is DisplayMissingIndexCount. When the note is shown,
        /// the button refresh is delayed through LaterUpdateUI; otherwise UpdateUI runs at once.
        /// </summary>
        private void DisplayMissingIndexWarningMessage()
        {
            HideMissingIndexDetails();
            if (CanShowMissingIndexInformation())
            {
                ReadMissingIndexXML();
                if (ShowMissingIndexInformation)
                {
                    PlanNotesEditor.RtfFormatWithLink(rcCommon.PlanInformation_Note_MissingIndexRTF, new RichEditLink(string.Format(" {0} ", DisplayMissingIndexCount), C_Link_ViewMissingIdx_ID));
                }
            }

            if (ShowMissingIndexInformation)
            {
                LaterUpdateUI();
            }
            else
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// Runs UpdateUI about two seconds later: the worker only sleeps, and UpdateUI runs in
        /// RunWorkerCompleted, which is raised back on the UI thread when the worker is started
        /// from it.
        /// </summary>
        private void LaterUpdateUI()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (param0, param1) =>
            {
                System.Threading.Thread.Sleep(2000);
            };
            worker.RunWorkerCompleted += (param0, param1) =>
            {
               UpdateUI();
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Builds the script from the first group only, since the loop breaks after one pass: the
        /// impact header from the resource format, then each index's creation script between line
        /// breaks. Returns an empty string when there are no groups.
        /// </summary>
        private string GenerateMissingIndexScript()
        {
            StringBuilder sbMissingIndexScript = new StringBuilder();
            foreach (var item in FMissingIndexGroupList)
            {
                sbMissingIndexScript.Append(string.Format(rcCommon.Plan_MissingIndex_ScriptInfo, item.Impact));

                foreach (TIndexObject index in item.Indexes)
                {
                    sbMissingIndexScript.Append(Environment.NewLine);
                    sbMissingIndexScript.Append(TIndexObject.ConstructIndexCreationScript(index, false, false));
                    sbMissingIndexScript.Append(Environment.NewLine);
                }
                sbMissingIndexScript.Append(Environment.NewLine);
                break;
            }
            return sbMissingIndexScript.ToString();
        }
        /// <summary>
        /// Hides the details panel and sends it behind the other child controls, if it exists.
        /// </summary>
        private void HideMissingIndexDetails()
        {
            if (FMissingIndexInformationControl != null)
            {
                FMissingIndexInformationControl.Visible = false;
                FMissingIndexInformationControl.SendToBack();
            }
        }

        /// <summary>
        /// Sets plan-note editor visibility and the buttons: both buttons are hidden unless
        /// ShowMissingIndexInformation holds, and Generate Indexes also requires
        /// AllowShowGenerateIndexes.
        /// </summary>
        private void UpdateUI()
        {
            ShowPlanNoteEditor = CheckIsPlanNoteEditorVisible();
            if (ShowMissingIndexInformation)
            {
                btnViewMissingIndexDetails.Visibility = BarItemVisibility.Always;
                if (AllowShowGenerateIndexes)
                {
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
        /// Creates the details panel on first use, wires its three events, docks it to fill this
        /// control and raises OnAssociateHelpId; every call then shows it on top with the current
        /// script and the user-define option set from AllowShowGenerateIndexes.
        /// </summary>
        private void ViewMissingIndexDetail()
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

                if (OnAssociateHelpId != null)
                {
                    OnAssociateHelpId(FMissingIndexInformationControl, PlanNotesEditor);
                }
            }
            FMissingIndexInformationControl.SQLText = String.Empty;
            FMissingIndexInformationControl.Visible = true;
            FMissingIndexInformationControl.ShowUserDefineIndex = AllowShowGenerateIndexes;
            FMissingIndexInformationControl.BringToFront();

            FMissingIndexInformationControl.SQLText = GenerateMissingIndexScript();
        }

        #region Overrides

        /// <summary>
        /// Picks the RTF message and its links for each message type; types not listed here fall
        /// through to the base class. For the listed plan-state types, links are disabled when
        /// OnIsFocusGroupRow reports a focused group row; when no handler is attached, links stay
        /// enabled.
        /// </summary>
        protected override void GenerateDisplayMessage(PlanPanelMsgType aType, DevExpressRichTextEdit aEdit, string aCustomMsg)
        {
            // Hide link if focus is on a group node
            bool IsGroupFocused = false;

            switch (aType)
            {
                case PlanPanelMsgType.NoVirtualPlan:
                case PlanPanelMsgType.GetPlanInfo:
                case PlanPanelMsgType.InvalidPlanXMLFormat:
                case PlanPanelMsgType.NewInvalidPlanXMLFormat:
                case PlanPanelMsgType.HasPlanXML:
                case PlanPanelMsgType.NewHasPlanXML:
                case PlanPanelMsgType.NewActualPlan:
                    if (OnIsFocusGroupRow != null) IsGroupFocused = OnIsFocusGroupRow();
                    break;
            }

            if (IsGroupFocused) aEdit.EnableLink = false;
            else aEdit.EnableLink = true;

            switch (aType)
            {
                case PlanPanelMsgType.GetPlanInfo:
                case PlanPanelMsgType.NewInvalidPlanXMLFormat:
                    aEdit.RtfFormatWithLink(rcCommon.PlanControl_Rewrite_SQLDetail_NoSQLTextInputMsg_RTF, new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"));
                    break;
                case PlanPanelMsgType.HasPlanXML:
                case PlanPanelMsgType.NewHasPlanXML:
                    aEdit.RtfFormatWithLink(rcCommon.PlanControl_Rewrite_Other_NoSQLTextInputMsg_RTF, new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"));
                    break;
                case PlanPanelMsgType.InvalidPlanXMLFormat:
                    aEdit.RtfFormatWithLink(rcCommon.qsoss_NoSQLTextInputMsg,
                        new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"),
                        new RichEditLink(rcCommon.Link_Execute_AllRecord_Text, "Execute_ID"),
                            new RichEditLink(rcCommon.Link_Execute_FirstRecord_Text, C_Link_Execute_FirstRecord_ID));
                    break;
                case PlanPanelMsgType.ClassInitialize:
                    aEdit.RtfFormatWithLink(rcCommon.qsoss_NoSQLTextInputMsg_PlanControl,
                        new RichEditLink(rcCommon.Link_GetPlan_Text, "ExplainPlan_ID"),
                        new RichEditLink(rcCommon.Link_Execute_AllRecord_Text, "Execute_ID"),
                            new RichEditLink(rcCommon.Link_Execute_FirstRecord_Text, C_Link_Execute_FirstRecord_ID));
                    break;
                case PlanPanelMsgType.NoVirtualPlan:
                    aEdit.RtfFormatWithLink(rcCommon.qsoss_NoVirtualPlanMsg,
                        new RichEditLink(rcCommon.Link_VirtualExecutionPlan_Text, "VirtualExplainPlan_ID"));
                    break;
                case PlanPanelMsgType.NewActualPlan:
                    aEdit.RtfFormatWithLink(rcCommon.PlanControl_Rewrite_NoActExecutionPlanMsg_RTF,
                        new RichEditLink(rcCommon.Link_Execute_AllRecord_Text, "Execute_ID"),
                            new RichEditLink(rcCommon.Link_Execute_FirstRecord_Text, C_Link_Execute_FirstRecord_ID));
                    break;
                default:
                    base.GenerateDisplayMessage(aType, aEdit, aCustomMsg);
                    break;
            }
            aEdit.Hide();
            aEdit.Show();
        }

        /// <summary>
        /// Handles only the execute-first-record link ID; every other link ID goes to the base
        /// handler.
        /// </summary>
        protected override void UnhandleLinkClicked(object sender, QLinkClickedEventArgs e)
        {
            if (e.LinkID.Equals(C_Link_Execute_FirstRecord_ID))
            {
                if (OnExecuteFirstRecord != null)
                {
                    OnExecuteFirstRecord(sender, e);
                }
            }
            else
            {
                base.UnhandleLinkClicked(sender, e);
            }
        }

        /// <summary>
        /// Refreshes the buttons after the base call, because ShowMissingIndexInformation depends
        /// on WarningPanelVisible.
        /// </summary>
        protected override bool DoProvideWarningPanelXML()
        {
            bool result = false;
            result = base.DoProvideWarningPanelXML();
            UpdateUI();
            return result;
        }

        /// <summary>
        /// The plan-notes refresh is replaced entirely by the missing-index note logic.
        /// </summary>
        protected override void UpdatePlanNotes()
        {
            DisplayMissingIndexWarningMessage();
        }

        /// <summary>
        /// Always supplies a hint; the tooltip embeds DisplayMissingIndexCount, which is 0 or 1.
        /// </summary>
        protected override Boolean GetPlanNoteEditorHint(out String aTitle, out String aTooltip)
        {
            aTitle = rcCommon.PlanInformation_Caption;
            aTooltip = string.Format(rcCommon.PlanInformation_Tooltip_MissingIndex , DisplayMissingIndexCount);
            return true;
        }

        /// <summary>
        /// The note editor is visible only when missing-index information is to be shown.
        /// </summary>
        protected override bool CheckIsPlanNoteEditorVisible()
        {
            bool result = false;
            result = ShowMissingIndexInformation;
            return result;
        }

        /// <summary>
        /// Clears the cache first, otherwise ReadMissingIndexXML would see the old list and skip
        /// parsing the new XML.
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
        /// Only QLinkClickedEventArgs carrying the missing-index link ID open the panel; any other
        /// click is ignored here.
        /// </summary>
        protected override void OnPlanNotesLinkClick(LinkClickedEventArgs e)
        {
            var link = e as QLinkClickedEventArgs;

            if (link != null)
            {
                if (link.LinkID.Equals(C_Link_ViewMissingIdx_ID))
                {
                    ViewMissingIndexDetail();
                }
            }
        }

        #endregion

        /// <summary>
        /// Accepts only SQL Server; any other database type throws before base initialization runs.
        /// </summary>
        public override void Init(TDatabaseType aDBType)
        {
            if (aDBType != TDatabaseType.SQL_Server)
            {
                throw new Exception("Invalid DB Type for Explain Plan control. DBType = " + aDBType);
            }
            base.Init(aDBType);

            // Captions are set after base.Init.
            TabPageVirtualPlanText = rcCommon.TabPageVirtualPlanText;
            UpdateVirtualPlanPopupButtonCaption = rcCommon.btnUpdateVirtualExecutionPlanText;
        }

        /// <summary>
        /// Forwards help requests through ShowSSPlanHelp without the topic id; nothing happens when
        /// there are no subscribers.
        /// </summary>
        private void ucExplainPlanSS_ShowPlanHelp(int TopicId)
        {
            if (ShowSSPlanHelp != null)
            {
                ShowSSPlanHelp();
            }
        }

        /// <summary>
        /// Plan step requests open the SQL Server help topic for the given id.
        /// </summary>
        private void ucExplainPlanSS_ShowPlanStep(int TopicId)
        {
            TSqlsvrCommon.ShowSqlSvrPlanHelpTopic(this, TopicId);
        }

        /// <summary>
        /// Raises GenerateIndexClicked with this control as sender; nothing happens without
        /// subscribers.
        /// </summary>
        private void btnGenerateIndexes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (GenerateIndexClicked != null)
            {
                GenerateIndexClicked(this, EventArgs.Empty);
            }
        }

        
        private void btnViewMissingIndexDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ViewMissingIndexDetail();
        }

        /// <summary>
        /// The panel's Back button hides it, leaving the plan view in front.
        /// </summary>
        private void FMissingIndexInformationControl_BackClicked(object sender, EventArgs e)
        {
            HideMissingIndexDetails();
        }

        /// <summary>
        /// Passes clones of the indexes in the first group only, since the loop breaks after one
        /// group; nothing is built or raised when there are no subscribers.
        /// </summary>
        private void FMissingIndexInformationControl_UserDefineIndexClicked(object sender, EventArgs e)
        {
            if (UserDefineIndexClicked != null)
            {
                List<TIndexObject> indexes = new List<TIndexObject>();

                foreach (var item in FMissingIndexGroupList)
                {
                    foreach (TIndexObject indexItem in item.Indexes)
                    {
                        indexes.Add(indexItem.Clone());
                    }
                    break;
                }
                UserDefineIndexClicked(this, new UserDefineIndexEventArgs(indexes));                
            }
        }
        #region FMissingIndexInformationControl control events

        /// <summary>
        /// Same event as the toolbar button, so both routes reach one handler.
        /// </summary>
        private void FMissingIndexInformationControl_GenerateIndexesClicked(object sender, EventArgs e)
        {
            if (GenerateIndexClicked != null)
            {
                GenerateIndexClicked(this, EventArgs.Empty);
            }
        }

        #endregion

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem btnViewMissingIndexDetails;
        private DevExpress.XtraBars.BarButtonItem btnGenerateIndexes;

        /// <summary>
        /// Disposes the designer container, which owns barManager1, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one bar manager with four dock controls and the two buttons, wired to
        /// their click handlers and to the base ShowPlanStep and ShowPlanHelp events.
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
            this.ShowPlanStep += new ShowPlanStepHandler(this.ucExplainPlanSS_ShowPlanStep);
            this.ShowPlanHelp += new ShowPlanHelpHandler(this.ucExplainPlanSS_ShowPlanHelp);
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

       #region Internal Classes

        /// <summary>
        /// One suggestion group: the Impact text from the XML, "-1" when absent, and its suggested
        /// indexes, starting as an empty list.
        /// </summary>
        private class MissingIndexGroup
        {
            public string Impact { get; set; }
            public List<TIndexObject> Indexes { get; set; }

            public MissingIndexGroup()
            {
                Impact = "-1";
                Indexes = new List<TIndexObject>();
            }
        }
        #endregion

    }
}
