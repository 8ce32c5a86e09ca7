/*
 * Holds process-wide explain-plan preference values and a list of callbacks to run when
 * preferences change. AddPrefUpdateHandle creates the list on first use and skips a delegate that
 * equals one already added. RunPrefUpdateHandles calls every callback in the order they were
 * added.
 */
namespace ZenmeMex.Common.Business {
    using System;
    using System.Collections;
    using ZenmeMex.Common.Foundation;

    #region TExplainPlan
    public static class TExplainPlan {

        public static int ComparisonWarningThreshold;
        public static int FullScanWarningThreshold;
        public static bool PlanAbbreviateJoinText;
        public static string GlobalPreferences;
        private static ArrayList FPrefUpdateHandles;
        public static string RegUserPrefFullPath = string.Empty;

        public delegate void PrefUpdate();

        public static void AddPrefUpdateHandle(PrefUpdate handleEvent) {
            if (FPrefUpdateHandles == null) {
                FPrefUpdateHandles = new ArrayList(0);
            }
            // Delegate equality compares target and method, so adding the same method on the same
            // object twice stores it once.
            if (!FPrefUpdateHandles.Contains(handleEvent)) {
                FPrefUpdateHandles.Add(handleEvent);
            }
        }

        public static void RunPrefUpdateHandles() {
            if (FPrefUpdateHandles == null) {
                return;
            } else {
                // TrimToSize sets Capacity to Count, so looping up to Capacity visits exactly the
                // added handles. The list is never empty here, because it is created only together
                // with its first item.
                FPrefUpdateHandles.TrimToSize();
                for (int I = 0; I < FPrefUpdateHandles.Capacity; ++I) {
                    ((TExplainPlan.PrefUpdate)FPrefUpdateHandles[I])();
                }
            }

        }
    }
    #endregion TExplainPlan
}// namespace ZenmeMex.Common.Business
