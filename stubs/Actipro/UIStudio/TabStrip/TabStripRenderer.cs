// Stand-in for Actipro UIStudio TabStrip (not served by any registry): base of the renderers that paint the tabs of
// docked windows; it keeps the fills of a button under the mouse (hot) and pressed.
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.TabStrip
{
    public abstract class TabStripRenderer
    {
        protected TabStripRenderer(WindowsColorSchemeType colorScheme) { ColorScheme = colorScheme; }

        public WindowsColorSchemeType ColorScheme { get; }
        public BackgroundFill TabStripButtonHotBackgroundFill { get; set; }
        public BackgroundFill TabStripButtonHotPressedBackgroundFill { get; set; }
    }
}
