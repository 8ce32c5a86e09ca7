using System;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        /// <summary>
        /// Creates and lays out the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVirtualIndex));
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            this.toolTipControllerMainlyForTableColumn = new ToolTipController(this.components);
            this.imageCollection1 = new ImageCollection(this.components);
            this.toolTipForIndexList = new ToolTipController(this.components);
            this.splitContainerControl1 = new SplitContainerControl();
            this.panelIndexList = new PanelControl();
            this.pnlAddAvailableIndex = new PanelControl();
            this.pnlAvailableIndexGrid = new PanelControl();
            this.popupContainerControl_IndexStatusDetails = new DevExpressPopupContainerControl(this.components);
            this.rchIdxStatusMsg = new DevExpressRichTextEdit();
            this.lnkLblUnlink = new LinkLabel();
            this.grdAvailableIndexes = new GridControl();
            this.advBandedViewAvailIndex = new DevExpressAdvBandedGridView();
            this.gridBandAvailIndex = new GridBand();
            this.grdColAvailIndexIndexName = new BandedGridColumn();
            this.grdColAvailIndexIndexStatus2 = new BandedGridColumn();
            this.repositoryItemImageComboBoxAvailIndexStatus = new RepositoryItemImageComboBox();
            this.grdColAvailIndexIndexStatus = new BandedGridColumn();
            this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel(this.components);
            this.btnCancelAddAvailableIndexes = new SimpleButton();
            this.btnAddAvailableIndexes = new SimpleButton();
            this.pnlIndexGrid = new PanelControl();
            this.gridControlRefIndexStandard = new DevExpressGridControl();
            this.gridViewRefIndexStandard = new DevExpressGridView();
            this.colIdxName = new GridColumn();
            this.repositoryItemTextEditIdxNameStandard = new RepositoryItemTextEdit();
            this.colIndexTable = new GridColumn();
            this.colIdxCols = new GridColumn();
            this.colIdxType = new GridColumn();
            this.colIdxOptions = new GridColumn();
            this.colIdxLinked = new GridColumn();
            this.repositoryItemImageComboBoxIdxStatusStandard = new RepositoryItemImageComboBox();
            this.colIdxStatus = new GridColumn();
            this.gridcontrolIndex = new GridControl();
            this.advBandedViewRefIndex = new DevExpressAdvBandedGridView();
            this.gridBandRefIndex = new GridBand();
            this.grdColRefIndexName = new BandedGridColumn();
            this.repositoryItemTextEditRefIndexName = new RepositoryItemTextEdit();
            this.grdColRefIndexTypeAndOptions = new BandedGridColumn();
            this.repositoryItemImageComboBoxRefIndexStatus = new RepositoryItemImageComboBox();
            this.grdColRefIndexTableColumns = new BandedGridColumn();
            this.hplEditAddIndex = new HyperLinkEdit();
            this.pnlIndexButtons = new PanelControl();
            this.btnTableView = new CheckButton();
            this.imageCollectionView = new ImageCollection(this.components);
            this.btnCardView = new CheckButton();
            this.btnIndexAddAvail = new SimpleButton();
            this.btnIndexAdd = new SimpleButton();
            this.btnIndexRemove = new SimpleButton();
            this.btnIndexClear = new SimpleButton();
            this.btnIndexRename = new SimpleButton();
            this.panelColumn = new PanelControl();
            this.panelColumnControl = new PanelControl();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelControl1 = new PanelControl();
            this.grdAllColumns = new GridControl();
            this.grdViewAllColumns = new DevExpressGridView();
            this.grdColColumnName = new GridColumn();
            this.grdColDataType = new GridColumn();
            this.panlConnect = new PanelControl();
            this.hyperLinkViewColumn = new HyperLinkEdit();
            this.lblIncludeColumn = new LabelControl();
            this.labelTableTitle = new LabelControl();
            this.comboBoxEditTableList = new ComboBoxEdit();
            this.gridControlIndexedColumn = new GridControl();
            this.gridViewIndexedColumn = new DevExpressGridView();
            this.grdColIndexedColumnName = new GridColumn();
            this.grdColSortOrder = new GridColumn();
            this.repositoryItemLookUpEditSortOrder = new RepositoryItemLookUpEdit();
            this.labelIndexedColumn = new LabelControl();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnColumnMoveDown = new SimpleButton();
            this.btnColumnMoveUp = new SimpleButton();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.btnColumnRemove = new SimpleButton();
            this.btnColumnAdd = new SimpleButton();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.btnRemoveIncludeColumn = new SimpleButton();
            this.btnAddIncludeColumn = new SimpleButton();
            this.gridControlIncludeColumn = new GridControl();
            this.gridViewIncludeColumn = new GridView();
            this.panelIndexOption = new PanelControl();
            this.pnlAdvanceOptions = new PanelControl();
            this.btnPerformShowAdvanceOptions = new System.Windows.Forms.Button();
            this.popupContainerEdit_AdvancedOptions = new DevExpressPopupContainerEdit();
            this.devExpressPopupContainerOptions = new DevExpressPopupContainerControl(this.components);
            this.pnlIdxAdvOptions = new PanelControl();
            this.ucIdxAdvOptions = new ucIndexAdvancedOptions();
            this.pnlOptionsWarning = new PanelControl();
            this.rchOptionsWarningMsg = new DevExpressRichTextEdit();
            this.pnlWarningIcon = new PanelControl();
            this.lblOptionsWarningIcon = new LabelControl();
            this.groupBoxIndexType = new System.Windows.Forms.GroupBox();
            this.chkClustered = new CheckEdit();
            this.chkUnique = new CheckEdit();
            this.panSelectIdxColAndOpt = new PanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlNotes = new PanelControl();
            this.devExpressRichTextEdtNotes = new DevExpressRichTextEdit();
            this.lblNotes = new LabelControl();
            this.labelTitle = new LabelControl();
            this.scMain = new XtraScrollableControl();
            this.toolTipControllerAdvanceOptions = new ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelIndexList)).BeginInit();
            this.panelIndexList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddAvailableIndex)).BeginInit();
            this.pnlAddAvailableIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAvailableIndexGrid)).BeginInit();
            this.pnlAvailableIndexGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl_IndexStatusDetails)).BeginInit();
            this.popupContainerControl_IndexStatusDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailableIndexes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedViewAvailIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxAvailIndexStatus)).BeginInit();
            this.vsFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIndexGrid)).BeginInit();
            this.pnlIndexGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRefIndexStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRefIndexStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIdxNameStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxIdxStatusStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridcontrolIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedViewRefIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRefIndexName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxRefIndexStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hplEditAddIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIndexButtons)).BeginInit();
            this.pnlIndexButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelColumn)).BeginInit();
            this.panelColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelColumnControl)).BeginInit();
            this.panelColumnControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewAllColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panlConnect)).BeginInit();
            this.panlConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkViewColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTableList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlIndexedColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIndexedColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSortOrder)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlIncludeColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIncludeColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelIndexOption)).BeginInit();
            this.panelIndexOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAdvanceOptions)).BeginInit();
            this.pnlAdvanceOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit_AdvancedOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressPopupContainerOptions)).BeginInit();
            this.devExpressPopupContainerOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIdxAdvOptions)).BeginInit();
            this.pnlIdxAdvOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptionsWarning)).BeginInit();
            this.pnlOptionsWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWarningIcon)).BeginInit();
            this.pnlWarningIcon.SuspendLayout();
            this.groupBoxIndexType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClustered.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnique.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSelectIdxColAndOpt)).BeginInit();
            this.panSelectIdxColAndOpt.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).BeginInit();
            this.pnlNotes.SuspendLayout();
            this.scMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipControllerMainlyForTableColumn
            // 
            this.toolTipControllerMainlyForTableColumn.AutoPopDelay = 60000;
            this.toolTipControllerMainlyForTableColumn.ToolTipType = ToolTipType.SuperTip;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(8, "qso_warning_16.png");
            this.imageCollection1.Images.SetKeyName(15, "Link.png");
            this.imageCollection1.Images.SetKeyName(16, "qso_Refresh.bmp");
            this.imageCollection1.Images.SetKeyName(17, "qso_warning_16.png");
            this.imageCollection1.Images.SetKeyName(18, "qso_copy.png");
            this.imageCollection1.Images.SetKeyName(19, "qso_cut.png");
            this.imageCollection1.Images.SetKeyName(20, "qso_delete.png");
            this.imageCollection1.Images.SetKeyName(21, "qso_open.png");
            this.imageCollection1.Images.SetKeyName(22, "qso_paste.png");
            this.imageCollection1.Images.SetKeyName(23, "qso_print.png");
            this.imageCollection1.Images.SetKeyName(24, "qso_redo.png");
            this.imageCollection1.Images.SetKeyName(25, "qso_save.png");
            this.imageCollection1.Images.SetKeyName(26, "qso_undo.png");
            // 
            // toolTipForIndexList
            // 
            this.toolTipForIndexList.AutoPopDelay = 60000;
            this.toolTipForIndexList.ToolTipType = ToolTipType.SuperTip;
            this.toolTipForIndexList.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipForIndexList_GetActiveObjectInfo);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Location = new Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.panelIndexList);
            this.splitContainerControl1.Panel1.MinSize = 270;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.panelColumn);
            this.splitContainerControl1.Panel2.MinSize = 270;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new Size(733, 463);
            this.splitContainerControl1.SplitterPosition = 270;
            this.splitContainerControl1.TabIndex = 6;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // panelIndexList
            // 
            this.panelIndexList.Appearance.BackColor = Color.FromArgb(249, 249, 251);
            this.panelIndexList.Appearance.Options.UseBackColor = true;
            this.panelIndexList.BorderStyle = BorderStyles.NoBorder;
            this.panelIndexList.Controls.Add(this.pnlAddAvailableIndex);
            this.panelIndexList.Controls.Add(this.pnlIndexGrid);
            this.panelIndexList.Controls.Add(this.hplEditAddIndex);
            this.panelIndexList.Controls.Add(this.pnlIndexButtons);
            this.panelIndexList.Dock = DockStyle.Fill;
            this.panelIndexList.Location = new Point(0, 0);
            this.panelIndexList.Name = "panelIndexList";
            this.panelIndexList.Size = new Size(270, 463);
            this.panelIndexList.TabIndex = 0;
            // 
            // pnlAddAvailableIndex
            // 
            this.pnlAddAvailableIndex.Controls.Add(this.pnlAvailableIndexGrid);
            this.pnlAddAvailableIndex.Controls.Add(this.vsFlowLayoutPanel1);
            this.pnlAddAvailableIndex.Location = new Point(44, 31);
            this.pnlAddAvailableIndex.Name = "pnlAddAvailableIndex";
            this.pnlAddAvailableIndex.Size = new Size(157, 161);
            this.pnlAddAvailableIndex.TabIndex = 14;
            // 
            // pnlAvailableIndexGrid
            // 
            this.pnlAvailableIndexGrid.AutoSize = true;
            this.pnlAvailableIndexGrid.BorderStyle = BorderStyles.NoBorder;
            this.pnlAvailableIndexGrid.Controls.Add(this.popupContainerControl_IndexStatusDetails);
            this.pnlAvailableIndexGrid.Controls.Add(this.grdAvailableIndexes);
            this.pnlAvailableIndexGrid.Dock = DockStyle.Fill;
            this.pnlAvailableIndexGrid.Location = new Point(2, 2);
            this.pnlAvailableIndexGrid.Name = "pnlAvailableIndexGrid";
            this.pnlAvailableIndexGrid.Size = new Size(153, 128);
            this.pnlAvailableIndexGrid.TabIndex = 0;
            // 
            // popupContainerControl_IndexStatusDetails
            // 
            this.popupContainerControl_IndexStatusDetails.Appearance.BackColor = Color.AliceBlue;
            this.popupContainerControl_IndexStatusDetails.Appearance.Options.UseBackColor = true;
            this.popupContainerControl_IndexStatusDetails.Controls.Add(this.rchIdxStatusMsg);
            this.popupContainerControl_IndexStatusDetails.Controls.Add(this.lnkLblUnlink);
            this.popupContainerControl_IndexStatusDetails.Location = new Point(92, 31);
            this.popupContainerControl_IndexStatusDetails.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.popupContainerControl_IndexStatusDetails.LookAndFeel.UseDefaultLookAndFeel = false;
            this.popupContainerControl_IndexStatusDetails.Name = "popupContainerControl_IndexStatusDetails";
            this.popupContainerControl_IndexStatusDetails.Padding = new System.Windows.Forms.Padding(10);
            this.popupContainerControl_IndexStatusDetails.Size = new Size(240, 140);
            this.popupContainerControl_IndexStatusDetails.TabIndex = 14;
            // 
            // rchIdxStatusMsg
            // 
            this.rchIdxStatusMsg.AllowFocus = false;
            this.rchIdxStatusMsg.BackColor = Color.AliceBlue;
            this.rchIdxStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchIdxStatusMsg.Cursor = Cursors.Arrow;
            this.rchIdxStatusMsg.Dock = DockStyle.Fill;
            this.rchIdxStatusMsg.LinkFontSize = 17;
            this.rchIdxStatusMsg.Location = new Point(10, 10);
            this.rchIdxStatusMsg.Name = "rchIdxStatusMsg";
            this.rchIdxStatusMsg.ReadOnly = true;
            this.rchIdxStatusMsg.Size = new Size(220, 88);
            this.rchIdxStatusMsg.TabIndex = 0;
            this.rchIdxStatusMsg.Text = "";
            this.rchIdxStatusMsg.LinkClicked += new LinkClickedEventHandler(this.rchIdxStatusMsg_LinkClicked);
            // 
            // lnkLblUnlink
            // 
            this.lnkLblUnlink.ActiveLinkColor = Color.Blue;
            this.lnkLblUnlink.BackColor = Color.AliceBlue;
            this.lnkLblUnlink.Dock = DockStyle.Bottom;
            this.lnkLblUnlink.Location = new Point(10, 98);
            this.lnkLblUnlink.Name = "lnkLblUnlink";
            this.lnkLblUnlink.Size = new Size(220, 32);
            this.lnkLblUnlink.TabIndex = 1;
            this.lnkLblUnlink.TabStop = true;
            this.lnkLblUnlink.Text = "Break the linkage and treat this index as an independent index";
            this.lnkLblUnlink.Click += new EventHandler(this.lnkLblUnlink_Click);
            // 
            // grdAvailableIndexes
            // 
            this.grdAvailableIndexes.Cursor = Cursors.Default;
            this.grdAvailableIndexes.Dock = DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.grdAvailableIndexes.LevelTree.Nodes.AddRange(new GridLevelNode[] {
            gridLevelNode1});
            this.grdAvailableIndexes.Location = new Point(0, 0);
            this.grdAvailableIndexes.MainView = this.advBandedViewAvailIndex;
            this.grdAvailableIndexes.Name = "grdAvailableIndexes";
            this.grdAvailableIndexes.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemImageComboBoxAvailIndexStatus});
            this.grdAvailableIndexes.Size = new Size(153, 128);
            this.grdAvailableIndexes.TabIndex = 0;
            this.grdAvailableIndexes.ToolTipController = this.toolTipForIndexList;
            this.grdAvailableIndexes.ViewCollection.AddRange(new BaseView[] {
            this.advBandedViewAvailIndex});
            this.grdAvailableIndexes.MouseLeave += new EventHandler(this.grdAvailableIndexes_MouseLeave);
            // 
            // advBandedViewAvailIndex
            // 
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.BackColor = Color.FromArgb(221, 236, 254);
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.BackColor2 = Color.FromArgb(132, 171, 228);
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.BorderColor = Color.FromArgb(221, 236, 254);
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.ForeColor = Color.Black;
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.advBandedViewAvailIndex.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.advBandedViewAvailIndex.Appearance.FilterPanel.BackColor = Color.FromArgb(62, 109, 185);
            this.advBandedViewAvailIndex.Appearance.FilterPanel.ForeColor = Color.White;
            this.advBandedViewAvailIndex.Appearance.FilterPanel.Options.UseBackColor = true;
            this.advBandedViewAvailIndex.Appearance.FilterPanel.Options.UseForeColor = true;
            this.advBandedViewAvailIndex.Appearance.Row.Options.UseTextOptions = true;
            this.advBandedViewAvailIndex.Appearance.Row.TextOptions.WordWrap = WordWrap.NoWrap;
            this.advBandedViewAvailIndex.Appearance.RowSeparator.BackColor = Color.Gainsboro;
            this.advBandedViewAvailIndex.Appearance.RowSeparator.Options.UseBackColor = true;
            this.advBandedViewAvailIndex.Bands.AddRange(new GridBand[] {
            this.gridBandAvailIndex});
            this.advBandedViewAvailIndex.BorderStyle = BorderStyles.Simple;
            this.advBandedViewAvailIndex.Columns.AddRange(new BandedGridColumn[] {
            this.grdColAvailIndexIndexName,
            this.grdColAvailIndexIndexStatus,
            this.grdColAvailIndexIndexStatus2});
            this.advBandedViewAvailIndex.FocusRectStyle = DrawFocusRectStyle.None;
            this.advBandedViewAvailIndex.GridControl = this.grdAvailableIndexes;
            this.advBandedViewAvailIndex.Name = "advBandedViewAvailIndex";
            this.advBandedViewAvailIndex.OptionsCustomization.AllowFilter = false;
            this.advBandedViewAvailIndex.OptionsCustomization.AllowSort = false;
            this.advBandedViewAvailIndex.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.advBandedViewAvailIndex.OptionsView.AutoCalcPreviewLineCount = true;
            this.advBandedViewAvailIndex.OptionsView.ColumnAutoWidth = true;
            this.advBandedViewAvailIndex.OptionsView.ShowBands = false;
            this.advBandedViewAvailIndex.OptionsView.ShowColumnHeaders = false;
            this.advBandedViewAvailIndex.OptionsView.ShowDetailButtons = false;
            this.advBandedViewAvailIndex.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.advBandedViewAvailIndex.OptionsView.ShowIndicator = false;
            this.advBandedViewAvailIndex.OptionsView.ShowPreview = true;
            this.advBandedViewAvailIndex.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            this.advBandedViewAvailIndex.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.advBandedViewAvailIndex.PreviewIndent = 0;
            this.advBandedViewAvailIndex.RowSeparatorHeight = 1;
            this.advBandedViewAvailIndex.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.grdColAvailIndexIndexStatus, ColumnSortOrder.Ascending),
            new GridColumnSortInfo(this.grdColAvailIndexIndexName, ColumnSortOrder.Ascending),
            new GridColumnSortInfo(this.grdColAvailIndexIndexStatus2, ColumnSortOrder.Ascending)});
            this.advBandedViewAvailIndex.CustomDrawRowPreview += new RowObjectCustomDrawEventHandler(this.advBandedViewAvailIndex_CustomDrawRowPreview);
            this.advBandedViewAvailIndex.MeasurePreviewHeight += new RowHeightEventHandler(this.advBandedViewAvailIndex_MeasurePreviewHeight);
            this.advBandedViewAvailIndex.CustomRowFilter += new RowFilterEventHandler(this.advBandedViewAvailIndex_CustomRowFilter);
            this.advBandedViewAvailIndex.MouseDown += new MouseEventHandler(this.advBandedViewAvailIndex_MouseDown);
            this.advBandedViewAvailIndex.MouseMove += new MouseEventHandler(this.advBandedViewAvailIndex_MouseMove);
            this.advBandedViewAvailIndex.DoubleClick += new EventHandler(this.layoutView_AvailableIndexes_DoubleClick);
            // 
            // gridBandAvailIndex
            // 
            this.gridBandAvailIndex.Caption = "gridBand2";
            this.gridBandAvailIndex.Columns.Add(this.grdColAvailIndexIndexName);
            this.gridBandAvailIndex.Columns.Add(this.grdColAvailIndexIndexStatus2);
            this.gridBandAvailIndex.Columns.Add(this.grdColAvailIndexIndexStatus);
            this.gridBandAvailIndex.Name = "gridBandAvailIndex";
            this.gridBandAvailIndex.OptionsBand.AllowHotTrack = false;
            this.gridBandAvailIndex.OptionsBand.AllowMove = false;
            this.gridBandAvailIndex.OptionsBand.AllowPress = false;
            this.gridBandAvailIndex.OptionsBand.ShowCaption = false;
            this.gridBandAvailIndex.Width = 115;
            // 
            // grdColAvailIndexIndexName
            // 
            this.grdColAvailIndexIndexName.AppearanceCell.ForeColor = Color.Black;
            this.grdColAvailIndexIndexName.AppearanceCell.Options.UseForeColor = true;
            this.grdColAvailIndexIndexName.AppearanceCell.Options.UseTextOptions = true;
            this.grdColAvailIndexIndexName.AppearanceCell.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.grdColAvailIndexIndexName.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            this.grdColAvailIndexIndexName.Caption = "Name:";
            this.grdColAvailIndexIndexName.FieldName = "DisplayedIndexName";
            this.grdColAvailIndexIndexName.Name = "grdColAvailIndexIndexName";
            this.grdColAvailIndexIndexName.OptionsColumn.AllowEdit = false;
            this.grdColAvailIndexIndexName.OptionsColumn.AllowIncrementalSearch = false;
            this.grdColAvailIndexIndexName.OptionsColumn.AllowMove = false;
            this.grdColAvailIndexIndexName.OptionsColumn.AllowSize = false;
            this.grdColAvailIndexIndexName.OptionsColumn.ReadOnly = true;
            this.grdColAvailIndexIndexName.OptionsColumn.ShowCaption = false;
            this.grdColAvailIndexIndexName.SortMode = ColumnSortMode.Custom;
            this.grdColAvailIndexIndexName.Visible = true;
            // 
            // grdColAvailIndexIndexStatus2
            // 
            this.grdColAvailIndexIndexStatus2.Caption = "DisplayedIndexStatus2";
            this.grdColAvailIndexIndexStatus2.ColumnEdit = this.repositoryItemImageComboBoxAvailIndexStatus;
            this.grdColAvailIndexIndexStatus2.FieldName = "DisplayedIndexStatus2";
            this.grdColAvailIndexIndexStatus2.Name = "grdColAvailIndexIndexStatus2";
            this.grdColAvailIndexIndexStatus2.OptionsColumn.AllowEdit = false;
            this.grdColAvailIndexIndexStatus2.OptionsColumn.AllowFocus = false;
            this.grdColAvailIndexIndexStatus2.OptionsColumn.AllowIncrementalSearch = false;
            this.grdColAvailIndexIndexStatus2.OptionsColumn.AllowMove = false;
            this.grdColAvailIndexIndexStatus2.OptionsColumn.AllowSize = false;
            this.grdColAvailIndexIndexStatus2.OptionsColumn.FixedWidth = true;
            this.grdColAvailIndexIndexStatus2.OptionsColumn.ShowCaption = false;
            this.grdColAvailIndexIndexStatus2.SortMode = ColumnSortMode.Custom;
            this.grdColAvailIndexIndexStatus2.Visible = true;
            this.grdColAvailIndexIndexStatus2.Width = 20;
            // 
            // repositoryItemImageComboBoxAvailIndexStatus
            // 
            this.repositoryItemImageComboBoxAvailIndexStatus.AutoHeight = false;
            this.repositoryItemImageComboBoxAvailIndexStatus.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxAvailIndexStatus.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem("", -1, -1),
            new ImageComboBoxItem("", 0, 8),
            new ImageComboBoxItem("", 1, 10),
            new ImageComboBoxItem("", 2, 13),
            new ImageComboBoxItem("", 3, 15)});
            this.repositoryItemImageComboBoxAvailIndexStatus.Name = "repositoryItemImageComboBoxAvailIndexStatus";
            this.repositoryItemImageComboBoxAvailIndexStatus.SmallImages = this.imageCollection1;
            // 
            // grdColAvailIndexIndexStatus
            // 
            this.grdColAvailIndexIndexStatus.Caption = "DisplayedIndexStatus";
            this.grdColAvailIndexIndexStatus.ColumnEdit = this.repositoryItemImageComboBoxAvailIndexStatus;
            this.grdColAvailIndexIndexStatus.FieldName = "DisplayedIndexStatus";
            this.grdColAvailIndexIndexStatus.Name = "grdColAvailIndexIndexStatus";
            this.grdColAvailIndexIndexStatus.OptionsColumn.AllowEdit = false;
            this.grdColAvailIndexIndexStatus.OptionsColumn.AllowFocus = false;
            this.grdColAvailIndexIndexStatus.OptionsColumn.AllowIncrementalSearch = false;
            this.grdColAvailIndexIndexStatus.OptionsColumn.AllowMove = false;
            this.grdColAvailIndexIndexStatus.OptionsColumn.AllowSize = false;
            this.grdColAvailIndexIndexStatus.OptionsColumn.FixedWidth = true;
            this.grdColAvailIndexIndexStatus.OptionsColumn.ShowCaption = false;
            this.grdColAvailIndexIndexStatus.SortMode = ColumnSortMode.Custom;
            this.grdColAvailIndexIndexStatus.Visible = true;
            this.grdColAvailIndexIndexStatus.Width = 20;
            // 
            // vsFlowLayoutPanel1
            // 
            this.vsFlowLayoutPanel1.AutoSize = true;
            this.vsFlowLayoutPanel1.Controls.Add(this.btnCancelAddAvailableIndexes);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnAddAvailableIndexes);
            this.vsFlowLayoutPanel1.Dock = DockStyle.Bottom;
            this.vsFlowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.vsFlowLayoutPanel1.Location = new Point(2, 130);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            this.vsFlowLayoutPanel1.Size = new Size(153, 29);
            this.vsFlowLayoutPanel1.TabIndex = 3;
            // 
            // btnCancelAddAvailableIndexes
            // 
            this.btnCancelAddAvailableIndexes.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancelAddAvailableIndexes.DialogResult = DialogResult.Cancel;
            this.btnCancelAddAvailableIndexes.Location = new Point(94, 3);
            this.btnCancelAddAvailableIndexes.Name = "btnCancelAddAvailableIndexes";
            this.btnCancelAddAvailableIndexes.Size = new Size(56, 23);
            this.btnCancelAddAvailableIndexes.TabIndex = 2;
            this.btnCancelAddAvailableIndexes.Text = "Cancel";
            this.btnCancelAddAvailableIndexes.Visible = false;
            this.btnCancelAddAvailableIndexes.Click += new EventHandler(this.btnCancelAddAvailableIndexes_Click);
            // 
            // btnAddAvailableIndexes
            // 
            this.btnAddAvailableIndexes.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAddAvailableIndexes.Location = new Point(32, 3);
            this.btnAddAvailableIndexes.Name = "btnAddAvailableIndexes";
            this.btnAddAvailableIndexes.Size = new Size(56, 23);
            this.btnAddAvailableIndexes.TabIndex = 1;
            this.btnAddAvailableIndexes.Text = "&Add";
            this.btnAddAvailableIndexes.Click += new EventHandler(this.btnAddAvailableIndexes_Click);
            // 
            // pnlIndexGrid
            // 
            this.pnlIndexGrid.Controls.Add(this.gridControlRefIndexStandard);
            this.pnlIndexGrid.Controls.Add(this.gridcontrolIndex);
            this.pnlIndexGrid.Dock = DockStyle.Fill;
            this.pnlIndexGrid.Location = new Point(0, 33);
            this.pnlIndexGrid.Name = "pnlIndexGrid";
            this.pnlIndexGrid.Size = new Size(270, 430);
            this.pnlIndexGrid.TabIndex = 6;
            // 
            // gridControlRefIndexStandard
            // 
            this.gridControlRefIndexStandard.Dock = DockStyle.Fill;
            this.gridControlRefIndexStandard.Location = new Point(2, 2);
            this.gridControlRefIndexStandard.MainView = this.gridViewRefIndexStandard;
            this.gridControlRefIndexStandard.Name = "gridControlRefIndexStandard";
            this.gridControlRefIndexStandard.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemImageComboBoxIdxStatusStandard,
            this.repositoryItemTextEditIdxNameStandard});
            this.gridControlRefIndexStandard.Size = new Size(266, 426);
            this.gridControlRefIndexStandard.TabIndex = 2;
            this.gridControlRefIndexStandard.ViewCollection.AddRange(new BaseView[] {
            this.gridViewRefIndexStandard});
            // 
            // gridViewRefIndexStandard
            // 
            this.gridViewRefIndexStandard.Columns.AddRange(new GridColumn[] {
            this.colIdxName,
            this.colIndexTable,
            this.colIdxCols,
            this.colIdxType,
            this.colIdxOptions,
            this.colIdxLinked,
            this.colIdxStatus});
            this.gridViewRefIndexStandard.GridControl = this.gridControlRefIndexStandard;
            this.gridViewRefIndexStandard.Name = "gridViewRefIndexStandard";
            this.gridViewRefIndexStandard.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewRefIndexStandard.FocusedRowChanged += new FocusedRowChangedEventHandler(this.advBandedViewRefIndex_FocusedRowChanged);
            this.gridViewRefIndexStandard.CustomColumnSort += new CustomColumnSortEventHandler(this.advBandedViewRefIndex_CustomColumnSort);
            this.gridViewRefIndexStandard.CustomRowFilter += new RowFilterEventHandler(this.advBandedViewRefIndex_CustomRowFilter);
            this.gridViewRefIndexStandard.MouseDown += new MouseEventHandler(this.gridViewRefIndexStandard_MouseDown);
            this.gridViewRefIndexStandard.MouseMove += new MouseEventHandler(this.gridViewRefIndexStandard_MouseMove);
            // 
            // colIdxName
            // 
            this.colIdxName.Caption = "Index Name";
            this.colIdxName.ColumnEdit = this.repositoryItemTextEditIdxNameStandard;
            this.colIdxName.FieldName = "DisplayedIndexName";
            this.colIdxName.Name = "colIdxName";
            this.colIdxName.Visible = true;
            this.colIdxName.VisibleIndex = 0;
            this.colIdxName.Width = 51;
            // 
            // repositoryItemTextEditIdxNameStandard
            // 
            this.repositoryItemTextEditIdxNameStandard.AutoHeight = false;
            this.repositoryItemTextEditIdxNameStandard.Name = "repositoryItemTextEditIdxNameStandard";
            this.repositoryItemTextEditIdxNameStandard.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEditRefIndexName_Validating);
            // 
            // colIndexTable
            // 
            this.colIndexTable.Caption = "Table";
            this.colIndexTable.FieldName = "DisplayedTableName";
            this.colIndexTable.Name = "colIndexTable";
            this.colIndexTable.OptionsColumn.AllowEdit = false;
            this.colIndexTable.OptionsColumn.AllowFocus = false;
            this.colIndexTable.Visible = true;
            this.colIndexTable.VisibleIndex = 1;
            this.colIndexTable.Width = 51;
            // 
            // colIdxCols
            // 
            this.colIdxCols.Caption = "Columns";
            this.colIdxCols.FieldName = "DisplayedColumnsStandard";
            this.colIdxCols.Name = "colIdxCols";
            this.colIdxCols.OptionsColumn.AllowEdit = false;
            this.colIdxCols.OptionsColumn.AllowFocus = false;
            this.colIdxCols.Visible = true;
            this.colIdxCols.VisibleIndex = 2;
            this.colIdxCols.Width = 52;
            // 
            // colIdxType
            // 
            this.colIdxType.Caption = "Index Type";
            this.colIdxType.FieldName = "DisplayedType";
            this.colIdxType.Name = "colIdxType";
            this.colIdxType.OptionsColumn.AllowEdit = false;
            this.colIdxType.OptionsColumn.AllowFocus = false;
            this.colIdxType.Visible = true;
            this.colIdxType.VisibleIndex = 3;
            this.colIdxType.Width = 52;
            // 
            // colIdxOptions
            // 
            this.colIdxOptions.Caption = "Options";
            this.colIdxOptions.FieldName = "DisplayedOptionsStandard";
            this.colIdxOptions.Name = "colIdxOptions";
            this.colIdxOptions.OptionsColumn.AllowEdit = false;
            this.colIdxOptions.OptionsColumn.AllowFocus = false;
            this.colIdxOptions.Visible = true;
            this.colIdxOptions.VisibleIndex = 4;
            this.colIdxOptions.Width = 83;
            // 
            // colIdxLinked
            // 
            this.colIdxLinked.Caption = "Linked";
            this.colIdxLinked.ColumnEdit = this.repositoryItemImageComboBoxIdxStatusStandard;
            this.colIdxLinked.FieldName = "DisplayedIndexStatus2Standard";
            this.colIdxLinked.MaxWidth = 40;
            this.colIdxLinked.MinWidth = 40;
            this.colIdxLinked.Name = "colIdxLinked";
            this.colIdxLinked.OptionsColumn.AllowEdit = false;
            this.colIdxLinked.OptionsColumn.AllowFocus = false;
            this.colIdxLinked.Visible = true;
            this.colIdxLinked.VisibleIndex = 5;
            this.colIdxLinked.Width = 40;
            // 
            // repositoryItemImageComboBoxIdxStatusStandard
            // 
            this.repositoryItemImageComboBoxIdxStatusStandard.AutoHeight = false;
            this.repositoryItemImageComboBoxIdxStatusStandard.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxIdxStatusStandard.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem("", -1, -1),
            new ImageComboBoxItem("", 0, 8),
            new ImageComboBoxItem("", 1, 10),
            new ImageComboBoxItem("", 2, 13),
            new ImageComboBoxItem("", 3, 15)});
            this.repositoryItemImageComboBoxIdxStatusStandard.Name = "repositoryItemImageComboBoxIdxStatusStandard";
            this.repositoryItemImageComboBoxIdxStatusStandard.SmallImages = this.imageCollection1;
            this.repositoryItemImageComboBoxIdxStatusStandard.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEditRefIndexName_Validating);
            // 
            // colIdxStatus
            // 
            this.colIdxStatus.Caption = "Note";
            this.colIdxStatus.ColumnEdit = this.repositoryItemImageComboBoxIdxStatusStandard;
            this.colIdxStatus.FieldName = "DisplayedIndexStatusStandard";
            this.colIdxStatus.MaxWidth = 35;
            this.colIdxStatus.MinWidth = 35;
            this.colIdxStatus.Name = "colIdxStatus";
            this.colIdxStatus.OptionsColumn.AllowEdit = false;
            this.colIdxStatus.OptionsColumn.AllowFocus = false;
            this.colIdxStatus.Visible = true;
            this.colIdxStatus.VisibleIndex = 6;
            this.colIdxStatus.Width = 35;
            // 
            // gridcontrolIndex
            // 
            this.gridcontrolIndex.Cursor = Cursors.Default;
            this.gridcontrolIndex.Dock = DockStyle.Fill;
            this.gridcontrolIndex.Location = new Point(2, 2);
            this.gridcontrolIndex.MainView = this.advBandedViewRefIndex;
            this.gridcontrolIndex.Name = "gridcontrolIndex";
            this.gridcontrolIndex.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemImageComboBoxRefIndexStatus,
            this.repositoryItemTextEditRefIndexName});
            this.gridcontrolIndex.Size = new Size(266, 426);
            this.gridcontrolIndex.TabIndex = 1;
            this.gridcontrolIndex.ToolTipController = this.toolTipForIndexList;
            this.gridcontrolIndex.ViewCollection.AddRange(new BaseView[] {
            this.advBandedViewRefIndex});
            this.gridcontrolIndex.MouseLeave += new EventHandler(this.gridcontrolIndex_MouseLeave);
            // 
            // advBandedViewRefIndex
            // 
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.BackColor = Color.FromArgb(221, 236, 254);
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.BackColor2 = Color.FromArgb(132, 171, 228);
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.BorderColor = Color.FromArgb(221, 236, 254);
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.ForeColor = Color.Black;
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.advBandedViewRefIndex.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.advBandedViewRefIndex.Appearance.FilterPanel.BackColor = Color.FromArgb(62, 109, 185);
            this.advBandedViewRefIndex.Appearance.FilterPanel.ForeColor = Color.White;
            this.advBandedViewRefIndex.Appearance.FilterPanel.Options.UseBackColor = true;
            this.advBandedViewRefIndex.Appearance.FilterPanel.Options.UseForeColor = true;
            this.advBandedViewRefIndex.Appearance.Row.Options.UseTextOptions = true;
            this.advBandedViewRefIndex.Appearance.Row.TextOptions.WordWrap = WordWrap.NoWrap;
            this.advBandedViewRefIndex.Appearance.RowSeparator.BackColor = Color.Gainsboro;
            this.advBandedViewRefIndex.Appearance.RowSeparator.Options.UseBackColor = true;
            this.advBandedViewRefIndex.Bands.AddRange(new GridBand[] {
            this.gridBandRefIndex});
            this.advBandedViewRefIndex.BorderStyle = BorderStyles.Simple;
            this.advBandedViewRefIndex.Columns.AddRange(new BandedGridColumn[] {
            this.grdColRefIndexName,
            this.grdColRefIndexTableColumns,
            this.grdColRefIndexTypeAndOptions});
            this.advBandedViewRefIndex.FocusRectStyle = DrawFocusRectStyle.None;
            this.advBandedViewRefIndex.GridControl = this.gridcontrolIndex;
            this.advBandedViewRefIndex.Name = "advBandedViewRefIndex";
            this.advBandedViewRefIndex.OptionsCustomization.AllowFilter = false;
            this.advBandedViewRefIndex.OptionsCustomization.AllowSort = false;
            this.advBandedViewRefIndex.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.advBandedViewRefIndex.OptionsView.AutoCalcPreviewLineCount = true;
            this.advBandedViewRefIndex.OptionsView.ColumnAutoWidth = true;
            this.advBandedViewRefIndex.OptionsView.ShowBands = false;
            this.advBandedViewRefIndex.OptionsView.ShowColumnHeaders = false;
            this.advBandedViewRefIndex.OptionsView.ShowDetailButtons = false;
            this.advBandedViewRefIndex.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.advBandedViewRefIndex.OptionsView.ShowIndicator = false;
            this.advBandedViewRefIndex.OptionsView.ShowPreview = true;
            this.advBandedViewRefIndex.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            this.advBandedViewRefIndex.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.advBandedViewRefIndex.PreviewIndent = 0;
            this.advBandedViewRefIndex.RowSeparatorHeight = 1;
            this.advBandedViewRefIndex.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.grdColRefIndexTableColumns, ColumnSortOrder.Ascending),
            new GridColumnSortInfo(this.grdColRefIndexName, ColumnSortOrder.Ascending)});
            this.advBandedViewRefIndex.CustomDrawRowPreview += new RowObjectCustomDrawEventHandler(this.advBandedViewRefIndex_CustomDrawRowPreview);
            this.advBandedViewRefIndex.MeasurePreviewHeight += new RowHeightEventHandler(this.advBandedViewRefIndex_MeasurePreviewHeight);
            this.advBandedViewRefIndex.FocusedRowChanged += new FocusedRowChangedEventHandler(this.advBandedViewRefIndex_FocusedRowChanged);
            this.advBandedViewRefIndex.CustomColumnSort += new CustomColumnSortEventHandler(this.advBandedViewRefIndex_CustomColumnSort);
            this.advBandedViewRefIndex.CustomRowFilter += new RowFilterEventHandler(this.advBandedViewRefIndex_CustomRowFilter);
            this.advBandedViewRefIndex.MouseDown += new MouseEventHandler(this.advBandedViewRefIndex_MouseDown);
            this.advBandedViewRefIndex.MouseMove += new MouseEventHandler(this.advBandedViewRefIndex_MouseMove);
            // 
            // gridBandRefIndex
            // 
            this.gridBandRefIndex.Caption = "c";
            this.gridBandRefIndex.Columns.Add(this.grdColRefIndexName);
            this.gridBandRefIndex.Columns.Add(this.grdColRefIndexTypeAndOptions);
            this.gridBandRefIndex.Columns.Add(this.grdColRefIndexTableColumns);
            this.gridBandRefIndex.Name = "gridBandRefIndex";
            this.gridBandRefIndex.OptionsBand.AllowHotTrack = false;
            this.gridBandRefIndex.OptionsBand.AllowMove = false;
            this.gridBandRefIndex.OptionsBand.AllowPress = false;
            this.gridBandRefIndex.OptionsBand.ShowCaption = false;
            this.gridBandRefIndex.Width = 739;
            // 
            // grdColRefIndexName
            // 
            this.grdColRefIndexName.AppearanceCell.ForeColor = Color.Black;
            this.grdColRefIndexName.AppearanceCell.Options.UseForeColor = true;
            this.grdColRefIndexName.AppearanceCell.Options.UseTextOptions = true;
            this.grdColRefIndexName.AppearanceCell.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.grdColRefIndexName.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            this.grdColRefIndexName.Caption = "Name";
            this.grdColRefIndexName.ColumnEdit = this.repositoryItemTextEditRefIndexName;
            this.grdColRefIndexName.FieldName = "DisplayedIndexName";
            this.grdColRefIndexName.Name = "grdColRefIndexName";
            this.grdColRefIndexName.OptionsColumn.AllowIncrementalSearch = false;
            this.grdColRefIndexName.OptionsColumn.AllowMove = false;
            this.grdColRefIndexName.OptionsColumn.AllowSize = false;
            this.grdColRefIndexName.OptionsColumn.ShowCaption = false;
            this.grdColRefIndexName.SortMode = ColumnSortMode.Custom;
            this.grdColRefIndexName.Visible = true;
            this.grdColRefIndexName.Width = 699;
            // 
            // repositoryItemTextEditRefIndexName
            // 
            this.repositoryItemTextEditRefIndexName.AutoHeight = false;
            this.repositoryItemTextEditRefIndexName.Name = "repositoryItemTextEditRefIndexName";
            this.repositoryItemTextEditRefIndexName.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEditRefIndexName_Validating);
            // 
            // grdColRefIndexTypeAndOptions
            // 
            this.grdColRefIndexTypeAndOptions.Caption = "TypeAndOptions";
            this.grdColRefIndexTypeAndOptions.ColumnEdit = this.repositoryItemImageComboBoxRefIndexStatus;
            this.grdColRefIndexTypeAndOptions.FieldName = "DisplayedIndexStatus2";
            this.grdColRefIndexTypeAndOptions.Name = "grdColRefIndexTypeAndOptions";
            this.grdColRefIndexTypeAndOptions.OptionsColumn.AllowEdit = false;
            this.grdColRefIndexTypeAndOptions.OptionsColumn.AllowFocus = false;
            this.grdColRefIndexTypeAndOptions.OptionsColumn.AllowIncrementalSearch = false;
            this.grdColRefIndexTypeAndOptions.OptionsColumn.AllowMove = false;
            this.grdColRefIndexTypeAndOptions.OptionsColumn.AllowSize = false;
            this.grdColRefIndexTypeAndOptions.OptionsColumn.FixedWidth = true;
            this.grdColRefIndexTypeAndOptions.OptionsColumn.ShowCaption = false;
            this.grdColRefIndexTypeAndOptions.SortMode = ColumnSortMode.Custom;
            this.grdColRefIndexTypeAndOptions.Visible = true;
            this.grdColRefIndexTypeAndOptions.Width = 20;
            // 
            // repositoryItemImageComboBoxRefIndexStatus
            // 
            this.repositoryItemImageComboBoxRefIndexStatus.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxRefIndexStatus.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem("", -1, -1),
            new ImageComboBoxItem("", 0, 17),
            new ImageComboBoxItem("", 1, 10),
            new ImageComboBoxItem("", 2, 13),
            new ImageComboBoxItem("", 3, 15)});
            this.repositoryItemImageComboBoxRefIndexStatus.Name = "repositoryItemImageComboBoxRefIndexStatus";
            this.repositoryItemImageComboBoxRefIndexStatus.SmallImages = this.imageCollection1;
            // 
            // grdColRefIndexTableColumns
            // 
            this.grdColRefIndexTableColumns.Caption = "TableAndColumns";
            this.grdColRefIndexTableColumns.ColumnEdit = this.repositoryItemImageComboBoxRefIndexStatus;
            this.grdColRefIndexTableColumns.FieldName = "DisplayedIndexStatus";
            this.grdColRefIndexTableColumns.Name = "grdColRefIndexTableColumns";
            this.grdColRefIndexTableColumns.OptionsColumn.AllowEdit = false;
            this.grdColRefIndexTableColumns.OptionsColumn.AllowFocus = false;
            this.grdColRefIndexTableColumns.OptionsColumn.AllowIncrementalSearch = false;
            this.grdColRefIndexTableColumns.OptionsColumn.AllowMove = false;
            this.grdColRefIndexTableColumns.OptionsColumn.AllowSize = false;
            this.grdColRefIndexTableColumns.OptionsColumn.FixedWidth = true;
            this.grdColRefIndexTableColumns.OptionsColumn.ShowCaption = false;
            this.grdColRefIndexTableColumns.SortMode = ColumnSortMode.Custom;
            this.grdColRefIndexTableColumns.Visible = true;
            this.grdColRefIndexTableColumns.Width = 20;
            // 
            // hplEditAddIndex
            // 
            this.hplEditAddIndex.EditValue = "Click to define a Virtual Index";
            this.hplEditAddIndex.Location = new Point(6, 40);
            this.hplEditAddIndex.Name = "hplEditAddIndex";
            this.hplEditAddIndex.Properties.Appearance.BackColor = Color.White;
            this.hplEditAddIndex.Properties.Appearance.ForeColor = Color.Blue;
            this.hplEditAddIndex.Properties.Appearance.Options.UseBackColor = true;
            this.hplEditAddIndex.Properties.Appearance.Options.UseForeColor = true;
            this.hplEditAddIndex.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hplEditAddIndex.Properties.ButtonsStyle = BorderStyles.NoBorder;
            this.hplEditAddIndex.Size = new Size(147, 18);
            this.hplEditAddIndex.TabIndex = 2;
            this.hplEditAddIndex.Click += new EventHandler(this.hplEditAddIndex_Click);
            // 
            // pnlIndexButtons
            // 
            this.pnlIndexButtons.Appearance.BackColor = Color.FromArgb(249, 249, 251);
            this.pnlIndexButtons.Appearance.BackColor2 = Color.FromArgb(249, 249, 251);
            this.pnlIndexButtons.Appearance.Options.UseBackColor = true;
            this.pnlIndexButtons.BorderStyle = BorderStyles.NoBorder;
            this.pnlIndexButtons.Controls.Add(this.btnTableView);
            this.pnlIndexButtons.Controls.Add(this.btnCardView);
            this.pnlIndexButtons.Controls.Add(this.btnIndexAddAvail);
            this.pnlIndexButtons.Controls.Add(this.btnIndexAdd);
            this.pnlIndexButtons.Controls.Add(this.btnIndexRemove);
            this.pnlIndexButtons.Controls.Add(this.btnIndexClear);
            this.pnlIndexButtons.Controls.Add(this.btnIndexRename);
            this.pnlIndexButtons.Dock = DockStyle.Top;
            this.pnlIndexButtons.Location = new Point(0, 0);
            this.pnlIndexButtons.Name = "pnlIndexButtons";
            this.pnlIndexButtons.Size = new Size(270, 33);
            this.pnlIndexButtons.TabIndex = 0;
            // 
            // btnTableView
            // 
            this.btnTableView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnTableView.GroupIndex = 1;
            this.btnTableView.ImageIndex = 0;
            this.btnTableView.ImageList = this.imageCollectionView;
            this.btnTableView.ImageLocation = ImageLocation.MiddleCenter;
            this.btnTableView.Location = new Point(243, 5);
            this.btnTableView.Name = "btnTableView";
            this.btnTableView.Size = new Size(24, 23);
            this.btnTableView.TabIndex = 7;
            this.btnTableView.TabStop = false;
            this.btnTableView.ToolTip = "Table View";
            this.btnTableView.CheckedChanged += new EventHandler(this.btnTableView_CheckedChanged);
            // 
            // imageCollectionView
            // 
            this.imageCollectionView.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollectionView.ImageStream")));
            this.imageCollectionView.Images.SetKeyName(0, "qso_Grid.png");
            this.imageCollectionView.Images.SetKeyName(1, "qso_Card.png");
            this.imageCollectionView.Images.SetKeyName(2, "qso_InUse.png");
            this.imageCollectionView.Images.SetKeyName(3, "qso_NoUse.png");
            // 
            // btnCardView
            // 
            this.btnCardView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCardView.Checked = true;
            this.btnCardView.GroupIndex = 1;
            this.btnCardView.ImageIndex = 1;
            this.btnCardView.ImageList = this.imageCollectionView;
            this.btnCardView.ImageLocation = ImageLocation.MiddleCenter;
            this.btnCardView.Location = new Point(218, 5);
            this.btnCardView.Name = "btnCardView";
            this.btnCardView.Size = new Size(24, 23);
            this.btnCardView.TabIndex = 6;
            this.btnCardView.ToolTip = "Card View";
            this.btnCardView.CheckedChanged += new EventHandler(this.btnCardView_CheckedChanged);
            // 
            // btnIndexAddAvail
            // 
            this.btnIndexAddAvail.ImageIndex = 14;
            this.btnIndexAddAvail.ImageList = this.imageCollection1;
            this.btnIndexAddAvail.Location = new Point(27, 5);
            this.btnIndexAddAvail.Name = "btnIndexAddAvail";
            this.btnIndexAddAvail.Size = new Size(23, 23);
            this.btnIndexAddAvail.TabIndex = 5;
            this.btnIndexAddAvail.ToolTip = "Add index from Available Indexes";
            this.btnIndexAddAvail.Click += new EventHandler(this.btnIndexAddAvail_Click);
            // 
            // btnIndexAdd
            // 
            this.btnIndexAdd.ImageIndex = 0;
            this.btnIndexAdd.ImageList = this.imageCollection1;
            this.btnIndexAdd.Location = new Point(3, 5);
            this.btnIndexAdd.Name = "btnIndexAdd";
            this.btnIndexAdd.Size = new Size(23, 23);
            this.btnIndexAdd.TabIndex = 0;
            this.btnIndexAdd.ToolTip = "Create a new index";
            this.btnIndexAdd.Click += new EventHandler(this.btnIndexAdd_Click);
            // 
            // btnIndexRemove
            // 
            this.btnIndexRemove.ImageIndex = 1;
            this.btnIndexRemove.ImageList = this.imageCollection1;
            this.btnIndexRemove.Location = new Point(115, 5);
            this.btnIndexRemove.Name = "btnIndexRemove";
            this.btnIndexRemove.Size = new Size(23, 23);
            this.btnIndexRemove.TabIndex = 2;
            this.btnIndexRemove.ToolTip = "Delete selected index";
            this.btnIndexRemove.Click += new EventHandler(this.btnIndexRemove_Click);
            // 
            // btnIndexClear
            // 
            this.btnIndexClear.Location = new Point(139, 5);
            this.btnIndexClear.Name = "btnIndexClear";
            this.btnIndexClear.Size = new Size(56, 23);
            this.btnIndexClear.TabIndex = 4;
            this.btnIndexClear.Text = "&Clear";
            this.btnIndexClear.ToolTip = "Clear all indexes";
            this.btnIndexClear.Click += new EventHandler(this.btnIndexClear_Click);
            // 
            // btnIndexRename
            // 
            this.btnIndexRename.Location = new Point(54, 5);
            this.btnIndexRename.Name = "btnIndexRename";
            this.btnIndexRename.Size = new Size(56, 23);
            this.btnIndexRename.TabIndex = 3;
            this.btnIndexRename.Text = "&Rename";
            this.btnIndexRename.ToolTip = "Rename the index";
            this.btnIndexRename.Click += new EventHandler(this.btnIndexRename_Click);
            // 
            // panelColumn
            // 
            this.panelColumn.BorderStyle = BorderStyles.NoBorder;
            this.panelColumn.Controls.Add(this.panelColumnControl);
            this.panelColumn.Controls.Add(this.panelIndexOption);
            this.panelColumn.Controls.Add(this.panSelectIdxColAndOpt);
            this.panelColumn.Dock = DockStyle.Fill;
            this.panelColumn.Location = new Point(0, 0);
            this.panelColumn.Name = "panelColumn";
            this.panelColumn.Size = new Size(458, 463);
            this.panelColumn.TabIndex = 1;
            // 
            // panelColumnControl
            // 
            this.panelColumnControl.BorderStyle = BorderStyles.NoBorder;
            this.panelColumnControl.Controls.Add(this.tableLayoutPanel1);
            this.panelColumnControl.Dock = DockStyle.Fill;
            this.panelColumnControl.Location = new Point(0, 33);
            this.panelColumnControl.Name = "panelColumnControl";
            this.panelColumnControl.Size = new Size(458, 362);
            this.panelColumnControl.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblIncludeColumn, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelTableTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEditTableList, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridControlIndexedColumn, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelIndexedColumn, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.gridControlIncludeColumn, 2, 4);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Size = new Size(458, 362);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.grdAllColumns);
            this.panelControl1.Controls.Add(this.panlConnect);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(3, 50);
            this.panelControl1.Name = "panelControl1";
            this.tableLayoutPanel1.SetRowSpan(this.panelControl1, 3);
            this.panelControl1.Size = new Size(200, 309);
            this.panelControl1.TabIndex = 3;
            // 
            // grdAllColumns
            // 
            this.grdAllColumns.Dock = DockStyle.Fill;
            this.grdAllColumns.Location = new Point(0, 0);
            this.grdAllColumns.MainView = this.grdViewAllColumns;
            this.grdAllColumns.Name = "grdAllColumns";
            this.grdAllColumns.Size = new Size(200, 309);
            this.grdAllColumns.TabIndex = 3;
            this.grdAllColumns.ToolTipController = this.toolTipControllerMainlyForTableColumn;
            this.grdAllColumns.ViewCollection.AddRange(new BaseView[] {
            this.grdViewAllColumns});
            // 
            // grdViewAllColumns
            // 
            this.grdViewAllColumns.Columns.AddRange(new GridColumn[] {
            this.grdColColumnName,
            this.grdColDataType});
            this.grdViewAllColumns.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.grdViewAllColumns.GridControl = this.grdAllColumns;
            this.grdViewAllColumns.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            this.grdViewAllColumns.Name = "grdViewAllColumns";
            this.grdViewAllColumns.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewAllColumns.OptionsView.ShowColumnHeaders = false;
            this.grdViewAllColumns.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.grdViewAllColumns.OptionsView.ShowIndicator = false;
            this.grdViewAllColumns.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.grdViewAllColumns.FocusedRowChanged += new FocusedRowChangedEventHandler(this.grvTableColumn_FocusedRowChanged);
            this.grdViewAllColumns.MouseMove += new MouseEventHandler(this.grdViewAllColumns_MouseMove);
            this.grdViewAllColumns.MouseLeave += new EventHandler(this.grdViewAllColumns_MouseLeave);
            this.grdViewAllColumns.DoubleClick += new EventHandler(this.grvTableColumn_DoubleClick);
            // 
            // grdColColumnName
            // 
            this.grdColColumnName.Caption = "Column";
            this.grdColColumnName.FieldName = "ColumnName";
            this.grdColColumnName.Name = "grdColColumnName";
            this.grdColColumnName.OptionsColumn.AllowEdit = false;
            this.grdColColumnName.Visible = true;
            this.grdColColumnName.VisibleIndex = 0;
            this.grdColColumnName.Width = 104;
            // 
            // grdColDataType
            // 
            this.grdColDataType.AppearanceCell.Options.UseTextOptions = true;
            this.grdColDataType.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.grdColDataType.Caption = "DataType";
            this.grdColDataType.FieldName = "DataType";
            this.grdColDataType.Name = "grdColDataType";
            this.grdColDataType.OptionsColumn.AllowEdit = false;
            this.grdColDataType.Visible = true;
            this.grdColDataType.VisibleIndex = 1;
            this.grdColDataType.Width = 60;
            // 
            // panlConnect
            // 
            this.panlConnect.Controls.Add(this.hyperLinkViewColumn);
            this.panlConnect.Dock = DockStyle.Fill;
            this.panlConnect.Location = new Point(0, 0);
            this.panlConnect.Name = "panlConnect";
            this.panlConnect.Size = new Size(200, 309);
            this.panlConnect.TabIndex = 4;
            // 
            // hyperLinkViewColumn
            // 
            this.hyperLinkViewColumn.Dock = DockStyle.Top;
            this.hyperLinkViewColumn.Location = new Point(2, 2);
            this.hyperLinkViewColumn.Name = "hyperLinkViewColumn";
            this.hyperLinkViewColumn.Properties.Appearance.BackColor = Color.Transparent;
            this.hyperLinkViewColumn.Properties.Appearance.ForeColor = Color.Blue;
            this.hyperLinkViewColumn.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkViewColumn.Properties.Appearance.Options.UseForeColor = true;
            this.hyperLinkViewColumn.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hyperLinkViewColumn.Properties.NullText = "Connect to view column";
            this.hyperLinkViewColumn.Size = new Size(196, 18);
            this.hyperLinkViewColumn.TabIndex = 0;
            this.hyperLinkViewColumn.Click += new EventHandler(this.hyperLinkViewColumn_Click);
            // 
            // lblIncludeColumn
            // 
            this.lblIncludeColumn.Location = new Point(232, 227);
            this.lblIncludeColumn.Name = "lblIncludeColumn";
            this.lblIncludeColumn.Size = new Size(78, 13);
            this.lblIncludeColumn.TabIndex = 15;
            this.lblIncludeColumn.Text = "Include Columns";
            // 
            // labelTableTitle
            // 
            this.labelTableTitle.Location = new Point(3, 3);
            this.labelTableTitle.Name = "labelTableTitle";
            this.labelTableTitle.Size = new Size(81, 13);
            this.labelTableTitle.TabIndex = 0;
            this.labelTableTitle.Text = "Tables / Columns";
            // 
            // comboBoxEditTableList
            // 
            this.comboBoxEditTableList.Dock = DockStyle.Fill;
            this.comboBoxEditTableList.Location = new Point(3, 22);
            this.comboBoxEditTableList.Name = "comboBoxEditTableList";
            this.comboBoxEditTableList.Properties.AllowNullInput = DefaultBoolean.False;
            this.comboBoxEditTableList.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo),
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, rsUserIndex.qso_Refresh, new KeyShortcut(Keys.None), serializableAppearanceObject1, "Refresh the table list.", null, null, false)});
            this.comboBoxEditTableList.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEditTableList.Size = new Size(200, 22);
            this.comboBoxEditTableList.TabIndex = 0;
            this.comboBoxEditTableList.ButtonClick += new ButtonPressedEventHandler(this.comboBoxEditTableList_ButtonClick);
            this.comboBoxEditTableList.EditValueChanged += new EventHandler(this.comboBoxEditTableList_EditValueChanged);
            this.comboBoxEditTableList.EditValueChanging += new ChangingEventHandler(this.comboBoxEditTableList_EditValueChanging);
            // 
            // gridControlIndexedColumn
            // 
            this.gridControlIndexedColumn.Dock = DockStyle.Fill;
            this.gridControlIndexedColumn.Location = new Point(232, 22);
            this.gridControlIndexedColumn.MainView = this.gridViewIndexedColumn;
            this.gridControlIndexedColumn.Name = "gridControlIndexedColumn";
            this.gridControlIndexedColumn.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemLookUpEditSortOrder});
            this.tableLayoutPanel1.SetRowSpan(this.gridControlIndexedColumn, 2);
            this.gridControlIndexedColumn.Size = new Size(200, 199);
            this.gridControlIndexedColumn.TabIndex = 11;
            this.gridControlIndexedColumn.ViewCollection.AddRange(new BaseView[] {
            this.gridViewIndexedColumn});
            // 
            // gridViewIndexedColumn
            // 
            this.gridViewIndexedColumn.Columns.AddRange(new GridColumn[] {
            this.grdColIndexedColumnName,
            this.grdColSortOrder});
            this.gridViewIndexedColumn.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridViewIndexedColumn.GridControl = this.gridControlIndexedColumn;
            this.gridViewIndexedColumn.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            this.gridViewIndexedColumn.Name = "gridViewIndexedColumn";
            this.gridViewIndexedColumn.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewIndexedColumn.OptionsView.ShowColumnHeaders = false;
            this.gridViewIndexedColumn.OptionsView.ShowDetailButtons = false;
            this.gridViewIndexedColumn.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridViewIndexedColumn.OptionsView.ShowIndicator = false;
            this.gridViewIndexedColumn.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridViewIndexedColumn.RowHeight = 16;
            this.gridViewIndexedColumn.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridViewIndexedColumn_CustomDrawCell);
            this.gridViewIndexedColumn.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewIndexedColumn_FocusedRowChanged);
            this.gridViewIndexedColumn.MouseMove += new MouseEventHandler(this.gridViewIndexedColumn_MouseMove);
            this.gridViewIndexedColumn.DoubleClick += new EventHandler(this.gridViewIndexedColumn_DoubleClick);
            // 
            // grdColIndexedColumnName
            // 
            this.grdColIndexedColumnName.Caption = "Column Name";
            this.grdColIndexedColumnName.FieldName = "Name";
            this.grdColIndexedColumnName.Name = "grdColIndexedColumnName";
            this.grdColIndexedColumnName.OptionsColumn.AllowEdit = false;
            this.grdColIndexedColumnName.Visible = true;
            this.grdColIndexedColumnName.VisibleIndex = 0;
            // 
            // grdColSortOrder
            // 
            this.grdColSortOrder.Caption = "Sort Order";
            this.grdColSortOrder.ColumnEdit = this.repositoryItemLookUpEditSortOrder;
            this.grdColSortOrder.FieldName = "Order";
            this.grdColSortOrder.Name = "grdColSortOrder";
            this.grdColSortOrder.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this.grdColSortOrder.Visible = true;
            this.grdColSortOrder.VisibleIndex = 1;
            // 
            // repositoryItemLookUpEditSortOrder
            // 
            this.repositoryItemLookUpEditSortOrder.AutoHeight = false;
            this.repositoryItemLookUpEditSortOrder.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditSortOrder.Name = "repositoryItemLookUpEditSortOrder";
            this.repositoryItemLookUpEditSortOrder.EditValueChanged += new EventHandler(this.repositoryItemLookUpEditSortOrder_EditValueChanged);
            // 
            // labelIndexedColumn
            // 
            this.labelIndexedColumn.Location = new Point(232, 3);
            this.labelIndexedColumn.Name = "labelIndexedColumn";
            this.labelIndexedColumn.Size = new Size(83, 13);
            this.labelIndexedColumn.TabIndex = 5;
            this.labelIndexedColumn.Text = "Indexed Columns";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnColumnMoveDown, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnColumnMoveUp, 0, 0);
            this.tableLayoutPanel2.Location = new Point(435, 22);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(23, 47);
            this.tableLayoutPanel2.TabIndex = 17;
            // 
            // btnColumnMoveDown
            // 
            this.btnColumnMoveDown.ImageIndex = 3;
            this.btnColumnMoveDown.ImageList = this.imageCollection1;
            this.btnColumnMoveDown.Location = new Point(0, 24);
            this.btnColumnMoveDown.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btnColumnMoveDown.Name = "btnColumnMoveDown";
            this.btnColumnMoveDown.Size = new Size(23, 23);
            this.btnColumnMoveDown.TabIndex = 5;
            this.btnColumnMoveDown.ToolTip = "Move column down";
            this.btnColumnMoveDown.Click += new EventHandler(this.btnColumnMoveDown_Click);
            // 
            // btnColumnMoveUp
            // 
            this.btnColumnMoveUp.ImageIndex = 6;
            this.btnColumnMoveUp.ImageList = this.imageCollection1;
            this.btnColumnMoveUp.Location = new Point(0, 0);
            this.btnColumnMoveUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnColumnMoveUp.Name = "btnColumnMoveUp";
            this.btnColumnMoveUp.Size = new Size(23, 23);
            this.btnColumnMoveUp.TabIndex = 4;
            this.btnColumnMoveUp.ToolTip = "Move column up";
            this.btnColumnMoveUp.Click += new EventHandler(this.btnColumnMoveUp_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.btnColumnRemove, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnColumnAdd, 0, 0);
            this.tableLayoutPanel3.Location = new Point(206, 22);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(23, 47);
            this.tableLayoutPanel3.TabIndex = 18;
            // 
            // btnColumnRemove
            // 
            this.btnColumnRemove.ImageIndex = 1;
            this.btnColumnRemove.ImageList = this.imageCollection1;
            this.btnColumnRemove.Location = new Point(0, 24);
            this.btnColumnRemove.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btnColumnRemove.Name = "btnColumnRemove";
            this.btnColumnRemove.Size = new Size(23, 23);
            this.btnColumnRemove.TabIndex = 1;
            this.btnColumnRemove.ToolTip = "Remove indexed column";
            this.btnColumnRemove.Click += new EventHandler(this.btnColumnRemove_Click);
            // 
            // btnColumnAdd
            // 
            this.btnColumnAdd.ImageIndex = 5;
            this.btnColumnAdd.ImageList = this.imageCollection1;
            this.btnColumnAdd.Location = new Point(0, 0);
            this.btnColumnAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnColumnAdd.Name = "btnColumnAdd";
            this.btnColumnAdd.Size = new Size(23, 23);
            this.btnColumnAdd.TabIndex = 0;
            this.btnColumnAdd.ToolTip = "Add selected table column to index";
            this.btnColumnAdd.Click += new EventHandler(this.btnColumnAdd_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.btnRemoveIncludeColumn, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.btnAddIncludeColumn, 0, 0);
            this.tableLayoutPanel4.Location = new Point(206, 246);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(23, 47);
            this.tableLayoutPanel4.TabIndex = 19;
            // 
            // btnRemoveIncludeColumn
            // 
            this.btnRemoveIncludeColumn.ImageIndex = 1;
            this.btnRemoveIncludeColumn.ImageList = this.imageCollection1;
            this.btnRemoveIncludeColumn.Location = new Point(0, 24);
            this.btnRemoveIncludeColumn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btnRemoveIncludeColumn.Name = "btnRemoveIncludeColumn";
            this.btnRemoveIncludeColumn.Size = new Size(23, 23);
            this.btnRemoveIncludeColumn.TabIndex = 14;
            this.btnRemoveIncludeColumn.ToolTip = "Remove indexed column";
            this.btnRemoveIncludeColumn.Click += new EventHandler(this.btnRemoveIncludeColumn_Click);
            // 
            // btnAddIncludeColumn
            // 
            this.btnAddIncludeColumn.ImageIndex = 5;
            this.btnAddIncludeColumn.ImageList = this.imageCollection1;
            this.btnAddIncludeColumn.Location = new Point(0, 0);
            this.btnAddIncludeColumn.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddIncludeColumn.Name = "btnAddIncludeColumn";
            this.btnAddIncludeColumn.Size = new Size(23, 23);
            this.btnAddIncludeColumn.TabIndex = 13;
            this.btnAddIncludeColumn.ToolTip = "Add selected table column to index";
            this.btnAddIncludeColumn.Click += new EventHandler(this.btnAddIncludeColumn_Click);
            // 
            // gridControlIncludeColumn
            // 
            this.gridControlIncludeColumn.Dock = DockStyle.Fill;
            this.gridControlIncludeColumn.Location = new Point(232, 246);
            this.gridControlIncludeColumn.MainView = this.gridViewIncludeColumn;
            this.gridControlIncludeColumn.Name = "gridControlIncludeColumn";
            this.gridControlIncludeColumn.Size = new Size(200, 113);
            this.gridControlIncludeColumn.TabIndex = 20;
            this.gridControlIncludeColumn.ViewCollection.AddRange(new BaseView[] {
            this.gridViewIncludeColumn});
            // 
            // gridViewIncludeColumn
            // 
            this.gridViewIncludeColumn.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridViewIncludeColumn.GridControl = this.gridControlIncludeColumn;
            this.gridViewIncludeColumn.Name = "gridViewIncludeColumn";
            this.gridViewIncludeColumn.OptionsBehavior.Editable = false;
            this.gridViewIncludeColumn.OptionsBehavior.ReadOnly = true;
            this.gridViewIncludeColumn.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewIncludeColumn.OptionsView.ShowColumnHeaders = false;
            this.gridViewIncludeColumn.OptionsView.ShowGroupPanel = false;
            this.gridViewIncludeColumn.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridViewIncludeColumn.OptionsView.ShowIndicator = false;
            this.gridViewIncludeColumn.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // panelIndexOption
            // 
            this.panelIndexOption.Appearance.BackColor = Color.FromArgb(249, 249, 251);
            this.panelIndexOption.Appearance.BackColor2 = Color.FromArgb(249, 249, 251);
            this.panelIndexOption.Appearance.Options.UseBackColor = true;
            this.panelIndexOption.BorderStyle = BorderStyles.NoBorder;
            this.panelIndexOption.Controls.Add(this.pnlAdvanceOptions);
            this.panelIndexOption.Controls.Add(this.devExpressPopupContainerOptions);
            this.panelIndexOption.Controls.Add(this.groupBoxIndexType);
            this.panelIndexOption.Dock = DockStyle.Bottom;
            this.panelIndexOption.Location = new Point(0, 395);
            this.panelIndexOption.Name = "panelIndexOption";
            this.panelIndexOption.Size = new Size(458, 68);
            this.panelIndexOption.TabIndex = 2;
            // 
            // pnlAdvanceOptions
            // 
            this.pnlAdvanceOptions.Appearance.BackColor = Color.Transparent;
            this.pnlAdvanceOptions.Appearance.Options.UseBackColor = true;
            this.pnlAdvanceOptions.BorderStyle = BorderStyles.NoBorder;
            this.pnlAdvanceOptions.Controls.Add(this.btnPerformShowAdvanceOptions);
            this.pnlAdvanceOptions.Controls.Add(this.popupContainerEdit_AdvancedOptions);
            this.pnlAdvanceOptions.Location = new Point(7, 44);
            this.pnlAdvanceOptions.Name = "pnlAdvanceOptions";
            this.pnlAdvanceOptions.Size = new Size(130, 21);
            this.pnlAdvanceOptions.TabIndex = 17;
            // 
            // btnPerformShowAdvanceOptions
            // 
            this.btnPerformShowAdvanceOptions.Dock = DockStyle.Fill;
            this.btnPerformShowAdvanceOptions.Location = new Point(0, 0);
            this.btnPerformShowAdvanceOptions.Name = "btnPerformShowAdvanceOptions";
            this.btnPerformShowAdvanceOptions.Size = new Size(130, 21);
            toolTipItem1.Text = "Select advance options";
            superToolTip1.Items.Add(toolTipItem1);
            this.toolTipControllerAdvanceOptions.SetSuperTip(this.btnPerformShowAdvanceOptions, superToolTip1);
            this.btnPerformShowAdvanceOptions.TabIndex = 2;
            this.btnPerformShowAdvanceOptions.Text = "Advanced Options...";
            this.btnPerformShowAdvanceOptions.UseVisualStyleBackColor = true;
            this.btnPerformShowAdvanceOptions.Click += new EventHandler(this.btnPerformShowAdvanceOptions_Click);
            // 
            // popupContainerEdit_AdvancedOptions
            // 
            this.popupContainerEdit_AdvancedOptions.CustomPopupFormButtonStyle = PopupFormButtonStyle.None;
            this.popupContainerEdit_AdvancedOptions.Dock = DockStyle.Fill;
            this.popupContainerEdit_AdvancedOptions.Location = new Point(0, 0);
            this.popupContainerEdit_AdvancedOptions.Name = "popupContainerEdit_AdvancedOptions";
            serializableAppearanceObject2.ForeColor = Color.Black;
            serializableAppearanceObject2.Options.UseForeColor = true;
            this.popupContainerEdit_AdvancedOptions.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "Advance Options...", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject2, "Select advance options", null, null, false)});
            this.popupContainerEdit_AdvancedOptions.Properties.PopupControl = this.devExpressPopupContainerOptions;
            this.popupContainerEdit_AdvancedOptions.Properties.PopupSizeable = false;
            this.popupContainerEdit_AdvancedOptions.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.popupContainerEdit_AdvancedOptions.Properties.MouseHover += new EventHandler(this.popupContainerEdit_AdvancedOptions_Properties_MouseHover);
            this.popupContainerEdit_AdvancedOptions.Size = new Size(130, 20);
            this.popupContainerEdit_AdvancedOptions.TabIndex = 15;
            this.popupContainerEdit_AdvancedOptions.Popup += new EventHandler(this.popupContainerEdit_AdvancedOptions_Popup);
            this.popupContainerEdit_AdvancedOptions.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.popupContainerEdit_AdvancedOptions_QueryPopUp);
            this.popupContainerEdit_AdvancedOptions.Closed += new ClosedEventHandler(this.popupContainerEdit_AdvancedOptions_Closed);
            // 
            // devExpressPopupContainerOptions
            // 
            this.devExpressPopupContainerOptions.Appearance.BackColor = Color.White;
            this.devExpressPopupContainerOptions.Appearance.Options.UseBackColor = true;
            this.devExpressPopupContainerOptions.BorderStyle = BorderStyles.Simple;
            this.devExpressPopupContainerOptions.Controls.Add(this.pnlIdxAdvOptions);
            this.devExpressPopupContainerOptions.Controls.Add(this.pnlOptionsWarning);
            this.devExpressPopupContainerOptions.Location = new Point(143, 46);
            this.devExpressPopupContainerOptions.Name = "devExpressPopupContainerOptions";
            this.devExpressPopupContainerOptions.Size = new Size(385, 122);
            this.devExpressPopupContainerOptions.TabIndex = 16;
            // 
            // pnlIdxAdvOptions
            // 
            this.pnlIdxAdvOptions.BorderStyle = BorderStyles.NoBorder;
            this.pnlIdxAdvOptions.Controls.Add(this.ucIdxAdvOptions);
            this.pnlIdxAdvOptions.Dock = DockStyle.Fill;
            this.pnlIdxAdvOptions.Location = new Point(2, 49);
            this.pnlIdxAdvOptions.Name = "pnlIdxAdvOptions";
            this.pnlIdxAdvOptions.Size = new Size(381, 71);
            this.pnlIdxAdvOptions.TabIndex = 2;
            // 
            // ucIdxAdvOptions
            // 
            this.ucIdxAdvOptions.Dock = DockStyle.Fill;
            this.ucIdxAdvOptions.Location = new Point(0, 0);
            this.ucIdxAdvOptions.Name = "ucIdxAdvOptions";
            this.ucIdxAdvOptions.Size = new Size(381, 71);
            this.ucIdxAdvOptions.TabIndex = 4;
            // 
            // pnlOptionsWarning
            // 
            this.pnlOptionsWarning.Appearance.BackColor = SystemColors.Info;
            this.pnlOptionsWarning.Appearance.Options.UseBackColor = true;
            this.pnlOptionsWarning.Controls.Add(this.rchOptionsWarningMsg);
            this.pnlOptionsWarning.Controls.Add(this.pnlWarningIcon);
            this.pnlOptionsWarning.Dock = DockStyle.Top;
            this.pnlOptionsWarning.Location = new Point(2, 2);
            this.pnlOptionsWarning.Name = "pnlOptionsWarning";
            this.pnlOptionsWarning.Size = new Size(381, 47);
            this.pnlOptionsWarning.TabIndex = 18;
            // 
            // rchOptionsWarningMsg
            // 
            this.rchOptionsWarningMsg.AllowFocus = false;
            this.rchOptionsWarningMsg.BackColor = SystemColors.Info;
            this.rchOptionsWarningMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchOptionsWarningMsg.Cursor = Cursors.Arrow;
            this.rchOptionsWarningMsg.Dock = DockStyle.Fill;
            this.rchOptionsWarningMsg.LinkFontSize = 17;
            this.rchOptionsWarningMsg.Location = new Point(26, 2);
            this.rchOptionsWarningMsg.Name = "rchOptionsWarningMsg";
            this.rchOptionsWarningMsg.Size = new Size(353, 43);
            this.rchOptionsWarningMsg.TabIndex = 3;
            this.rchOptionsWarningMsg.Text = "";
            this.rchOptionsWarningMsg.LinkClicked += new LinkClickedEventHandler(this.rchOptionsWarningMsg_LinkClicked);
            // 
            // pnlWarningIcon
            // 
            this.pnlWarningIcon.Appearance.BackColor = SystemColors.Info;
            this.pnlWarningIcon.Appearance.Options.UseBackColor = true;
            this.pnlWarningIcon.BorderStyle = BorderStyles.NoBorder;
            this.pnlWarningIcon.Controls.Add(this.lblOptionsWarningIcon);
            this.pnlWarningIcon.Dock = DockStyle.Left;
            this.pnlWarningIcon.Location = new Point(2, 2);
            this.pnlWarningIcon.Name = "pnlWarningIcon";
            this.pnlWarningIcon.Size = new Size(24, 43);
            this.pnlWarningIcon.TabIndex = 2;
            // 
            // lblOptionsWarningIcon
            // 
            this.lblOptionsWarningIcon.Appearance.BackColor = Color.Transparent;
            this.lblOptionsWarningIcon.Appearance.ImageIndex = 17;
            this.lblOptionsWarningIcon.Appearance.ImageList = this.imageCollection1;
            this.lblOptionsWarningIcon.Dock = DockStyle.Left;
            this.lblOptionsWarningIcon.ImageAlignToText = ImageAlignToText.LeftTop;
            this.lblOptionsWarningIcon.Location = new Point(0, 0);
            this.lblOptionsWarningIcon.Name = "lblOptionsWarningIcon";
            this.lblOptionsWarningIcon.Size = new Size(21, 20);
            this.lblOptionsWarningIcon.TabIndex = 0;
            // 
            // groupBoxIndexType
            // 
            this.groupBoxIndexType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBoxIndexType.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxIndexType.Controls.Add(this.chkClustered);
            this.groupBoxIndexType.Controls.Add(this.chkUnique);
            this.groupBoxIndexType.ForeColor = Color.Black;
            this.groupBoxIndexType.Location = new Point(6, 3);
            this.groupBoxIndexType.Name = "groupBoxIndexType";
            this.groupBoxIndexType.Size = new Size(449, 37);
            this.groupBoxIndexType.TabIndex = 0;
            this.groupBoxIndexType.TabStop = false;
            this.groupBoxIndexType.Text = "Index Type";
            // 
            // chkClustered
            // 
            this.chkClustered.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkClustered.Location = new Point(127, 14);
            this.chkClustered.Name = "chkClustered";
            this.chkClustered.Properties.Caption = "CLUSTERED";
            this.chkClustered.Size = new Size(111, 19);
            this.chkClustered.TabIndex = 1;
            this.chkClustered.CheckedChanged += new EventHandler(this.chkUnique_CheckedChanged);
            // 
            // chkUnique
            // 
            this.chkUnique.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkUnique.Location = new Point(17, 14);
            this.chkUnique.Name = "chkUnique";
            this.chkUnique.Properties.Caption = "UNIQUE";
            this.chkUnique.Size = new Size(93, 19);
            this.chkUnique.TabIndex = 0;
            this.chkUnique.CheckedChanged += new EventHandler(this.chkUnique_CheckedChanged);
            // 
            // panSelectIdxColAndOpt
            // 
            this.panSelectIdxColAndOpt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panSelectIdxColAndOpt.BorderStyle = BorderStyles.NoBorder;
            this.panSelectIdxColAndOpt.Controls.Add(this.panel1);
            this.panSelectIdxColAndOpt.Dock = DockStyle.Top;
            this.panSelectIdxColAndOpt.Location = new Point(0, 0);
            this.panSelectIdxColAndOpt.Name = "panSelectIdxColAndOpt";
            this.panSelectIdxColAndOpt.Size = new Size(458, 33);
            this.panSelectIdxColAndOpt.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlNotes);
            this.panel1.Controls.Add(this.lblNotes);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(458, 33);
            this.panel1.TabIndex = 3;
            this.panel1.SizeChanged += new EventHandler(this.panel1_SizeChanged);
            // 
            // pnlNotes
            // 
            this.pnlNotes.Appearance.BackColor = Color.FromArgb(249, 249, 251);
            this.pnlNotes.Appearance.Options.UseBackColor = true;
            this.pnlNotes.BorderStyle = BorderStyles.NoBorder;
            this.pnlNotes.Controls.Add(this.devExpressRichTextEdtNotes);
            this.pnlNotes.Dock = DockStyle.Fill;
            this.pnlNotes.Location = new Point(21, 0);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new Size(437, 33);
            this.pnlNotes.TabIndex = 3;
            // 
            // devExpressRichTextEdtNotes
            // 
            this.devExpressRichTextEdtNotes.AllowFocus = false;
            this.devExpressRichTextEdtNotes.AutoSize = true;
            this.devExpressRichTextEdtNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.devExpressRichTextEdtNotes.Cursor = Cursors.Default;
            this.devExpressRichTextEdtNotes.Dock = DockStyle.Fill;
            this.devExpressRichTextEdtNotes.ForeColor = Color.Blue;
            this.devExpressRichTextEdtNotes.LinkFontSize = 17;
            this.devExpressRichTextEdtNotes.Location = new Point(0, 0);
            this.devExpressRichTextEdtNotes.Name = "devExpressRichTextEdtNotes";
            this.devExpressRichTextEdtNotes.ReadOnly = true;
            this.devExpressRichTextEdtNotes.ScrollBars = RichTextBoxScrollBars.None;
            this.devExpressRichTextEdtNotes.Size = new Size(437, 33);
            this.devExpressRichTextEdtNotes.TabIndex = 8;
            this.devExpressRichTextEdtNotes.Text = "Note: The index is not allowed to be modified.";
            this.devExpressRichTextEdtNotes.Transparent = true;
            this.devExpressRichTextEdtNotes.LinkClicked += new LinkClickedEventHandler(this.devExpressRichTextEdtNotes_LinkClicked);
            // 
            // lblNotes
            // 
            this.lblNotes.Appearance.ImageIndex = 17;
            this.lblNotes.Appearance.ImageList = this.imageCollection1;
            this.lblNotes.Dock = DockStyle.Left;
            this.lblNotes.ImageAlignToText = ImageAlignToText.LeftTop;
            this.lblNotes.Location = new Point(0, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new Size(21, 20);
            this.lblNotes.TabIndex = 8;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelTitle.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelTitle.LineLocation = LineLocation.Center;
            this.labelTitle.Location = new Point(52, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(168, 13);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Select Index Columns and Options:";
            // 
            // scMain
            // 
            this.scMain.AutoScrollMinSize = new Size(540, 300);
            this.scMain.Controls.Add(this.splitContainerControl1);
            this.scMain.Dock = DockStyle.Fill;
            this.scMain.Location = new Point(0, 0);
            this.scMain.Name = "scMain";
            this.scMain.Size = new Size(733, 463);
            this.scMain.TabIndex = 3;
            // 
            // toolTipControllerAdvanceOptions
            // 
            this.toolTipControllerAdvanceOptions.AutoPopDelay = 60000;
            this.toolTipControllerAdvanceOptions.ToolTipType = ToolTipType.SuperTip;
            // 
            // ucVirtualIndex
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.scMain);
            this.Name = "ucVirtualIndex";
            this.Size = new Size(733, 463);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelIndexList)).EndInit();
            this.panelIndexList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddAvailableIndex)).EndInit();
            this.pnlAddAvailableIndex.ResumeLayout(false);
            this.pnlAddAvailableIndex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAvailableIndexGrid)).EndInit();
            this.pnlAvailableIndexGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl_IndexStatusDetails)).EndInit();
            this.popupContainerControl_IndexStatusDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailableIndexes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedViewAvailIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxAvailIndexStatus)).EndInit();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlIndexGrid)).EndInit();
            this.pnlIndexGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRefIndexStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRefIndexStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIdxNameStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxIdxStatusStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridcontrolIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedViewRefIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRefIndexName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxRefIndexStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hplEditAddIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIndexButtons)).EndInit();
            this.pnlIndexButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelColumn)).EndInit();
            this.panelColumn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelColumnControl)).EndInit();
            this.panelColumnControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAllColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewAllColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panlConnect)).EndInit();
            this.panlConnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkViewColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTableList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlIndexedColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIndexedColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSortOrder)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlIncludeColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIncludeColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelIndexOption)).EndInit();
            this.panelIndexOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAdvanceOptions)).EndInit();
            this.pnlAdvanceOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit_AdvancedOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressPopupContainerOptions)).EndInit();
            this.devExpressPopupContainerOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlIdxAdvOptions)).EndInit();
            this.pnlIdxAdvOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptionsWarning)).EndInit();
            this.pnlOptionsWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWarningIcon)).EndInit();
            this.pnlWarningIcon.ResumeLayout(false);
            this.pnlWarningIcon.PerformLayout();
            this.groupBoxIndexType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkClustered.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnique.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSelectIdxColAndOpt)).EndInit();
            this.panSelectIdxColAndOpt.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).EndInit();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.scMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
