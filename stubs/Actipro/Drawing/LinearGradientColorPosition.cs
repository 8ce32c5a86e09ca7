// Stand-in for Actipro Shared (not served by any registry): a colour at a position (0..1) inside a linear gradient.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    public class LinearGradientColorPosition
    {
        public LinearGradientColorPosition(Color color, float position) { Color = color; Position = position; }

        public Color Color { get; }
        public float Position { get; }
    }
}
