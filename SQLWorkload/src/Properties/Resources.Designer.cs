// Written anew: the part's image resources, which ucManualInputUI reads (qso_*) and which ucWorkloadChartBase names
// through its rcSQLWorkload alias; no copy shipped.
namespace ZenmeMex.SQLWorkload.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.SQLWorkload.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap qso_delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("qso_delete"))); }
        }

        internal static System.Drawing.Bitmap qso_open {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("qso_open"))); }
        }

        internal static System.Drawing.Bitmap qso_paste {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("qso_paste"))); }
        }

        internal static System.Drawing.Bitmap qso_scanning_database {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("qso_scanning_database"))); }
        }
    }
}
