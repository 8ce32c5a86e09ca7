/*
 * Describes a grid view that can pin rows. It keeps the fixed rows as an integer list, separate
 * from the rows actually displayed, sets the look of a separator line, and maps a row handle to a
 * key.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace ZenmeMex.Common
{
    public interface IFixedRowView
    {
        bool EnableFixedRows { get; set; }

        IList<int> FixedRowsList { get; }

        bool EnableDrawFixedRowLine { get; set; }
        Color FixedRowLineColor { get; set; }
        int FixedRowLineWidth { get; set; }

        IEnumerable<int> FixedRowsActualDisplayList { get; }

        object GetRowKey(int aRowHandle);
    }
}
