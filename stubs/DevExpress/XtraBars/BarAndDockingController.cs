// Stand-in for DevExpress.XtraBars.BarAndDockingController (DevExpress, not served): shared bar look settings; the
// stand-in bars draw as WinForms tool strips, so they are only kept.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }

        public BarAppearances AppearancesBar { get; } = new BarAppearances();
        public BarProperties PropertiesBar { get; } = new BarProperties();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
