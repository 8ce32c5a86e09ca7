// Stand-in for DevExpress.XtraPrinting.Preview.PreviewBar (DevExpress, not served): the tool bar of a print preview.
using DevExpress.XtraBars;

namespace DevExpress.XtraPrinting.Preview
{
    public class PreviewBar : Bar
    {
    }
}
