// Stand-in for DevExpress.XtraTab.Registrator.PaintStyleCollection (DevExpress, not served): the registered tab paint
// styles, by name (a later one of the same name wins).
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraTab.Registrator
{
    public class PaintStyleCollection : Collection<BaseViewInfoRegistrator>
    {
        public static PaintStyleCollection DefaultPaintStyles { get; } = new PaintStyleCollection();

        public BaseViewInfoRegistrator this[string name] { get { return this.LastOrDefault(r => r.ViewName == name); } }
    }
}
