/*
 * A DevExpress WinForms user control for editing virtual indexes on SQL Server tables: index
 * references, indexed and included columns, and advanced index options. The index list is shown
 * either in a banded card-style grid or a standard grid, and CurrentIdxGridView and
 * CurrentIdxGridControl pick whichever matches FCurrentViewMode. Callers feed state in through
 * setters such as IndexReferences, RelatedTables, ScenarioID and SetConnection. Most of these
 * update bound grids or combo items and then re-run an EnDisable routine to refresh control
 * states. FIndexCanModify is a nullable cache that the DisplayOnly and IndexReferences setters
 * clear, and IndexCanModify fills it again on its next read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ZenmeMex.Common;
using ZenmeMex.Common.Foundation;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.SQLSvr.Business.Common;
using System.ComponentModel;

namespace ZenmeMex.SQLSvr.Common {
  public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl {
    #region const 
    const string Quest_Replace = "$quest$";
    const string Quest_LinkID = "$Quest_Link$";
    #endregion

    #region Const
    const string ADDTABLE = "(Add table hints)";
    const string ADDQUERY = "(Add query hints)";
    const string C_HINTS_EDITORLAYOUT = "PlanGuide_HintsEditor_Popup";

    const string C_DBVersionConflictMsg_LinkID = "DBVersionConflictMsg_ID";

    const int C_IndexOptionHeightDeviance = 5;

    #endregion

    #region Field

    private TTablelistIndicator FTablelistIndicator;
    /// <summary>
    /// True only while the RelatedTables setter clears and refills the table combo box items, and
    /// false again before the setter returns.
    /// </summary>
    bool DuringSystemChangeTable = false;
    int DuringSystemChangeOption = 0;

    private int FScenarioID;
    private string FSessionID;
    private TSessionUIData FSessionData;
    private string FConnectionProfile;
    private TLabConnectionTablesInfos FConnectionTablesInfo;
    private List<TTableObject> FRelatedTables;
    private TIndexOption FUIIndexOption = null;

    private object ObjectWhoseToolTipIsBeingShown = null;
    private bool FDisplayOnly = false;
    private TIndexObject FCurrentFocusedIndexObject;
    private LabMode FLabMode = LabMode.None;
    /// <summary>
    /// One dialog instance is shared by every ucVirtualIndex in the process. The property creates
    /// it on first access and returns the same object afterwards.
    /// </summary>
    static frmAddAvailableIndex ffrmAddAvailableIndex;
    static frmAddAvailableIndex frmAddAvailableIndex
    {
      get { ffrmAddAvailableIndex = ffrmAddAvailableIndex ?? new frmAddAvailableIndex(); return ffrmAddAvailableIndex; }
    }
    bool SkipClearSavedTableColumn = false;
    bool SkipHandleRefIndexFocusRowChange = false;

    #region public delegate related
    public delegate void voidvoid();
    public event Delegate_GetScenarioGeneratedType OnGetScenarioGeneratedType;
    public event voidvoid OnUpdateIndexScript;
    public event delegate_IndexAdd OnIndexAdd;
    public event voidvoid OnIndexDelete;
    public event voidvoid OnIndexModifyUpdate;
    public event voidvoid OnIndexUnlink;
    public event voidvoid OnManageAvailableIndex;
    public event voidvoid OnValidatingIndexName;
    public event voidvoid OnTableChanged;
    public event voidvoid OnRefreshDescDetail;
    #endregion
    #endregion

    #region Controls
    private System.ComponentModel.IContainer components;
    private ToolTipController toolTipControllerMainlyForTableColumn;
    private ImageCollection imageCollection1;
    private ToolTipController toolTipForIndexList;
    private SplitContainerControl splitContainerControl1;
    private PanelControl panelIndexList;
    private PanelControl pnlAddAvailableIndex;
    private PanelControl pnlAvailableIndexGrid;
    private DevExpressPopupContainerControl popupContainerControl_IndexStatusDetails;
    private DevExpressRichTextEdit rchIdxStatusMsg;
    private System.Windows.Forms.LinkLabel lnkLblUnlink;
    private GridControl grdAvailableIndexes;
    private DevExpressAdvBandedGridView advBandedViewAvailIndex;
    private GridBand gridBandAvailIndex;
    private BandedGridColumn grdColAvailIndexIndexName;
    private BandedGridColumn grdColAvailIndexIndexStatus2;
    private RepositoryItemImageComboBox repositoryItemImageComboBoxAvailIndexStatus;
    private BandedGridColumn grdColAvailIndexIndexStatus;
    private VSFlowLayoutPanel vsFlowLayoutPanel1;
    private SimpleButton btnCancelAddAvailableIndexes;
    private SimpleButton btnAddAvailableIndexes;
    private HyperLinkEdit hplEditAddIndex;
    private GridControl gridcontrolIndex;
    private DevExpressAdvBandedGridView advBandedViewRefIndex;
    private GridBand gridBandRefIndex;
    private BandedGridColumn grdColRefIndexName;
    private RepositoryItemTextEdit repositoryItemTextEditRefIndexName;
    private BandedGridColumn grdColRefIndexTypeAndOptions;
    private RepositoryItemImageComboBox repositoryItemImageComboBoxRefIndexStatus;
    private BandedGridColumn grdColRefIndexTableColumns;
    private PanelControl pnlIndexButtons;
    private SimpleButton btnIndexAddAvail;
    private SimpleButton btnIndexAdd;
    private SimpleButton btnIndexRemove;
    private SimpleButton btnIndexClear;
    private SimpleButton btnIndexRename;
    private PanelControl panelColumn;
    private PanelControl panelColumnControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private PanelControl panelControl1;
    private GridControl grdAllColumns;
    private DevExpressGridView grdViewAllColumns;
    private GridColumn grdColColumnName;
    private GridColumn grdColDataType;
    private PanelControl panlConnect;
    private HyperLinkEdit hyperLinkViewColumn;
    private LabelControl lblIncludeColumn;
    private LabelControl labelTableTitle;
    private ComboBoxEdit comboBoxEditTableList;
    private GridControl gridControlIndexedColumn;
    private DevExpressGridView gridViewIndexedColumn;
    private GridColumn grdColIndexedColumnName;
    private GridColumn grdColSortOrder;
    private RepositoryItemLookUpEdit repositoryItemLookUpEditSortOrder;
    private LabelControl labelIndexedColumn;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private SimpleButton btnColumnMoveDown;
    private SimpleButton btnColumnMoveUp;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private SimpleButton btnColumnRemove;
    private SimpleButton btnColumnAdd;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private SimpleButton btnRemoveIncludeColumn;
    private SimpleButton btnAddIncludeColumn;
    private PanelControl panelIndexOption;
    private DevExpressPopupContainerControl devExpressPopupContainerOptions;
    private PanelControl pnlIdxAdvOptions;
    private PanelControl pnlOptionsWarning;
    private DevExpressRichTextEdit rchOptionsWarningMsg;
    private PanelControl pnlWarningIcon;
    private LabelControl lblOptionsWarningIcon;
    private DevExpressPopupContainerEdit popupContainerEdit_AdvancedOptions;
    private System.Windows.Forms.GroupBox groupBoxIndexType;
    private CheckEdit chkClustered;
    private CheckEdit chkUnique;
    private PanelControl panSelectIdxColAndOpt;
    private System.Windows.Forms.Panel panel1;
    private PanelControl pnlNotes;
    private DevExpressRichTextEdit devExpressRichTextEdtNotes;
    private LabelControl lblNotes;
    private LabelControl labelTitle;
    private ucIndexAdvancedOptions ucIdxAdvOptions;
    private PanelControl pnlIndexGrid;
    private DevExpressGridControl gridControlRefIndexStandard;
    private DevExpressGridView gridViewRefIndexStandard;
    private GridColumn colIdxName;
    private GridColumn colIndexTable;
    private GridColumn colIdxCols;
    private GridColumn colIdxType;
    private GridColumn colIdxOptions;
    private GridColumn colIdxStatus;
    private RepositoryItemImageComboBox repositoryItemImageComboBoxIdxStatusStandard;
    private GridColumn colIdxLinked;
    private CheckButton btnCardView;
    private CheckButton btnTableView;
    private ImageCollection imageCollectionView;
    private RepositoryItemTextEdit repositoryItemTextEditIdxNameStandard;
    private XtraScrollableControl scMain;
    private PanelControl pnlAdvanceOptions;
    private System.Windows.Forms.Button btnPerformShowAdvanceOptions;
    private ToolTipController toolTipControllerAdvanceOptions;
    private GridControl gridControlIncludeColumn;
    private GridView gridViewIncludeColumn;
    #endregion

    #region Property

    private bool FIsReadOnly_AlternativeTypeViolated;
    public bool IsReadOnly_ConconcurrentViolated;
    bool FEditorReadOnly = false;

    /// <summary>
    /// Resolves to the banded view when FCurrentViewMode is CardView and to the standard grid view
    /// otherwise. Code that must act on whichever index grid is visible should go through this
    /// property.
    /// </summary>
    [Browsable(false),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private GridView CurrentIdxGridView
    {
      get
      {
        return FCurrentViewMode == ViewMode.CardView ? advBandedViewRefIndex : (GridView)gridViewRefIndexStandard;
      }

    }

    /// <summary>
    /// Companion to CurrentIdxGridView, with the same CardView test. It returns the grid control
    /// that hosts the selected view, so the two stay in step.
    /// </summary>
    [Browsable(false),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private GridControl CurrentIdxGridControl
    {
      get
      {
        return FCurrentViewMode == ViewMode.CardView ? gridcontrolIndex : (GridControl)gridControlRefIndexStandard;
      }

    }

    [Browsable(false),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TSessionUIData SessionData
    {
      get { return FSessionData; }
      set
      {
        FSessionData = value;
      }
    }
    public TLabConnectionTablesInfos ConnectionTablesInfo
    {
      get { return FConnectionTablesInfo; }
      set
      {
        FConnectionTablesInfo = value;
      }
    }
    public bool IsReadOnly_AlternativeTypeViolated
    {
      get { return FIsReadOnly_AlternativeTypeViolated; }
      set
      {
        FIsReadOnly_AlternativeTypeViolated = value;
      }
    }
    [DefaultValue(LabMode.None)]
    [Browsable(false)]
    public LabMode CurrentLabMode
    {
      get
      {
        return FLabMode;
      }
      set
      {
        FLabMode = value;
      }
    }

    [Browsable(false),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<string> IncludedColumns
    {
      // Returns a new List filled from FIncludedColumns, so callers that add or remove items do
      // not change the bound list.
      get
      {
        List<string> ReturnValue = new List<string>();
        ReturnValue.AddRange(FIncludedColumns);
        return ReturnValue;
      }
      set
      {
        if (value != null)
        {
          // The list is replaced when at least one incoming column is new or the number of
          // columns changes.
          bool IsSometingNew = false;
          // The incoming columns are copied into a fresh BindingList. When a replacement happens,
          // the include-column grid is rebound to that new object and refreshed.
          BindingList<string> TempList = new BindingList<string>();
          foreach (string Column in value)
          {
            TempList.Add(Column);
            if (!IsSometingNew)
              IsSometingNew = !FIncludedColumns.Contains(Column);
          }

          // Order and duplicates are ignored. With current [A,B], incoming [B,A] has nothing new
          // and the same count, so the list is kept. Incoming [A,A] is also kept, because A exists
          // and the count is 2. Incoming [A] has a different count and replaces the list.
          if (IsSometingNew || TempList.Count != FIncludedColumns.Count)
          {
            FIncludedColumns = TempList;
            gridControlIncludeColumn.DataSource = FIncludedColumns;
            gridControlIncludeColumn.RefreshDataSource();
          }

        }
        else
          FIncludedColumns.Clear();

        // Runs on every assignment, including when the list was left unchanged.
        EnDisableRemoveIncludeColumns();
      }
    }
    public TIndexOption UIIndexOption
    {
      get
      {
        // Rebuilt on every read from the advanced-options control, using the current DB version
        // and the Unique check box. FUIIndexOption is not consulted here.
        return ucIdxAdvOptions.GetIndexOptionFromIdxAdvOptions(this.FCurrentDBVersion,  chkUnique.Checked );
      }
      set
      {
        // Nothing happens while FUIIndexOption is still null or equal to the incoming value. This
        // setter alone never assigns the first non-null value.
        if (FUIIndexOption != null && !FUIIndexOption.Equals(value))
        {
          FUIIndexOption = value;
          // Reads FCurrentFocusedIndexObject, so a focused index object must already be set when a
          // differing option is assigned. Pad-index highlighting is turned on only for clustered
          // and nonclustered types.
          bool highlightPadINdex = (FCurrentFocusedIndexObject.Type == TIndexType.Nonclustered || FCurrentFocusedIndexObject.Type == TIndexType.Clustered);
          // The options panel is reinitialised from the focused index's own Options for the
          // current DB version.
          ucIdxAdvOptions.InitUcIndexAdvancedOptions(FCurrentDBVersion, FCurrentFocusedIndexObject.Options, highlightPadINdex);


        }
      }
    }

    #endregion

    #region Hielper function
    /// <summary>
    /// If the tooltip is null or has no items, a new one is built with a title item indented 6 and
    /// a content item indented 12. Otherwise the existing instance has its item texts rewritten in
    /// place and is returned. In that case every title item gets aTitle and every other ToolTipItem
    /// gets aContent.
    /// </summary>
    DevExpress.Utils.SuperToolTip RefreshSuperToolTip(
      DevExpress.Utils.SuperToolTip aSuperToolTip, string aTitle, string aContent)
    {
      ToolTipTitleItem SuperToolTipTitle = null;
      ToolTipItem SuperTooltipItem = null;

      if (aSuperToolTip == null || aSuperToolTip.IsEmpty)
      {
        aSuperToolTip = new DevExpress.Utils.SuperToolTip();
        SuperToolTipTitle = new ToolTipTitleItem();
        SuperToolTipTitle.LeftIndent = 6;
        SuperToolTipTitle.Text = aTitle;

        SuperTooltipItem = new ToolTipItem();
        SuperTooltipItem.LeftIndent = 12;
        SuperTooltipItem.Text = aContent;

        aSuperToolTip.Items.Add(SuperToolTipTitle);
        aSuperToolTip.Items.Add(SuperTooltipItem);
      }
      else // need to substitute original tooltip wit new one
      {
        foreach (DevExpress.Utils.BaseToolTipItem ttItem in aSuperToolTip.Items)
        {
          if (ttItem is DevExpress.Utils.ToolTipTitleItem)
          {
            SuperToolTipTitle = ttItem as DevExpress.Utils.ToolTipTitleItem;
            SuperToolTipTitle.Text = aTitle;
          }
          else if (ttItem is DevExpress.Utils.ToolTipItem)
          {
            SuperTooltipItem = ttItem as DevExpress.Utils.ToolTipItem;
            SuperTooltipItem.Text = aContent;
          }
        }
      }
      return aSuperToolTip;
    }

    [DefaultValue(false)]
    [Browsable(true)]
    public bool DisplayOnly
    {
      get
      {
        return FDisplayOnly;
      }
      set
      {
        // Clearing the cache makes the next IndexCanModify read recompute with the new
        // display-only value.
        FDisplayOnly = value;
        FIndexCanModify = null;
      }
    }
    #endregion
    public List<string> RefreshDescDetailsFailedList
    {
      // Returns the list field itself, not a copy.
      get { return FRefreshDescDetailsFailedList; }
    }

    /// <summary>
    /// The indicator is stored whenever it differs from the current one. A refresh is attempted
    /// only when aMustRefreshDescDetail is true. Inside that branch the inner condition always
    /// holds, so RefreshDescDetail runs whenever IsConnected() returns true.
    /// </summary>
    public void SetTablelistIndicator(TTablelistIndicator indicator, bool aMustRefreshDescDetail)
    {
      bool NeedClear = FTablelistIndicator != indicator;
      if (NeedClear)
        FTablelistIndicator = indicator;

      if (aMustRefreshDescDetail)
      {
        FTablelistIndicator = indicator;
        if (FTablelistIndicator != TTablelistIndicator.None || aMustRefreshDescDetail)
          if (IsConnected())
            RefreshDescDetail();
      }

      // Control states are refreshed on every call, even when neither the indicator nor the detail
      // changed.
      EnDisable();
    }
    public List<TTableObject> RelatedTables
    {
      set
      {
        // Compared by reference. Assigning the same list instance again, even after its contents
        // changed, leaves the combo box items as they were.
        if (FRelatedTables != value)
        {
          FRelatedTables = value;
          DuringSystemChangeTable = true;
          comboBoxEditTableList.Properties.Items.Clear();

          // A null value leaves the combo box with no items.
          if (value != null)
            comboBoxEditTableList.Properties.Items.AddRange(FRelatedTables);

          DuringSystemChangeTable = false;
          // Enablement of the connect link and the add-column controls is re-evaluated only when
          // the table list was actually replaced.
          EnDisableConnectLink();
          EnDisableAddTableColumn();
        }
      }
    }

    public bool HasIndex
    {
      get
      {
        return (FIndexReferences != null && FIndexReferences.Count > 0);
      }
    }

    [DefaultValue(null)]
    [Browsable(false),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<TIndexReference> IndexReferences
    {
      get { return FIndexReferences; }
      set
      {
        // A null value becomes an empty list, so the Count test below and HasIndex never see null.
        FIndexReferences = value ?? new List<TIndexReference>();
        // Both the card-style grid and the available-index grid are bound to
        // FAvailableIndexObjectsList, not to FIndexReferences. Only gridcontrolIndex is refreshed
        // here.
        gridcontrolIndex.DataSource = FAvailableIndexObjectsList;
        grdAvailableIndexes.DataSource = FAvailableIndexObjectsList;
        gridcontrolIndex.RefreshDataSource();
        // The reference set changed, so any cached modify permission is discarded.
        FIndexCanModify = null;

        //Select one row in index grid view & Load index table details of current focused index
        ChangeFocusRowIndex(CurrentIdxGridView, TFocusRowType.FirstRow);
        // The detail panel is filled from row 0 of the current view when at least one reference
        // exists, and from null otherwise.
        PopulateIndexDetailToUI(
          FIndexReferences.Count > 0 ? CurrentIdxGridView.GetRow(0) as TIndexObject : null
        );
        EnDisable();
      }
    }


    public string SessionID
    {
      set
      {
        if (FSessionID != value)
        {
          FSessionID = value;
        }
      }
    }

    public int ScenarioID
    {
      // The value is write-only from outside. Assigning the same ID does nothing, including
      // skipping the grid refresh.
      set
      {
        if (FScenarioID != value)
        {
          // Per-table info is cleared only when moving away from a positive ID. For example, 0→5
          // skips clearing, while 5→7 clears before storing 7.
          if (FScenarioID > 0)
            ClearPreviousTableIndexInfoByTable();

          FScenarioID = value;
          gridcontrolIndex.RefreshDataSource();
        }
      }
    }

    public void SetConnection(string aConnProfile, ZenmeMex.SQLSvr.ConnectionPoolWrapper.DBVersions aSQLServerVersion)
    {
      if (FConnectionProfile != aConnProfile)
      {
        FConnectionProfile = aConnProfile;
        // A version of Unknown leaves the current DB version in place, so a profile change without a
        // known version does not reset version-dependent options.
        if (aSQLServerVersion != ConnectionPoolWrapper.DBVersions.Unknown)
          IndexDBVersionChanged(aSQLServerVersion);
      }

      // Checked on every call, even when the profile is unchanged, so CanConnect can run again for
      // a profile already in use.
      if (ConnectionPoolWrapper.TConnectionManager.IsConnected(FConnectionProfile))
      {
        CanConnect();
      }

      // The connect link state is refreshed whether or not the profile changed.
      EnDisableConnectLink();
    }

    public bool IndexCanModify
    {
      get
      {
        // The value is computed only when nothing is cached yet, the editor is not read-only, and
        // the focused row handle is not Int32.MinValue, the value DevExpress grids use for an
        // invalid row handle.
        if (!FIndexCanModify.HasValue && EditorReadOnly == false && CurrentIdxGridView.FocusedRowHandle != Int32.MinValue)
        {
          TIndexObject idx = GetFocusedIndexOjbect();
          if (idx != null)
          {
            TIndexObject r = null;
            // If the focused index's ID is not in FAvailableIndexObjects, the cache stays null, so
            // the next read tries again.
            if (FAvailableIndexObjects.TryGetValue(idx.ID, out r))
              FIndexCanModify = !FDisplayOnly && r.IndexReferenceCount < 2;

          }
        }

        // An unresolved (null) cache counts as false.
        bool Result = FIndexCanModify == true;

        // Each read also updates the title label. The wording reflects the result, and the label
        // is hidden while the notes panel is visible.
        labelTitle.Text = Result ? "Select Index Columns and Options" : "Selected Index Columns and Options";
        labelTitle.Visible = !pnlNotes.Visible;
        return Result;
      }
    }

  }
}
