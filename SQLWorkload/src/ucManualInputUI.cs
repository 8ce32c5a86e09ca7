/*
 * Hosts a manual-input screen: a grid of scanned SQL entries with REF, type, source, line and
 * column fields, a read-only SQL text editor beside it, and a row of hyperlinks above the grid.
 * The control holds no data logic of its own. Link clicks, focused-row changes and mouse moves and
 * leaves on the grid are re-raised as public events, and the owner fills the grid, view and editor
 * through properties. Scan options sit in a popup container that the owner fills through
 * SetScanOptionControl, and closing that popup raises OnScanOptionClosed. Font changes come in
 * through a subscription made in the constructor and dropped in Dispose.
 */
using ActiproSoftware.SyntaxEditor;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeMex.SQLWorkload
{
    /// <summary>
    /// Manual Analysis UI
    /// </summary>
    public class ucManualInputUI : BaseXtraUserControl
    {
        #region Delegate/Event
        /// <summary>
        /// Each link click is passed on through an event; this control does no loading or removing
        /// itself.
        /// </summary>
        public delegate void delegate_OnClickLink(object sender, OpenLinkEventArgs e);
        /// <summary>
        /// Each is raised from the OpenLink handler of its hyperlink with that link's arguments
        /// passed through unchanged; the handler marks them handled only after subscribers return.
        /// </summary>
        public event delegate_OnClickLink OnClickOpenFile;
        public event delegate_OnClickLink OnClickRemove;
        public event delegate_OnClickLink OnClickPasteFromClipboard;
        public event delegate_OnClickLink OnClickScanOptions;
        public event delegate_OnClickLink OnClickBrowseDatabaseObject;

        public delegate void delegate_OnGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e);
        /// <summary>
        /// Re-raised from gridView1 with the view's own sender and arguments, untouched.
        /// </summary>
        public event delegate_OnGridViewFocusedRowChanged OnGridViewFocusedRowChanged;

        public delegate void delegate_OnMouseMoveOnGrid(object sender, MouseEventArgs e);
        /// <summary>
        /// MouseMove and MouseLeave of gridView1 pass through with their original sender and
        /// arguments.
        /// </summary>
        public event delegate_OnMouseMoveOnGrid OnMouseMoveOnGrid;

        public delegate void delegate_OnMouseLeaveOnGrid(object sender, System.EventArgs e);
        public event delegate_OnMouseLeaveOnGrid OnMouseLeaveOnGrid;

        /// <summary>
        /// Raised without arguments each time the scan-option popup closes, whether or not anything
        /// in it changed.
        /// </summary>
        public event delegate_General OnScanOptionClosed;
        #endregion

        #region Designer Fields
        private System.ComponentModel.IContainer components;
        protected DevExpressGridControl gridControl1;
        protected DevExpressGridView gridView1;
        protected SQLTextEditorCtrl sqlTextEditorCtrl1;
        public GridColumn gridColumnREF;
        private GridColumn gridColumnType;
        public GridColumn gridColumnSource;
        public GridColumn gridColumnLine;
        public GridColumn gridColumnColumn;
        public SplitContainerControl splitContainerControl1;
        private DevExpressGroupControl groupControl1;
        private DevExpressGroupControl groupControl2;
        public DevExpressHyperLinkEdit hypRemove;
        public DevExpressHyperLinkEdit hypDBObject;
        public DevExpressHyperLinkEdit hypFile;
        public DevExpressHyperLinkEdit hypClipboard;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu popupMenu1;
        public ToolTipController toolTipController1;
        public RepositoryItemSpinEdit repositoryItemSpinEdit1;
        public HelpProvider hlpManualInput;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        public DevExpressHyperLinkEdit hypScanOptions;
        private DevExpressPopupContainerControl pccScanOptions;
        private Panel pnlPopupContainerHost;
        #endregion

        #region Public Properties
        /// <summary>
        /// The owner fills and reads the grid and the SQL editor through these getters; nothing in
        /// this class assigns a DataSource.
        /// </summary>
        public GridControl ScannedSQLGridControl { get { return this.gridControl1; } }
        public GridView ScannedSQLGridView { get { return this.gridView1; } }
        public SQLTextEditorCtrl SQLTextEditor { get { return this.sqlTextEditorCtrl1; } }

        /// <summary>
        /// Hidden keeps the designer from serializing this hyperlink into the code of a form that
        /// hosts the control, since it is already created in InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpressHyperLinkEdit ScanOptionsEditor { get { return this.hypScanOptions; } }
        #endregion

        #region Constructor/Destructor
        public ucManualInputUI() : base()
        {
            // Must run first, because every hookup below works on the fields it creates.
            InitializeComponent();
            // These hookups reach runtime services, so they run only outside the designer; doing
            // them in design mode would load menus and font subscriptions into the designer host.
            if (!this.DesignMode)
            {
                // The editor gets the shared popup, and the grid gets popupMenu1 under
                // barManager1, which gridView1_ShowGridMenu later opens.
                this.sqlTextEditorCtrl1.AttachCommonPopup(true);
                TCommonPopupActions.GridView.AttachMenu(this.barManager1, this.popupMenu1, this.gridView1);
                // The view and the control are registered separately; Dispose unsubscribes the
                // control.
                CustomFontUtil.Subscribe(CustomFontUserType.RepositoryList, gridView1);
                CustomFontUtil.Subscribe(CustomFontUserType.RepositoryList, this);
                // The popup container has to be linked to the hyperlink before any click on it can
                // open the scan-option popup. The link is then hidden, so it stays out of sight
                // until some other code shows it.
                pccScanOptions.LinkEditor(this.hypScanOptions);
                hypScanOptions.Visible = false;
            }
        }

        /// <summary>
        /// Called through the font subscription registered in the constructor, and it may arrive
        /// after the control has been disposed; the check stops it from touching freed editors.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (this.IsDisposed)
                return;

            // The REF column stays bold in every editor state, so all four appearance sets and the
            // cell appearance get the same font. RefreshData repaints the cells that are already
            // showing with it.
            Font boldFont = CustomFontUtil.GetBoldFont(CustomFontUserType.RepositoryList, this);
            // ColumnEdit has to be non-null here; InitializeComponent sets it to
            // repositoryItemSpinEdit1.
            gridColumnREF.ColumnEdit.Appearance.Font = boldFont;
            gridColumnREF.ColumnEdit.AppearanceFocused.Font = boldFont;
            gridColumnREF.ColumnEdit.AppearanceReadOnly.Font = boldFont;
            gridColumnREF.ColumnEdit.AppearanceDisabled.Font = boldFont;
            gridColumnREF.AppearanceCell.Font = boldFont;
            gridView1.RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes before the components are released, so a font change cannot call back
            // into a control that is being torn down. It runs for both disposing and finalizer
            // paths.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The grid's DataSource has to implement IList; anything else makes the cast throw.
        /// RefreshDataSource is needed because clearing the list directly does not raise change
        /// notifications for a plain list.
        /// </summary>
        private void ClearManual(GridControl gc)
        {
            ((System.Collections.IList)gc.DataSource).Clear();
            gc.RefreshDataSource();
        }

        /// <summary>
        /// The size is read before the control is added and docked, because Dock = Fill would
        /// resize it to the container. The popup takes on the control's own size, and PopupSizeable
        /// is false, so this size stays.
        /// </summary>
        public void SetScanOptionControl(Control aScanOptionControl)
        {
            System.Drawing.Size control_size = aScanOptionControl.Size;
            this.pccScanOptions.Controls.Add(aScanOptionControl);          
            this.pccScanOptions.Size = control_size;
            aScanOptionControl.Dock = DockStyle.Fill;
        }
        #endregion

        #region Events Handle
        private void hypClipboard_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (OnClickPasteFromClipboard != null)
                OnClickPasteFromClipboard(sender, e);
            // Handled is set even when nobody subscribes, so the link never falls back to its
            // default open action. The same holds for the other link handlers.
            e.Handled = true;
        }

        private void hypFile_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (OnClickOpenFile != null)
                OnClickOpenFile(sender, e);
            e.Handled= true;
        }

        private void hypDBObject_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (OnClickBrowseDatabaseObject != null)
                OnClickBrowseDatabaseObject(sender, e);
            e.Handled = true;
        }

        private void hypRemove_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (OnClickRemove != null)
                OnClickRemove(sender, e);
            e.Handled = true;
        }

        /// <summary>
        /// Passes the view's arguments straight through; nothing here reads the newly focused row.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (OnGridViewFocusedRowChanged != null)
                OnGridViewFocusedRowChanged(sender, e);
        }

        private void gridView1_ShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            // The menu opens at the screen cursor position read when the event fires, not at a
            // point taken from e.
            TCommonPopupActions.GridView.ShowGridMenu(
                sender, e,
                this.popupMenu1, Control.MousePosition,
                false, false);
        }

        /// <summary>
        /// Forwards on every mouse move over the grid, so subscribers run at that rate.
        /// </summary>
        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnMouseMoveOnGrid != null)
                OnMouseMoveOnGrid(sender, e);
        }

        private void gridView1_MouseLeave(object sender, System.EventArgs e)
        {
            if (OnMouseLeaveOnGrid != null)
                OnMouseLeaveOnGrid(sender, e);
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the REF column gets the custom border; other cells use default drawing.
            if (e.Column == this.gridColumnREF)
                SQLWorkloadDraw.DrawCellBorder(e);
        }

        /// <summary>
        /// Raised when the scan-options popup closes, letting the owner react to changes made in
        /// the hosted options control.
        /// </summary>
        private void pccScanOptions_EmptyEditClosed(object sender, ClosedEventArgs e)
        {
            if (OnScanOptionClosed != null)
                OnScanOptionClosed();
        }

        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // The null check comes first because a cell can have no value; the int test then keeps
            // any non-int value away from the cast.
            if (e.Value != null)
            {
                // Line and Column use -1 as a "no position" value; those cells show blank instead
                // of "-1". Other values keep the N0 format set on the column.
                if (e.Column == gridColumnLine || e.Column == gridColumnColumn)
                    if (e.Value is int && ((int)e.Value) == -1)
                        e.DisplayText = "";
            }
        }

        private void hyp_SizeChanged(object sender, EventArgs e)
        {
            // Recomputed whenever any link resizes, for example after a font or text change, so
            // the left pane can never be dragged narrower than the link row. Widths of 80, 90,
            // 120, 70 and 0 give a minimum of 370. The 10 pixels is slack on top of the summed
            // link widths.
            splitContainerControl1.Panel1.MinSize = hypClipboard.Width + hypFile.Width + hypDBObject.Width + hypRemove.Width + this.hypScanOptions.Width + 10;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the control tree. The left split pane holds groupControl1 with the popup
        /// container, the grid and panel1's table of links: clipboard, file and database object in
        /// columns 0 to 2, remove in 4, and the scan-options host in 5. The right pane holds the
        /// read-only editor inside groupControl2. Only REF is editable, through a whole-number spin
        /// edit limited to 1 through 99999999. Panel1.MinSize starts at 550, and hyp_SizeChanged
        /// overwrites it whenever a link resizes. Each BeginInit and SuspendLayout is paired with
        /// an EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucManualInputUI));
            this.splitContainerControl1 = new SplitContainerControl();
            this.groupControl1 = new DevExpressGroupControl();
            this.pccScanOptions = new DevExpressPopupContainerControl();
            this.gridControl1 = new DevExpressGridControl();
            this.gridView1 = new DevExpressGridView();
            this.gridColumnREF = new GridColumn();
            this.repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            this.gridColumnType = new GridColumn();
            this.gridColumnSource = new GridColumn();
            this.gridColumnLine = new GridColumn();
            this.gridColumnColumn = new GridColumn();
            this.panel1 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.hypRemove = new DevExpressHyperLinkEdit();
            this.hypClipboard = new DevExpressHyperLinkEdit();
            this.hypDBObject = new DevExpressHyperLinkEdit();
            this.hypFile = new DevExpressHyperLinkEdit();
            this.pnlPopupContainerHost = new Panel();
            this.hypScanOptions = new DevExpressHyperLinkEdit();
            this.groupControl2 = new DevExpressGroupControl();
            this.sqlTextEditorCtrl1 = new SQLTextEditorCtrl();
            this.barManager1 = new BarManager();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.popupMenu1 = new PopupMenu();
            this.toolTipController1 = new ToolTipController();
            this.hlpManualInput = new HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pccScanOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypRemove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypClipboard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypDBObject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypFile.Properties)).BeginInit();
            this.pnlPopupContainerHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypScanOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControl1);
            this.splitContainerControl1.Panel1.MinSize = 550;
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControl2);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.hlpManualInput.SetShowHelp(this.splitContainerControl1, ((bool)(resources.GetObject("splitContainerControl1.ShowHelp"))));
            this.splitContainerControl1.SplitterPosition = 550;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.pccScanOptions);
            this.groupControl1.Controls.Add(this.gridControl1);
            this.groupControl1.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.LookAndFeel.SkinName = "Lilian";
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.hlpManualInput.SetShowHelp(this.groupControl1, ((bool)(resources.GetObject("groupControl1.ShowHelp"))));
            // 
            // pccScanOptions
            // 
            resources.ApplyResources(this.pccScanOptions, "pccScanOptions");
            this.pccScanOptions.Name = "pccScanOptions";
            this.pccScanOptions.PopupSizeable = false;
            this.hlpManualInput.SetShowHelp(this.pccScanOptions, ((bool)(resources.GetObject("pccScanOptions.ShowHelp"))));
            this.pccScanOptions.EmptyEditClosed += new ClosedEventHandler(this.pccScanOptions_EmptyEditClosed);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemSpinEdit1});
            this.hlpManualInput.SetShowHelp(this.gridControl1, ((bool)(resources.GetObject("gridControl1.ShowHelp"))));
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.gridColumnREF,
            this.gridColumnType,
            this.gridColumnSource,
            this.gridColumnLine,
            this.gridColumnColumn});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = true;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gridView1_ShowGridMenu);
            this.gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            this.gridView1.MouseMove += new MouseEventHandler(this.gridView1_MouseMove);
            this.gridView1.MouseLeave += new System.EventHandler(this.gridView1_MouseLeave);
            // 
            // gridColumnREF
            // 
            this.gridColumnREF.AppearanceCell.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridColumnREF.AppearanceCell.BorderColor")));
            this.gridColumnREF.AppearanceCell.Options.UseBorderColor = true;
            this.gridColumnREF.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnREF.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumnREF.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumnREF.AppearanceHeader.Font")));
            this.gridColumnREF.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumnREF, "gridColumnREF");
            this.gridColumnREF.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumnREF.FieldName = "REF";
            this.gridColumnREF.Name = "gridColumnREF";
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.repositoryItemSpinEdit1.Mask.EditMask = resources.GetString("repositoryItemSpinEdit1.Mask.EditMask");
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridColumnType
            // 
            this.gridColumnType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnType.AppearanceCell.BackColor")));
            this.gridColumnType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.FieldName = "TypeString";
            this.gridColumnType.Name = "gridColumnType";
            this.gridColumnType.OptionsColumn.AllowEdit = false;
            this.gridColumnType.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnSource
            // 
            this.gridColumnSource.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnSource.AppearanceCell.BackColor")));
            this.gridColumnSource.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnSource, "gridColumnSource");
            this.gridColumnSource.FieldName = "Source";
            this.gridColumnSource.Name = "gridColumnSource";
            this.gridColumnSource.OptionsColumn.AllowEdit = false;
            this.gridColumnSource.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnLine
            // 
            this.gridColumnLine.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnLine.AppearanceCell.BackColor")));
            this.gridColumnLine.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnLine, "gridColumnLine");
            this.gridColumnLine.DisplayFormat.FormatString = "N0";
            this.gridColumnLine.DisplayFormat.FormatType = FormatType.Custom;
            this.gridColumnLine.FieldName = "Line";
            this.gridColumnLine.Name = "gridColumnLine";
            this.gridColumnLine.OptionsColumn.AllowEdit = false;
            this.gridColumnLine.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnColumn
            // 
            this.gridColumnColumn.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnColumn.AppearanceCell.BackColor")));
            this.gridColumnColumn.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnColumn, "gridColumnColumn");
            this.gridColumnColumn.DisplayFormat.FormatString = "N0";
            this.gridColumnColumn.DisplayFormat.FormatType = FormatType.Custom;
            this.gridColumnColumn.FieldName = "Column";
            this.gridColumnColumn.Name = "gridColumnColumn";
            this.gridColumnColumn.OptionsColumn.AllowEdit = false;
            this.gridColumnColumn.OptionsColumn.ReadOnly = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            this.hlpManualInput.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.hypRemove, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.hypClipboard, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.hypDBObject, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.hypFile, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPopupContainerHost, 5, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.hlpManualInput.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // hypRemove
            // 
            resources.ApplyResources(this.hypRemove, "hypRemove");
            this.hypRemove.Cursor = Cursors.Hand;
            this.hypRemove.Name = "hypRemove";
            this.hypRemove.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypRemove.Properties.Appearance.BackColor")));
            this.hypRemove.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypRemove.Properties.Appearance.Font")));
            this.hypRemove.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypRemove.Properties.Appearance.ForeColor")));
            this.hypRemove.Properties.Appearance.Options.UseBackColor = true;
            this.hypRemove.Properties.Appearance.Options.UseFont = true;
            this.hypRemove.Properties.Appearance.Options.UseForeColor = true;
            this.hypRemove.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypRemove.Properties.AppearanceDisabled.Font")));
            this.hypRemove.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypRemove.Properties.AppearanceDisabled.ForeColor")));
            this.hypRemove.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypRemove.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypRemove.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hypRemove.Properties.Image = Properties.Resources.qso_delete;
            this.hypRemove.Properties.StartKey = new KeyShortcut(Keys.Space);
            this.hlpManualInput.SetShowHelp(this.hypRemove, ((bool)(resources.GetObject("hypRemove.ShowHelp"))));
            this.hypRemove.OpenLink += new OpenLinkEventHandler(this.hypRemove_OpenLink);
            this.hypRemove.SizeChanged += new System.EventHandler(this.hyp_SizeChanged);
            // 
            // hypClipboard
            // 
            resources.ApplyResources(this.hypClipboard, "hypClipboard");
            this.hypClipboard.Cursor = Cursors.Hand;
            this.hypClipboard.Name = "hypClipboard";
            this.hypClipboard.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypClipboard.Properties.Appearance.BackColor")));
            this.hypClipboard.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypClipboard.Properties.Appearance.Font")));
            this.hypClipboard.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypClipboard.Properties.Appearance.ForeColor")));
            this.hypClipboard.Properties.Appearance.Options.UseBackColor = true;
            this.hypClipboard.Properties.Appearance.Options.UseFont = true;
            this.hypClipboard.Properties.Appearance.Options.UseForeColor = true;
            this.hypClipboard.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypClipboard.Properties.AppearanceDisabled.Font")));
            this.hypClipboard.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypClipboard.Properties.AppearanceDisabled.ForeColor")));
            this.hypClipboard.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypClipboard.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypClipboard.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hypClipboard.Properties.Image = Properties.Resources.qso_paste;
            this.hypClipboard.Properties.StartKey = new KeyShortcut(Keys.Space);
            this.hlpManualInput.SetShowHelp(this.hypClipboard, ((bool)(resources.GetObject("hypClipboard.ShowHelp"))));
            this.hypClipboard.OpenLink += new OpenLinkEventHandler(this.hypClipboard_OpenLink);
            this.hypClipboard.SizeChanged += new System.EventHandler(this.hyp_SizeChanged);
            // 
            // hypDBObject
            // 
            resources.ApplyResources(this.hypDBObject, "hypDBObject");
            this.hypDBObject.Cursor = Cursors.Hand;
            this.hypDBObject.Name = "hypDBObject";
            this.hypDBObject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypDBObject.Properties.Appearance.BackColor")));
            this.hypDBObject.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypDBObject.Properties.Appearance.Font")));
            this.hypDBObject.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypDBObject.Properties.Appearance.ForeColor")));
            this.hypDBObject.Properties.Appearance.Options.UseBackColor = true;
            this.hypDBObject.Properties.Appearance.Options.UseFont = true;
            this.hypDBObject.Properties.Appearance.Options.UseForeColor = true;
            this.hypDBObject.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypDBObject.Properties.AppearanceDisabled.Font")));
            this.hypDBObject.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypDBObject.Properties.AppearanceDisabled.ForeColor")));
            this.hypDBObject.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypDBObject.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypDBObject.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hypDBObject.Properties.Image = Properties.Resources.qso_scanning_database;
            this.hypDBObject.Properties.StartKey = new KeyShortcut(Keys.Space);
            this.hlpManualInput.SetShowHelp(this.hypDBObject, ((bool)(resources.GetObject("hypDBObject.ShowHelp"))));
            this.hypDBObject.OpenLink += new OpenLinkEventHandler(this.hypDBObject_OpenLink);
            this.hypDBObject.SizeChanged += new System.EventHandler(this.hyp_SizeChanged);
            // 
            // hypFile
            // 
            resources.ApplyResources(this.hypFile, "hypFile");
            this.hypFile.Cursor = Cursors.Hand;
            this.hypFile.Name = "hypFile";
            this.hypFile.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypFile.Properties.Appearance.BackColor")));
            this.hypFile.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypFile.Properties.Appearance.Font")));
            this.hypFile.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypFile.Properties.Appearance.ForeColor")));
            this.hypFile.Properties.Appearance.Options.UseBackColor = true;
            this.hypFile.Properties.Appearance.Options.UseFont = true;
            this.hypFile.Properties.Appearance.Options.UseForeColor = true;
            this.hypFile.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypFile.Properties.AppearanceDisabled.Font")));
            this.hypFile.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypFile.Properties.AppearanceDisabled.ForeColor")));
            this.hypFile.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypFile.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypFile.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hypFile.Properties.Image = Properties.Resources.qso_open;
            this.hypFile.Properties.StartKey = new KeyShortcut(Keys.Space);
            this.hlpManualInput.SetShowHelp(this.hypFile, ((bool)(resources.GetObject("hypFile.ShowHelp"))));
            this.hypFile.OpenLink += new OpenLinkEventHandler(this.hypFile_OpenLink);
            this.hypFile.SizeChanged += new System.EventHandler(this.hyp_SizeChanged);
            // 
            // pnlPopupContainerHost
            // 
            resources.ApplyResources(this.pnlPopupContainerHost, "pnlPopupContainerHost");
            this.pnlPopupContainerHost.Controls.Add(this.hypScanOptions);
            this.pnlPopupContainerHost.Name = "pnlPopupContainerHost";
            this.hlpManualInput.SetShowHelp(this.pnlPopupContainerHost, ((bool)(resources.GetObject("pnlPopupContainerHost.ShowHelp"))));
            // 
            // hypScanOptions
            // 
            resources.ApplyResources(this.hypScanOptions, "hypScanOptions");
            this.hypScanOptions.Cursor = Cursors.Hand;
            this.hypScanOptions.Name = "hypScanOptions";
            this.hypScanOptions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypScanOptions.Properties.Appearance.BackColor")));
            this.hypScanOptions.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypScanOptions.Properties.Appearance.Font")));
            this.hypScanOptions.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypScanOptions.Properties.Appearance.ForeColor")));
            this.hypScanOptions.Properties.Appearance.Options.UseBackColor = true;
            this.hypScanOptions.Properties.Appearance.Options.UseFont = true;
            this.hypScanOptions.Properties.Appearance.Options.UseForeColor = true;
            this.hypScanOptions.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypScanOptions.Properties.AppearanceDisabled.Font")));
            this.hypScanOptions.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypScanOptions.Properties.AppearanceDisabled.ForeColor")));
            this.hypScanOptions.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypScanOptions.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypScanOptions.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hypScanOptions.Properties.Image = ((System.Drawing.Image)(resources.GetObject("hypScanOptions.Properties.Image")));
            this.hypScanOptions.Properties.StartKey = new KeyShortcut(Keys.Space);
            this.hlpManualInput.SetShowHelp(this.hypScanOptions, ((bool)(resources.GetObject("hypScanOptions.ShowHelp"))));
            this.hypScanOptions.SizeChanged += new System.EventHandler(this.hyp_SizeChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.sqlTextEditorCtrl1);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.LookAndFeel.SkinName = "Lilian";
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Name = "groupControl2";
            this.hlpManualInput.SetShowHelp(this.groupControl2, ((bool)(resources.GetObject("groupControl2.ShowHelp"))));
            // 
            // sqlTextEditorCtrl1
            // 
            resources.ApplyResources(this.sqlTextEditorCtrl1, "sqlTextEditorCtrl1");
            this.sqlTextEditorCtrl1.Modified = false;
            this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
            this.sqlTextEditorCtrl1.ReadOnly = true;
            this.hlpManualInput.SetShowHelp(this.sqlTextEditorCtrl1, ((bool)(resources.GetObject("sqlTextEditorCtrl1.ShowHelp"))));
            this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = false;
            this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = false;
            this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditorCtrl1.ShowToolBar = false;
            this.sqlTextEditorCtrl1.SQLText = "";
            this.sqlTextEditorCtrl1.WordWap = WordWrapType.Token;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.hlpManualInput.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.hlpManualInput.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.hlpManualInput.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.hlpManualInput.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // toolTipController1
            // 
            this.toolTipController1.InitialDelay = 1;
            this.toolTipController1.ReshowDelay = 1;
            this.toolTipController1.ToolTipType = ToolTipType.SuperTip;
            // 
            // ucManualInputUI
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucManualInputUI.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucManualInputUI";
            this.hlpManualInput.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pccScanOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypRemove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypClipboard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypDBObject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypFile.Properties)).EndInit();
            this.pnlPopupContainerHost.ResumeLayout(false);
            this.pnlPopupContainerHost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypScanOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
