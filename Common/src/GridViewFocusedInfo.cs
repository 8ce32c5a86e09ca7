/*
 * Holds a fixed record of one grid focus change: the row handle and data source row index that
 * lost focus, and the pair that gained it. The constructor sets all four values once, and
 * read-only properties expose them. The debugger display groups them as previous and current.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.Common
{
    [System.Diagnostics.DebuggerDisplay("GridViewFocusedInfo: Pre[Handle:{PrevFocusedRowHandle} Index:{DataSourceRowIndexByPrevFocused}] Cur[Handle:{FocusedRowHandle} Index:{DataSourceRowIndexByFocused}]")]
    public class GridViewFocusedInfo
    {
        private int fPrevFocusedRowHandle;
        private int fDataSourceRowIndexByPrevFocused;
        private int fFocusedRowHandle;
        private int fDataSourceRowIndexByFocused;

        public int PrevFocusedRowHandle
        {
            get { return fPrevFocusedRowHandle; }
        }
        public int DataSourceRowIndexByPrevFocused
        {
            get { return fDataSourceRowIndexByPrevFocused; }
        }
        public int FocusedRowHandle
        {
            get { return fFocusedRowHandle; }
        }
        public int DataSourceRowIndexByFocused
        {
            get { return fDataSourceRowIndexByFocused; }
        }

        /// <summary>
        /// Arguments come in previous-then-current order, each a row handle followed by its data
        /// source row index. No value is checked, so negative handles are stored unchanged.
        /// </summary>
        public GridViewFocusedInfo(int aPrevFocusedRowHandle, int aDataSourceRowIndexByPrevFocused,
            int aFocusedRowHandle, int aDataSourceRowIndexByFocused)
        {
            this.fPrevFocusedRowHandle = aPrevFocusedRowHandle;
            this.fDataSourceRowIndexByPrevFocused = aDataSourceRowIndexByPrevFocused;
            this.fFocusedRowHandle = aFocusedRowHandle;
            this.fDataSourceRowIndexByFocused = aDataSourceRowIndexByFocused;
        }
    }
}
