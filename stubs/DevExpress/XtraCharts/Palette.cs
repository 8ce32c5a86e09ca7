// Stand-in for DevExpress.XtraCharts.Palette (DevExpress, not served): the colours points and series take in turn.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class Palette
    {
        public Palette(string name, PaletteScaleMode scaleMode, PaletteEntry[] entries) { Name = name; ScaleMode = scaleMode; Entries = new List<PaletteEntry>(entries); }

        public string Name { get; private set; }
        public PaletteScaleMode ScaleMode { get; private set; }
        internal List<PaletteEntry> Entries { get; private set; }

        /// <summary>
        /// The index wraps round whatever ScaleMode says, so Extrapolate repeats colours here,
        /// unlike DevExpress, which derives new ones.
        /// </summary>
        internal Color this[int index] { get { return Entries.Count == 0 ? Color.Gray : Entries[index % Entries.Count].Color; } }

        internal static readonly Palette Default = new Palette("Default", PaletteScaleMode.Repeat, new[]
        {
            new PaletteEntry(Color.FromArgb(79, 129, 189)), new PaletteEntry(Color.FromArgb(192, 80, 77)), new PaletteEntry(Color.FromArgb(155, 187, 89)),
            new PaletteEntry(Color.FromArgb(128, 100, 162)), new PaletteEntry(Color.FromArgb(75, 172, 198)), new PaletteEntry(Color.FromArgb(247, 150, 70))
        });
    }
}
