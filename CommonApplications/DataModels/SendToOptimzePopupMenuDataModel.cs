// ZenmeMex.Common.Applications.DataModels.SendToOptimzePopupMenuDataModel (the program's own, written from its callers in 012): the "Send to
// Optimize" popup menu, whose two items send the SQL to be rewritten or to get a plan control.
using System.Windows.Input;

namespace ZenmeMex.Common.Applications.DataModels
{
    public class SendToOptimzePopupMenuDataModel : BaseUIDataModel
    {
        public SendToOptimzePopupMenuDataModel(ICommand aRewriteCommand, ICommand aPlanControlCommand)
        {
            RewriteCommand = aRewriteCommand;
            PlanControlCommand = aPlanControlCommand;
        }

        public ICommand RewriteCommand { get; }
        public ICommand PlanControlCommand { get; }
    }
}
