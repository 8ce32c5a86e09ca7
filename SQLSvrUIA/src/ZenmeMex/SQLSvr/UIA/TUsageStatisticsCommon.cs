// Written from its callers (UIACustomUsageStatistics); no file held it.
namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>A labelled range of a usage-statistics value; DEFAULT_INT_FOR_IGNORE as a bound leaves that side open.</summary>
    public class RangeValue
    {
        public readonly double Low, High;
        public readonly string Label;

        public RangeValue(double aLow, double aHigh, string aLabel)
        {
            Low = aLow;
            High = aHigh;
            Label = aLabel;
        }
    }

    /// <summary>The usage-statistics attributes that Optimize Indexes reports.</summary>
    public enum CustomStatistics_Attributes
    {
        SQLWorkloadSize, AdvancedOptions_ConcatIndexMaxLength, AdvancedOptions_MaxNumberOfIndexes, SelectStatementPercentage,
        PercentageImprovement, PercentageofAffectedSQL, PercentageofImprovedSQL, IndexesRecommended,
        PercentageImprovementofDeletedOptimizedIndexesSession, PercentageofAffectedSQLinDeletedOptimizedIndexesSession,
        PercentageofImprovedSQLinDeletedOptimizedIndexesSession, IndexesRecommendedinDeletedOptimizedIndexesSession
    }

    /// <summary>The range rules the custom usage statistics share.</summary>
    public class TUsageStatisticsCommon
    {
        public const int DEFAULT_INT_FOR_IGNORE = -1;

        /// <summary>The index of the first range holding aValue; -1 when none does.</summary>
        public static int Between(double aValue, RangeValue[] aRanges)
        {
            for (int i = 0; i < aRanges.Length; i++)
                if ((aRanges[i].Low == DEFAULT_INT_FOR_IGNORE || aValue >= aRanges[i].Low)
                    && (aRanges[i].High == DEFAULT_INT_FOR_IGNORE || aValue <= aRanges[i].High))
                    return i;
            return -1;
        }

        /// <summary>The label of range aIndex, the value reported for aAttribute.</summary>
        public static string GetValueStringFromRange(CustomStatistics_Attributes aAttribute, RangeValue[] aRanges, int aIndex)
        {
            return aRanges[aIndex].Label;
        }
    }
}
