// Written for the build: no copy came with the source. The default-layout resource that the layout
// loaders fall back to when no saved layout file exists (rcLayouts.resx). It ships the splitter of Optimize Indexes'
// index script page at its designer position (that page takes the position from a fresh control loaded with this
// default); the other controls keep their designer layout.
using System.Resources;

namespace ZenmeMex.SQLSvr.Common
{
    public class rcLayouts
    {
        private static ResourceManager FResourceManager;

        public static ResourceManager ResourceManager
        {
            get { return FResourceManager ?? (FResourceManager = new ResourceManager("ZenmeMex.SQLSvr.Common.rcLayouts", typeof(rcLayouts).Assembly)); }
        }
    }
}
