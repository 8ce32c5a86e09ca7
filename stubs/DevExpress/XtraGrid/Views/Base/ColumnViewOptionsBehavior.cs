// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsBehavior (DevExpress, not served): behaviour options of
// a column view (whether its cells can be edited).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool AllowPartialRedrawOnScrolling { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
        public DevExpress.Data.CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool AlignGroupSummaryInGroupRow { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
    }
}
