// Stand-in for Actipro UIStudio Dock string resources (not served by any registry): custom texts that replace the
// docking menu strings, kept by their resource name.
using System.Collections.Generic;

namespace ActiproSoftware.Products.Docking
{
    public static class SR
    {
        private static readonly Dictionary<string, string> FCustom = new Dictionary<string, string>();

        public static void SetCustomString(string name, string value) { FCustom[name] = value; }
    }
}
