// ZenmeMex.Common.Applications.DataModels.BaseUIDataModel (the program's own, written from its callers in 012): an
// item of a toolbar or a popup menu that a view builds from the list it is given (its name, caption, hint, image,
// command and where and whether it shows).
using System.Waf.Foundation;
using System.Windows.Input;

namespace ZenmeMex.Common.Applications.DataModels
{
    public class BaseUIDataModel : Model
    {
        private bool FIsVisible = true;
        private string FDisplayName;

        public string Name { get; set; }
        public string Hints { get; set; }
        public ToolBarGlyphType Glyph { get; set; }
        public ToolBarGlyphType LargeGlyph { get; set; }
        public bool IsShowCaption { get; set; } = true;
        public bool IsAlignmentFar { get; set; }
        public ICommand CommandAction { get; set; }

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
