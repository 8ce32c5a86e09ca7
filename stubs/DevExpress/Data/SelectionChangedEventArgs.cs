// Stand-in for DevExpress.Data.SelectionChangedEventArgs (DevExpress, not served): which row was added to or removed
// from a view's selection (Refresh when many changed at once).
using System.ComponentModel;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : CollectionChangeEventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) : base(action, controllerRow) { ControllerRow = controllerRow; }

        public int ControllerRow { get; private set; }
    }
}
