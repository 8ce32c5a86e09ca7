using System.Text;
using System.Resources;
using System.Reflection;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Strongly typed accessors for the strings in the ResConversion resource. These are kept in
    /// the generated resource-class layout, so edits belong in the resource file.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class ResConversion
    {
        /// <summary>
        /// Created on first use, with no lock; two threads racing here may each build a manager,
        /// and that does no harm because they are equivalent.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResConversion()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    // The base name has to match the embedded ResConversion resource, or every
                    // accessor returns null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenmeMex.SQLSvr.Common.ResConversion", typeof(ResConversion).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Null means lookups follow the current thread's CurrentUICulture; a value set
                // here affects every accessor in this class.
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies hardcoded C variables.
        /// </summary>
        internal static string C_Cobol_C_Desc
        {
            get
            {
                // GetString returns null when the key is missing in both the chosen culture and
                // its fallbacks.
                return ResourceManager.GetString("C_Cobol_C_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to C (Computational).
        /// </summary>
        internal static string C_Cobol_C_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_C_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies Cobol Constants wherein constants are passed by copybooks in a group form.
        /// </summary>
        internal static string C_Cobol_Co_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_Co_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Co (Cobol Constants).
        /// </summary>
        internal static string C_Cobol_Co_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_Co_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies two-level cobol constants, where a constant has another constant assigned to it.
        /// </summary>
        internal static string C_Cobol_Coc_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_Coc_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coc (Cobol Constants-Complex).
        /// </summary>
        internal static string C_Cobol_Coc_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_Coc_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies standard cobol variables.
        /// </summary>
        internal static string C_Cobol_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cobol.
        /// </summary>
        internal static string C_Cobol_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies commented cobol variables.
        /// </summary>
        internal static string C_Cobol_V_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_V_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cobol Comment.
        /// </summary>
        internal static string C_Cobol_V_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_V_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies Cobol Constants in commented formatws.
        /// </summary>
        internal static string C_Cobol_VC_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_VC_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VC (Cobol Constants w/Comments).
        /// </summary>
        internal static string C_Cobol_VC_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_VC_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies commented cobol constants wherein constants are passed by copybooks.
        /// </summary>
        internal static string C_Cobol_VCo_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_VCo_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VCo (Cobol Constants w/Comments).
        /// </summary>
        internal static string C_Cobol_VCo_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_VCo_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies commented cobol variables, where constants have another constant assigned to it.
        /// </summary>
        internal static string C_Cobol_VCoc_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_VCoc_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VCoC (Cobol Constants-Complex w/Comments).
        /// </summary>
        internal static string C_Cobol_VCoc_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cobol_VCoc_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies Cursor variable.
        /// </summary>
        internal static string C_Curso_Desc
        {
            // The key is C_Curso_Desc, without the r, while the title uses C_Cursor_Title; the
            // resource file has to keep these exact keys.
            get
            {
                return ResourceManager.GetString("C_Curso_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cursor.
        /// </summary>
        internal static string C_Cursor_Title
        {
            get
            {
                return ResourceManager.GetString("C_Cursor_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies date variables.
        /// </summary>
        internal static string C_Date_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Date_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string C_Date_Title
        {
            get
            {
                return ResourceManager.GetString("C_Date_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies external parameters.
        /// </summary>
        internal static string C_ExternalParam_Desc
        {
            get
            {
                return ResourceManager.GetString("C_ExternalParam_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to External.
        /// </summary>
        internal static string C_ExternalParam_Title
        {
            get
            {
                return ResourceManager.GetString("C_ExternalParam_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies pseudo- variable &quot;INTO&quot;.
        /// </summary>
        internal static string C_Into_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Into_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Into.
        /// </summary>
        internal static string C_Into_Title
        {
            get
            {
                return ResourceManager.GetString("C_Into_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies local variables.
        /// </summary>
        internal static string C_LocalVar_Desc
        {
            get
            {
                return ResourceManager.GetString("C_LocalVar_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local.
        /// </summary>
        internal static string C_LocalVar_Title
        {
            get
            {
                return ResourceManager.GetString("C_LocalVar_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies by inference, cursor, local, date, clr extensions (like dll declared datatypes).
        /// </summary>
        internal static string C_SCLD_Desc
        {
            get
            {
                return ResourceManager.GetString("C_SCLD_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SCLD.
        /// </summary>
        internal static string C_SCLD_Title
        {
            get
            {
                return ResourceManager.GetString("C_SCLD_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Identifies trigger variables.
        /// </summary>
        internal static string C_Trigger_Desc
        {
            get
            {
                return ResourceManager.GetString("C_Trigger_Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        internal static string C_Trigger_Title
        {
            get
            {
                return ResourceManager.GetString("C_Trigger_Title", resourceCulture);
            }
        }
    }
}
