// Stand-in for Actipro UIStudio TabStrip (not served by any registry): the Office 2003 look for document tabs.
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.TabStrip
{
    public class Office2003DocumentWindowTabStripRenderer : TabStripRenderer
    {
        public Office2003DocumentWindowTabStripRenderer(WindowsColorSchemeType colorScheme) : base(colorScheme) { }
    }
}
