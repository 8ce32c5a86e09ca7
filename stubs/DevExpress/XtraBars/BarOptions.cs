// Stand-in for DevExpress.XtraBars.BarOptions (DevExpress, not served): what a bar allows.
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool AllowRename { get; set; }
        /// <summary>Hides the bar (its toolbar is not shown).</summary>
        public bool Hidden { get { return FHidden; } set { FHidden = value; HiddenChanged?.Invoke(); } }
        private bool FHidden;
        internal System.Action HiddenChanged;
    }
}
