// Stand-in for DevExpress.Xpf.Grid.GridColumnDataEventArgs: asks for (IsGetData) or hands back the value of an
// unbound column's cell in the row at ListSourceRowIndex.
using System;

namespace DevExpress.Xpf.Grid
{
    public class GridColumnDataEventArgs : EventArgs
    {
        private readonly GridControl FGrid;

        public GridColumnDataEventArgs(GridControl aGrid, GridColumn aColumn, int aListSourceRowIndex, bool aIsGetData, object aValue)
        {
            FGrid = aGrid; Column = aColumn; ListSourceRowIndex = aListSourceRowIndex; IsGetData = aIsGetData; Value = aValue;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public object Value { get; set; }

        /// <summary>The named property of this event's row.</summary>
        public object GetListSourceFieldValue(string aFieldName)
        {
            return FGrid.GetFieldValue(FGrid.GetRow(ListSourceRowIndex), aFieldName);
        }
    }
}
