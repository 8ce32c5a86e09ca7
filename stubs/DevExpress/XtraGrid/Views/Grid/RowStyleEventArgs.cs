// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs (DevExpress, not served): lets a handler change the appearance of a whole row before it is drawn.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowStyleEventArgs : System.EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle; Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool HighPriority { get; set; }
    }
}
