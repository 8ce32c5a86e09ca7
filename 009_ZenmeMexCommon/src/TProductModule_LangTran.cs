using System.Text;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.IO.Compression;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Maps each product module to its display name from the rcCommon resource set. A null culture
    /// or a missing resource entry gives an empty string, never null.
    /// </summary>
    public static class TProductModule_LangTran
    {
        public static string Text(TCommon.ProductModule aPM, System.Globalization.CultureInfo aCI)
        {
            // The ResourceManager is created on each call, ahead of the null-culture check, so a
            // null culture still costs one construction.
            ResourceManager MyResManager = new ResourceManager("ZenmeMex.Common.rcCommon", Assembly.GetExecutingAssembly());
            if (aCI == null) return "";

            string SID = "";
            // BatchOptimizer and Queue both use PM_BatchOptimizer. An enum value with no case
            // keeps SID empty and is looked up under that empty name.
            switch (aPM)
            {
                case TCommon.ProductModule.TOAD:
                    SID = "PM_TOAD";
                    break;
                case TCommon.ProductModule.SQLNav:
                    SID = "PM_SQLNav";
                    break;
                case TCommon.ProductModule.QuestCentral:
                    SID = "PM_QuestCentral";
                    break;
                case TCommon.ProductModule.SQLab:
                    SID = "PM_SQLab";
                    break;
                case TCommon.ProductModule.GlobalIndexing:
                    SID = "PM_GlobalIndexing";
                    break;
                case TCommon.ProductModule.ManagePlans:
                    SID = "PM_ManagePlans";
                    break;
                case TCommon.ProductModule.Analyzer:
                    SID = "PM_Analyzer";
                    break;
                case TCommon.ProductModule.Inspector:
                    SID = "PM_Inspector";
                    break;
                case TCommon.ProductModule.Scanner:
                    SID = "PM_Scanner";
                    break;
                case TCommon.ProductModule.BenchmarkFactory:
                    SID = "PM_BenchmarkFactory";
                    break;
                case TCommon.ProductModule.UserInput:
                    SID = "PM_UserInput";
                    break;
                case TCommon.ProductModule.BatchOptimizer:
                case TCommon.ProductModule.Queue:
                    SID = "PM_BatchOptimizer";
                    break;
                case TCommon.ProductModule.Spotlight:
                    SID = "PM_Spotlight";
                    break;
                case TCommon.ProductModule.SpotlightRAC:
                    SID = "PM_SpotlightRAC";
                    break;
                case TCommon.ProductModule.PA:
                    SID = "PM_PA";
                    break;
                case TCommon.ProductModule.Unknown:
                    SID = "PM_Unknown";
                    break;
                case TCommon.ProductModule.SingleOptimizer:
                    SID = "PM_SingleOptimizer";
                    break;
                case TCommon.ProductModule.SQLsvr_ManagePlanGuides:
                    SID = "PM_ManagePlanGuides";
                    break;
                case TCommon.ProductModule.UIA:
                    SID = "PM_UIA";
                    break;
            }

            string S;
            // GetString walks parent cultures down to the neutral set. A null result means no
            // level holds the key, and it is turned into the empty string.
            S = MyResManager.GetString(SID, aCI);
            if (S != null)
                return S;



            return "";
        }

    }
}
