// Written for the build: Analyze Impact's pages call 009's GridMultiSelectBehavior row walks on the view itself.
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    internal static class GridRowsExtensions
    {
        public static IEnumerable<int> GetRowHandles<T>(this GridView aView, TActionScope aScope, GridMultiSelectBehavior.GetCurrentRow<T> aCurrentRow) where T : class
        {
            return GridMultiSelectBehavior.GetRowHandles(aView, aScope, aCurrentRow);
        }

        public static IEnumerable<T> GetRows<T>(this GridView aView, TActionScope aScope, GridMultiSelectBehavior.GetCurrentRow<T> aCurrentRow) where T : class
        {
            return GridMultiSelectBehavior.GetRows(aView, aScope, aCurrentRow);
        }
    }
}
