// Written anew: the part's image resources, which frmVirtualIndex (qso_warning) and the criteria controls
// (qso_warning_16) read; no copy shipped.
namespace ZenmeMex.SQLSvr.SQLWorkload.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap qso_warning {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("qso_warning"))); }
        }

        internal static System.Drawing.Bitmap qso_warning_16 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("qso_warning_16"))); }
        }
    }
}
