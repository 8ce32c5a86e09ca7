// ZenmeMex.Common.Applications.DataModels.BarCheckButtonDataModel (the program's own, written from its callers in
// 012): a toolbar button that stays pressed.
namespace ZenmeMex.Common.Applications.DataModels
{
    public class BarCheckButtonDataModel : BaseUIDataModel
    {
        private bool FIsChecked;

        public bool IsChecked
        {
            get { return FIsChecked; }
            set { if (FIsChecked != value) { FIsChecked = value; RaisePropertyChanged(nameof(IsChecked)); } }
        }
    }
}
