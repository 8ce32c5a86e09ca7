/*
 * Combines a hyperlink-style text editor, a hidden popup container editor and a tree list into one
 * control that shows a tree of data records in a drop-down and keeps the focused record as the
 * edit value. A mouse-down or Alt+Down on the hyperlink editor opens the popup. On the first open
 * the tree is filled from its data source. While not Editable, focusing a node writes that node's
 * record into the popup editor's value, which is then copied into the hyperlink editor's text. An
 * optional bar of head buttons, built from HeadButtons, sits above the tree, and arrow keys move
 * focus between the bar and the tree. In the ForShowPopup display style the control stays hidden
 * until the IShowPopup members show it at a point, or under a grid column or cell.
 */
namespace ZenmeMex.Common
{
    #region using namespace
    using System;
    using ZenmeMex.Common.Business;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    // System namespace

    // DevExpress namespace
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.Design;
    using DevExpress.Utils.Zip;
    using DevExpress.XtraEditors;
    using DevExpress.Utils.Editors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Drawing;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.ViewInfo;
    using DevExpress.XtraTreeList.Columns;

    // ZenmeMex namespace
    
    #endregion

    [ToolboxItem(true)]
    [DefaultProperty("EditValue")]
    [DefaultEvent("FocusedNodeChanged")]
    [Description("Display a tree list control in its popup window.")]
    public class ucPopupTreeEdit : BaseXtraUserControl, IShowPopup
    {
        #region Local variables
        /// <summary>
        /// Backing field for DisplayStyle; its setter hides the control or restores it as the value
        /// changes.
        /// </summary>
        private TDisplayStyle FDisplayStyle;
        /// <summary>
        /// Tracks whether the popup is believed open, so a mouse-down on the hyperlink editor can
        /// toggle it. It is resynced from IsPopupOpen on mouse enter and mouse move, and flipped on
        /// each close that is not a cancel.
        /// </summary>
        private bool FIsPopupOpen;

        /// <summary>
        /// Bounds saved on switching to ForShowPopup so that switching back to Default can restore
        /// them; Empty means nothing was saved, and the current bounds are then kept.
        /// </summary>
        private Point FOldLocation = Point.Empty;
        private Size FOldSize = Size.Empty;

        public const string FilePopupTreeEditDefaultXML = "PopupTreeEdit.xml";
        private bool FShowHead = true;
        /// <summary>
        /// Models for the head bar buttons. Each add, refresh or remove is mirrored into tlpHead by
        /// HeadButtons_CollectionChanged, with a button's Index matching its control's position
        /// there.
        /// </summary>
        private HeadButtonCollection FHeadButtons = new HeadButtonCollection();
        private bool FEditable;
        /// <summary>
        /// Set by a tree KeyDown of Up on the first root node and consumed by the following KeyUp.
        /// The jump to the head bar therefore happens only when Up is pressed while the top node is
        /// already focused, not when Up has just moved focus onto it.
        /// </summary>
        private bool jumpToHead = false;

        private IContainer components;
        private PopupContainerControl pccInnerContainer;
        private TreeListColumn tlcName;
        private TreeListColumn tlcType;
        private TreeListColumn tlcData;
        private ToolTipController toolTipForTree;
        #endregion

        public ucPopupTreeEdit()
            : base()
        {
            // Width starts at DefaultSize (100), and the popup container is sized from the same
            // default. The collection handler is attached after InitializeComponent so that
            // tlpHead exists when the first button arrives.
            InitializeComponent();

            this.Width = this.DefaultSize.Width;
            this.AutoSize = true;
            this.pccInnerContainer.Width = this.DefaultSize.Width;
            this.pccInnerContainer.Height = this.DefaultSize.Width;

            FHeadButtons.CollectionChanged += new CollectionChangeEventHandler(HeadButtons_CollectionChanged);
        }

        protected override void Dispose(bool disposing)
        {
            // The control is removed from CustomFontUtil's subscriptions before the designer
            // components are disposed.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 属性
        #region for Inner
        /// <summary>
        /// Raised after the tree focus moves, with both nodes and their records; subscribing to it
        /// also makes IsAutoEditValue false.
        /// </summary>
        [Category("Quest - Nodes"), Description("Fires immediately after changing the focused node.")]
        public event FocusedTreeNodeChangedEventHandler FocusedNodeChanged;

        [Category("Quest - Nodes"), Description("Fires before a node is focused.")]
        public event DevExpress.XtraTreeList.BeforeFocusNodeEventHandler BeforeFocusNode;

        [Category("Quest - Nodes"), Description("Allows you to assign state images to nodes.")]
        public event GetTreeStateImageEventHandler GetStateImage;

        /// <summary>
        /// Relayed from the tree's tooltip controller with the original args, so a handler sets the
        /// tooltip content directly on e.
        /// </summary>
        [Category("Quest - Nodes"), Description("Allows you to assign ToolTip to nodes.")]
        public event ToolTipControllerGetActiveObjectInfoEventHandler ShowToolTipforNode;

        /// <summary>
        /// Relays the tree's event with the same sender and args, so whatever a handler sets on the
        /// args acts on the inner tree.
        /// </summary>
        private void trlInnerTree_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (BeforeFocusNode != null)
            {
                BeforeFocusNode(sender, e);
            }
        }

        private void trlInnerTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {

            // While not Editable, the focused node's record becomes the edit value; the EditValue
            // setter then re-focuses that same node, which changes nothing. While Editable, the
            // typed text remains the value and the node only notifies subscribers.
            if (!this.Editable)
                EditValue = GetObject(e.Node);
            if (FocusedNodeChanged != null)
            {
                FocusedTreeNodeChangedEventArgs args = new FocusedTreeNodeChangedEventArgs(e.OldNode, GetObject(e.OldNode), e.Node, GetObject(e.Node));
                FocusedNodeChanged(sender, args);
            }
        }

        private void trlInnerTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (GetStateImage != null)
            {
                // The handler sees the node's record and its current image index. Whatever index
                // it leaves in args is written back to the tree, so leaving it alone keeps the
                // default image.
                GetTreeStateImageEventArgs args = new GetTreeStateImageEventArgs(GetObject(e.Node), e.Node, e.NodeImageIndex);
                GetStateImage(sender, args);
                e.NodeImageIndex = args.NodeImageIndex;
            }
        }

        private void trlInnerTree_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.Editable)
            {
                // Only while not Editable does a left-button release on a cell, an expand button
                // or a row footer close the popup, which commits the click as the selection.
                // Releases on other areas leave the popup open.
                TreeListHitInfo info = (sender as TreeList).CalcHitInfo(new Point(e.X, e.Y));
                if (e.Button == MouseButtons.Left)
                {
                    if (info.HitInfoType == HitInfoType.Cell || info.HitInfoType == HitInfoType.Button || info.HitInfoType == HitInfoType.RowFooter)
                    {
                        this.ClosePopup();
                    }
                }
            }
        }

        /// <summary>
        /// Content serialization lets the designer persist the tree's own columns and options.
        /// </summary>
        private DevExpressTreeList trlInnerTree;
        [Category("Quest - Inner Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DevExpressTreeList InnerTree
        {
            get { return this.trlInnerTree; }
        }
        #endregion

        #region for Inner - PopupEditor
        [Category("Quest")]
        [Description("Fires before closing the popup window enabling you to modify the edit value.")]
        public event QueryResultValueEventHandler QueryResultValue;

        private void pceInnerEditer_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            // IsAutoEditValue is false whenever QueryResultValue has a subscriber, so a
            // subscriber's result is never overwritten. The ToString fallback applies only when
            // neither event is handled and EditValue is not null.
            if (QueryResultValue != null)
            {
                QueryResultValue(sender, e);
            }
            
            if (IsAutoEditValue && this.EditValue != null)
            {
                e.Value = EditValue.ToString();
            }
        }

        [Category("Quest")]
        [Description("Enables you to specify whether an attempt to open the popup window will succeed.")]
        public event CancelEventHandler QueryPopUp;

        private void pceInnerEditer_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Head bar visibility follows ShowHead each time the popup is about to open, so a
            // change to ShowHead takes effect on the next open.
            this.tlpHead.Visible = FShowHead;

            #region - Fill Tree Data-
            // The tree is filled only while it has no nodes, that is on the first open or after
            // Clear. FocusedNodeChanged is detached during the refresh so that AutoFocusNewNode
            // focusing the first new node neither overwrites EditValue nor notifies subscribers.
            // The finally block reattaches it even if the refresh throws.
            if (trlInnerTree.Nodes.Count == 0)
            {
                trlInnerTree.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(trlInnerTree_FocusedNodeChanged);
                try
                {
                    this.trlInnerTree.RefreshDataSource();
                }
                finally
                {
                    trlInnerTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(trlInnerTree_FocusedNodeChanged);
                }
            }
            #endregion

            #region - Focus first node-
            // Only when HeadButtons.HasChildren is false and no node is focused is the first root
            // node focused. This passes through FocusedNodeChanged and so sets EditValue when not
            // Editable.
            if (!this.HeadButtons.HasChildren && trlInnerTree.FocusedNode == null)
            {
                if (trlInnerTree.Nodes.FirstNode != null)
                {
                    trlInnerTree.FocusedNode = trlInnerTree.Nodes.FirstNode;
                }
            }
            #endregion

            // Subscribers run last, after the tree is filled and focused, so they see the data and
            // can still cancel the open through e.Cancel.
            if (QueryPopUp != null)
            {
                QueryPopUp(sender, e);
            }
        }

        [Category("Quest")]
        [Description("Occurs when the embedded button is clicked.")]
        public event ButtonClickedEventHandler ButtonClick;

        /// <summary>
        /// Raised with this control as the sender, both for mouse clicks on a head button and when
        /// Up on the top tree node moves focus to the last head button.
        /// </summary>
        protected void DoHeadButtonClicked(HeadButton aButton)
        {
            if (ButtonClick != null)
            {
                ButtonClick.Invoke(this, new ButtonClickedEventArgs(aButton));
            }
        }

        private void pceInnerEditer_Popup(object sender, EventArgs e)
        {
            #region - Reset FocusNode -
            // On open, the tree focus is moved to the node whose record is EditValue by reference,
            // for example after EditValue was set while the tree was still empty. If no node holds
            // the value, FindNodeByObject returns null.
            if (this.trlInnerTree.FocusedNode == null || this.trlInnerTree.GetDataRecordByNode(this.trlInnerTree.FocusedNode) != this.EditValue)
            {
                this.trlInnerTree.SetFocusedNode(FindNodeByObject(this.EditValue));
            }
            #endregion

            // Raised once for each control in the head bar on every open, letting subscribers
            // restyle each HeadButtonInnerEditor; a control of any other type is passed as null.
            if (CustomHeadButton != null)
            {
                foreach (Control c in tlpHead.Controls)
                {
                    CustomHeadButton(sender, new CustomHeadButtonEventArgs(c as HeadButtonInnerEditor));
                }
            }

        }

        private void pceInnerEditer_EditValueChanged(object sender, EventArgs e)
        {
            // The popup editor is only 1 pixel wide and holds the value, so each change is
            // mirrored into the hyperlink editor, which is the part the user sees.
            this.hplInnerEditor.EditValue = this.pceInnerEditor.EditValue;
        }

        [Browsable(false)]
        public ILookUpEditLayout PopupTreeEditLayout
        {
            get
            {
                return this.pceInnerEditor;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsAutoEditValue
        {
            // True only while neither FocusedNodeChanged nor QueryResultValue has a subscriber;
            // the QueryResultValue handler then substitutes EditValue's text as the popup result.
            get { return (this.FocusedNodeChanged == null && this.QueryResultValue == null); }
        }

        private DevExpressPopupContainerEdit pceInnerEditor;
        [Category("Quest - Inner Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DevExpressPopupContainerEdit InnerPopupEditor
        {
            get { return this.pceInnerEditor; }
        }

        [Category("Quest - Inner Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemPopupContainerEdit InnerPopupProperties
        {
            get { return pceInnerEditor.Properties; }
        }

        [Category("Quest")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Gets or sets the DataNodes<TType, TData> object used as the data source for the current TreeList control.")]
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(null)]
        public object DataSource
        {
            // Passed straight to the tree, which reads from it when the popup opens with no nodes.
            get { return trlInnerTree.DataSource; }
            set { trlInnerTree.DataSource = value; }
        }

        [Category("Quest")]
        [Description("Gets or sets the source of the images that indicate a node's state.")]
        [TypeConverter(typeof(ImageCollectionImagesConverter))]
        [DefaultValue(null)]
        public object StateImageList
        {
            get { return trlInnerTree.StateImageList; }
            set { trlInnerTree.StateImageList = value; }
        }

        [Category("Quest")]
        [Description("Gets or sets the editor's value. It is the current tree focus object.")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue(null)]
        [TypeConverter(typeof(ObjectEditorTypeConverter))]
        [System.ComponentModel.Editor(typeof(UIObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public object EditValue
        {
            // While Editable, the value is whatever the hyperlink editor holds, either typed text
            // or the mirrored value. Otherwise it is the popup editor's value, which is the last
            // focused record.
            get 
            {
                if (this.Editable)
                {
                    return this.InnerHyperLinkEdit.EditValue;
                }
                else
                {
                    return this.pceInnerEditor.EditValue; 
                }
            }
            set
            {
                // This is reference inequality on object, so the tree is re-focused only when a
                // different instance is assigned. Setting the value before the tree is filled only
                // stores it; the Popup handler focuses the matching node later.
                if (this.pceInnerEditor.EditValue != value)
                {
                    this.pceInnerEditor.EditValue = value;

                    if (this.trlInnerTree.Nodes.Count > 0)
                    {
                        this.trlInnerTree.SetFocusedNode(this.FindNodeByObject(this.pceInnerEditor.EditValue));
                    }
                }
            }
        }

        [Category("Quest")]
        [Description("Gets or sets a value indicating the text whether allow editor.")]
        [DefaultValue(false)]
        public bool Editable
        {
            get { return this.FEditable; }
            set
            {
                // Only the hyperlink editor's display mode changes here. EditValue and the tree
                // handlers read the flag each time they run.
                if (this.FEditable != value)
                {
                    this.FEditable = value;

                    if (FEditable)
                    {
                        this.hplInnerEditor.DisplayMode = TDisplayMode.DevExpress;
                    }
                    else
                    {
                        this.hplInnerEditor.DisplayMode = TDisplayMode.Quest;
                    }
                }
            }
        }
        #endregion

        #region for Inner - HyperLinkEditor
        private DevExpressHyperLinkEdit hplInnerEditor;
        [Category("Quest - Inner Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DevExpressHyperLinkEdit InnerHyperLinkEdit
        {
            get { return this.hplInnerEditor; }
        }

        [Category("Quest - Inner Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemHyperLinkEdit InnerHyperProperties
        {
            get { return hplInnerEditor.Properties; }
        }
        #endregion

        #region for Self
        #region For HeadProperty
        private TableLayoutPanel tlpHead;
        [Category("Quest - Inner Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TableLayoutPanel InnerHead
        {
            get { return tlpHead; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Quest - Inner Control")]
        public PopupContainerControl InnerContainer
        {
            get { return pccInnerContainer; }
        }

        [Category("Quest")]
        [Description("Gets or sets whether display the head bar.")]
        [DefaultValue(true)]
        public bool ShowHead
        {
            get { return FShowHead; }
            // Only stored here; the QueryPopUp handler applies it to tlpHead on the next open.
            set { FShowHead = value; }
        }

        /// <summary>
        /// 100 by 20; its height is also the only height SetBoundsCore lets the control take.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(100, 20);
            }
        }

        [Category("Quest")]
        [Description("Gets or sets the height and width of the popup contrainer control.")]
        [DefaultValue(typeof(Size),"100, 100")]
        public Size PopupContianSize
        {
            // Reads and writes the container shown by the popup editor, so it sizes the drop-down,
            // not this control.
            get
            {
                return this.pccInnerContainer.Size;
            }
            set
            {
                this.pccInnerContainer.Size = value;
            }
        }

        [Category("Quest")]
        [Description("Returns the collection of buttons in the current button editor.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual HeadButtonCollection HeadButtons
        {
            get { return FHeadButtons; }
        }

        [Category("Quest")]
        [Description("Occurs when a button editor's button is print.")]
        public event CustomHeadButtonEventHandler CustomHeadButton;

        [Category("Quest")]
        [Description("Gets or sets a value indicating the buttons which should be display in the popup window.")]
        [DefaultValue(PopupFormButtonStyle.CloseButton)]
        public PopupFormButtonStyle CustomPopupFormButtonStyle
        {
            get { return pceInnerEditor.CustomPopupFormButtonStyle; }
            set { pceInnerEditor.CustomPopupFormButtonStyle = value; }
        }

        /// <summary>
        /// Keeps tlpHead's child controls in step with HeadButtons by index. Add builds an editor
        /// and places it at btn.Index, both in child order and in table cell (column 0, row Index);
        /// a button with Index 2 goes to child index 2 and row 2. Refresh reapplies the button's
        /// properties to the control at its index. Remove drops the control at the button's
        /// OldIndex, and any other action changes nothing.
        /// </summary>
        private void HeadButtons_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            HeadButton btn = e.Element as HeadButton;
            Control c = null;
            switch (e.Action)
            {
                case CollectionChangeAction.Add:
                    c = GenerateEditor(btn);
                    tlpHead.Controls.Add(c);
                    tlpHead.Controls.SetChildIndex(c, btn.Index);
                    tlpHead.SetCellPosition(c, new TableLayoutPanelCellPosition(0, btn.Index));
                    break;
                case CollectionChangeAction.Refresh:
                    // A Refresh can arrive with no button element, and then nothing is updated.
                    if (btn != null)
                        UpdateEditor(btn, tlpHead.Controls[btn.Index] as HeadButtonInnerEditor);
                    break;
                case CollectionChangeAction.Remove:
                    tlpHead.Controls.RemoveAt(btn.OldIndex);
                    break;
                default:
                    break;
            }
        }

        private HeadButtonInnerEditor GenerateEditor(HeadButton aBtn)
        {
            // Editors are transparent, borderless and focusable so the keyboard can reach them.
            // They share the hyperlink editor's cursor, and every editor's MouseUp and KeyUp go to
            // shared handlers that find the button from the sender.
            HeadButtonInnerEditor editor = new HeadButtonInnerEditor();
            editor.InnerHeadButton = aBtn;
            editor.BackColor = Color.Transparent;
            editor.BorderStyle = BorderStyles.NoBorder;

            editor.Properties.AllowFocused = true;

            editor.ShowHighlightColorInLable = true;
            editor.ImageSpace = 3;
            editor.Cursor = hplInnerEditor.Cursor;
            editor.MouseUp += new MouseEventHandler(HeadButton_MouseUp);
            editor.KeyUp += new KeyEventHandler(HeadButton_KeyUp);

            UpdateEditor(aBtn, editor);

            return editor;
        }

        private void UpdateEditor(HeadButton aBtn, HeadButtonInnerEditor aEditor)
        {
            // Copies the button's caption, state, image, margin, tag, tooltip, colour and font
            // onto the editor. It runs both on creation and on each Refresh, so it must set every
            // property it controls.
            aEditor.Text = aBtn.DisplayCaption;
            aEditor.Visible = aBtn.Visible;
            aEditor.Enabled = aBtn.Enabled;

            aEditor.Properties.Image = aBtn.Image;
            aEditor.Properties.ImageAlignment = aBtn.ImageAlignment;

            aEditor.Margin = aBtn.Margin;
            aEditor.Tag = aBtn.Tag;
            aEditor.ToolTip = aBtn.ToolTip;
            aEditor.ForeColor = aBtn.ForeColor;
            aEditor.Properties.Appearance.Font = aBtn.Font;
            aEditor.Properties.Appearance.Options.UseFont = true;
            aEditor.FontLineStyle = aBtn.FontLineStyle;

            aEditor.AutoSize = true;
            // A Width of -1 fills the row. Any other width docks left or right according to IsLeft
            // and is capped at the head bar's current width, so 500 in a bar 409 wide becomes 409.
            if (aBtn.Width == -1)
            {
                aEditor.Dock = DockStyle.Fill;
            }
            else
            {
                if (aBtn.IsLeft)
                    aEditor.Dock = DockStyle.Left;
                else
                    aEditor.Dock = DockStyle.Right;

                aEditor.Width = (aBtn.Width > this.tlpHead.Width ? this.tlpHead.Width : aBtn.Width);
            }

            // Focus is applied whenever the button's Focused flag is set, on every add and every
            // refresh.
            if (aBtn.Focused)
            {
                aEditor.Focus();
            }
        }

        /// <summary>
        /// A left-button release raises ButtonClick for the button's model, then closes the popup
        /// and returns focus to the hyperlink editor.
        /// </summary>
        private void HeadButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                HeadButtonInnerEditor editor = sender as HeadButtonInnerEditor;
                this.DoHeadButtonClicked(editor.InnerHeadButton);
                this.ClosePopupByOwnerEdit();
            }
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByObject(object aObject)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node;
            // Every node is searched, root nodes and their children at any depth; null is
            // returned when no node holds the record.
            for (int i = 0; i < trlInnerTree.Nodes.Count; i++)
            {
                node = FindNodeInNodes(trlInnerTree.Nodes[i], aObject);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeInNodes(DevExpress.XtraTreeList.Nodes.TreeListNode aNode, object aObject)
        {
            // Matching uses reference equality on object, depth-first with a node before its
            // children, so the first node found wins when the same record appears more than once.
            if (trlInnerTree.GetDataRecordByNode(aNode) == aObject)
            {
                return aNode;
            }
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in aNode.Nodes)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode found = FindNodeInNodes(child, aObject);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Height is pinned to DefaultSize.Height (20). A call with height 50 is rewritten to 20
        /// with the Height flag cleared. When the call also sets Height or sets Y alone, the
        /// current Y is kept. A move that sets both X and Y, such as assigning Location, passes
        /// through unchanged.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if ((((specified & BoundsSpecified.Height) != 0) || (specified == BoundsSpecified.Y)))
            {
                if ((specified & BoundsSpecified.Y) != 0)
                {
                    specified &= ~BoundsSpecified.Y;
                    y = this.Location.Y;
                }
                if (height != this.DefaultSize.Height)
                {
                    specified &= ~BoundsSpecified.Height;
                    height = this.DefaultSize.Height;
                }
            }
            
            base.SetBoundsCore(x, y, width, height, specified);
        }

        [DefaultValue(TDisplayStyle.Default)]
        [Category("Quest")]
        [Description("Gets or sets the editor how to display in UI.")]
        [Bindable(true)]
        public TDisplayStyle DisplayStyle
        {
            set
            {
                // Outside design mode, ForShowPopup saves the current bounds and hides the
                // control, and Default restores any saved bounds and shows it again. In design
                // mode the value is only stored.
                this.FDisplayStyle = value;
                if (!DesignMode)
                {
                    switch (this.FDisplayStyle)
                    {
                        case TDisplayStyle.Default:
                            if (this.FOldLocation != Point.Empty)
                            {
                                this.Location = FOldLocation;
                            }

                            if (this.FOldSize != Size.Empty)
                            {
                                this.Size = FOldSize;
                            }
                            Visible = true;
                            break;

                        case TDisplayStyle.ForShowPopup:
                            FOldLocation = this.Location;
                            FOldSize = this.Size;
                            Visible = false;
                            break;

                        default:
                            break;
                    }
                }
            }
            get { return this.FDisplayStyle; }
        }

        #endregion
        #endregion

        #region 方法
        protected override void OnLeave(EventArgs e)
        {
            // In the ForShowPopup style the control hides itself when focus leaves it, so a popup
            // placed by Show disappears once the user moves on.
            if (this.DisplayStyle == TDisplayStyle.ForShowPopup)
            {
                this.Visible = false;
            }

            base.OnLeave(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A combo drop-down button is added only if the hyperlink editor has none, so a button
            // list set in the designer is kept. The MouseDown handler treats button index 0 as the
            // drop-down.
            if (this.InnerHyperLinkEdit.Properties.Buttons.Count == 0)
            {
                this.InnerHyperLinkEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            }
        }

        public void Clear()
        {
            // Removing the nodes makes the next open refresh from the data source; the popup
            // editor's value is emptied as well.
            this.trlInnerTree.ClearNodes();
            this.pceInnerEditor.EditValue = string.Empty;
        }

        public object GetObject(TreeListNode aNode)
        {
            return this.trlInnerTree.GetDataRecordByNode(aNode);
        }

        /// <summary>
        /// Focus moves to this control before the popup closes.
        /// </summary>
        public void ClosePopup()
        {
            this.Focus();
            this.InnerPopupEditor.ClosePopup();
        }

        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            // Only the Form font type is applied: to each head button editor, the tree and the
            // hyperlink editor. The hidden popup editor's height is then matched to the hyperlink
            // editor's.
            if (type == CustomFontUserType.Form)
            {
                foreach (Control c in tlpHead.Controls)
                {
                    HeadButtonInnerEditor editor = c as HeadButtonInnerEditor;
                    if (editor != null)
                    {
                        editor.Font = font;
                    }
                }
                trlInnerTree.UseCustomFont(type, font);
                hplInnerEditor.UseCustomFont(type, font);
                pceInnerEditor.Height = this.hplInnerEditor.Height;
            }
        }
        #endregion

        #region IShowPopup 成员
        /// <summary>
        /// Closes the popup and returns focus to the hyperlink editor; the result is always true.
        /// </summary>
        public bool ClosePopupByOwnerEdit()
        {
            InnerPopupEditor.ClosePopup();
            hplInnerEditor.Focus();
            return true;
        }
        /// <summary>
        /// Does nothing unless DisplayStyle is ForShowPopup. The size reset goes through
        /// SetBoundsCore, which keeps the height at DefaultSize.Height, so the control's bottom
        /// edge sits on aPoint. With height 20 and aPoint (40, 200), the top-left lands at (40,
        /// 180); the control is then shown and the popup opened.
        /// </summary>
        public void Show(Point aPoint)
        {
            if (DisplayStyle != TDisplayStyle.ForShowPopup)
            {
                return;
            }
         
            this.Size = Size.Empty;
            Point newpoint = new Point(aPoint.X, aPoint.Y - this.Height);
            this.Visible = true;
            this.Location = newpoint;

            InnerPopupEditor.ShowPopup();
        }
         
        /// <summary>
        /// Anchors at the column header's left edge and bottom, adding the grid control's Top to
        /// move from grid to parent coordinates. A header bottom of 22 and a grid Top of 50 give a
        /// point Y of 72. Nothing happens if the grid, column, view info or column info is missing.
        /// </summary>
        public void Show(GridView aGrid, GridColumn aColumn)
        {
            if (aGrid != null && aColumn != null)
            {
                GridViewInfo info = aGrid.GetViewInfo() as GridViewInfo;
                if (info != null)
                {
                    GridColumnInfoArgs args = info.ColumnsInfo[aColumn];
                    if (args != null)
                    {
                        this.Show(new Point(args.Bounds.X, args.Bounds.Bottom + aGrid.GridControl.Top));
                    }
                }
            }
        }

        /// <summary>
        /// Works like the column overload but is anchored to the cell at aRowHandle. When the view
        /// info holds no info for that cell, nothing is shown.
        /// </summary>
        public void Show(GridView aGrid, int aRowHandle, GridColumn aColumn)
        {
            if (aGrid != null)
            {
                Rectangle rect = new Rectangle(0, 0, 0, 0);

                GridViewInfo gridViewInfo = aGrid.GetViewInfo() as GridViewInfo;
                if (gridViewInfo != null)
                {
                    GridCellInfo info = gridViewInfo.GetGridCellInfo(aRowHandle, aColumn);
                    if (info != null)
                    {
                        rect = info.Bounds;
                        this.Show(new Point(rect.X, rect.Bottom + aGrid.GridControl.Top));
                    }
                }
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Resyncs FIsPopupOpen from the popup editor's actual state, then raises this control's
        /// own MouseEnter.
        /// </summary>
        private void hplInnerEditer_MouseEnter(object sender, EventArgs e)
        {
            FIsPopupOpen = InnerPopupEditor.IsPopupOpen;

            OnMouseEnter(e);
        }
        
        /// <summary>
        /// Acts as a toggle. A press on any editor button other than index 0 counts as open, so it
        /// closes the popup. Otherwise a closed popup opens when not Editable (anywhere) or when
        /// Editable and the press hits button 0; in Editable mode a press on the text leaves it
        /// closed. A press while the popup is open closes it.
        /// </summary>
        private void hplInnerEditer_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
            DevExpressHyperLinkEdit edit = sender as DevExpressHyperLinkEdit;

            EditHitInfo info = edit.HitInfo(e.Location);

            if (info.HitTest == EditHitTest.Button && (info.HitObject as EditorButtonObjectInfoArgs).Button.Index != 0)
            {
                FIsPopupOpen = true;
            }

            if (!FIsPopupOpen)
            {
                if (!this.Editable || info.HitTest == EditHitTest.Button)
                {
                    this.InnerPopupEditor.ShowPopup();
                    FIsPopupOpen = true;
                }
            }
            else
            {
                this.InnerPopupEditor.ClosePopup();
                FIsPopupOpen = false;
            }
        }

        private void hplInnerEditer_MouseMove(object sender, MouseEventArgs e)
        {
            FIsPopupOpen = InnerPopupEditor.IsPopupOpen;
        }

        private void pceInnerEditer_Closed(object sender, ClosedEventArgs e)
        {
            // Only closes other than Cancel flip the flag; after a cancelled close it stays as it
            // is until the next mouse enter or move resyncs it.
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                FIsPopupOpen = !FIsPopupOpen;
            }
        }

        private void hplInnerEditer_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        /// <summary>
        /// Alt+Down opens the popup. If no tree node is focused and the head bar has controls,
        /// focus goes to the last one, the button with the highest index.
        /// </summary>
        private void hplInnerEditor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Down)
            {
                this.InnerPopupEditor.ShowPopup();
                if (trlInnerTree.FocusedNode == null && tlpHead.Controls.Count > 0)
                {
                    (tlpHead.Controls[tlpHead.Controls.Count - 1] as HeadButtonInnerEditor).Focus();
                }
            }
        }

        /// <summary>
        /// Down with no modifiers moves keyboard focus from a head button into the tree and onto
        /// the first root node. Enter closes the popup without raising ButtonClick.
        /// </summary>
        private void HeadButton_KeyUp(object sender, KeyEventArgs e)
        {
            // down
            if (e.Modifiers.Equals(Keys.None) && e.KeyCode.Equals(Keys.Down))
            {
                if (trlInnerTree.Nodes.Count > 0)
                {
                    trlInnerTree.Focus();
                    trlInnerTree.FocusedNode = trlInnerTree.Nodes[0];
                }
            }
            // enter
            else if (e.Modifiers.Equals(Keys.None) && e.KeyCode.Equals(Keys.Return))
            {
                this.InnerPopupEditor.ClosePopup();
            }
        }

        private void toolTipForTree_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (ShowToolTipforNode != null)
            {
                ShowToolTipforNode(sender, e);
            }
        }

        /// <summary>
        /// When the preceding KeyDown flagged Up on the first root node, the last head button is
        /// treated as clicked and focused, and the flag is cleared; otherwise Enter closes the
        /// popup. With an empty head bar the flag stays set until the next KeyDown clears it.
        /// </summary>
        private void trlInnerTree_KeyUp(object sender, KeyEventArgs e)
        {
            if (jumpToHead)
            {
                if (tlpHead.Controls.Count > 0)
                {
                    HeadButtonInnerEditor editor = tlpHead.Controls[tlpHead.Controls.Count - 1] as HeadButtonInnerEditor;
                    this.DoHeadButtonClicked(editor.InnerHeadButton);
                    editor.Focus();
                    jumpToHead = false;
                }
            }
            // enter
            else if (e.Modifiers.Equals(Keys.None) && e.KeyCode.Equals(Keys.Return))
            {
                this.InnerPopupEditor.ClosePopup();
            }
        }

        private void trlInnerTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Cleared on every key press and set only for an unmodified Up while the first root
            // node is focused; KeyDown sees the focus before the tree moves it.
            jumpToHead = false;
            // up
            if (e.Modifiers.Equals(Keys.None) && e.KeyCode.Equals(Keys.Up)
                && trlInnerTree.Nodes.Count > 0 && trlInnerTree.FocusedNode == trlInnerTree.Nodes[0])
            {
                jumpToHead = true;
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the parts: the popup editor is 1 pixel wide with pccInnerContainer as its popup,
        /// the tree fills that container below the top-docked head bar, and the hyperlink editor is
        /// docked at the top of this control. Only the Name column is visible and no tree cell is
        /// editable. The popup editor takes neither tab stop nor focus, so keyboard focus lands on
        /// the hyperlink editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pceInnerEditor = new DevExpressPopupContainerEdit();
            this.pccInnerContainer = new PopupContainerControl();
            this.trlInnerTree = new DevExpressTreeList();
            this.tlcName = new TreeListColumn();
            this.tlcType = new TreeListColumn();
            this.tlcData = new TreeListColumn();
            this.toolTipForTree = new ToolTipController();
            this.tlpHead = new TableLayoutPanel();
            this.hplInnerEditor = new DevExpressHyperLinkEdit();
            ((ISupportInitialize)(this.pceInnerEditor.Properties)).BeginInit();
            ((ISupportInitialize)(this.pccInnerContainer)).BeginInit();
            this.pccInnerContainer.SuspendLayout();
            ((ISupportInitialize)(this.trlInnerTree)).BeginInit();
            ((ISupportInitialize)(this.hplInnerEditor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pceInnerEditor
            // 
            this.pceInnerEditor.Location = new Point(0, 0);
            this.pceInnerEditor.Name = "pceInnerEditor";
            this.pceInnerEditor.Properties.AllowFocused = false;
            this.pceInnerEditor.Properties.PopupControl = this.pccInnerContainer;
            this.pceInnerEditor.Size = new Size(1, 20);
            this.pceInnerEditor.TabIndex = 0;
            this.pceInnerEditor.TabStop = false;
            this.pceInnerEditor.QueryResultValue += new QueryResultValueEventHandler(this.pceInnerEditer_QueryResultValue);
            this.pceInnerEditor.Popup += new EventHandler(this.pceInnerEditer_Popup);
            this.pceInnerEditor.QueryPopUp += new CancelEventHandler(this.pceInnerEditer_QueryPopUp);
            this.pceInnerEditor.Closed += new ClosedEventHandler(this.pceInnerEditer_Closed);
            this.pceInnerEditor.EditValueChanged += new EventHandler(this.pceInnerEditer_EditValueChanged);
            // 
            // pccInnerContainer
            // 
            this.pccInnerContainer.Appearance.BackColor = Color.White;
            this.pccInnerContainer.Appearance.Options.UseBackColor = true;
            this.pccInnerContainer.Controls.Add(this.trlInnerTree);
            this.pccInnerContainer.Controls.Add(this.tlpHead);
            this.pccInnerContainer.Location = new Point(75, 47);
            this.pccInnerContainer.Name = "pccInnerContainer";
            this.pccInnerContainer.Size = new Size(409, 169);
            this.pccInnerContainer.TabIndex = 2;
            // 
            // trlInnerTree
            // 
            this.trlInnerTree.BorderStyle = BorderStyles.NoBorder;
            this.trlInnerTree.Columns.AddRange(new TreeListColumn[] { this.tlcName, this.tlcType, this.tlcData });
            this.trlInnerTree.Dock = DockStyle.Fill;
            this.trlInnerTree.Location = new Point(0, 0);
            this.trlInnerTree.Name = "trlInnerTree";
            this.trlInnerTree.OptionsBehavior.AutoFocusNewNode = true;
            this.trlInnerTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.trlInnerTree.OptionsView.ShowColumns = false;
            this.trlInnerTree.OptionsView.ShowHorzLines = false;
            this.trlInnerTree.OptionsView.ShowIndicator = false;
            this.trlInnerTree.OptionsView.ShowVertLines = false;
            this.trlInnerTree.Size = new Size(409, 169);
            this.trlInnerTree.TabIndex = 0;
            this.trlInnerTree.ToolTipController = this.toolTipForTree;
            this.trlInnerTree.GetStateImage += new GetStateImageEventHandler(this.trlInnerTree_GetStateImage);
            this.trlInnerTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.trlInnerTree_BeforeFocusNode);
            this.trlInnerTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trlInnerTree_FocusedNodeChanged);
            this.trlInnerTree.KeyDown += new KeyEventHandler(this.trlInnerTree_KeyDown);
            this.trlInnerTree.KeyUp += new KeyEventHandler(this.trlInnerTree_KeyUp);
            this.trlInnerTree.MouseUp += new MouseEventHandler(this.trlInnerTree_MouseUp);
            // 
            // tlcName
            // 
            this.tlcName.Caption = "Name";
            this.tlcName.FieldName = "Name";
            this.tlcName.Name = "tlcName";
            this.tlcName.OptionsColumn.AllowEdit = false;
            this.tlcName.Visible = true;
            this.tlcName.VisibleIndex = 0;
            // 
            // tlcType
            // 
            this.tlcType.Caption = "Type";
            this.tlcType.FieldName = "Type";
            this.tlcType.Name = "tlcType";
            this.tlcType.OptionsColumn.AllowEdit = false;
            // 
            // tlcData
            // 
            this.tlcData.Caption = "Data";
            this.tlcData.FieldName = "Data";
            this.tlcData.Name = "tlcData";
            this.tlcData.OptionsColumn.AllowEdit = false;
            // 
            // toolTipForTree
            // 
            this.toolTipForTree.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipForTree_GetActiveObjectInfo);
            // 
            // tlpHead
            // 
            this.tlpHead.AutoSize = true;
            this.tlpHead.ColumnCount = 1;
            this.tlpHead.ColumnStyles.Add(new ColumnStyle());
            this.tlpHead.Dock = DockStyle.Top;
            this.tlpHead.Location = new Point(0, 0);
            this.tlpHead.Name = "tlpHead";
            this.tlpHead.RowCount = 1;
            this.tlpHead.RowStyles.Add(new RowStyle());
            this.tlpHead.Size = new Size(409, 0);
            this.tlpHead.TabIndex = 1;
            // 
            // hplInnerEditor
            // 
            this.hplInnerEditor.Cursor = Cursors.Hand;
            this.hplInnerEditor.Dock = DockStyle.Top;
            this.hplInnerEditor.EditValue = "";
            this.hplInnerEditor.FontLineStyle = TFontLineStyle.UserFont;
            this.hplInnerEditor.Location = new Point(0, 0);
            this.hplInnerEditor.Name = "hplInnerEditor";
            this.hplInnerEditor.Properties.Appearance.BackColor = Color.White;
            this.hplInnerEditor.Properties.Appearance.ForeColor = Color.Black;
            this.hplInnerEditor.Properties.Appearance.Options.UseBackColor = true;
            this.hplInnerEditor.Properties.Appearance.Options.UseFont = true;
            this.hplInnerEditor.Properties.Appearance.Options.UseForeColor = true;
            this.hplInnerEditor.Properties.LinkColor = Color.Black;
            this.hplInnerEditor.Properties.StartKey = new KeyShortcut(Keys.Space);
            this.hplInnerEditor.Properties.TextEditStyle = TextEditStyles.Standard;
            this.hplInnerEditor.ShowUnderLineWhenEdit = false;
            this.hplInnerEditor.Size = new Size(531, 20);
            this.hplInnerEditor.TabIndex = 1;
            this.hplInnerEditor.Click += new EventHandler(this.hplInnerEditer_Click);
            this.hplInnerEditor.KeyUp += new KeyEventHandler(this.hplInnerEditor_KeyUp);
            this.hplInnerEditor.MouseDown += new MouseEventHandler(this.hplInnerEditer_MouseDown);
            this.hplInnerEditor.MouseEnter += new EventHandler(this.hplInnerEditer_MouseEnter);
            this.hplInnerEditor.MouseMove += new MouseEventHandler(this.hplInnerEditer_MouseMove);
            // 
            // ucPopupTreeEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pceInnerEditor);
            this.Controls.Add(this.hplInnerEditor);
            this.Controls.Add(this.pccInnerContainer);
            this.Name = "ucPopupTreeEdit";
            this.Size = new Size(531, 242);
            ((ISupportInitialize)(this.pceInnerEditor.Properties)).EndInit();
            ((ISupportInitialize)(this.pccInnerContainer)).EndInit();
            this.pccInnerContainer.ResumeLayout(false);
            this.pccInnerContainer.PerformLayout();
            ((ISupportInitialize)(this.trlInnerTree)).EndInit();
            ((ISupportInitialize)(this.hplInnerEditor.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
