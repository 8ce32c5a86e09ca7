// Stand-in for Actipro Shared (not served by any registry): a fill of one solid colour.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    public class SolidColorBackgroundFill : BackgroundFill
    {
        private readonly Color FColor;
        public SolidColorBackgroundFill(Color color) { FColor = color; }
        public override Color Color { get { return FColor; } }
    }
}
