// Stand-in for DevExpress.XtraGrid.Export.BaseExportLink (DevExpress, not served): exports a view's shown rows to an
// export provider (display texts, or values as text).
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Export
{
    public class BaseExportLink
    {
        private readonly ColumnView FView;
        private readonly IExportProvider FProvider;

        internal BaseExportLink(ColumnView view, IExportProvider provider) { FView = view; FProvider = provider; }

        public bool ExportCellsAsDisplayText { get; set; }

        public bool ExportTo(bool refresh)
        {
            List<GridColumn> cols = FView.VisibleColumns.ToList();
            var rows = new List<IList<string>>();
            for (int h = 0; h < FView.RowCount; h++)
                rows.Add(cols.Select(c => ExportCellsAsDisplayText ? FView.GetRowCellDisplayText(h, c) : System.Convert.ToString(FView.GetRowCellValue(h, c))).ToList());
            FProvider.Commit(cols.Select(c => c.GetCaption()).ToList(), rows);
            return true;
        }
    }
}
