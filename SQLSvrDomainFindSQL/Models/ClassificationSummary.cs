// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;
using System.Waf.Foundation;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A classification type of a search's SQL  and whether the filter selects it; equal by
    /// type.</summary>
    public class ClassificationSummary : Model
    {
        private bool FIsSelected;

        public TClassificationType ClassificationType { get; set; }
        public List<WorkloadSQL> RefSQLList { get; set; }

        public bool IsSelected
        {
            get { return FIsSelected; }
            set { if (FIsSelected != value) { FIsSelected = value; RaisePropertyChanged(nameof(IsSelected)); } }
        }

        public override bool Equals(object obj) => obj is ClassificationSummary c && c.ClassificationType == ClassificationType;
        public override int GetHashCode() => ClassificationType.GetHashCode();
    }
}
