// Stand-in for DevExpress.Utils.Drawing.GroupObjectInfoArgs (DevExpress, not served): what a group painter lays out and
// draws: the bounds, the caption text and appearance, and where the caption text goes.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GroupObjectInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; } = string.Empty;
        public AppearanceObject AppearanceCaption { get; set; } = new AppearanceObject();
        public Rectangle CaptionBounds { get; set; }
        public Rectangle TextBounds { get; set; }
    }
}
