// Stand-in for DevExpress.XtraBars.StateAppearances (DevExpress, not served): an appearance per mouse state.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }
}
