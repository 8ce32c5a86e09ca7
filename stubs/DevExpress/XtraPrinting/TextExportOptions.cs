// Stand-in for DevExpress.XtraPrinting.TextExportOptions (DevExpress, not served): text export settings.
using System.Text;

namespace DevExpress.XtraPrinting
{
    public class TextExportOptions
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
        public string Separator { get; set; } = "\t";
    }
}
