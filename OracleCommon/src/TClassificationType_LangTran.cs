/*
 * Maps a TClassificationType value to its display text from the rcSQL resource strings. A null
 * culture returns an empty string before the switch, and any value other than Problematic,
 * Complex, Simple or Invalid also returns empty. A non-null culture is only checked and is not
 * passed to the lookup.
 */
using System.Globalization;
using System.Resources;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// TClassificationType_LangTran  
    /// </summary>
    public static class TClassificationType_LangTran
    {
        /// <summary>
        /// Text
        /// </summary>
        public static string Text(TClassificationType aST, CultureInfo aCI)
        {
            if (aCI == null)
                return "";
            switch (aST)
            {
                case TClassificationType.Problematic:
                    return rcSQL.TClassificationType_Problematic;
                case TClassificationType.Complex:
                    return rcSQL.TClassificationType_Complex;
                case TClassificationType.Simple:
                    return rcSQL.TClassificationType_Simple;
                case TClassificationType.Invalid:
                    return rcSQL.TClassificationType_Invalid;
                default:
                    return "";
            }

        }
    }
}
