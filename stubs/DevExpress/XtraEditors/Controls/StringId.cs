// Stand-in for DevExpress.XtraEditors.Controls.StringId (DevExpress, not served): the editors' string ids.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Holds only filter and progress ids, so their integer values need not match those of the
    /// DevExpress enum, which has many more members; casting these to or from int gives other
    /// numbers.
    /// </summary>
    public enum StringId
    {
        FilterClauseAnyOf, FilterClauseBeginsWith, FilterClauseBetween, FilterClauseBetweenAnd, FilterClauseContains,
        FilterClauseDoesNotContain, FilterClauseDoesNotEqual, FilterClauseEndsWith, FilterClauseEquals,
        FilterClauseGreater, FilterClauseGreaterOrEqual, FilterClauseIsNotNull, FilterClauseIsNotNullOrEmpty,
        FilterClauseIsNull, FilterClauseIsNullOrEmpty, FilterClauseLess, FilterClauseLessOrEqual, FilterClauseLike,
        FilterClauseNoneOf, FilterClauseNotBetween, FilterClauseNotLike, FilterCriteriaToStringBetween,
        FilterCriteriaToStringBinaryOperatorLike, FilterCriteriaToStringFunctionContains,
        FilterCriteriaToStringFunctionEndsWith, FilterCriteriaToStringFunctionIsNullOrEmpty,
        FilterCriteriaToStringFunctionIsOutlookIntervalBeyondThisYear,
        FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisMonth,
        FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisWeek,
        FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisYear,
        FilterCriteriaToStringFunctionIsOutlookIntervalLastWeek,
        FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisMonth,
        FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisWeek,
        FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisYear,
        FilterCriteriaToStringFunctionIsOutlookIntervalNextWeek,
        FilterCriteriaToStringFunctionIsOutlookIntervalPriorThisYear,
        FilterCriteriaToStringFunctionIsOutlookIntervalToday, FilterCriteriaToStringFunctionIsOutlookIntervalTomorrow,
        FilterCriteriaToStringFunctionIsOutlookIntervalYesterday, FilterCriteriaToStringFunctionStartsWith,
        FilterCriteriaToStringGroupOperatorAnd, FilterCriteriaToStringGroupOperatorOr, FilterCriteriaToStringIn,
        FilterCriteriaToStringIsNotNull, FilterCriteriaToStringNotLike, FilterCriteriaToStringUnaryOperatorIsNull,
        FilterCriteriaToStringUnaryOperatorNot, FilterDateTimeOperatorMenuCaption, FilterEmptyEnter, FilterGroupAnd,
        FilterGroupNotAnd, FilterGroupNotOr, FilterGroupOr, FilterMenuAddNewParameter, FilterMenuClearAll,
        FilterMenuConditionAdd, FilterMenuGroupAdd, FilterMenuRowRemove, FilterOutlookDateText,
        FilterToolTipElementAdd, FilterToolTipKeysAdd, FilterToolTipKeysRemove, FilterToolTipNodeAction,
        FilterToolTipNodeAdd, FilterToolTipNodeRemove, FilterToolTipValueType, ProgressCancel, ProgressExport
    }
}
