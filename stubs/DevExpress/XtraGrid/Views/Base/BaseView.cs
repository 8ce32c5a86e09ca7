// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress, not served): a view shown by a GridControl. Its
// view info, painter and handler come from the grid's registrator for the view's name; it forwards the grid's mouse
// and key events and saves or restores its layout.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl FGridControl;
        private BaseViewInfo FViewInfo;
        private BaseViewPainter FPainter;
        private BaseViewHandler FHandler;
        private int FUpdateCount;

        public event EventHandler Click, DoubleClick, MouseLeave, MouseEnter, GotFocus, LostFocus, DataSourceChanged;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove, MouseWheel;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;

        protected BaseView() { }

        public GridControl GridControl
        {
            get { return FGridControl; }
            set
            {
                if (FGridControl == value) return;
                FGridControl = value;
                FViewInfo = null; FPainter = null; FHandler = null;
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                OnDataSourceChanged();
            }
        }

        public string Name { get; set; } = string.Empty;
        public string ViewCaption { get; set; } = string.Empty;
        public object Tag { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public virtual int RowCount { get { return 0; } }
        public bool IsFocusedView { get { return FGridControl != null && FGridControl.ContainsFocus; } }
        public Rectangle ViewRect { get { return FGridControl == null ? Rectangle.Empty : FGridControl.ClientRectangle; } }
        public bool IsLoading { get { return FUpdateCount > 0; } }

        protected internal virtual string ViewName { get { return "BaseView"; } }

        protected internal BaseInfoRegistrator Registrator
        {
            get { return FGridControl?.AvailableViews[ViewName] ?? DefaultRegistrator(); }
        }

        internal abstract BaseInfoRegistrator DefaultRegistrator();

        protected internal BaseViewInfo ViewInfo { get { return FViewInfo ?? (FViewInfo = Registrator.CreateViewInfo(this)); } }
        protected internal BaseViewPainter Painter { get { return FPainter ?? (FPainter = Registrator.CreatePainter(this)); } }
        protected internal BaseViewHandler Handler { get { return FHandler ?? (FHandler = Registrator.CreateHandler(this)); } }

        public BaseViewInfo GetViewInfo() { return ViewInfo; }

        public virtual void BeginUpdate() { FUpdateCount++; }
        public virtual void EndUpdate() { if (FUpdateCount > 0 && --FUpdateCount == 0) LayoutChanged(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        public virtual void LayoutChanged() { if (FUpdateCount == 0) FGridControl?.Invalidate(); }
        public void Invalidate() { FGridControl?.Invalidate(); }
        public virtual void RefreshData() { LayoutChanged(); }
        public void Focus() { FGridControl?.Focus(); }

        internal virtual void OnDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>Paints the view on its grid.</summary>
        internal virtual void Draw(PaintEventArgs e)
        {
            using (var cache = new GraphicsCache(e.Graphics))
                Painter.Draw(CreateDrawArgs(cache, e));
        }

        internal abstract ViewDrawArgs CreateDrawArgs(GraphicsCache cache, PaintEventArgs e);

        public virtual void SaveLayoutToXml(string path) { using (var fs = File.Create(path)) SaveLayoutToStream(fs); }
        public virtual void RestoreLayoutFromXml(string path) { using (var fs = File.OpenRead(path)) RestoreLayoutFromStream(fs); }
        /// <summary>
        /// Writes nothing at this level, so SaveLayoutToXml on a view that does not override it
        /// creates an empty file, and restoring reads nothing. DevExpress views serialize their
        /// layout options here.
        /// </summary>
        public virtual void SaveLayoutToStream(Stream stream) { }
        public virtual void RestoreLayoutFromStream(Stream stream) { }

        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseWheel(MouseEventArgs e) { MouseWheel?.Invoke(this, e); }
        internal void RaiseMouseLeave(EventArgs e) { MouseLeave?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
    }
}
