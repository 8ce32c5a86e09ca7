// Written from 012's callers (Find SQL's own domain): only the members they use.
using System;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A statistic (its name, labels and kind) and, on a statement or a server, its value.</summary>
    public class StatInfo : ICloneable
    {
        public string StatName { get; set; }
        public string DisplayName { get; set; }
        public string DisplayShortName { get; set; }
        public StatisticType StatType { get; set; }
        public double Value { get; set; }
        public DateTime DateTimeValue { get; set; }
        public string DisplayValue { get; set; }
        public double Percentage { get; set; }
        public bool IsCurrentStat { get; set; }

        /// <summary>The statistic alone, without a value.</summary>
        public object Clone() => new StatInfo { StatName = StatName, DisplayName = DisplayName, DisplayShortName = DisplayShortName, StatType = StatType, IsCurrentStat = IsCurrentStat };

        /// <summary>The statistic with its value.</summary>
        public StatInfo CloneWithValue() => (StatInfo)MemberwiseClone();
    }
}
