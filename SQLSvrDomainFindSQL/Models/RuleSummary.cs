// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;
using System.Waf.Foundation;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A classification rule, how many SQL it matched  and whether the filter selects it; equal
    /// by rule.</summary>
    public class RuleSummary : Model
    {
        private bool FIsSelected;

        public string RuleID { get; set; }
        public int SQLCount { get; set; }
        public List<WorkloadSQL> RefSQLList { get; set; }

        public bool IsSelected
        {
            get { return FIsSelected; }
            set { if (FIsSelected != value) { FIsSelected = value; RaisePropertyChanged(nameof(IsSelected)); } }
        }

        public override bool Equals(object obj) => obj is RuleSummary r && r.RuleID == RuleID;
        public override int GetHashCode() => (RuleID ?? "").GetHashCode();
    }
}
