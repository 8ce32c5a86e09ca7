// Stand-in for DevExpress.XtraBars.StandaloneBarDockControl (DevExpress, not served): a dock control placed anywhere on a
// form, holding the bars that name it.

namespace DevExpress.XtraBars
{
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl() { AutoSize = false; }

        public bool AutoSizeInLayoutControl { get; set; }
        public bool IsVertical { get; set; }
    }
}
