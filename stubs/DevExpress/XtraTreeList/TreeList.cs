// Stand-in for DevExpress.XtraTreeList.TreeList (DevExpress, not served): a WinForms TreeView that shows TreeListNodes in
// columns (each node's cells are drawn at their columns' offsets). Nodes come from AppendNode, from a DataSource list
// (KeyFieldName/ParentFieldName give the hierarchy), or from a data source implementing IVirtualTreeListData (children
// and cell values are asked for as nodes are shown). Nodes count as visible when every parent is expanded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView, ISupportInitialize, IPrintable
    {
        private object FDataSource;
        private int FNextId, FUpdate;
        private bool FLoading;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event GetStateImageEventHandler GetStateImage;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event EventHandler SelectionChanged;
        public event BeforeExpandEventHandler BeforeExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(base.Nodes, null);
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
            FullRowSelect = true;
            Selection = new TreeListMultiSelection(this);
        }

        public TreeList(IContainer container) : this() { container?.Add(this); }

        public new TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public ToolTipController ToolTipController { get; set; }
        /// <summary>The selected nodes: the focused one, or with OptionsSelection.MultiSelect those picked with Ctrl/Shift.</summary>
        public TreeListMultiSelection Selection { get; private set; }
        /// <summary>
        /// The getter gives Percent50 for any style but None in this stub, so a style such as Solid
        /// reads back as Percent50, unlike DevExpress, which gives back the style that was set.
        /// </summary>
        public LineStyle TreeLineStyle { get { return ShowLines ? LineStyle.Percent50 : LineStyle.None; } set { ShowLines = value != LineStyle.None; } }
        public TreeListPrintAppearance AppearancePrint { get; } = new TreeListPrintAppearance();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        /// <summary>
        /// Always null in this stub, which has no in-place editing, unlike DevExpress, which gives
        /// the active cell editor while a cell is being edited.
        /// </summary>
        public Control ActiveEditor { get { return null; } }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; }
        public object SelectImageList { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        /// <summary>The data field whose value gives a bound node's image index.</summary>
        public string ImageIndexFieldName { get; set; } = string.Empty;

        public new object StateImageList
        {
            get { return base.StateImageList; }
            set { base.StateImageList = value as ImageList ?? ToImageList(value as ImageCollection); }
        }

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; }
            set { base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        public int VisibleNodesCount { get { return VisibleNodes().Count; } }

        /// <summary>Index of the first shown node among the visible nodes; setting it scrolls that node to the top.</summary>
        public int TopVisibleNodeIndex
        {
            get { return TopNode == null ? 0 : VisibleNodes().IndexOf(TopNode); }
            set
            {
                List<TreeNode> nodes = VisibleNodes();
                if (value >= 0 && value < nodes.Count) TopNode = nodes[value];
            }
        }

        /// <summary>Horizontal scroll offset in pixels. TreeView offers no horizontal position to set, so it is kept here.</summary>
        public int LeftCoord { get; set; }

        public IList<TreeListColumn> VisibleColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        public TreeListColumn FocusedColumn { get; set; }

        /// <summary>Focuses node; returns its id (-1 for none).</summary>
        public int SetFocusedNode(TreeListNode node) { FocusedNode = node; return node?.Id ?? -1; }

        public object DataSource
        {
            get { return FDataSource; }
            set { FDataSource = value; RefreshDataSource(); }
        }

        internal int NewId() { return FNextId++; }

        // ---- nodes ----

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode n = AppendNode(nodeData, FindNodeByID(parentNodeId));
            n.ImageIndex = imageIndex; n.SelectImageIndex = selectImageIndex; n.StateImageIndex = stateImageIndex;
            return n;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var n = new TreeListNode(NewId(), this) { Tag = tag };
            if (nodeData is object[] values) for (int i = 0; i < values.Length; i++) n.SetValueCore(i, values[i]);
            else if (nodeData is System.Data.DataRow row)
                foreach (TreeListColumn c in Columns) n.SetValueCore(c.AbsoluteIndex, row.Table.Columns.Contains(c.FieldName) ? row[c.FieldName] : null);
            else if (nodeData != null) n.SetValueCore(0, nodeData);
            (parentNode?.Nodes ?? Nodes).AddNode(n);
            n.UpdateText();
            if (OptionsBehavior.AutoFocusNewNode && !FLoading) FocusedNode = n;
            return n;
        }

        public void ClearNodes() { base.Nodes.Clear(); FNextId = 0; Selection.Clear(); }
        public void DeleteNode(TreeListNode node) { node?.Remove(); }

        public TreeListNode FindNodeByID(int id) { return AllNodes().FirstOrDefault(n => n.Id == id); }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            return AllNodes().FirstOrDefault(n => Equals(n.GetValue(fieldName), value));
        }

        public TreeListNode FindNodeByKeyID(object keyID) { return FindNodeByFieldValue(KeyFieldName, keyID); }

        /// <summary>The data object a node was made from (null for an appended node).</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node?.DataRecord; }

        public TreeListNode MoveFirst() { FocusedNode = Nodes.FirstNode; return FocusedNode; }

        public TreeListNode MoveLast()
        {
            List<TreeNode> v = VisibleNodes();
            if (v.Count > 0) FocusedNode = (TreeListNode)v[v.Count - 1];
            return FocusedNode;
        }

        public TreeListNode MoveNext() { if (SelectedNode?.NextVisibleNode != null) SelectedNode = SelectedNode.NextVisibleNode; return FocusedNode; }
        public TreeListNode MovePrev() { if (SelectedNode?.PrevVisibleNode != null) SelectedNode = SelectedNode.PrevVisibleNode; return FocusedNode; }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeNode>(base.Nodes.Cast<TreeNode>().Reverse());
            while (stack.Count > 0)
            {
                TreeNode n = stack.Pop();
                if (n is TreeListNode t) yield return t;
                foreach (TreeNode c in n.Nodes.Cast<TreeNode>().Reverse()) stack.Push(c);
            }
        }

        /// <summary>Rebuilds the nodes from DataSource.</summary>
        public void RefreshDataSource()
        {
            object key = FocusedNode?.DataRecord;
            FLoading = true;
            BeginUpdate();
            try
            {
                ClearNodes();
                if (FDataSource is IVirtualTreeListData v)
                {
                    if (Columns.Count == 0) Columns.AddVisible("Name");
                    IList roots = FDataSource as IList;
                    if (roots == null) { var info = new VirtualTreeGetChildNodesInfo(FDataSource); v.VirtualTreeGetChildNodes(info); roots = info.Children; }
                    AddVirtual(v, roots, null);
                }
                else if (FDataSource != null && ListBindingHelper.GetList(FDataSource) is IList rows)
                    AddBound(rows);
            }
            finally { EndUpdate(); FLoading = false; }
            if (key != null) FocusedNode = AllNodes().FirstOrDefault(n => n.DataRecord == key);
        }

        private void AddVirtual(IVirtualTreeListData provider, IList children, TreeListNode parent)
        {
            if (children == null) return;
            foreach (object child in children)
            {
                var n = new TreeListNode(NewId(), this) { DataRecord = child };
                (parent?.Nodes ?? Nodes).AddNode(n);
                IVirtualTreeListData p = child as IVirtualTreeListData ?? provider;
                foreach (TreeListColumn c in Columns)
                {
                    var ci = new VirtualTreeGetCellValueInfo(child, c);
                    p.VirtualTreeGetCellValue(ci);
                    n.SetValueCore(c.AbsoluteIndex, ci.CellData);
                }
                n.UpdateText();
                var gi = new VirtualTreeGetChildNodesInfo(child);
                p.VirtualTreeGetChildNodes(gi);
                AddVirtual(p, gi.Children, n);
            }
        }

        internal void SetVirtualValue(TreeListNode node, TreeListColumn column, object value)
        {
            IVirtualTreeListData p = node.DataRecord as IVirtualTreeListData ?? FDataSource as IVirtualTreeListData;
            p?.VirtualTreeSetCellValue(new VirtualTreeSetCellValueInfo(node.GetValue(column), value, node.DataRecord, column));
        }

        /// <summary>Makes one visible column per field of DataSource (key and parent fields only with PopulateServiceColumns).</summary>
        public void PopulateColumns()
        {
            if (FDataSource == null || !(ListBindingHelper.GetList(FDataSource) is IList rows)) return;
            Columns.Clear();
            AddFieldColumns(ListBindingHelper.GetListItemProperties(rows));
            RefreshDataSource();
        }

        private void AddFieldColumns(PropertyDescriptorCollection props)
        {
            foreach (PropertyDescriptor p in props)
                if (OptionsBehavior.PopulateServiceColumns || (p.Name != KeyFieldName && p.Name != ParentFieldName)) Columns.AddVisible(p.Name);
        }

        private void AddBound(IList rows)
        {
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(rows);
            if (Columns.Count == 0) AddFieldColumns(props);
            PropertyDescriptor key = props.Find(KeyFieldName, true), parent = props.Find(ParentFieldName, true);
            var byKey = new Dictionary<object, TreeListNode>();
            var made = new List<Tuple<TreeListNode, object>>();
            foreach (object row in rows)
            {
                var n = new TreeListNode(NewId(), this) { DataRecord = row };
                foreach (TreeListColumn c in Columns) n.SetValueCore(c.AbsoluteIndex, props.Find(c.FieldName, true)?.GetValue(row));
                object img = string.IsNullOrEmpty(ImageIndexFieldName) ? null : props.Find(ImageIndexFieldName, true)?.GetValue(row);
                if (img != null && !(img is DBNull)) n.ImageIndex = n.SelectImageIndex = Convert.ToInt32(img);
                n.UpdateText();
                object k = key?.GetValue(row);
                if (k != null && !(k is DBNull)) byKey[k] = n;
                made.Add(Tuple.Create(n, parent?.GetValue(row)));
            }
            foreach (Tuple<TreeListNode, object> t in made)
            {
                TreeListNode p;
                if (t.Item2 != null && !(t.Item2 is DBNull) && !Equals(t.Item2, RootValue) && byKey.TryGetValue(t.Item2, out p) && p != t.Item1) p.Nodes.AddNode(t.Item1);
                else Nodes.AddNode(t.Item1);
            }
        }

        // ---- events ----

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (BeforeFocusNode == null) return;
            var a = new BeforeFocusNodeEventArgs(FocusedNode, e.Node as TreeListNode);
            BeforeFocusNode(this, a);
            e.Cancel = !a.CanFocus;
        }

        private TreeListNode FPrevFocused;

        internal void OnSelectionChanged() { Invalidate(); SelectionChanged?.Invoke(this, EventArgs.Empty); }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (BeforeExpand == null || !(e.Node is TreeListNode n)) { CancelEmptyExpand(e); return; }
            var a = new BeforeExpandEventArgs(n);
            BeforeExpand(this, a);
            e.Cancel = !a.CanExpand;
            if (!e.Cancel) CancelEmptyExpand(e);
        }

        // A node whose children were not loaded (only its placeholder is left) stays collapsed.
        private void CancelEmptyExpand(TreeViewCancelEventArgs e) { if (e.Node is TreeListNode n && n.Nodes.Count == 0) e.Cancel = true; }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (BeforeCollapse == null || !(e.Node is TreeListNode n)) return;
            var a = new BeforeCollapseEventArgs(n);
            BeforeCollapse(this, a);
            e.Cancel = !a.CanCollapse;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); if (e.Node is TreeListNode n) AfterExpand?.Invoke(this, new NodeEventArgs(n)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); if (e.Node is TreeListNode n) AfterCollapse?.Invoke(this, new NodeEventArgs(n)); }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // The user's click or key picks the selection (Ctrl adds or removes a node, Shift takes the run of visible
            // nodes from the last one picked); without MultiSelect the selection is the focused node.
            var node = e.Node as TreeListNode;
            if (!OptionsSelection.MultiSelect) Selection.Set(node == null ? new TreeListNode[0] : new[] { node });
            else if (e.Action != TreeViewAction.Unknown && node != null) Pick(node);
            TreeListNode old = FPrevFocused;
            FPrevFocused = FocusedNode;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, FocusedNode));
        }

        private void Pick(TreeListNode node)
        {
            Keys k = ModifierKeys;
            if ((k & Keys.Control) != 0) { if (Selection.Contains(node)) Selection.Remove(node); else Selection.Add(node); }
            else if ((k & Keys.Shift) != 0 && FPrevFocused != null)
            {
                List<TreeNode> v = VisibleNodes();
                int a = v.IndexOf(FPrevFocused), b = v.IndexOf(node);
                if (a >= 0 && b >= 0) Selection.Set(v.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1).OfType<TreeListNode>());
            }
            else Selection.Set(new[] { node });
        }

        // Mono raises no selection for a click on the focused node (also the top node that the click's focusing selects,
        // with TreeViewAction.Unknown): the click picks it.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (OptionsSelection.MultiSelect && e.Button == MouseButtons.Left && GetNodeAt(e.Location) is TreeListNode n && n == SelectedNode) Pick(n);
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeViewHitTestInfo h = HitTest(point);
            var node = h.Node as TreeListNode;
            HitInfoType t = node == null ? HitInfoType.Empty
                : h.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button
                : h.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.StateImage
                : h.Location == TreeViewHitTestLocations.Image ? HitInfoType.SelectImage : HitInfoType.Cell;
            TreeListColumn col = null;
            if (node != null)
                foreach (KeyValuePair<TreeListColumn, Rectangle> c in CellBounds(node))
                    if (point.X >= c.Value.Left && point.X < c.Value.Right) col = c.Key;
            return new TreeListHitInfo(t, node, col, point);
        }

        /// <summary>The bounds of each visible column's cell of a node (the first column starts at the node's text).</summary>
        internal List<KeyValuePair<TreeListColumn, Rectangle>> CellBounds(TreeNode node)
        {
            var result = new List<KeyValuePair<TreeListColumn, Rectangle>>();
            Rectangle b = node.Bounds;
            IList<TreeListColumn> cols = VisibleColumns;
            int x = b.Left;
            for (int i = 0; i < cols.Count; i++)
            {
                int right = i == cols.Count - 1 ? Math.Max(ClientSize.Width, x + cols[i].Width) : cols.Take(i + 1).Sum(c => c.Width);
                if (i == 0) right = Math.Max(right, b.Left + 20);
                result.Add(new KeyValuePair<TreeListColumn, Rectangle>(cols[i], new Rectangle(x, b.Top, Math.Max(0, right - x), b.Height)));
                x = right;
            }
            return result;
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var node = e.Node as TreeListNode;
            if (node == null || e.Bounds.IsEmpty) { e.DrawDefault = true; return; }
            if (GetStateImage != null)
            {
                var s = new GetStateImageEventArgs(node, node.StateImageIndex);
                GetStateImage(this, s);
                if (s.NodeImageIndex != node.StateImageIndex) node.StateImageIndex = s.NodeImageIndex;
            }
            bool selected = ((e.State & TreeNodeStates.Selected) != 0 && OptionsSelection.EnableAppearanceFocusedRow) || (OptionsSelection.MultiSelect && Selection.Contains(node));
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            using (var cache = new GraphicsCache(e.Graphics))
                foreach (KeyValuePair<TreeListColumn, Rectangle> c in CellBounds(node))
                {
                    var a = new AppearanceObject { ForeColor = fore, BackColor = selected ? SystemColors.Highlight : BackColor };
                    var d = new CustomDrawNodeCellEventArgs(cache, c.Value, a, node, c.Key, node.GetDisplayText(c.Key), node.GetValue(c.Key));
                    CustomDrawNodeCell?.Invoke(this, d);
                    if (d.Handled) continue;
                    a.FillRectangle(cache, c.Value);
                    TextRenderer.DrawText(e.Graphics, d.CellText, a.FontSet ?? Font, Rectangle.Inflate(c.Value, -2, 0), a.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
        }

        // ---- layout, printing ----

        /// <summary>Sorts sibling nodes by the first column with a sort order (none: the order they were added in).</summary>
        internal void ApplySort()
        {
            TreeListColumn c = Columns.FirstOrDefault(x => x.SortOrder != SortOrder.None);
            if (c == null) { if (TreeViewNodeSorter != null) TreeViewNodeSorter = null; return; }
            int sign = c.SortOrder == SortOrder.Descending ? -1 : 1;
            TreeViewNodeSorter = Comparer<object>.Create((a, b) =>
            {
                object x = (a as TreeListNode)?.GetValue(c), y = (b as TreeListNode)?.GetValue(c);
                if (x == null || y == null || x is DBNull || y is DBNull) return sign * ((x == null || x is DBNull ? 0 : 1) - (y == null || y is DBNull ? 0 : 1));
                return sign * (x.GetType() == y.GetType() && x is IComparable cx ? cx.CompareTo(y) : string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture));
            });
        }

        public void BestFitColumns() { foreach (TreeListColumn c in Columns) c.BestFit(); }
        public new void BeginUpdate() { if (FUpdate++ == 0) base.BeginUpdate(); }
        public new void EndUpdate() { if (FUpdate > 0 && --FUpdate == 0) base.EndUpdate(); }
        public void BeginUnboundLoad() { FLoading = true; BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); FLoading = false; }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void LayoutChanged() { foreach (TreeListNode n in AllNodes()) n.UpdateText(); Invalidate(); }

        protected virtual TreeListCustomizationForm CreateCustomizationForm() { return new TreeListCustomizationForm(this); }
        /// <summary>Where the customization form opens; empty lets the form place itself.</summary>
        public Rectangle CustomizationFormBounds { get; set; }

        public void ColumnsCustomization()
        {
            TreeListCustomizationForm f = CreateCustomizationForm();
            if (!CustomizationFormBounds.IsEmpty) { f.StartPosition = FormStartPosition.Manual; f.Bounds = CustomizationFormBounds; }
            f.Show(FindForm());
        }

        public void SaveLayoutToXml(string path) { using (var fs = File.Create(path)) SaveLayoutToStream(fs); }
        public void RestoreLayoutFromXml(string path) { using (var fs = File.OpenRead(path)) RestoreLayoutFromStream(fs); }

        public void SaveLayoutToStream(Stream stream)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("TreeListLayout");
            doc.AppendChild(root);
            foreach (TreeListColumn c in Columns)
            {
                XmlElement e = doc.CreateElement("Column");
                e.SetAttribute("Name", c.Name); e.SetAttribute("FieldName", c.FieldName);
                e.SetAttribute("Width", c.Width.ToString()); e.SetAttribute("VisibleIndex", c.VisibleIndex.ToString());
                root.AppendChild(e);
            }
            doc.Save(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            foreach (XmlElement e in doc.GetElementsByTagName("Column"))
            {
                TreeListColumn c = Columns.ColumnByName(e.GetAttribute("Name")) ?? Columns.ColumnByFieldName(e.GetAttribute("FieldName"));
                if (c == null) continue;
                int i;
                if (int.TryParse(e.GetAttribute("Width"), out i)) c.Width = i;
                if (int.TryParse(e.GetAttribute("VisibleIndex"), out i)) c.VisibleIndex = i;
            }
            LayoutChanged();
        }

        void IPrintable.CreateDocument(PrintingSystem ps)
        {
            int y = 0, h = Font.Height + 4;
            foreach (TreeListNode n in AllNodes())
            {
                int x = n.Level * 16;
                foreach (TreeListColumn c in VisibleColumns)
                {
                    ps.Graph.DrawBrick(new TextBrick { Text = n.GetDisplayText(c), Font = AppearancePrint.Row.FontSet ?? Font }, new RectangleF(x, y, c.Width, h));
                    x += c.Width;
                }
                y += h;
            }
        }

        private PrintingSystem Print() { var ps = new PrintingSystem(); ((IPrintable)this).CreateDocument(ps); return ps; }
        public void ExportToText(string path) { Print().ExportToText(path); }
        public void ExportToText(string path, TextExportOptions options) { Print().ExportToText(path, options); }
        public void ExportToHtml(string path) { Print().ExportToHtml(path); }
        public void ExportToXls(string path) { Print().ExportToXls(path); }
        /// <summary>
        /// The options are ignored in this stub, unlike DevExpress, which applies them to the
        /// export.
        /// </summary>
        public void ExportToXls(string path, XlsExportOptions options) { Print().ExportToXls(path); }
        public void ExportToPdf(string path) { Print().ExportToPdf(path); }
        public void ExportToXml(string path) { Print().ExportToXml(path); }

        public void ShowPrintPreview()
        {
            Print().ShowPreview(FindForm());
        }

        private List<TreeNode> VisibleNodes()
        {
            var list = new List<TreeNode>();
            AddVisible(base.Nodes, list);
            return list;
        }

        private static void AddVisible(TreeNodeCollection nodes, List<TreeNode> list)
        {
            foreach (TreeNode node in nodes)
            {
                list.Add(node);
                if (node.IsExpanded) AddVisible(node.Nodes, list);
            }
        }

        private static ImageList ToImageList(ImageCollection ic)
        {
            if (ic == null) return null;
            var list = new ImageList { ImageSize = ic.ImageSize };
            for (int i = 0; i < ic.Images.Count; i++) if (ic.Images[i] != null) list.Images.Add(ic.Images[i]);
            return list;
        }

        /// <summary>A data source (or node object) that gives a virtual tree its children and cell values.</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }
    }
}
