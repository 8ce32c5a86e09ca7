// Stand-in for DevExpress.Xpf.Charts.DrawOptions: the colour a point is drawn in.
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public class DrawOptions
    {
        public Color Color { get; set; }
    }
}
