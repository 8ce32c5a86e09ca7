/*
 * Shows a popup at a point or next to a grid column or cell, and lets the owning editor ask it to
 * close.
 */
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.Common
{
    public interface IShowPopup
    {
        bool ClosePopupByOwnerEdit();
        void Show(Point aPoint);
        void Show(GridView aGrid, GridColumn aColumn);
        void Show(GridView aGrid, int aRowHandle, GridColumn aColumn);
    }
}
