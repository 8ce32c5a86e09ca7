// Written for the build: no copy came with the source. Fonts embedded in this assembly's resources: LoadFontResource
// reads a font file from a manifest resource into a private collection under a name; GetEmbeddedFont gives a Font of
// a loaded family. Failures throw with the rcCommon texts, which callers catch to fall back to their designer fonts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace ZenmeMex.Common
{
    public static class Fonts
    {
        private static readonly PrivateFontCollection FCollection = new PrivateFontCollection();
        private static readonly Dictionary<string, string> FFamilies = new Dictionary<string, string>();

        public static void LoadFontResource(string aResourceName, string aFontName)
        {
            lock (FFamilies)
            {
                if (FFamilies.ContainsKey(aFontName)) return;
                try
                {
                    byte[] lData;
                    using (Stream lStream = typeof(Fonts).Assembly.GetManifestResourceStream(aResourceName))
                    {
                        if (lStream == null) throw new FileNotFoundException(aResourceName);
                        lData = new byte[lStream.Length];
                        lStream.Read(lData, 0, lData.Length);
                    }
                    int lBefore = FCollection.Families.Length;
                    IntPtr lPtr = Marshal.AllocCoTaskMem(lData.Length);
                    try
                    {
                        Marshal.Copy(lData, 0, lPtr, lData.Length);
                        FCollection.AddMemoryFont(lPtr, lData.Length);
                    }
                    finally { Marshal.FreeCoTaskMem(lPtr); }
                    FFamilies[aFontName] = FCollection.Families[Math.Min(lBefore, FCollection.Families.Length - 1)].Name;
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException(string.Format(rcCommon.ErrorOccurredLoadingEmbeddedFontError0, e.Message), e);
                }
            }
        }

        public static Font GetEmbeddedFont(string aFontName, float aSize, FontStyle aStyle)
        {
            string lFamily;
            lock (FFamilies)
                if (!FFamilies.TryGetValue(aFontName, out lFamily))
                    throw new InvalidOperationException(string.Format(rcCommon.RequestedEmbeddedFont0NotLoaded, aFontName));
            foreach (FontFamily lFontFamily in FCollection.Families)
                if (lFontFamily.Name == lFamily) return new Font(lFontFamily, aSize, aStyle);
            throw new InvalidOperationException(string.Format(rcCommon.RequestedFont0NotFoundInPrivateFontCollection, aFontName));
        }
    }
}
