// Stand-in for DevExpress.XtraGrid.Registrator.InfoCollection (DevExpress, not served): the view kinds a grid knows,
// by view name; a later registration of a name replaces the earlier one.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraGrid.Registrator
{
    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        public BaseInfoRegistrator this[string viewName] { get { return this.LastOrDefault(r => r.ViewName == viewName); } }

        public bool Contains(string viewName) { return this[viewName] != null; }
    }
}
