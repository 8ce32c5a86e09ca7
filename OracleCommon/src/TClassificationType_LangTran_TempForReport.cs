/*
 * Does the same mapping as TClassificationType_LangTran, but takes the text from the
 * rcSQL_TempForReport resource strings. A null culture gives an empty string before any lookup,
 * and values outside Problematic, Complex, Simple and Invalid also give an empty string. A
 * non-null culture is only checked and is never passed to the lookup.
 */
using System.Globalization;
using System.Resources;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// TClassificationType_LangTran_TempForReport  
    /// </summary>
    public static class TClassificationType_LangTran_TempForReport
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
                    return rcSQL_TempForReport.TClassificationType_Problematic;
                case TClassificationType.Complex:
                    return rcSQL_TempForReport.TClassificationType_Complex;
                case TClassificationType.Simple:
                    return rcSQL_TempForReport.TClassificationType_Simple;
                case TClassificationType.Invalid:
                    return rcSQL_TempForReport.TClassificationType_Invalid;
                default:
                    return "";
            }

        }
    }
}
