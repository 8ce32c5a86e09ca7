/*
 * Declares the validation mode enum and the delegate signatures that the bind-variable control and
 * its grid, browse and SQL-text views use for callbacks. Most are void notifications. The
 * bool-returning ones let a handler accept or reject a type or value, and their ref parameters let
 * it rewrite that value in place. delegate_ShowSQLTextModeChanged takes a mode nested in
 * ucBindVars and returns a string.
 */
using System;
using System.Windows.Forms;

using System.Data.OleDb;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;


namespace ZenmeMex.Common.CommonUserCtrls
{
    public enum TValidationMode { None, RowByRow };

    public delegate void delegate_BindVarViewSelectedRowChanged(object aOldObject, object aNewObje);
    
    public delegate void delegate_BrowseDataRefresh(string aSelectSQL);
    
    public delegate void delegate_BrowseGridScrollbarRoll(int aTopRowIndex);
    
    public delegate void delegate_BrowseTableChanged(object aSelectedObject);
    
    public delegate bool delegate_CheckBindVarTypeIsValid(string aTypeName);
    
    /// <summary>
    /// Both arguments are ref, so a handler can replace the type name and the value together and
    /// report success through the bool.
    /// </summary>
    public delegate bool delegate_ConvertTypeAndValue(ref string aType, ref object aValue);
    
    public delegate string delegate_GetQuotaionOrBracketString(string orgStr);
    
    public delegate string delegate_GridViewCustomDrawGroupText(
                        object aGroupRowObject,
                        GridGroupRowInfo aGroupRowInfo);

    public delegate void delegate_GridViewDataSourceChanged(
                        DevExpress.XtraGrid.Views.Grid.GridView aView);
    
    public delegate void delegate_SelectedAndChangeBrowseTable(
                        object sender,
                        ButtonPressedEventArgs e);

    public delegate string delegate_ShowSQLTextModeChanged(
                        object aSelectedBindVarObj,
                        ucBindVars.TShowSQLTextMode aShowMode);
    
    public delegate void delegate_ValidDataTypeAndValueComplete(
                        object sender, 
                        EventArgs e);

    public delegate bool delegate_ValidateDataTypeAndValue(
                        ref object aValue,
                        string aType);
}
