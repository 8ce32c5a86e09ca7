namespace ZenmeMex.Oracle.Common {
    /// <summary>
    ///   Resource class of the Oracle SQL texts (written from its callers, TClassificationType_LangTran*).
    /// </summary>
    internal class rcSQL_TempForReport {
        private static global::System.Resources.ResourceManager resourceMan;
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.Oracle.Common.rcSQL_TempForReport", typeof(rcSQL_TempForReport).Assembly);
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        /// <summary>
        ///   Looks up a localized string similar to Problematic.
        /// </summary>
        internal static string TClassificationType_Problematic {
            get {
                return ResourceManager.GetString("TClassificationType_Problematic", Culture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Complex.
        /// </summary>
        internal static string TClassificationType_Complex {
            get {
                return ResourceManager.GetString("TClassificationType_Complex", Culture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Simple.
        /// </summary>
        internal static string TClassificationType_Simple {
            get {
                return ResourceManager.GetString("TClassificationType_Simple", Culture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        internal static string TClassificationType_Invalid {
            get {
                return ResourceManager.GetString("TClassificationType_Invalid", Culture);
            }
        }
    }
}
