/*
 * Declares general-purpose delegate signatures, including two that hand a grid view and its column
 * lists to a callback that sets columns or sort order.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace ZenmeMex.Common
{
    public delegate bool delegeate_bool();

    public delegate string delegate_String();

    public delegate void delegate_PassString(string aPassingString);

    public delegate object delegate_Obj(object aObject);

    /// <summary>
    /// bObject is typed string, not object, unlike the first parameter.
    /// </summary>
    public delegate object delegate_TwoObj(object aObject, string bObject);

    public delegate void delegate_General();

    public delegate void delegate_SetViewColumns(DevExpress.XtraGrid.Views.Grid.GridView aView, BindingList<DevExpress.XtraGrid.Columns.GridColumn> aList);

    public delegate void delegate_SetViewSortInfo(
        DevExpress.XtraGrid.Views.Grid.GridView aView, 
        BindingList<DevExpress.XtraGrid.Columns.GridColumn> aList, 
        BindingList<DevExpress.XtraGrid.Columns.GridColumn> aSortList);
}
