/*
 * Performs the same enum-to-resource-ID mapping as TProductModule_LangTran, but reads text from
 * the rcCommon_TempForReport resource set. The same enum value can therefore show different
 * wording here than in the general resources. An empty string comes back for a null culture or
 * when no text is found for the ID.
 */
using ZenmeMex.Common.Business;
using System.Text;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.IO.Compression;

namespace ZenmeMex.Common
{
    public static class TProductModule_LangTran_TempForReport
    {
        public static string Text(TBaseCommon.ProductModule aPM, System.Globalization.CultureInfo aCI)
        {
            // Only this base name differs from the general translator. Every resource ID in the
            // switch must also exist in this resource set, or the lookup finds nothing.
            ResourceManager MyResManager = new ResourceManager("ZenmeMex.Common.rcCommon_TempForReport", Assembly.GetExecutingAssembly());
            // A null culture yields empty text without any lookup, although the manager has
            // already been created.
            if (aCI == null) return "";

            string SID = "";
            switch (aPM)
            {
                case TBaseCommon.ProductModule.TOAD:
                    SID = "PM_TOAD";
                    break;
                case TBaseCommon.ProductModule.SQLNav:
                    SID = "PM_SQLNav";
                    break;
                case TBaseCommon.ProductModule.QuestCentral:
                    SID = "PM_QuestCentral";
                    break;
                case TBaseCommon.ProductModule.SQLab:
                    SID = "PM_SQLab";
                    break;
                case TBaseCommon.ProductModule.GlobalIndexing:
                    SID = "PM_GlobalIndexing";
                    break;
                case TBaseCommon.ProductModule.ManagePlans:
                    SID = "PM_ManagePlans";
                    break;
                case TBaseCommon.ProductModule.Analyzer:
                    SID = "PM_Analyzer";
                    break;
                case TBaseCommon.ProductModule.Inspector:
                    SID = "PM_Inspector";
                    break;
                case TBaseCommon.ProductModule.Scanner:
                    SID = "PM_Scanner";
                    break;
                case TBaseCommon.ProductModule.BenchmarkFactory:
                    SID = "PM_BenchmarkFactory";
                    break;
                case TBaseCommon.ProductModule.UserInput:
                    SID = "PM_UserInput";
                    break;
                case TBaseCommon.ProductModule.BatchOptimizer:
                // Queue maps to the BatchOptimizer ID, so both modules print the same report text.
                case TBaseCommon.ProductModule.Queue:
                    SID = "PM_BatchOptimizer";
                    break;
                case TBaseCommon.ProductModule.Spotlight:
                    SID = "PM_Spotlight";
                    break;
                case TBaseCommon.ProductModule.SpotlightRAC:
                    SID = "PM_SpotlightRAC";
                    break;
                case TBaseCommon.ProductModule.PA:
                    SID = "PM_PA";
                    break;
                case TBaseCommon.ProductModule.Unknown:
                    SID = "PM_Unknown";
                    break;
                case TBaseCommon.ProductModule.SingleOptimizer:
                    SID = "PM_SingleOptimizer";
                    break;
                case TBaseCommon.ProductModule.SQLsvr_ManagePlanGuides:
                    // This ID does not match its enum member name, so the two must be kept in step
                    // by hand, in both translators.
                    SID = "PM_ManagePlanGuides";
                    break;
                case TBaseCommon.ProductModule.UIA:
                    SID = "PM_UIA";
                    break;
            }

            string S;
            // Lookup follows the culture fallback chain to the neutral resources. A missing
            // resource set for the base name throws MissingManifestResourceException instead of
            // returning null.
            S = MyResManager.GetString(SID, aCI);
            if (S != null)
                return S;



            // Reached when the ID has no text in any culture on the fallback chain.
            return "";
        }

    }
}
