/*
 * Keeps the virtual index editor's buttons, checkboxes, grids and notes panel in step with the
 * focused index, the connection and the read-only state, and handles the clicks that edit an
 * index's key columns. The constructor binds the grids to lists the control owns and builds the
 * sort-order lookup. It then calls EnDisable, the central routine that recomputes most enabled and
 * visible flags from IndexCanModify, EditorReadOnly, the focused index row and IsConnected. Edits
 * to key columns, the Unique box or the Clustered box pass a fresh UIToIndexObject snapshot to
 * IndexModifyUpdate. The DuringSystemChangeOption counter is raised while code sets checkbox
 * states, so the CheckedChanged handlers report only the user's changes.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Preferences;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// ucVirtualIndex User control for including virtual indexes
    /// </summary>
    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        /// <summary>
        /// Shows the second button of the table list editor only when IsShowRefreshTableButton
        /// allows it, and gives it image 9 of imageCollection1 and a tooltip asking for a refresh.
        /// Buttons[1] is the second entry of the button collection, so the editor's properties must
        /// hold at least two buttons.
        /// </summary>
        private void UpdateTableListStatus()
        {
            (this.comboBoxEditTableList.Properties as RepositoryItemButtonEdit).Buttons[1].Visible = IsShowRefreshTableButton();
            (this.comboBoxEditTableList.Properties as RepositoryItemButtonEdit).Buttons[1].Image = this.imageCollection1.Images[9];
            (this.comboBoxEditTableList.Properties as RepositoryItemButtonEdit).Buttons[1].ToolTip = "The SQL Text has been modified, click to refresh the table list.";
        }

        #region Private Properties TableObject
        /// <summary>
        /// True when the focused index's entry in FAvailableIndexObjects has an IndexReferenceCount
        /// of 2 or more: a count of 1 gives false and 2 gives true. It is false when no row is
        /// focused, when the focused row holds no index, or when its ID is not in the dictionary.
        /// </summary>
        private bool IsCurrentIndexUsingByOtherScenarios
        {
            get
            {
                bool retVal = false;
                // int.MinValue is the DevExpress invalid row handle, meaning no row is focused.
                if (CurrentIdxGridView.FocusedRowHandle != int.MinValue)
                {
                    TIndexObject currentIndexObject = GetFocusedIndexOjbect();
                    if (currentIndexObject != null)
                    {
                        TIndexObject idxObj;
                        // The count is read from the dictionary entry keyed by the focused index's
                        // ID, not from the focused row object.
                        if (FAvailableIndexObjects.TryGetValue(currentIndexObject.ID, out idxObj))
                        {
                            retVal = (idxObj.IndexReferenceCount >= 2);
                        }
                    }
                }
                return retVal;
            }
        }

        #region Fields
        /// <summary>
        /// Selects which of the two index grids is shown. Card view is the default and the only
        /// mode in which the add-index link can appear.
        /// </summary>
        private ViewMode FCurrentViewMode = ViewMode.CardView;
        private List<string> FReplaceStringList = new List<string>();
        /// <summary>
        /// Key columns of the index being edited, in key order. It is a BindingList, so the bound
        /// grid picks up adds, removes and moves without a manual refresh.
        /// </summary>
        private BindingList<TIndexColumn> FIndexedColumn = new BindingList<TIndexColumn>();
        /// <summary>
        /// References held by the current scenario. Each one is matched by ID against the available
        /// indexes in GetReferencedIndex, and their count limits btnIndexAddAvail.
        /// </summary>
        private List<TIndexReference> FIndexReferences = new List<TIndexReference>();
        /// <summary>
        /// Included column names of the index being edited. A name here stops the same column from
        /// being added as a key column or included a second time.
        /// </summary>
        private BindingList<string> FIncludedColumns = new BindingList<string>();

        /// <summary>
        /// Available indexes information
        /// </summary>
        private Dictionary<int, TIndexObject> FAvailableIndexObjects = new Dictionary<int, TIndexObject>();
        /// <summary>
        /// List form of the available indexes, shared as the data source of three grids. A List
        /// raises no change notifications, so those grids show changes only after a refresh such as
        /// RefreshIndexDataSource.
        /// </summary>
        private List<TIndexObject> FAvailableIndexObjectsList = new List<TIndexObject>();

        /// <summary>
        /// Available columns of the current selected table
        /// </summary>
        private List<ColumnIndexRelation> FColumnIndexRelation = new List<ColumnIndexRelation>();
        /// <summary>
        /// Nullable, so null marks an unset state. The EditorReadOnly setter puts it back to null
        /// before EnDisable runs.
        /// </summary>
        private bool? FIndexCanModify = null;
        private List<string> FRefreshDescDetailsFailedList = new List<string>();
        private bool firstTimePopupStatus = true;
        /// <summary>
        /// Starts as Unknown. It is compared with DBVersions.SQL2005 and with the SQL2000 version
        /// category to decide whether included columns can be edited.
        /// </summary>
        private DBVersions FCurrentDBVersion = DBVersions.Unknown;
        #endregion

        /// <summary>
        /// Lazily yields each available index whose ID matches a reference, in reference order.
        /// Nothing is read until the caller enumerates, so the result reflects both lists at that
        /// moment. A reference with no matching index yields nothing, and duplicate IDs yield one
        /// result per matching pair.
        /// </summary>
        public IEnumerable<TIndexObject> GetReferencedIndex()
        {
            foreach (TIndexReference ir in FIndexReferences)
            {
                foreach (TIndexObject io in FAvailableIndexObjectsList)
                {
                    if (ir.ID == io.ID)
                        yield return io;
                }
            }
        }

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ucVirtualIndex()
            : base()
        {
            // The designer controls must exist before the bindings below refer to them.
            InitializeComponent();

            if (!DesignMode)
            {
                //init grid data source
                grdAllColumns.DataSource = FColumnIndexRelation;

                //init color for column grid
                SetColorFilter();

                // One list object feeds the available-index grid, the card-view index grid and the
                // standard-view index grid, so all three show the same set of indexes.
                grdAvailableIndexes.DataSource = FAvailableIndexObjectsList;
                gridcontrolIndex.DataSource = FAvailableIndexObjectsList;
                gridControlRefIndexStandard.DataSource = FAvailableIndexObjectsList;
                // Key and included columns are BindingLists, so their grids update as the lists
                // change.
                gridControlIndexedColumn.DataSource = FIndexedColumn;
                gridControlIncludeColumn.DataSource = FIncludedColumns;

                //init UI Status
                EnDisable();

                // The add-available-index panel is hosted inside frmAddAvailableIndex and docked
                // to fill it.
                pnlAddAvailableIndex.Dock = DockStyle.Fill;
                frmAddAvailableIndex.Controls.Add(pnlAddAvailableIndex);

                //init Edit(look up) for sort order
                List<KeyValuePair<TColumnOrder, string>> lstSortTypes = new List<KeyValuePair<TColumnOrder, string>>();
                // Key is the TColumnOrder stored in the cell and Value is the text shown. With
                // ValueMember set to Key and DisplayMember to Value, choosing Descending writes
                // TColumnOrder.Desc.
                lstSortTypes.Add(new KeyValuePair<TColumnOrder, string>(TColumnOrder.Asc, "Ascending"));
                lstSortTypes.Add(new KeyValuePair<TColumnOrder, string>(TColumnOrder.Desc, "Descending"));

                repositoryItemLookUpEditSortOrder.DataSource = lstSortTypes;
                repositoryItemLookUpEditSortOrder.DisplayMember = "Value";
                repositoryItemLookUpEditSortOrder.ValueMember = "Key";
                // A single lookup column, built from DisplayMember, so the popup lists only the
                // text.
                repositoryItemLookUpEditSortOrder.Columns.Add(new LookUpColumnInfo(repositoryItemLookUpEditSortOrder.DisplayMember));
                repositoryItemLookUpEditSortOrder.ShowHeader = false;
                repositoryItemLookUpEditSortOrder.ShowFooter = false;
                repositoryItemLookUpEditSortOrder.PopupFormMinSize = new System.Drawing.Size(40, 0);
                // Two visible rows fit exactly the two sort orders, so the popup does not scroll.
                // Header and footer are hidden, and the popup may shrink to 40 pixels wide.
                repositoryItemLookUpEditSortOrder.DropDownRows = 2;
            }
        }
        #endregion

        #region SetColorFilter
        /// <summary>
        /// SetColor For Filter
        /// </summary>
        /// 
        private void SetColorFilter()
        {
            // Color.ToString gives text such as "Color [Red]". The red rule's expression therefore
            // becomes [DisplayFontColor] == 'Color [Red]' and matches only rows whose
            // DisplayFontColor is that exact string.
            const string StringFormat = "[DisplayFontColor] == '{0}'";

            StyleFormatCondition conRed = new StyleFormatCondition();
            conRed.Appearance.BackColor = System.Drawing.Color.Transparent;
            conRed.Appearance.ForeColor = System.Drawing.Color.Red;
            conRed.Appearance.Options.UseBackColor = true;
            conRed.Appearance.Options.UseForeColor = true;
            // ApplyToRow false limits the colour to the column-name cell, so the other cells of
            // the row keep their normal look.
            conRed.ApplyToRow = false;
            conRed.Column = this.grdColColumnName;
            conRed.Condition = FormatConditionEnum.Expression;
            conRed.Expression = string.Format(StringFormat, System.Drawing.Color.Red);

            StyleFormatCondition conBlue = new StyleFormatCondition();
            conBlue.Appearance.BackColor = System.Drawing.Color.Transparent;
            conBlue.Appearance.ForeColor = System.Drawing.Color.Blue;
            conBlue.Appearance.Options.UseBackColor = true;
            conBlue.Appearance.Options.UseForeColor = true;
            conBlue.ApplyToRow = false;
            conBlue.Column = this.grdColColumnName;
            conBlue.Condition = FormatConditionEnum.Expression;
            conBlue.Expression = string.Format(StringFormat, System.Drawing.Color.Blue);

            // Both rules go on the all-columns view, and a row matching neither keeps the default
            // colour.
            this.grdViewAllColumns.FormatConditions.AddRange(new StyleFormatCondition[] { conRed, conBlue });
        }
        #endregion

        #region public properties
        /// <summary>
        /// Hidden from the designer and not serialized, so it is set only from code at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool EditorReadOnly
        {
            get
            {
                return FEditorReadOnly;
            }
            set
            {
                // Changing read-only mode clears FIndexCanModify to null and then recomputes the
                // control states, so setting this property is enough to lock or unlock the editor.
                FEditorReadOnly = value;
                FIndexCanModify = null;
                EnDisable();
            }
        }
        #endregion

        #region Private Methods UI control

        /// <summary>
        /// Show hplEditAddIndex inside the grid's top left corner for none index in card view mode
        /// </summary>
        private void EnDisableHplEditAddIndex()
        {
            // The link shows only in card view, only with no index rows, and only when neither
            // EditorReadOnly nor DisplayOnly is set. Standard view and the read-only modes hide
            // it.
            bool showAddNewIndex = (FCurrentViewMode == ViewMode.CardView && CurrentIdxGridView.RowCount <= 0) && (!EditorReadOnly && !DisplayOnly);
            hplEditAddIndex.Visible = showAddNewIndex;
            if (showAddNewIndex)
            {
                hplEditAddIndex.BackColor = System.Drawing.Color.White;

                // The point 16,16 inside gridcontrolIndex is turned into screen coordinates and
                // then into panelIndexList coordinates. This places the link 16 pixels in from the
                // grid's top-left corner wherever the grid sits in the panel.
                hplEditAddIndex.Location = panelIndexList.PointToClient(gridcontrolIndex.PointToScreen(new System.Drawing.Point(16, 16)));
                // Keeps the link on top of the grid it overlaps.
                hplEditAddIndex.BringToFront();
            }
        }

        #region Index Details Panel Events Handler
        private void btnColumnAdd_Click(object sender, EventArgs e)
        {
            AddSelectedTableColumnAsIndexedColumn();
        }

        /// <summary>
        /// Appends the column as ascending, then reports the change by passing a fresh
        /// UIToIndexObject snapshot to IndexModifyUpdate with the Column check.
        /// </summary>
        private void AddIndexedColumn(string columnName, bool b)
        {
            FIndexedColumn.Add(new TIndexColumn(columnName, TColumnOrder.Asc));
            this.IndexModifyUpdate(this.UIToIndexObject(), IndexModifyStatusCheck.Column);
        }
        private void AddSelectedTableColumnAsIndexedColumn()
        {
            // Acts only on a focused data row and only while IndexCanModify holds; negative
            // handles are not data rows, and otherwise the click does nothing. Duplicates are
            // blocked by EnDisableAddTableColumn, which disables the button.
            if (grdViewAllColumns.FocusedRowHandle >= 0 && IndexCanModify)
            {
                String columnName = ((ColumnIndexRelation)grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle)).ColumnName;
                AddIndexedColumn(columnName, false);
            }
        }

        private void btnColumnRemove_Click(object sender, EventArgs e)
        {
            // GetRow gives no TIndexColumn when no indexed column is focused, so the click then
            // does nothing.
            TIndexColumn tic = gridViewIndexedColumn.GetRow(gridViewIndexedColumn.FocusedRowHandle) as TIndexColumn;
            if (tic != null)
            {
                RemoveIndexColumn(tic);
            }
        }

        private void btnColumnMoveUp_Click(object sender, EventArgs e)
        {
            // -1 moves the focused key column one place earlier, and 1 moves it one place later.
            MoveColumnUpDown(-1);
        }

        private void btnColumnMoveDown_Click(object sender, EventArgs e)
        {
            MoveColumnUpDown(1);
        }

        /// <summary>
        /// Moves the focused key column by offset places within FIndexedColumn, clamped to the
        /// list's bounds. With three columns, moving index 2 down gives min(3, 2) = 2 and moving
        /// index 0 up gives max(-1, 0) = 0. At either end the column stays put, but the index is
        /// still reported as modified.
        /// </summary>
        private void MoveColumnUpDown(int offset)
        {
            TIndexColumn tic = gridViewIndexedColumn.GetRow(gridViewIndexedColumn.FocusedRowHandle) as TIndexColumn;
            if (tic != null)
            {
                // BeginDataUpdate and EndDataUpdate bracket the remove and the insert, so the grid
                // does not redraw while the column is briefly absent from the list.
                gridViewIndexedColumn.BeginDataUpdate();
                // Converts the row handle into the column's position in FIndexedColumn, which the
                // list operations need.
                int i = gridViewIndexedColumn.GetDataSourceRowIndex(gridViewIndexedColumn.FocusedRowHandle);
                int newI = Math.Max(Math.Min(i + offset, FIndexedColumn.Count - 1), 0);
                // newI was computed from the count before removal. Its top value, Count - 1,
                // equals the shortened list's count, so inserting there appends and stays in
                // range.
                FIndexedColumn.RemoveAt(i);
                FIndexedColumn.Insert(newI, tic);
                gridViewIndexedColumn.EndDataUpdate();
                this.IndexModifyUpdate(this.UIToIndexObject(), IndexModifyStatusCheck.Column);
                // Focus is set after the update so the moved column stays selected at its new
                // position.
                gridViewIndexedColumn.FocusedRowHandle = newI;
            }
        }
        #endregion

        #region Button  Click Events

        private void btnIndexAdd_Click(object sender, EventArgs e)
        {
            IndexAdd(TAction.NewIndex, null);
        }

        private void btnIndexRemove_Click(object sender, EventArgs e)
        {
            // Removal goes through IndexDelete with a one-element list built from the focused
            // index's reference.
            IndexDelete(new List<TIndexReference>(new TIndexReference[] { GetFocusedIndexOjbect().ToIndexReference() }));
        }

        private void btnIndexRename_Click(object sender, EventArgs e)
        {
            // Renaming is done in place: the name column of whichever index view is current gets
            // focus and its editor opens.
            if (CurrentIdxGridView.FocusedRowHandle >= 0)
            {
                TIndexObject focusedIndex = CurrentIdxGridView.GetRow(CurrentIdxGridView.FocusedRowHandle) as TIndexObject;
                if (focusedIndex != null)
                {
                    if (FCurrentViewMode == ViewMode.CardView)
                    {
                        advBandedViewRefIndex.FocusedColumn = grdColRefIndexName;
                        advBandedViewRefIndex.ShowEditor();
                    }
                    else
                    {
                        gridViewRefIndexStandard.FocusedColumn = colIdxName;
                        gridViewRefIndexStandard.ShowEditor();
                    }
                }
            }
        }

        private void btnIndexClear_Click(object sender, EventArgs e)
        {
            // Passes the whole IndexReferences collection to IndexDelete in one call.
            IndexDelete(IndexReferences);
        }

        private void chkUnique_CheckedChanged(object sender, EventArgs e)
        {
            EnDisableIndexTypeConstraint();
            // A zero DuringSystemChangeOption means the user changed the box. While
            // EnDisableClusteredCheckBox or EnDisableUniqueCheckBox hold the counter raised,
            // changes made by code are not passed to IndexModifyUpdate.
            if ((DuringSystemChangeOption == 0))
            {
                IndexModifyUpdate(this.UIToIndexObject(), IndexModifyStatusCheck.Default);
            }
        }

        private void chkClustered_CheckedChanged(object sender, EventArgs e)
        {
            EnDisableIndexTypeConstraint();
            // As with Unique, changes made while the counter is raised are not reported.
            if (DuringSystemChangeOption == 0)
            {
                IndexModifyUpdate(this.UIToIndexObject(), IndexModifyStatusCheck.Default);
            }
        }

        /// <summary>
        /// Returns true when the focused index's table already has a Clustered or ColumnStore
        /// index. It looks first among the server's indexes from FConnectionTablesInfo and then
        /// among the hypothetical indexes in FAvailableIndexObjectsList. It returns false only
        /// after both checks find none.
        /// </summary>
        private bool CheckCurrentTableIncudeClustedIndex()
        {
            if (FConnectionTablesInfo != null)
            {
                TIndexObject currentIndex = this.GetFocusedIndexOjbect();
                if (currentIndex != null)
                {
                    // Asks for the server-side index list of the focused index's database, schema
                    // and table under this session and connection profile. A null list falls
                    // through to the hypothetical check.
                    List<TBaseIndexObject> lstIndexes = FConnectionTablesInfo.GetIndexList(this.FSessionID, this.FConnectionProfile, currentIndex.TableObject.Database, currentIndex.TableObject.Schema, currentIndex.TableObject.Name);
                    if (lstIndexes != null)
                    {
                        foreach (TBaseIndexObject indexInfo in lstIndexes)
                        {
                            if (indexInfo.Type == TIndexType.Clustered || indexInfo.Type == TIndexType.ColumnStore)
                                return true;
                        }
                    }
                }
            }
            // The hypothetical list is filtered by the focused index's table. The list is still
            // checked when no server table info is available, and scanned whole when no focused
            // index is available.
            if (FAvailableIndexObjectsList != null)
            {
                TIndexObject focusedIndex = this.GetFocusedIndexOjbect();
                foreach (TIndexObject indexInfo in FAvailableIndexObjectsList)
                {
                    // Object.Equals treats two nulls as equal and one null as different, so null
                    // name parts compare without throwing. Entries with no TableObject are skipped
                    // only when a focused index exists.
                    if (focusedIndex != null && (indexInfo.TableObject == null
                        || !Equals(indexInfo.TableObject.Database, focusedIndex.TableObject.Database)
                        || !Equals(indexInfo.TableObject.Schema, focusedIndex.TableObject.Schema)
                        || !Equals(indexInfo.TableObject.Name, focusedIndex.TableObject.Name)))
                        continue;
                    if (indexInfo.Type == TIndexType.ColumnStore || indexInfo.Type == TIndexType.Clustered)
                        return true;
                }
            }
            return false;
        }

        private void devExpressHyperLinkEditConnect_Click(object sender, EventArgs e)
        {
            TryConnect();
        }

        private void TryConnect()
        {
            // Invokes bx when it is set and does nothing otherwise.
            if (bx != null)
                bx();
        }
        #endregion

        #region EnDisable
        /// <summary>
        /// Set clustered checkbox enable or not according to tableobject(currentIndexObject), isConnected, alreadyHasClusteredIndex
        /// </summary>
        private void EnDisableClusteredCheckBox()
        {
            // Raising the counter makes chkClustered_CheckedChanged skip IndexModifyUpdate while
            // Checked is set below. It is lowered again at the end.
            DuringSystemChangeOption++;
            TIndexObject currentIndexObject = this.GetFocusedIndexOjbect();
            if (currentIndexObject != null)
            {
                // When connected, clustered types (Clustered, UniqueClustered, ColumnStore) show
                // checked and editable. Any other type shows unchecked, and the box is locked only
                // when the table already has a clustered index. When not connected, the box is
                // disabled and just mirrors the type.
                if (IsConnected())
                {
                    if (currentIndexObject.Type == TIndexType.Clustered || currentIndexObject.Type == TIndexType.UniqueClustered || currentIndexObject.Type == TIndexType.ColumnStore)
                    {
                        chkClustered.Checked = true;
                        chkClustered.Enabled = true;
                        chkClustered.ToolTip = String.Empty;
                    }
                    else if (CheckCurrentTableIncudeClustedIndex())
                    {
                        chkClustered.Checked = false;
                        chkClustered.Enabled = false;
                        // The tooltip gives the reason for the lock, since a SQL Server table can
                        // hold only one clustered index.
                        chkClustered.ToolTip = "A clustered index is built on this table already.";
                    }
                    else
                    {
                        chkClustered.Checked = false;
                        chkClustered.Enabled = true;
                        chkClustered.ToolTip = String.Empty;
                    }
                }
                else
                {
                    if (currentIndexObject.Type == TIndexType.Clustered || currentIndexObject.Type == TIndexType.UniqueClustered || currentIndexObject.Type == TIndexType.ColumnStore)
                    {
                        chkClustered.Checked = true;
                        chkClustered.Enabled = false;
                        chkClustered.ToolTip = String.Empty;
                    }
                    else
                    {
                        chkClustered.Checked = false;
                        chkClustered.Enabled = false;
                        chkClustered.ToolTip = String.Empty;
                    }
                }
            }
            else
            {
                // With no focused index, the box is unchecked and disabled.
                chkClustered.Checked = false;
                chkClustered.Enabled = false;
                chkClustered.ToolTip = String.Empty;
            }
            DuringSystemChangeOption--;
        }

        /// <summary>
        /// Set Unique checkbox enable or not accoding to isConnected
        /// </summary>
        private void EnDisableUniqueCheckBox()
        {
            // Only Enabled changes here, and it follows IsConnected alone; Checked is left as it
            // is.
            DuringSystemChangeOption++;
            if (IsConnected())
            {
                chkUnique.Enabled = true;
            }
            else
            {
                chkUnique.Enabled = false;
            }
            DuringSystemChangeOption--;
        }

        public void EnDisable()
        {
            // SuspendLayout and the ResumeLayout at the end batch the many visibility changes into
            // one layout pass.
            this.SuspendLayout();
            bool HasIndexSelected = !(CurrentIdxGridView.FocusedRowHandle == int.MinValue);
            bool HasAvailableIndex = (FAvailableIndexObjects != null && FAvailableIndexObjects.Count > 0);
            bool HasAnyIndexColumn = FIndexedColumn.Count > 0;

            // Both buttons of the add-available panel follow whether any available index exists.
            btnCancelAddAvailableIndexes.Enabled = btnAddAvailableIndexes.Enabled = HasAvailableIndex;
            btnIndexAdd.Enabled = !EditorReadOnly;
            // Adding an existing index needs more available indexes than references. For example,
            // 5 available and 3 referenced enables the button, while 5 and 5 disables it.
            btnIndexAddAvail.Enabled = (!EditorReadOnly && HasAvailableIndex && FAvailableIndexObjects.Count > FIndexReferences.Count);
            btnIndexClear.Enabled = (!EditorReadOnly && HasIndex);
            btnIndexRemove.Enabled = EditorReadOnly ? false : HasIndexSelected;
            btnIndexRename.Enabled = (!EditorReadOnly && IndexCanModify);
            // AllowEdit is written only when it differs, which avoids a needless property change
            // on the column.
            if (grdColRefIndexName.OptionsColumn.AllowEdit != IndexCanModify)
            {
                grdColRefIndexName.OptionsColumn.AllowEdit = IndexCanModify;
            }
            EnDisableHplEditAddIndex();
            comboBoxEditTableList.Enabled = IndexCanModify;
            EnDisableConnectLink();
            labelTableTitle.Enabled = HasIndexSelected;
            labelTitle.Enabled = HasIndexSelected;
            labelIndexedColumn.Enabled = HasIndexSelected;
            EnDisableRemoveColumn();
            EnDisableAddTableColumn();
            EnDisableMoveUpDown(HasAnyIndexColumn);

            repositoryItemLookUpEditSortOrder.ReadOnly = !IndexCanModify;
            EnDisableIncludeColumns();
            EnDisableAddIncludeColomns();
            EnDisableRemoveIncludeColumns();

            pnlAdvanceOptions.Enabled = IndexCanModify;
            groupBoxIndexType.Enabled = IndexCanModify;
            EnDisableIndexTypeConstraint();
            EnDisableOptionConstraint(null);
            UpdateGridViewMode();

            // The checkbox helpers run after the other states, and each raises
            // DuringSystemChangeOption so any change they make is not reported as a user edit.
            EnDisableClusteredCheckBox();
            EnDisableUniqueCheckBox();

            // Stays Default unless a branch below asks OnGetScenarioGeneratedType, so only those
            // branches can make the notes panel show for an Idx scenario.
            TScenarioType currentType = TScenarioType.Default;
            // Failed refreshes are keyed by the session ID joined with the scenario ID as text. If
            // the refresh failed while connected and the indicator is neither SQLModified nor
            // ConnModified, the notes text is left as it was.
            if (RefreshDescDetailsFailedList.Contains(FSessionID + FScenarioID.ToString()))
            {
                if (!IsConnected())
                {
                    this.devExpressRichTextEdtNotes.ForeColor = Color.Blue;
                    this.devExpressRichTextEdtNotes.Text = rsUserIndex.Note_ToConnect;
                }
                else if (FTablelistIndicator == TTablelistIndicator.SQLModified || FTablelistIndicator == TTablelistIndicator.ConnModified)
                {
                    this.devExpressRichTextEdtNotes.ForeColor = Color.Red;
                    this.devExpressRichTextEdtNotes.Text = rsUserIndex.Note_InputValidSQL;
                }
            }
            else if (!IsConnected())
            {
                this.devExpressRichTextEdtNotes.ForeColor = Color.Blue;
                this.devExpressRichTextEdtNotes.Text = rsUserIndex.Note_ToConnect;
            }
            else
            {
                this.devExpressRichTextEdtNotes.ForeColor = Color.Blue;
                // Connected notes follow a priority order: shared index, concurrency violation,
                // alternative-type violation, refresh hint, then the default. Only the first that
                // applies is shown.
                if (IsCurrentIndexUsingByOtherScenarios)
                {
                    if (OnGetScenarioGeneratedType != null)
                    {
                        currentType = OnGetScenarioGeneratedType(this.FSessionID, this.FScenarioID);
                    }
                    if (currentType == TScenarioType.Idx)
                    {
                        // Idx scenarios get the RTF note without a link. Other scenarios get the
                        // same note with "here" passed as link Link1.
                        this.devExpressRichTextEdtNotes.Rtf = rsUserIndex.RTFLinkIndex_NoLink;
                    }
                    else
                    {
                        this.devExpressRichTextEdtNotes.RtfFormatWithLink(rsUserIndex.RTFLinkIndex, new RichEditLink("here", "Link1"));
                    }
                }
                else if (IsReadOnly_ConconcurrentViolated)
                {
                    this.devExpressRichTextEdtNotes.Text = rsUserIndex.Note_ForbidModification;
                }
                else if (IsReadOnly_AlternativeTypeViolated)
                {
                    this.devExpressRichTextEdtNotes.Text = rsUserIndex.Note_ForbidModifySysIndex;
                }
                else if (IsShowRefreshTableButton())
                {
                    this.devExpressRichTextEdtNotes.ForeColor = Color.Blue;
                    // The refresh-table note passes "here" with the id Link2, separate from the
                    // Link1 used by the shared-index note.
                    this.devExpressRichTextEdtNotes.RtfFormatWithLink(rsUserIndex.RTFRefreshTable, new RichEditLink("here", "Link2"));
                }
                else
                {
                    if (OnGetScenarioGeneratedType != null)
                    {
                        currentType = OnGetScenarioGeneratedType(this.FSessionID, this.FScenarioID);
                    }
                    if (currentType == TScenarioType.Idx)
                    {
                        this.devExpressRichTextEdtNotes.Rtf = rsUserIndex.RTFLinkIndex_NoLink;
                    }
                    else
                    {
                        // An empty text leaves the notes box blank; showNotesPanel below decides
                        // whether it shows at all.
                        this.devExpressRichTextEdtNotes.Text = string.Empty;
                    }
                }
            }

            // The panel shows for an Idx scenario, or when an index exists and either the state is
            // not normal or the scenario's refresh failed. Normal means all of these: the
            // indicator is None, NoModified or SQLModified; the control is connected; the index is
            // not shared; no concurrency violation holds; no refresh button is due. For example, a
            // disconnected control with an index shows the panel, and a connected one with
            // NoModified and an unshared index hides it.
            bool showNotesPanel = currentType == TScenarioType.Idx ||
                (HasIndex && (!((FTablelistIndicator == TTablelistIndicator.None ||
                                            FTablelistIndicator == TTablelistIndicator.NoModified ||
                                            FTablelistIndicator == TTablelistIndicator.SQLModified) &&
                            IsConnected() &&
                            !IsCurrentIndexUsingByOtherScenarios &&
                            !IsReadOnly_ConconcurrentViolated &&
                            !IsShowRefreshTableButton() &&
                            !IsReadOnly_ConconcurrentViolated) ||
                            RefreshDescDetailsFailedList.Contains(FSessionID + FScenarioID.ToString())));

            pnlNotes.Visible = showNotesPanel;
            lblNotes.Visible = showNotesPanel;
            // The title label takes the notes panel's place and is visible exactly when the panel
            // is hidden.
            labelTitle.Visible = !pnlNotes.Visible;

            (this.comboBoxEditTableList.Properties as RepositoryItemButtonEdit).Buttons[1].Visible = IsShowRefreshTableButton();
            this.ResumeLayout();
        }

        private void UpdateGridViewMode()
        {
            // Exactly one of the two index grids is visible, matching FCurrentViewMode.
            if (FCurrentViewMode == ViewMode.CardView)
            {
                gridControlRefIndexStandard.Visible = false;
                gridcontrolIndex.Visible = true;
            }
            else
            {
                gridcontrolIndex.Visible = false;
                gridControlRefIndexStandard.Visible = true;
            }
        }
        private void EnDisableRemoveColumn()
        {
            // Needs a focused key-column row; a negative handle means there is none.
            btnColumnRemove.Enabled = IndexCanModify && !(gridViewIndexedColumn.FocusedRowHandle < 0);
        }

        private void EnDisableMoveUpDown(bool HasAnyIndexColumn)
        {
            // Down needs a row after the focused one, and Up needs a row before it. With three
            // columns and row 2 focused, Down is disabled and Up is enabled.
            btnColumnMoveDown.Enabled = IndexCanModify && HasAnyIndexColumn && (gridViewIndexedColumn.FocusedRowHandle < FIndexedColumn.Count - 1);
            btnColumnMoveUp.Enabled = IndexCanModify && HasAnyIndexColumn && (gridViewIndexedColumn.FocusedRowHandle > 0);
        }

        /// <summary>
        /// Works out whether included columns can be edited, without touching any control. The
        /// database version must be SQL2005 or later in DBVersions order, an index must be focused,
        /// and IndexCanModify must hold. EnDisableRemoveIncludeColumns uses the result.
        /// </summary>
        private bool EnDisableIncludeColumns()
        {
            bool supportIncludedColumns = FCurrentDBVersion >= DBVersions.SQL2005;
            bool HasIndexSelected = !(CurrentIdxGridView.FocusedRowHandle == int.MinValue);

            bool enableIncludeColumns = supportIncludedColumns && HasIndexSelected && IndexCanModify;
            return enableIncludeColumns;
        }

        private void EnDisableConnectLink()
        {
            // Without a chosen table, a connection profile or FConnectionTablesInfo, the connect
            // panel is hidden and the columns grid stays visible. Otherwise the panel and the grid
            // swap on IsConnected.
            if (comboBoxEditTableList.EditValue == null || String.IsNullOrEmpty(FConnectionProfile) || FConnectionTablesInfo == null)
            {
                panlConnect.Visible = false;
                grdAllColumns.Visible = true;
            }
            else
            {
                bool isConnected = IsConnected();
                panlConnect.Visible = !isConnected;
                grdAllColumns.Visible = isConnected;
            }
        }

        private void EnDisableAddTableColumn()
        {
            // The focused table column must exist and must not already be a key column. The loop
            // below also blocks columns already included, so this button cannot make a column both
            // a key column and an included one.
            bool enableAddTableColumn = (IndexCanModify && grdViewAllColumns.RowCount > 0
                                     && grdViewAllColumns.FocusedRowHandle >= 0
                                     && (ColumnIndexRelation)grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle) != null
                                     && !HasSameIndexedColumn(((ColumnIndexRelation)grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle)).ColumnName));
            if (enableAddTableColumn)
            {
                // The focused row is fetched again; the condition above has already checked that
                // it is not null.
                ColumnIndexRelation column = grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle) as ColumnIndexRelation;
                foreach (string includedColumn in FIncludedColumns)
                {
                    if (column.ColumnName == includedColumn)
                    {
                        btnColumnAdd.Enabled = false;
                        return;
                    }
                }
                btnColumnAdd.Enabled = true;
            }
            else
            {
                btnColumnAdd.Enabled = false;
            }
        }

        private void EnDisableAddIncludeColomns()
        {
            // Adding an included column needs a focused table column on a server outside the
            // SQL2000 category, which has no included columns. The column must also be neither a
            // key column nor already included.
            bool enableAddIncludeColumns = IndexCanModify
                 && grdViewAllColumns.RowCount > 0
                 && grdViewAllColumns.FocusedRowHandle >= 0
                 && (ColumnIndexRelation)grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle) != null
                 && !ConnectionProfile.MatchVersionCategory(FCurrentDBVersion, DBVersionCategories.SQL2000);
            if (enableAddIncludeColumns)
            {
                ColumnIndexRelation column = grdViewAllColumns.GetRow(grdViewAllColumns.FocusedRowHandle) as ColumnIndexRelation;
                foreach (TIndexColumn tic in FIndexedColumn)
                {
                    if (tic.Name == column.ColumnName)
                    {
                        btnAddIncludeColumn.Enabled = false;
                        return;
                    }
                }
                foreach (string includedColumn in FIncludedColumns)
                {
                    if (includedColumn == column.ColumnName)
                    {
                        btnAddIncludeColumn.Enabled = false;
                        return;
                    }
                }
                btnAddIncludeColumn.Enabled = true;
            }
            else
            {
                btnAddIncludeColumn.Enabled = false;
            }
        }
        private void EnDisableRemoveIncludeColumns()
        {
            // Removal is possible only while included columns are editable and at least one
            // exists.
            btnRemoveIncludeColumn.Enabled = (EnDisableIncludeColumns() && FIncludedColumns.Count > 0);
        }

        private bool HasSameIndexedColumn(string columnName)
        {
            foreach (TIndexColumn tic in FIndexedColumn)
            {
                // string.Equals is ordinal and case-sensitive, so "Id" and "ID" count as different
                // columns.
                if (columnName.Equals(tic.Name))
                    return true;
            }
            return false;
        }

        private void EnDisableIndexTypeConstraint()
        {
        }

        private void EnDisableOptionConstraint(object aO)
        {
        }
        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// Calls CanConnect on FConnectionTablesInfo for the current profile, then
        /// PopulateTableColumns, so the column list is rebuilt after that call.
        /// </summary>
        public void CanConnect()
        {
            FConnectionTablesInfo.CanConnect(FConnectionProfile);
            PopulateTableColumns();
        }
        #endregion
        #endregion

        public void RefreshIndexDataSource()
        {
            // Only the card-view grid is refreshed. It is bound to FAvailableIndexObjectsList, a
            // List that raises no change notifications.
            gridcontrolIndex.RefreshDataSource();
        }
    }
}
