// ZenmeMex.Common.Applications.DataModels.FilterCriteriaDataModel (the program's own, written from its callers in
// 012): a row of the filter control: a condition with the command of its button (remove for a condition, add for the
// root that joins them).
using System.Windows.Input;

namespace ZenmeMex.Common.Applications.DataModels
{
    public class FilterCriteriaDataModel
    {
        /// <summary>A condition row.</summary>
        public FilterCriteriaDataModel(string aOperatorName, string aOperatorType, object aValue, ICommand aCommand)
        {
            FilterCritera = new FilterCriteria { OperatorName = aOperatorName, OperatorType = aOperatorType, OperatorValue = aValue };
            Command = aCommand;
        }

        /// <summary>The root row, joining the conditions with its operator ("And").</summary>
        public FilterCriteriaDataModel(string aOperatorName, ICommand aCommand)
        {
            FilterCritera = new FilterCriteria { ActionName = aOperatorName, IsRootNood = true };
            Command = aCommand;
        }

        public FilterCriteria FilterCritera { get; }
        public ICommand Command { get; }
    }
}
