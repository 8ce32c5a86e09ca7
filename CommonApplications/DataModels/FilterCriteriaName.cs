// ZenmeMex.Common.Applications.DataModels.FilterCriteriaName (the program's own, written from its callers in 015): a
// name in a filter condition as shown to the user; the filter control gives it as text.
namespace ZenmeMex.Common.Applications.DataModels
{
    public class FilterCriteriaName
    {
        public string DisplayName { get; set; }

        public static implicit operator FilterCriteriaName(string aName) => aName == null ? null : new FilterCriteriaName { DisplayName = aName };

        public override string ToString() => DisplayName;
    }
}
