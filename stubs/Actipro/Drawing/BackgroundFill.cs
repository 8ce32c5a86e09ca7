// Stand-in for Actipro Shared (not served by any registry): base of the background fills a renderer paints with.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    public abstract class BackgroundFill
    {
        /// <summary>The plain colour this fill paints.</summary>
        public abstract Color Color { get; }
    }
}
