// Resource class written for the build: no copy of it came with the source. Its strings are
// the RTF wrapper of RTF.WrapInHeader around its {0} placeholder.
namespace ZenmeMex.Common {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class rcRTF {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenmeMex.Common.rcRTF", typeof(rcRTF).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Plan_Message_Info {
            get {
                return ResourceManager.GetString("RTF_Template_Plan_Message_Info", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Plan_Message_Warning {
            get {
                return ResourceManager.GetString("RTF_Template_Plan_Message_Warning", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Plan_Notes {
            get {
                return ResourceManager.GetString("RTF_Template_Plan_Notes", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Popup_Error {
            get {
                return ResourceManager.GetString("RTF_Template_Popup_Error", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Popup_Incomplete {
            get {
                return ResourceManager.GetString("RTF_Template_Popup_Incomplete", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Popup_Info {
            get {
                return ResourceManager.GetString("RTF_Template_Popup_Info", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Popup_Unlink {
            get {
                return ResourceManager.GetString("RTF_Template_Popup_Unlink", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to the RTF wrapper of RTF.WrapInHeader around \{0\}.
        /// </summary>
        internal static string RTF_Template_Popup_Warning {
            get {
                return ResourceManager.GetString("RTF_Template_Popup_Warning", resourceCulture);
            }
        }
    }
}
