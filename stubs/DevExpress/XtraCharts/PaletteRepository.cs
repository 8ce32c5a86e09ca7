// Stand-in for DevExpress.XtraCharts.PaletteRepository (DevExpress, not served): a chart's palettes by name.
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
    public class PaletteRepository
    {
        private readonly Dictionary<string, Palette> FPalettes = new Dictionary<string, Palette>();

        public void Add(string name, Palette palette) { FPalettes[name] = palette; }

        public Palette this[string name] { get { Palette p; return name != null && FPalettes.TryGetValue(name, out p) ? p : null; } }
    }
}
