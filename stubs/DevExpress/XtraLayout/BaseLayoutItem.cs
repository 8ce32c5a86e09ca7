// Stand-in for DevExpress.XtraLayout.BaseLayoutItem (DevExpress, not served): an area of a layout control, at its design
// location and size.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility FVisibility;

        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        public Padding Padding { get; set; } = new Padding(2, 2, 2, 2);
        public Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        internal LayoutControl Owner { get; set; }

        public LayoutVisibility Visibility
        {
            get { return FVisibility; }
            set { FVisibility = value; Owner?.PerformLayout(); }
        }

        public bool IsVisible { get { return FVisibility == LayoutVisibility.Always || FVisibility == LayoutVisibility.OnlyInRuntime; } }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
