// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle (DevExpress, not served).
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
}
