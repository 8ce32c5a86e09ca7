// Stand-in for DevExpress.XtraGrid.FormatConditionEnum (DevExpress, not served): how a format condition tests a value.
namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
}
