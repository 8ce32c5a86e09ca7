// Stand-in for DevExpress.XtraBars.BarLinkUserDefines (DevExpress, not served): which link settings a designer stored.
using System;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        Caption = 1,
        Glyph = 2,
        PaintStyle = 4,
        Width = 8,
        KeyTip = 16
    }
}
