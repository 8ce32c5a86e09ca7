/*
 * Holds part of a DevExpress WinForms user control for editing index definitions against a table
 * list, session, scenario and SQL Server connection. The host pushes state in through setters such
 * as SessionID, ScenarioID, RelatedTables, IndexReferences and SetConnection, and each setter
 * rebinds grids, refills combo items or refreshes enable states. The control has two views, a
 * banded card view and a standard grid. CurrentIdxGridView and CurrentIdxGridControl choose
 * between them by view mode, so the rest of the code works in either. Write access is decided by
 * IndexCanModify, which caches a nullable result; the DisplayOnly and IndexReferences setters
 * reset that cache so it is computed again on the next read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Preferences;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Common
{
    #region Enum, Constant
    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        private const string Quest_Replace = "$quest$";
        private const string Quest_LinkID = "$Quest_Link$";

        private const string ADDTABLE = "(Add table hints)";
        private const string ADDQUERY = "(Add query hints)";

        private const string C_HINTS_EDITORLAYOUT = "PlanGuide_HintsEditor_Popup";

        private const string C_DBVersionConflictMsg_LinkID = "DBVersionConflictMsg_ID";


        private const int C_IndexOptionHeightDeviance = 5;

        /// <summary>
        /// Lets the host supply the scenario generated type when the control asks for it; because
        /// the event returns a value, a multicast subscription yields only the last handler's
        /// result.
        /// </summary>
        public delegate TScenarioGeneratedType Delegate_GetScenarioGeneratedType();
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
    }
    #endregion

    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        #region Data Member
        private TTablelistIndicator FTablelistIndicator;
        #endregion

        #region Field
        /// <summary>
        /// Set to true only while the RelatedTables setter clears and refills
        /// comboBoxEditTableList, then set back to false, so combo change handlers can tell those
        /// refills apart from user picks.
        /// </summary>
        private bool DuringSystemChangeTable = false; // True during system (not user) edit of comboBoxEditTableList
        private int DuringSystemChangeOption = 0; // True during system (not user) edit of comboBoxEditTableList

        private int     FScenarioID;
        private string  FSessionID;
        private TSessionUIData FSessionData;
        private string  FConnectionProfile;
        private TLabConnectionTablesInfos  FConnectionTablesInfo = null;

        /// <summary>
        /// The RelatedTables setter compares against this by reference, so handing in the same list
        /// instance again does nothing, even if its contents changed.
        /// </summary>
        private List<TTableObject> FRelatedTables;

        /// <summary>
        /// Last option accepted by the UIIndexOption setter; compared with Equals so the advanced
        /// options panel is not initialized again for an equal value.
        /// </summary>
        private TIndexOption FUIIndexOption = null;

        private object ObjectWhoseToolTipIsBeingShown = null;
        private bool FDisplayOnly = false;
        /// <summary>
        /// Read by the UIIndexOption setter for its Type and Options, so it must be non-null
        /// whenever that setter gets a differing value.
        /// </summary>
        private TIndexObject FCurrentFocusedIndexObject = null;

        /// <summary>
        /// Static, so one add-available-index form is shared by every instance of this control; it
        /// is created lazily by the frmAddAvailableIndex property.
        /// </summary>
        private static frmAddAvailableIndex ffrmAddAvailableIndex;
        private bool SkipClearSavedTableColumn;
        private bool SkipHandleRefIndexFocusRowChange;

        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ToolTipController toolTipControllerMainlyForTableColumn;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ToolTipController toolTipForIndexList;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelIndexList;
        private DevExpress.XtraEditors.PanelControl pnlAddAvailableIndex;
        private DevExpress.XtraEditors.PanelControl pnlAvailableIndexGrid;
        private DevExpressPopupContainerControl popupContainerControl_IndexStatusDetails;
        private DevExpressRichTextEdit rchIdxStatusMsg;
        private System.Windows.Forms.LinkLabel lnkLblUnlink;
        private DevExpress.XtraGrid.GridControl grdAvailableIndexes;
        private DevExpressAdvBandedGridView advBandedViewAvailIndex;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandAvailIndex;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColAvailIndexIndexName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColAvailIndexIndexStatus2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxAvailIndexStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColAvailIndexIndexStatus;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnCancelAddAvailableIndexes;
        private DevExpress.XtraEditors.SimpleButton btnAddAvailableIndexes;
        private DevExpress.XtraEditors.HyperLinkEdit hplEditAddIndex;
        private DevExpress.XtraGrid.GridControl gridcontrolIndex;
        private DevExpressAdvBandedGridView advBandedViewRefIndex;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandRefIndex;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColRefIndexName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRefIndexName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColRefIndexTypeAndOptions;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxRefIndexStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColRefIndexTableColumns;
        private DevExpress.XtraEditors.PanelControl pnlIndexButtons;
        private DevExpress.XtraEditors.SimpleButton btnIndexAddAvail;
        private DevExpress.XtraEditors.SimpleButton btnIndexAdd;
        private DevExpress.XtraEditors.SimpleButton btnIndexRemove;
        private DevExpress.XtraEditors.SimpleButton btnIndexClear;
        private DevExpress.XtraEditors.SimpleButton btnIndexRename;
        private DevExpress.XtraEditors.PanelControl panelColumn;
        private DevExpress.XtraEditors.PanelControl panelColumnControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl grdAllColumns;
        private DevExpressGridView grdViewAllColumns;
        private DevExpress.XtraGrid.Columns.GridColumn grdColColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColDataType;
        private DevExpress.XtraEditors.PanelControl panlConnect;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkViewColumn;
        private DevExpress.XtraEditors.LabelControl lblIncludeColumn;
        private DevExpress.XtraEditors.LabelControl labelTableTitle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTableList;
        private DevExpress.XtraGrid.GridControl gridControlIndexedColumn;
        private DevExpressGridView gridViewIndexedColumn;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexedColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSortOrder;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSortOrder;
        private DevExpress.XtraEditors.LabelControl labelIndexedColumn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton btnColumnMoveDown;
        private DevExpress.XtraEditors.SimpleButton btnColumnMoveUp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.SimpleButton btnColumnRemove;
        private DevExpress.XtraEditors.SimpleButton btnColumnAdd;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.SimpleButton btnRemoveIncludeColumn;
        private DevExpress.XtraEditors.SimpleButton btnAddIncludeColumn;
        private DevExpress.XtraEditors.PanelControl panelIndexOption;
        private DevExpressPopupContainerControl devExpressPopupContainerOptions;
        private DevExpress.XtraEditors.PanelControl pnlIdxAdvOptions;
        private DevExpress.XtraEditors.PanelControl pnlOptionsWarning;
        private DevExpressRichTextEdit rchOptionsWarningMsg;
        private DevExpress.XtraEditors.PanelControl pnlWarningIcon;
        private DevExpress.XtraEditors.LabelControl lblOptionsWarningIcon;
        private DevExpressPopupContainerEdit popupContainerEdit_AdvancedOptions;
        private System.Windows.Forms.GroupBox groupBoxIndexType;
        private DevExpress.XtraEditors.CheckEdit chkClustered;
        private DevExpress.XtraEditors.CheckEdit chkUnique;
        private DevExpress.XtraEditors.PanelControl panSelectIdxColAndOpt;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.PanelControl pnlNotes;
        private DevExpressRichTextEdit devExpressRichTextEdtNotes;
        private DevExpress.XtraEditors.LabelControl lblNotes;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private ucIndexAdvancedOptions ucIdxAdvOptions;
        private DevExpress.XtraEditors.PanelControl pnlIndexGrid;
        private DevExpressGridControl gridControlRefIndexStandard;
        private DevExpressGridView gridViewRefIndexStandard;
        private DevExpress.XtraGrid.Columns.GridColumn colIdxName;
        private DevExpress.XtraGrid.Columns.GridColumn colIndexTable;
        private DevExpress.XtraGrid.Columns.GridColumn colIdxCols;
        private DevExpress.XtraGrid.Columns.GridColumn colIdxType;
        private DevExpress.XtraGrid.Columns.GridColumn colIdxOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colIdxStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxIdxStatusStandard;
        private DevExpress.XtraGrid.Columns.GridColumn colIdxLinked;
        private DevExpress.XtraEditors.CheckButton btnCardView;
        private DevExpress.XtraEditors.CheckButton btnTableView;
        private DevExpress.Utils.ImageCollection imageCollectionView;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIdxNameStandard;
        private DevExpress.XtraEditors.XtraScrollableControl scMain;
        private DevExpress.XtraEditors.PanelControl pnlAdvanceOptions;
        private System.Windows.Forms.Button btnPerformShowAdvanceOptions;
        private DevExpress.Utils.ToolTipController toolTipControllerAdvanceOptions;
        private DevExpress.XtraGrid.GridControl gridControlIncludeColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewIncludeColumn;
        #endregion

        #region Property
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private DevExpress.XtraGrid.Views.Grid.GridView CurrentIdxGridView
        {
            // Card view mode uses the banded view advBandedViewRefIndex, and any other mode uses
            // gridViewRefIndexStandard. Focus and row reads go through here so they follow the
            // visible view.
            get { return FCurrentViewMode == ViewMode.CardView ? advBandedViewRefIndex : gridViewRefIndexStandard; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private DevExpress.XtraGrid.GridControl CurrentIdxGridControl
        {
            // Returns the grid control that hosts the view chosen by CurrentIdxGridView, using the
            // same mode test so the two always match.
            get { return FCurrentViewMode == ViewMode.CardView ? gridcontrolIndex : gridControlRefIndexStandard; }
        }

        private static frmAddAvailableIndex frmAddAvailableIndex
        {
            get
            {
                // The form is created on first access and the same instance is returned
                // afterwards, for all instances of the control.
                ffrmAddAvailableIndex = ffrmAddAvailableIndex ?? new frmAddAvailableIndex();
                return ffrmAddAvailableIndex;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TSessionUIData SessionData
        {
            set 
            {
                FSessionData = value;
            }

            get 
            {
                return FSessionData;
            }
        }

        public TLabConnectionTablesInfos ConnectionTablesInfo
        {
            set 
            {
                FConnectionTablesInfo = value;
            }
            
            get 
            {
                return FConnectionTablesInfo;
            }
        }

        private bool FIsReadOnly_AlternativeTypeViolated = false;
        public bool IsReadOnly_AlternativeTypeViolated
        {
            set
            {
                FIsReadOnly_AlternativeTypeViolated = value;
            }
            get
            {
                return FIsReadOnly_AlternativeTypeViolated;
            }
        }

        /// <summary>
        /// Public field with no property wrapper, so callers can set it directly without any side
        /// effect.
        /// </summary>
        public bool IsReadOnly_ConconcurrentViolated = false;

        private bool FEditorReadOnly = false;

        /// <summary>
        /// Starts as Tuning, which matches the DefaultValue attribute on CurrentLabMode, so the
        /// designer does not serialize the default.
        /// </summary>
        private ZenmeMex.SQLSvr.Business.Common.LabMode FLabMode = LabMode.Tuning;
        [DefaultValue(LabMode.Tuning)]
        [Browsable(false)]
        public ZenmeMex.SQLSvr.Business.Common.LabMode CurrentLabMode
        {
            set
            {
                FLabMode = value;
            }
            get
            {
                return FLabMode;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<string> IncludedColumns
        {
            get
            {
                // Returns a new list copied from the bound collection, so changes a caller makes
                // to the result do not reach the grid.
                List<string> list = new List<string>();
                list.AddRange(FIncludedColumns);
                return list;
            }
            set
            {
                if (value != null)
                {
                    // Starts false and becomes true at the first incoming item missing from the
                    // current list. Once true, later items are no longer checked.
                    bool mustRefresh = false;
                    BindingList<string> newList = new BindingList<string>();
                    foreach (string item in value)
                    {
                        newList.Add(item);
                        if (!mustRefresh)
                        {
                            // Additions are detected here; removals are detected by the count
                            // comparison below.
                            mustRefresh = !FIncludedColumns.Contains(item);
                        }
                    }

                    // A rebind happens when an item was added or the count changed. For example,
                    // current [A,B] and new [A] gives no addition but 1 against 2, so it
                    // refreshes. New [B,A] has neither, so order-only changes keep the old list
                    // and order.
                    if (mustRefresh || newList.Count != FIncludedColumns.Count)
                    {
                        // A new BindingList replaces the old one and the grid is pointed at it,
                        // then RefreshDataSource redraws it with the new rows.
                        FIncludedColumns = newList;

                        gridControlIncludeColumn.DataSource = FIncludedColumns;
                        gridControlIncludeColumn.RefreshDataSource();
                    }
                }
                else 
                {
                    // A null value empties the existing bound list in place, so the grid stays
                    // bound to the same object.
                    FIncludedColumns.Clear();
                }
                // Runs on every assignment, including one that changed nothing, so the remove
                // button's state always matches the current list.
                EnDisableRemoveIncludeColumns();
            }
        }

        public TIndexOption UIIndexOption 
        {
            get
            {
                // Reads the options again from the advanced options control on each call, using
                // the current DB version and the Unique checkbox; it does not return
                // FUIIndexOption.
                return ucIdxAdvOptions.GetIndexOptionFromIdxAdvOptions(FCurrentDBVersion, chkUnique.Checked);
            }
            set 
            {
                // Acts only when an earlier option exists and differs from the new one. On the
                // first assignment, while the field is still null, nothing is stored or
                // initialized.
                if (FUIIndexOption != null && !FUIIndexOption.Equals(value)) 
                {
                    FUIIndexOption = value;

                    // True only for clustered and nonclustered index types; passed on so the
                    // advanced options control can set itself up for that kind of index.
                    bool IsViewCurrentSQ = FCurrentFocusedIndexObject.Type == TIndexType.CLUSTEREDINDEX || FCurrentFocusedIndexObject.Type == TIndexType.NONCLUSTEREDINDEX;
                    ucIdxAdvOptions.InitUcIndexAdvancedOptions(FCurrentDBVersion, FCurrentFocusedIndexObject.Options, IsViewCurrentSQ);
                }
            }
        }

        #region Toggle Super Tool Tip
        /*
         *   Refresh super tooltip: creates title and content items for an empty
         *   tooltip, otherwise updates the texts of the existing items.
         */
        private DevExpress.Utils.SuperToolTip RefreshSuperToolTip(DevExpress.Utils.SuperToolTip aSuperToolTip, string aTitle, string aContent)
        {
            DevExpress.Utils.ToolTipTitleItem tTitle = null;
            DevExpress.Utils.ToolTipItem tContent = null;

	        // A missing or empty tooltip gets a new instance with one title item indented 6 and
	        // one content item indented 12.
	        if (aSuperToolTip == null || aSuperToolTip.IsEmpty)
	        {
                aSuperToolTip = new DevExpress.Utils.SuperToolTip();

                tTitle = new DevExpress.Utils.ToolTipTitleItem();
                tTitle.LeftIndent = 6;
                tTitle.Text = aTitle;

                tContent = new DevExpress.Utils.ToolTipItem();
                tContent.LeftIndent = 12;
                tContent.Text = aContent;

                aSuperToolTip.Items.Add(tTitle);
                aSuperToolTip.Items.Add(tContent);
            }
	        else
	        {
                // On an existing tooltip, each title item gets aTitle and each other ToolTipItem
                // gets aContent; items are updated in place, not added.
                foreach (DevExpress.Utils.BaseToolTipItem toolTipItem in aSuperToolTip.Items)
                {
                    if (toolTipItem is DevExpress.Utils.ToolTipTitleItem)
                    {
                        tTitle = toolTipItem as DevExpress.Utils.ToolTipTitleItem;
                        tTitle.Text = aTitle;
                    }
                    else if (toolTipItem is DevExpress.Utils.ToolTipItem)
                    {
                        tContent = toolTipItem as DevExpress.Utils.ToolTipItem;
                        tContent.Text = aContent;
                    }
                }
            }

	        // May be a new instance, so callers have to store the return value rather than rely on
	        // the argument.
	        return aSuperToolTip;
        }
        #endregion

        [DefaultValue(false)]
        [Browsable(true)]
        public bool DisplayOnly
        {
            set
            {
                FDisplayOnly = value;
                // DisplayOnly feeds the IndexCanModify calculation, so the cached answer is
                // cleared and computed again on the next read.
                FIndexCanModify = null;
            }

            get 
            {
                return FDisplayOnly;
            }
        }
        #endregion

        #region Method
        public List<string> RefreshDescDetailsFailedList 
        {
            get
            { 
                return FRefreshDescDetailsFailedList; 
            }
        }

        public void SetTablelistIndicator(TTablelistIndicator indicator, bool aMustRefreshDescDetail)
        {
            // The indicator is stored only when it differs. A refresh of the description detail
            // happens only when aMustRefreshDescDetail is true and a connection exists.
            bool changeIndicator = FTablelistIndicator != indicator;

            if (changeIndicator)
            {
                FTablelistIndicator = indicator;
            }
            
            if (aMustRefreshDescDetail)
            {
                FTablelistIndicator = indicator;
                // Inside this block aMustRefreshDescDetail is true, so the test passes for any
                // indicator. For example, None with true and an open connection still refreshes,
                // while any indicator with false only stores it.
                if (FTablelistIndicator != TTablelistIndicator.None || aMustRefreshDescDetail)
                {
                    if (IsConnected())
                    {
                        RefreshDescDetail();
                    }
                }
            }

            // Runs on every call, whether or not the indicator changed or a refresh happened, so
            // control states follow the latest indicator.
            EnDisable();
        }

        /// <summary>
        /// Set the available tables for the relative index. The list of tables
        /// fills comboBoxEditTableList.
        /// </summary>
        public List<TTableObject> RelatedTables
        {
            set
            {
                //  Set table list only of there has been a change
                if (FRelatedTables != value)
                {
                    FRelatedTables = value;
                    // Raised before the items change and lowered after them, so selection-change
                    // handlers fired by Clear and AddRange treat them as system edits.
                    DuringSystemChangeTable = true;

                    comboBoxEditTableList.Properties.Items.Clear();
                    if (value != null)
                    {
                        // A null value leaves the combo empty. The tables themselves become the
                        // items, so each row shows whatever the table object's text form is.
                        comboBoxEditTableList.Properties.Items.AddRange(FRelatedTables);
                    }

                    DuringSystemChangeTable = false;

                    // The connect link and the add-table-column state depend on the table list, so
                    // both are checked again only when the list actually changed.
                    EnDisableConnectLink();
                    EnDisableAddTableColumn();
                }
            }
        }

        public bool HasIndex
        {
            get
            {
                // False for both a null and an empty list; the IndexReferences setter never stores
                // null, so after it runs only the count matters.
                return (FIndexReferences != null && FIndexReferences.Count > 0);
            }
        }

        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<TIndexReference> IndexReferences
        {
            get
            {
                return FIndexReferences;
            }
            set
            {
                // A null value becomes an empty list, so later readers such as HasIndex need no
                // null check.
                FIndexReferences = value ?? new List<TIndexReference>();

                // Both index grids are bound to FAvailableIndexObjectsList, not to the incoming
                // references, and only the card grid's data source is refreshed here.
                gridcontrolIndex.DataSource = FAvailableIndexObjectsList;
                grdAvailableIndexes.DataSource = FAvailableIndexObjectsList;

                gridcontrolIndex.RefreshDataSource();
                // The cache is cleared before the first row gets focus, so IndexCanModify is
                // worked out for the newly focused index rather than the old one.
                FIndexCanModify = null;

                ChangeFocusRowIndex(CurrentIdxGridView, TFocusRowType.FirstRow);

                // Row 0 of the active view fills the detail area when references exist; otherwise
                // null is passed so the detail is cleared.
                PopulateIndexDetailToUI(HasIndex ? CurrentIdxGridView.GetRow(0) as TIndexObject : null);
                EnDisable();
            }
        }

        #region BindingTableConfiguration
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
            set
            {
                if (FScenarioID != value)
                {
                    // Earlier per-table index info is cleared only when leaving a positive
                    // scenario. For example, 0 to 5 clears nothing, 5 to 7 clears, and setting the
                    // same ID does nothing.
                    if (FScenarioID > 0)
                    {
                        ClearPreviousTableIndexInfoByTable();
                    }
                    FScenarioID = value;
                    // The card grid is redrawn so rows that depend on the scenario show data for
                    // the new ID.
                    gridcontrolIndex.RefreshDataSource();
                }
            }
        }

        public void SetConnection(string aConnProfile, DBVersions aSQLServerVersion)
        {
            // The DB version is updated only when the profile actually changes and the supplied
            // version is not Invalid, so repeated calls with the same profile keep the current
            // version.
            if (FConnectionProfile != aConnProfile)
            {
                FConnectionProfile = aConnProfile;

                if (aSQLServerVersion != DBVersions.Invalid)
                {
                    IndexDBVersionChanged(aSQLServerVersion);
                }
            }

            // The connection check runs on every call, even with an unchanged profile, so a
            // profile that has since connected is picked up.
            if (TConnectionManager.IsConnected(FConnectionProfile))
            {
                CanConnect();
            }
            
            // Runs last so the connect link reflects both the new profile and any connection made
            // above.
            EnDisableConnectLink();
        }

        /// <summary>
        /// Index model management is very complicated for tuning, all write
        /// processes need to go through this getter to determine whether this 
        /// Index has permission to go on modifing, by checking EditorReadOnly 
        /// which is controlled by qda or its callers, and check index reference
        /// count which is controlled by tuning here
        /// </summary>
        public bool IndexCanModify
        {
            get
            {
                // Computed only when nothing is cached and the editor is not read-only. A missing
                // focused row, a null object or an ID missing from FAvailableIndexObjects leaves
                // the cache null, so the check runs again on the next read.
                if (FIndexCanModify == null && !EditorReadOnly)
                {
                    if (CurrentIdxGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
                    {
                        TIndexObject checkIndexObject = GetFocusedIndexOjbect();
                        if (checkIndexObject != null)
                        {
                            TIndexObject tryGetIndexObject = null;
                            if (FAvailableIndexObjects.TryGetValue(checkIndexObject.ID, out tryGetIndexObject))
                            {
                                // True only when not DisplayOnly and the index has fewer than 2
                                // references. For example, a count of 1 allows edits, while a
                                // count of 2, meaning the index is shared, blocks them.
                                FIndexCanModify = !DisplayOnly && tryGetIndexObject.IndexReferenceCount < 2;
                            }
                        }
                    }
                }

                // An uncomputed cache counts as false, so any doubt ends in no permission to
                // modify.
                bool retVal = FIndexCanModify ?? false;

                // Reading this property also updates the title text and hides the title while the
                // notes panel is visible, so every read refreshes that label.
                labelTitle.Text = retVal ? "Select Index Columns and Options" : "Selected Index Columns and Options";
                labelTitle.Visible = !pnlNotes.Visible;

                return retVal;
            }
        }
        #endregion
        #endregion
    }
}
