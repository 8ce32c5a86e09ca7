// Written from 012's callers (Find SQL's own domain): only the members they use.
using System;
using System.Collections.Generic;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A collected statement, batch or object: its text, key and info columns and statistics; equal by ID.</summary>
    public class BaseSQL : BaseUniqueID
    {
        public string SQLName { get; set; }
        public string SQLText { get; set; }
        public string SQLTextShort { get; set; }
        /// <summary>The row number: the list numbers its rows from 0 (Index).</summary>
        public string DisplayID => (Index + 1).ToString();
        public int Index { get; set; }
        public int TopN { get; set; }
        public Dictionary<string, string> SQLKeyList { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> SQLInfoList { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, StatInfo> SQLActaulStatList { get; set; } = new Dictionary<string, StatInfo>();
        public List<StatInfo> DisplayStatList { get; set; }
        public List<StatInfo> TopNConsumedStatList { get; set; }
        public double DisplayStatValue { get; set; }
        public DateTime DisplayStatDateTimeValue { get; set; }
        public List<double> CompareDisplayValueList { get; set; }
        public double MaxStatValue { get; set; }
        public DateTime MaxStatDateTimeValue { get; set; }

        /// <summary>Takes what a later reply of the engine filled in; what it left empty stays.</summary>
        public virtual void Update(BaseSQL aSQL)
        {
            if (aSQL == null) return;
            if (!string.IsNullOrEmpty(aSQL.SQLName)) SQLName = aSQL.SQLName;
            if (!string.IsNullOrEmpty(aSQL.SQLText)) SQLText = aSQL.SQLText;
            if (!string.IsNullOrEmpty(aSQL.SQLTextShort)) SQLTextShort = aSQL.SQLTextShort;
            foreach (var i in aSQL.SQLKeyList) SQLKeyList[i.Key] = i.Value;
            foreach (var i in aSQL.SQLInfoList) SQLInfoList[i.Key] = i.Value;
            foreach (var i in aSQL.SQLActaulStatList) SQLActaulStatList[i.Key] = i.Value;
        }
    }
}
