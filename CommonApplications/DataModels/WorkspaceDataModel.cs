// ZenmeMex.Common.Applications.DataModels.WorkspaceDataModel (the program's own, from its callers in 012): one
// docked workspace pane of a module: its name, its caption and whether it is shown.
using System.Waf.Foundation;

namespace ZenmeMex.Common.Applications.DataModels
{
    public class WorkspaceDataModel : Model
    {
        private bool FIsVisible = true;
        private string FDisplayName;

        public string Name { get; set; }

        public string DisplayName
        {
            get { return FDisplayName; }
            set { if (FDisplayName != value) { FDisplayName = value; RaisePropertyChanged(nameof(DisplayName)); } }
        }

        public bool IsVisible
        {
            get { return FIsVisible; }
            set { if (FIsVisible != value) { FIsVisible = value; RaisePropertyChanged(nameof(IsVisible)); } }
        }
    }
}
