// Stand-in for DevExpress.Utils.Menu.DXMenuItem (DevExpress, not served): an item of a DevExpress context menu; it
// becomes a ToolStripMenuItem when the menu shows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public event EventHandler Click;

        public DXMenuItem() : this(string.Empty) { }
        public DXMenuItem(string caption) : this(caption, null) { }
        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }
        public DXMenuItem(string caption, EventHandler click, Image image) { Caption = caption; Image = image; if (click != null) Click += click; }

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Shortcut Shortcut { get; set; }

        public void GenerateClickEvent() { OnClick(); }

        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem CreateStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, ShortcutKeys = (Keys)Shortcut };
            i.Click += (s, e) => OnClick();
            return i;
        }
    }
}
