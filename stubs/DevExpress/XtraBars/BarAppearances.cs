// Stand-in for DevExpress.XtraBars.BarAppearances (DevExpress, not served): appearances of bars.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class BarAppearances
    {
        public StateAppearances BarAppearance { get; } = new StateAppearances();
        public AppearanceObject Bar { get; } = new AppearanceObject();
        public AppearanceObject Dock { get; } = new AppearanceObject();
        public AppearanceObject ItemsFont { get; } = new AppearanceObject();
    }
}
