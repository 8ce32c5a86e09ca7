namespace ZenmeMex.Oracle.Common {
    /// <summary>
    ///   Resource class of the Oracle common texts (written from its callers in Analyze Impact; no copy came with the source).
    /// </summary>
    public class rsOracleCommon {
        private static global::System.Resources.ResourceManager resourceMan;
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.Oracle.Common.rsOracleCommon", typeof(rsOracleCommon).Assembly);
                return resourceMan;
            }
        }
        public static global::System.Globalization.CultureInfo Culture { get; set; }
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string All {
            get {
                return ResourceManager.GetString("All", Culture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string Default {
            get {
                return ResourceManager.GetString("Default", Culture);
            }
        }
    }
}
