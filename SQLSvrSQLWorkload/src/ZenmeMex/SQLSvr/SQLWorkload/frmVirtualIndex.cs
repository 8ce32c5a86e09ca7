/*
 * Lists the virtual indexes of one database schema in a grid and drops the ones the user ticks.
 * The caller builds the form with a module, a connection profile and a warning text, then calls
 * FillIndexInfo. That method reads index and column rows through TDBAccessHelper, turns them into
 * VirtualIndex objects and binds that list to the grid. The OK handler, the header check box and
 * the select-all helpers all work on that same bound list, so they expect FillIndexInfo to have
 * bound one first. FSchema, set while loading, also drives the custom owner sort. The grid layout
 * is loaded per module in the constructor and saved under the same name on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload.Properties;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class frmVirtualIndex : BaseXtraForm
    {
        /// <summary>
        /// Suffix of the layout file name. FModule is put in front of it both when the layout is
        /// loaded and when it is saved.
        /// </summary>
        const string Z_Layout_Grid = "_VirtualIndexForm_Grid_Layout.xml";
        /// <summary>
        /// Schema resolved by FillIndexInfo. The owner sort compares each row's IndexOwner against
        /// it.
        /// </summary>
        private string FSchema;
        private RepositoryItemCheckEdit checkEditAll;
        private TBaseCommon.ProductModule FModule;
        private string FConnectionProfile;
        private DataTable _DataTableVirtualIndexes;

        private IContainer components;
        private DevExpressGridControl gridControl1;
        private DevExpressGridView gridView1;
        private GridColumn gridColumnOwner;
        private GridColumn gridColumnName;
        private GridColumn gridColumnDef;
        private GridColumn gridColumnSelect;
        private LabelControl lblWarning;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PictureEdit pictureEdit1;
        private GridColumn gridColumnTime;

        public DataTable DataTableVirtualIndexes
        {
            get { return _DataTableVirtualIndexes; }
            set { _DataTableVirtualIndexes = value; }
        }

        /// <summary>
        /// Null until FillIndexInfo binds a list.
        /// </summary>
        private List<VirtualIndex> DataSource
        {
            get { return gridControl1.DataSource as List<VirtualIndex>; }
        }

        /// <summary>
        /// aWarning replaces the designer text of the warning label. aCP is the connection profile
        /// used for every database call on this form.
        /// </summary>
        public frmVirtualIndex( TBaseCommon.ProductModule module, string aCP, string aWarning)
        {
            FModule = module;
            FConnectionProfile = aCP;
            InitializeComponent();
            if (!DesignMode)
            {
                lblWarning.Text = aWarning;
                // Repository item used only to paint the header check box. It is kept apart from
                // the cell editor, repositoryItemCheckEdit1.
                checkEditAll = (RepositoryItemCheckEdit)gridControl1.RepositoryItems.Add("CheckEdit");
            }

            // The layout file name is prefixed with the module, so each product module keeps its
            // own grid layout. It is loaded after InitializeComponent so the columns exist.
            SaveLoadLayout.LoadGridView(TSqlsvrCommon.LayoutResourceManager, gridView1, FModule + Z_Layout_Grid);

            //Set custom soring for owner column
            gridColumnOwner.SortMode = ColumnSortMode.Custom;

            //Get custom font
            CustomFontUtil.Subscribe(CustomFontUserType.Dialog, gridView1);
        }

        void frmVirtualIndex_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid layout under the same module-specific name that the constructor
            // loads.
            SaveLoadLayout.SaveGridView(gridView1, FModule + Z_Layout_Grid);
        }

        /// <summary>
        /// Row object bound to the grid. The Display properties are the column field names, and
        /// Selected backs the check box column.
        /// </summary>
        private class VirtualIndex
        {
            /// <summary>
            /// Database, IndexOwner and TableOwner come from FillIndexInfo's parameters, not from
            /// the query rows.
            /// </summary>
            public string Database, IndexOwner, IndexName, TableOwner, TableName;
            /// <summary>
            /// Holds CREATE_TIME as text. It is empty when the column is DBNull.
            /// </summary>
            public string DateTime;
            /// <summary>
            /// FillIndexInfo always assigns this list, possibly empty. DisplayDefinition reads
            /// Count without a null check.
            /// </summary>
            public List<VirtualIndexColumn> Columns;

            private bool FSelected;

            /// <summary>
            /// Written by the cell editor handler and by SelectAll. Read by btnOK_Click and
            /// IsAllSelected.
            /// </summary>
            public bool Selected
            {
                get { return FSelected; }
                set { FSelected = value; }
            }

            public string DisplayOwner
            {
                get { return IndexOwner; }
            }

            public string DisplayName
            {
                get { return IndexName; }
            }

            public string DisplayDefinition
            {
                get
                {
                    // Renders as owner.table (col, col DESC), e.g. "dbo.Orders (CustId, OrderDate
                    // DESC)". An index with no matched columns shows an empty definition.
                    if (Columns.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder(TableOwner + "." + TableName + " (");
                        for (int i = 0; i < Columns.Count; i++)
                        {
                            if (i > 0) sb.Append(", ");
                            VirtualIndexColumn c = Columns[i];
                            sb.Append(c.DisplayString());
                        }
                        sb.Append(")");
                        return sb.ToString();
                    }
                    else
                        return "";
                }
            }

            public string DisplayDateTime
            {
                get
                {
                    return DateTime;
                }
            }
        }

        /// <summary>
        /// FillIndexInfo sets only Name. Desc and Position keep their defaults of false and 0
        /// there.
        /// </summary>
        private class VirtualIndexColumn
        {
            public string Name;
            public bool Desc;
            public int  Position;
            /// <summary>
            /// Returns Name, with " DESC" appended when Desc is true, e.g. "OrderDate DESC".
            /// </summary>
            public string DisplayString()
            {
                string result = Name;
                if (Desc)
                    result += " DESC";
                return result;
            }

        }

        #region Member functions

        /// <summary>
        /// Builds one VirtualIndex per index row of aDBName/aSchema and binds the list to the grid.
        /// Returns true only when at least one index row was read. The helper and its connection
        /// are disposed when the using block ends.
        /// </summary>
        public bool FillIndexInfo(string aDBName, string aSchema)
        {
            bool result = false;
            using (var dbHelper = new TDBAccessHelper(FConnectionProfile))
            {
                // When aSchema is null or empty, FSchema falls back to the helper's current
                // schema. The two queries and the owner fields below still receive aSchema as
                // passed.
                FSchema = (string.IsNullOrEmpty(aSchema)) ? dbHelper.CurrentSchema : aSchema;

                DataTable dtIndexes = dbHelper.GetExistVirtualIndexesBySchema(aDBName, aSchema);
                DataTable dtColumns = dbHelper.GetVirtualIndexColumnsInfo(aDBName, aSchema);
                // A null or empty index table binds nothing and leaves result false.
                if (dtIndexes != null && dtIndexes.Rows.Count > 0)
                {
                    // Each index row gathers its columns from dtColumns, matched on both table
                    // name and index id. Index ids repeat across tables, so matching on the id
                    // alone would mix columns from different tables.
                    List<VirtualIndex> indexes = new List<VirtualIndex>();
                    foreach (DataRow dr in dtIndexes.Rows)
                    {
                        VirtualIndex vi = new VirtualIndex();
                        vi.Database = aDBName;
                        // Every row built in one call gets the same owner, aSchema.
                        vi.IndexOwner = aSchema;
                        vi.IndexName = (string)dr["INDEX_NAME"];
                        // INDEX_ID is compared as text in both tables, through ToString.
                        string indexID = dr["INDEX_ID"].ToString();
                        string tableName = (string)dr["TABLE_NAME"];
                        if (dr["CREATE_TIME"] == DBNull.Value)
                            vi.DateTime = string.Empty;
                        else
                            vi.DateTime = dr["CREATE_TIME"].ToString();
                        
                        vi.Columns = new List<VirtualIndexColumn>();
                        vi.TableOwner = aSchema;
                        vi.TableName = tableName;

                        // Without column rows, each index keeps an empty Columns list and shows an
                        // empty definition.
                        if (dtColumns != null && dtColumns.Rows.Count > 0)
                        {
                            // Positions of the matched column rows are collected here and removed
                            // only after the scan. Removing them during the loop would shift the
                            // indexes still to be visited.
                            List<int> removeRows = new List<int>();
                            for (int i = 0; i < dtColumns.Rows.Count; ++i)
                            {
                                DataRow dr1 = dtColumns.Rows[i];
                                string tableName1 = (string)dr1["TABLE_NAME"];
                                string indexID1 = dr1["INDEX_ID"].ToString();
                                // string.Equals is an ordinal, case-sensitive match. Matched
                                // columns are added in the row order of dtColumns.
                                if (tableName.Equals(tableName1) && indexID.Equals(indexID1))
                                {
                                    VirtualIndexColumn vic = new VirtualIndexColumn();
                                    vic.Name = (string)dr1["COLUMN_NAME"];
                                    vi.Columns.Add(vic);
                                    removeRows.Add(i);
                                }
                            }

                            // Rows are removed from the highest position down, so earlier
                            // positions stay valid. For matches at 1 and 3, removing 3 first
                            // leaves row 1 where it was. Removing matched rows also shortens the
                            // scan for later indexes.
                            removeRows.Sort();
                            if (removeRows.Count > 0)
                            {
                                for (int i = removeRows.Count - 1; i >= 0; --i)
                                    dtColumns.Rows.RemoveAt(removeRows[i]);
                            }
                        }
                        // Added even when no column matched.
                        indexes.Add(vi);
                    }
                    // Returns false when the schema has no indexes. In that case the grid's data
                    // source is left unset.
                    gridControl1.DataSource = indexes;
                    result = (indexes.Count > 0);
                }
            }
            return result;
        }

        #endregion

        #region Event.

        /// <summary>
        /// Tries to drop each ticked index. A row leaves the list when the drop succeeds, or when
        /// it fails but the index no longer exists. A row whose index still exists after a failed
        /// drop is reported. btnOK's designer DialogResult is OK, so the dialog closes after this
        /// handler unless the handler resets the result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            using (var dbHelper = new TDBAccessHelper(FConnectionProfile))
            {
                // Selected indexes are collected into lists and removed after the loop. Removing
                // items from a list during foreach would throw.
                var list = gridControl1.DataSource as List<VirtualIndex>;
                List<VirtualIndex> allowed = new List<VirtualIndex>(), failed = new List<VirtualIndex>();
                foreach (VirtualIndex idx in list)
                {
                    if (idx.Selected)
                    {
                        bool bSuccess = true;

                        //Try to drop the index, if it fails, check whether it still exists
                        try
                        {
                            // Uses the database, owner, table and name stored by FillIndexInfo.
                            dbHelper.DropVirtualIndex(idx.Database, idx.IndexOwner, idx.TableName, idx.IndexName);
                        }
                        catch (Exception)
                        {
                            // Any exception is swallowed here. The existence check below decides
                            // the outcome.
                            bSuccess = false;
                        }

                        //Succeeded or no exception, add to allowed and continue
                        if (bSuccess) allowed.Add(idx);
                        else
                        {
                            //If the virtual index still exists, show an error, otherwise remove it so it is not shown again
                            object vi = dbHelper.CheckForVirtualIndex(idx.Database, idx.IndexOwner, idx.TableName, idx.IndexName);
                            // A non-null result means the index is still present.
                            if (vi != null)
                                failed.Add(idx);
                            else
                                allowed.Add(idx);
                        }
                    }
                }
                // Removes dropped or already-gone indexes from the bound list. Failed and unticked
                // rows stay.
                foreach (VirtualIndex disallowed in allowed)
                    list.Remove(disallowed);

                // The grid is not told about removals from the plain List, so it is refreshed
                // explicitly.
                gridControl1.RefreshDataSource();

                if (failed.Count > 0)
                {
                    // Produces, e.g., "Unable to drop the following index(es):" then a new line
                    // and "IX_A, IX_B". The names are comma-separated with no trailing comma.
                    StringBuilder sb = new StringBuilder("Unable to drop the following index(es):" + Environment.NewLine);
                    for (int i = 0; i < failed.Count; i++)
                    {
                        sb.Append(failed[i].IndexName);
                        if (i < failed.Count - 1) sb.Append(", ");

                    }
                    ShowMessage.Error(sb.ToString(), MessageBoxButtons.OK);
                    // Setting None keeps the dialog open after btnOK's OK result, so the user sees
                    // which indexes remain.
                    DialogResult = DialogResult.None;
                }
            }
        }
        #endregion //Event.

        #region Form design functions
        
        /// <summary>
        /// The focused row is the row whose in-place check box changed, so its Selected takes the
        /// editor's Checked state.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            CheckEdit editor = sender as CheckEdit;
            if (editor != null)
            {
                VirtualIndex iRow = gridView1.GetFocusedRow() as VirtualIndex;
                if (iRow != null)
                {
                    iRow.Selected = editor.Checked;
                    // The header check box depends on every row, so it is redrawn whenever one row
                    // changes.
                    gridView1.InvalidateColumnHeader(gridColumnSelect);
                }
            }
        }

        /// <summary>
        /// The Selected column header is drawn as a check box that mirrors whether every row is
        /// ticked.
        /// </summary>
        private void gridView1_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Runs for every header paint. IsAllSelected is evaluated each time, but only the
            // Selected column is drawn here.
            DrawGridColumnHeaderCheckBox(e.Column == gridColumnSelect, e.Graphics, checkEditAll, e, IsAllSelected());
        }

        /// <summary>
        /// Does nothing when aDraw is false, so other headers keep default painting.
        /// </summary>
        private static void DrawGridColumnHeaderCheckBox(bool aDraw, Graphics g, RepositoryItemCheckEdit edit, ColumnHeaderCustomDrawEventArgs e, bool Checked)
        {
            if (!aDraw)
                return;
            // The default header background is drawn first, then the check box is painted over it.
            // Setting Handled stops the grid from painting the header again over the box.
            e.Painter.DrawObject(e.Info);
            // The box is 12x12 pixels, inset 4 pixels from the header's top-left corner.
            Rectangle r = new Rectangle(e.Bounds.Left + 4, e.Bounds.Top + 4, 12, 12);
            // Each paint creates a fresh view info and painter from the header repository item.
            // Checked is passed in as EditValue.
            CheckEditViewInfo vi = (CheckEditViewInfo)edit.CreateViewInfo();
            vi.EditValue = Checked;
            vi.Bounds = r;
            vi.CalcViewInfo(g);
            // The GraphicsCache wraps g and is disposed by the using block once the box is drawn.
            ControlGraphicsInfoArgs ee = new ControlGraphicsInfoArgs(vi, new DevExpress.Utils.Drawing.GraphicsCache(g), r);
            using (DevExpress.Utils.Drawing.GraphicsCache c = ee.Cache)
            {
                CheckEditPainter pp = (CheckEditPainter)edit.CreatePainter();
                pp.Draw(ee);
            }
            e.Handled = true;
        }

        /// <summary>
        /// An empty list counts as not all selected, so the header box stays unticked when there is
        /// nothing to drop.
        /// </summary>
        bool IsAllSelected()
        {
            // Stops at the first unticked row and returns false.
            foreach (VirtualIndex vi in DataSource)
            {
                if (!vi.Selected)
                    return false;
            }
            // Three rows all ticked gives true. Zero rows gives false.
            return DataSource.Count > 0;
        }


        /// <summary>
        /// When every row is ticked, all are unticked. Otherwise, with some or none ticked, all are
        /// ticked, e.g. 2 of 3 ticked becomes 3 of 3.
        /// </summary>
        void ToggleSelectAll()
        {
            if (IsAllSelected())
            {
                SelectAll(false);
            }
            else
            {
                SelectAll(true);
            }
            // Refresh so the cell check boxes and the header reflect the new values.
            gridControl1.RefreshDataSource();
        }
        /// <summary>
        /// Sets every row's Selected. The caller does the grid refresh.
        /// </summary>
        void SelectAll(bool b)
        {
            foreach (VirtualIndex vi in DataSource)
            {
                vi.Selected = b;
            }
        }

        /// <summary>
        /// Any mouse button released over the Selected header toggles all rows.
        /// </summary>
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsHitColumnHeader(gridColumnSelect, e))
            {
                ToggleSelectAll();
            }
        }

        /// <summary>
        /// CalcHitInfo can report the column for a cell hit as well. Checking the header bounds
        /// limits the toggle to clicks on the header itself.
        /// </summary>
        static bool IsHitColumnHeader(GridColumn gc, MouseEventArgs e)
        {
            // The event's coordinates are used as they are, both for hit testing and for the
            // bounds check.
            Point p = new Point(e.X, e.Y);
            DevExpress.XtraGrid.Views.Grid.GridView view = gc.View as DevExpress.XtraGrid.Views.Grid.GridView;
            GridHitInfo hi = view.CalcHitInfo(p);
            if (hi.Column == gc)
            {
                // ColumnsInfo, indexed by column, gives the painted header rectangle of that
                // column.
                GridColumnInfoArgs ci = ((GridViewInfo)view.GetViewInfo()).ColumnsInfo[hi.Column];
                Rectangle r = ci.Bounds;
                return r.Contains(p);
            }
            return false;
        }

        /// <summary>
        /// Indexes owned by the current schema sort ahead of all others, and the other owners sort
        /// by name. This runs because the owner column's sort mode is set to Custom in the
        /// constructor.
        /// </summary>
        private void gridView1_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            // Only the owner column is handled here. For every other column Handled stays false.
            VirtualIndex vi1 = e.RowObject1 as VirtualIndex, vi2 = e.RowObject2 as VirtualIndex;
            if (e.Column == gridColumnOwner)
            {
                e.Handled = true;
                // With FSchema "dbo", dbo against sales gives -1, so dbo comes first. Sales
                // against hr falls to string.Compare, which is positive, so hr sorts before sales.
                if (vi1.IndexOwner == FSchema && vi2.IndexOwner == FSchema)
                    e.Result = 0;
                else if (vi1.IndexOwner == FSchema)
                    e.Result = -1;
                else if (vi2.IndexOwner == FSchema)
                    e.Result = 1;
                else
                    e.Result = string.Compare(vi1.IndexOwner, vi2.IndexOwner);
            }
        }

        /// <summary>
        /// Disposes the designer components container before the base form.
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
        /// Builds the controls and wires the header paint, mouse-up, custom sort, cell editor, OK
        /// click and closing handlers. GroupCount 1 with an ascending owner sort groups rows by
        /// owner, and the groups open expanded. The owner column is not made visible, so it shows
        /// only as the group row. CancelButton maps Escape to btnCancel, which returns Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVirtualIndex));
            gridControl1 = new DevExpressGridControl();
            gridView1 = new DevExpressGridView();
            gridColumnSelect = new GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            gridColumnOwner = new GridColumn();
            gridColumnName = new GridColumn();
            gridColumnDef = new GridColumn();
            gridColumnTime = new GridColumn();
            lblWarning = new LabelControl();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            panelControl1 = new PanelControl();
            panelControl2 = new PanelControl();
            pictureEdit1 = new PictureEdit();
            ((ISupportInitialize)(gridControl1)).BeginInit();
            ((ISupportInitialize)(gridView1)).BeginInit();
            ((ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // gridControl1
            // 
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(6, 72);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            repositoryItemCheckEdit1});
            gridControl1.Size = new Size(782, 262);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] {
            gridColumnSelect,
            gridColumnOwner,
            gridColumnName,
            gridColumnDef,
            gridColumnTime});
            gridView1.GridControl = gridControl1;
            gridView1.GroupCount = 1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(gridColumnOwner, ColumnSortOrder.Ascending)});
            gridView1.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(gridView1_CustomColumnSort);
            gridView1.MouseUp += new MouseEventHandler(gridView1_MouseUp);
            gridView1.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(gridView1_CustomDrawColumnHeader);
            // 
            // gridColumnSelect
            // 
            gridColumnSelect.Caption = " ";
            gridColumnSelect.ColumnEdit = repositoryItemCheckEdit1;
            gridColumnSelect.FieldName = "Selected";
            gridColumnSelect.MaxWidth = 20;
            gridColumnSelect.Name = "gridColumnSelect";
            gridColumnSelect.OptionsColumn.AllowSize = false;
            gridColumnSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumnSelect.OptionsColumn.FixedWidth = true;
            gridColumnSelect.OptionsFilter.AllowFilter = false;
            gridColumnSelect.Visible = true;
            gridColumnSelect.VisibleIndex = 0;
            gridColumnSelect.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.EditValueChanged += new EventHandler(repositoryItemCheckEdit1_EditValueChanged);
            // 
            // gridColumnOwner
            // 
            gridColumnOwner.Caption = "Index Owner";
            gridColumnOwner.FieldName = "DisplayOwner";
            gridColumnOwner.Name = "gridColumnOwner";
            gridColumnOwner.OptionsColumn.AllowEdit = false;
            gridColumnOwner.OptionsColumn.ReadOnly = true;
            gridColumnOwner.Width = 95;
            // 
            // gridColumnName
            // 
            gridColumnName.Caption = "Index Name";
            gridColumnName.FieldName = "DisplayName";
            gridColumnName.Name = "gridColumnName";
            gridColumnName.OptionsColumn.AllowEdit = false;
            gridColumnName.OptionsColumn.ReadOnly = true;
            gridColumnName.SortMode = ColumnSortMode.Custom;
            gridColumnName.Visible = true;
            gridColumnName.VisibleIndex = 1;
            gridColumnName.Width = 311;
            // 
            // gridColumnDef
            // 
            gridColumnDef.Caption = "Index Definition";
            gridColumnDef.FieldName = "DisplayDefinition";
            gridColumnDef.Name = "gridColumnDef";
            gridColumnDef.OptionsColumn.AllowEdit = false;
            gridColumnDef.OptionsColumn.ReadOnly = true;
            gridColumnDef.Visible = true;
            gridColumnDef.VisibleIndex = 2;
            gridColumnDef.Width = 219;
            // 
            // gridColumnTime
            // 
            gridColumnTime.Caption = "Create At";
            gridColumnTime.FieldName = "DisplayDateTime";
            gridColumnTime.Name = "gridColumnTime";
            gridColumnTime.OptionsColumn.AllowEdit = false;
            gridColumnTime.OptionsColumn.ReadOnly = true;
            gridColumnTime.Visible = true;
            gridColumnTime.VisibleIndex = 3;
            gridColumnTime.Width = 179;
            // 
            // lblWarning
            // 
            lblWarning.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblWarning.Location = new Point(38, 1);
            lblWarning.Name = "lblWarning";
            lblWarning.Padding = new Padding(3, 0, 0, 6);
            lblWarning.Size = new Size(740, 58);
            lblWarning.TabIndex = 1;
            lblWarning.Text = resources.GetString("lblWarning.Text");
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(704, 5);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(623, 5);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(btnOK);
            panelControl1.Controls.Add(btnCancel);
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Location = new Point(6, 334);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(782, 31);
            panelControl1.TabIndex = 6;
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(lblWarning);
            panelControl2.Controls.Add(pictureEdit1);
            panelControl2.Dock = DockStyle.Top;
            panelControl2.Location = new Point(6, 9);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new Size(782, 63);
            panelControl2.TabIndex = 7;
            // 
            // pictureEdit1
            // 
            pictureEdit1.Dock = DockStyle.Left;
            pictureEdit1.EditValue = Resources.qso_warning;
            pictureEdit1.Location = new Point(0, 0);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.AllowFocused = false;
            pictureEdit1.Properties.Appearance.BackColor = Color.FromArgb(254, 254, 254);
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit1.Properties.PictureAlignment = ContentAlignment.TopCenter;
            pictureEdit1.Properties.ReadOnly = true;
            pictureEdit1.Properties.ShowMenu = false;
            pictureEdit1.Size = new Size(40, 63);
            pictureEdit1.TabIndex = 60;
            // 
            // frmVirtualIndex
            // 
            Appearance.BackColor = Color.FromArgb(254, 254, 254);
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(794, 368);
            Controls.Add(gridControl1);
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(800, 396);
            Name = "frmVirtualIndex";
            Padding = new Padding(6, 9, 6, 3);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Delete Virtual Indexes ";
            FormClosing += new FormClosingEventHandler(frmVirtualIndex_FormClosing);
            ((ISupportInitialize)(gridControl1)).EndInit();
            ((ISupportInitialize)(gridView1)).EndInit();
            ((ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ((ISupportInitialize)(pictureEdit1.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion Form design functions
    }
}
