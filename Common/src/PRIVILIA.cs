using ZenmeMex.Common.Business;

namespace ZenmeMex.Common {
    public static class PRIVILIA {
        static TWinPRIVILIA FQSOI;
        static TWinPRIVILIA FUIA_PRIVILIA;

        /// <summary>
        /// Host and UIAHost each create a separate TWinPRIVILIA on first access and keep it for the
        /// life of the process.
        /// </summary>
        public static TBasePRIVILIA Host {
            get {
                if (FQSOI == null) {
                    FQSOI = new TWinPRIVILIA();
                }
                return FQSOI;
            }
        }

        public static TBasePRIVILIA UIAHost {
            get {
                if (FUIA_PRIVILIA == null) {
                    FUIA_PRIVILIA = new TWinPRIVILIA();
                }
                return FUIA_PRIVILIA;
            }
        }
    }
}
