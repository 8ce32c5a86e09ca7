namespace ZenmeMex.Oracle.SQLab {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   (Written from its callers: the optimization goals of the Best Alternative Criteria page and the batch-run set name.)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rcSQLab {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal rcSQLab() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.Oracle.SQLab.rcSQLab", typeof(rcSQLab).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to CPU time.
        /// </summary>
        internal static string CoalCPU_Display {
            get {
                return ResourceManager.GetString("CoalCPU_Display", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to CPU.
        /// </summary>
        internal static string CoalCPU_Value {
            get {
                return ResourceManager.GetString("CoalCPU_Value", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Elapsed time to first row.
        /// </summary>
        internal static string CoalFirstRow_Display {
            get {
                return ResourceManager.GetString("CoalFirstRow_Display", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to FirstRow.
        /// </summary>
        internal static string CoalFirstRow_Value {
            get {
                return ResourceManager.GetString("CoalFirstRow_Value", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Logical reads.
        /// </summary>
        internal static string CoalLogicalReads_Display {
            get {
                return ResourceManager.GetString("CoalLogicalReads_Display", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to LogicalReads.
        /// </summary>
        internal static string CoalLogicalReads_Value {
            get {
                return ResourceManager.GetString("CoalLogicalReads_Value", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Physical reads.
        /// </summary>
        internal static string CoalPhysicalReads_Display {
            get {
                return ResourceManager.GetString("CoalPhysicalReads_Display", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to PhysicalReads.
        /// </summary>
        internal static string CoalPhysicalReads_Value {
            get {
                return ResourceManager.GetString("CoalPhysicalReads_Value", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Total elapsed time.
        /// </summary>
        internal static string CoalTotal_Display {
            get {
                return ResourceManager.GetString("CoalTotal_Display", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        internal static string CoalTotal_Value {
            get {
                return ResourceManager.GetString("CoalTotal_Value", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to SQL Lab Batch Run.
        /// </summary>
        internal static string SQLabBatchRunSetting {
            get {
                return ResourceManager.GetString("SQLabBatchRunSetting", resourceCulture);
            }
        }
    }
}
