// Stand-in for DevExpress.XtraBars.BarCanDockStyle (DevExpress, not served): where a bar may be docked.
namespace DevExpress.XtraBars
{
    [System.Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
}
