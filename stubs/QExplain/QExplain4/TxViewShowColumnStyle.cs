// Stand-in for the QExplain4 ActiveX plan viewer's type library (the maker's COM control, not served): which columns
// the plan view shows.
namespace QExplain4
{
    public enum TxViewShowColumnStyle
    {
        scsSimple, scsOperator, scsOperatorArgument, scsOperatorStatistics,
        sc_HorizentalOnly, sc_VerticalOnly, sc_BothHorizentalVertical, sc_CustomView,
        VSCS_OPERATION_AND_ALL_PROPERTIES_STYLE, VSCS_OPERATION_AND_ALL_PROPERTIES_STYLE_WO_ARGUMENT,
        VSCS_ALL_RUNTIME_INFO_PROPERTIES_STYLE, VSCS_SQL_ACTUAL_STATS_COMPARISON_STYLE
    }
}
