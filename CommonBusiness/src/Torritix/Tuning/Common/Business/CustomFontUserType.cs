/*
 * Kinds of control that take a custom font; None is the default value.
 */
namespace Torritix.Tuning.Common.Business
{ 
    public enum CustomFontUserType
    {
        None,
        SQLTextEditor,
        DataGrid,
        Report
    }
}
