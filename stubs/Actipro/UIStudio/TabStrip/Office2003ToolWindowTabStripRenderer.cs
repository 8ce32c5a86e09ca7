// Stand-in for Actipro UIStudio TabStrip (not served by any registry): the Office 2003 look for tool window tabs.
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.TabStrip
{
    public class Office2003ToolWindowTabStripRenderer : TabStripRenderer
    {
        public Office2003ToolWindowTabStripRenderer(WindowsColorSchemeType colorScheme) : base(colorScheme) { }
    }
}
