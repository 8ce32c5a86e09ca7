// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumn (DevExpress, not served): what the user may do with a column.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
    }
}
