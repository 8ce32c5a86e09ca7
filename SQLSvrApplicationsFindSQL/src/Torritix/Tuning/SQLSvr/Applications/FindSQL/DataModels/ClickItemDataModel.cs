/*
 * Holds the command for a clickable item and raises change notification for ClickCommand only when
 * a different command instance is assigned.
 */
using System.Windows.Input;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class ClickItemDataModel : DataModel
    {
        private ICommand FClickCommand;
        public ICommand ClickCommand
        {
            get { return FClickCommand; }
            set
            {
                if (FClickCommand != value)
                {
                    FClickCommand = value;
                    RaisePropertyChanged(() => ClickCommand);
                }
            }
        }
    }
}
