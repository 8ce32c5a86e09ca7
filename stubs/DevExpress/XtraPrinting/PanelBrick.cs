// Stand-in for DevExpress.XtraPrinting.PanelBrick (DevExpress, not served): a brick holding bricks placed inside it.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class PanelBrick : VisualBrick
    {
        public PanelBrick() { }
        public PanelBrick(object owner) { Owner = owner; }

        public object Owner { get; private set; }
        public List<Brick> Bricks { get; } = new List<Brick>();

        internal override void Draw(Graphics g, RectangleF r)
        {
            base.Draw(g, r);
            foreach (Brick b in Bricks) b.Draw(g, new RectangleF(r.X + b.Rect.X, r.Y + b.Rect.Y, b.Rect.Width, b.Rect.Height));
        }
    }
}
