// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView (DevExpress, not served): display options of a grid view.
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView : ColumnViewOptionsView
    {
        private bool FShowGroupPanel = true, FColumnAutoWidth = true;

        public virtual bool ShowGroupPanel { get { return FShowGroupPanel; } set { FShowGroupPanel = value; } }
        public virtual bool ColumnAutoWidth { get { return FColumnAutoWidth; } set { FColumnAutoWidth = value; } }
        public bool ShowIndicator { get; set; } = true;
        public DevExpress.XtraGrid.Views.Base.GridAnimationType AnimationType { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool ShowHorzLines { get { return ShowHorizontalLines != DefaultBoolean.False; } set { ShowHorizontalLines = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        public bool ShowVertLines { get { return ShowVerticalLines != DefaultBoolean.False; } set { ShowVerticalLines = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        /// <summary>Whether a line separates a row's preview section from the next row.</summary>
        public bool ShowPreviewLines { get; set; } = true;
    }
}
