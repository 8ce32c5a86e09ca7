// Stand-in for DevExpress.XtraPrintingLinks.CompositeLink (DevExpress, not served): a link whose document is several
// links' documents one after another.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrintingLinks
{
    public class CompositeLink : Link
    {
        public CompositeLink(PrintingSystemBase ps) : base(ps) { }

        public List<Link> Links { get; } = new List<Link>();

        public override void CreateDocument()
        {
            base.CreateDocument();
            foreach (Link l in Links)
            {
                float top = PrintingSystem.Bricks.Count == 0 ? 0 : PrintingSystem.Bricks.Max(b => b.Rect.Bottom);
                var part = new PrintingSystem();
                l.PrintingSystem = part;
                l.CreateDocument();
                foreach (Brick b in part.Bricks) PrintingSystem.Graph.DrawBrick(b, new System.Drawing.RectangleF(b.Rect.X, b.Rect.Y + top, b.Rect.Width, b.Rect.Height));
            }
        }
    }
}
