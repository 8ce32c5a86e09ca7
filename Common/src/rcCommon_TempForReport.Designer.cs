// Resource class written for the build: no copy of it came with the source. Its strings are
// taken from the doc comments of the same keys in the other resource classes, or are the key names.
namespace ZenmeMex.Common {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class rcCommon_TempForReport {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.Common.rcCommon_TempForReport", typeof(rcCommon_TempForReport).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to PM_Analyzer.
        /// </summary>
        internal static string PM_Analyzer {
            get {
                return ResourceManager.GetString("PM_Analyzer", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_BatchOptimizer.
        /// </summary>
        internal static string PM_BatchOptimizer {
            get {
                return ResourceManager.GetString("PM_BatchOptimizer", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_BenchmarkFactory.
        /// </summary>
        internal static string PM_BenchmarkFactory {
            get {
                return ResourceManager.GetString("PM_BenchmarkFactory", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_GlobalIndexing.
        /// </summary>
        internal static string PM_GlobalIndexing {
            get {
                return ResourceManager.GetString("PM_GlobalIndexing", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_Inspector.
        /// </summary>
        internal static string PM_Inspector {
            get {
                return ResourceManager.GetString("PM_Inspector", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_ManagePlanGuides.
        /// </summary>
        internal static string PM_ManagePlanGuides {
            get {
                return ResourceManager.GetString("PM_ManagePlanGuides", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_ManagePlans.
        /// </summary>
        internal static string PM_ManagePlans {
            get {
                return ResourceManager.GetString("PM_ManagePlans", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_PA.
        /// </summary>
        internal static string PM_PA {
            get {
                return ResourceManager.GetString("PM_PA", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_QuestCentral.
        /// </summary>
        internal static string PM_QuestCentral {
            get {
                return ResourceManager.GetString("PM_QuestCentral", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_SQLNav.
        /// </summary>
        internal static string PM_SQLNav {
            get {
                return ResourceManager.GetString("PM_SQLNav", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_SQLab.
        /// </summary>
        internal static string PM_SQLab {
            get {
                return ResourceManager.GetString("PM_SQLab", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_Scanner.
        /// </summary>
        internal static string PM_Scanner {
            get {
                return ResourceManager.GetString("PM_Scanner", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_SingleOptimizer.
        /// </summary>
        internal static string PM_SingleOptimizer {
            get {
                return ResourceManager.GetString("PM_SingleOptimizer", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_Spotlight.
        /// </summary>
        internal static string PM_Spotlight {
            get {
                return ResourceManager.GetString("PM_Spotlight", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_SpotlightRAC.
        /// </summary>
        internal static string PM_SpotlightRAC {
            get {
                return ResourceManager.GetString("PM_SpotlightRAC", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_TOAD.
        /// </summary>
        internal static string PM_TOAD {
            get {
                return ResourceManager.GetString("PM_TOAD", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_UIA.
        /// </summary>
        internal static string PM_UIA {
            get {
                return ResourceManager.GetString("PM_UIA", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_Unknown.
        /// </summary>
        internal static string PM_Unknown {
            get {
                return ResourceManager.GetString("PM_Unknown", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PM_UserInput.
        /// </summary>
        internal static string PM_UserInput {
            get {
                return ResourceManager.GetString("PM_UserInput", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PlanControl_Notes_PlanInformation_Colon.
        /// </summary>
        internal static string PlanControl_Notes_PlanInformation_Colon {
            get {
                return ResourceManager.GetString("PlanControl_Notes_PlanInformation_Colon", resourceCulture);
            }
        }
    }
}
