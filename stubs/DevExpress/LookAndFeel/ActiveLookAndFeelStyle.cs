// Stand-in for DevExpress.LookAndFeel.ActiveLookAndFeelStyle (DevExpress, not served): the look a control draws with.
namespace DevExpress.LookAndFeel
{
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
}
