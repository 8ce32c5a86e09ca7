/*
 * Keeps a static, lazily created list of parameterless callbacks alongside shared preference
 * values. Callers register a callback with AddPrefUpdateHandle, and RunPrefUpdateHandles later
 * calls every registered callback synchronously, in registration order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    public static class TExplainPlan
    {
        public delegate void PrefUpdate();
        static private System.Collections.ArrayList FPrefUpdateHandles;
        public static int      FullScanWarningThreshold;
        public static bool     PlanAbbreviateJoinText;
        public static string   RegUserPrefFullPath = string.Empty;
        public static string   GlobalPreferences;

        public static void AddPrefUpdateHandle(PrefUpdate handleEvent)
        {
            if (FPrefUpdateHandles == null)
            {
                FPrefUpdateHandles = new System.Collections.ArrayList(0);
            }
            // Delegate equality compares method and target, so registering the same handler twice
            // stores it once.
            if (!FPrefUpdateHandles.Contains(handleEvent))
            {
                FPrefUpdateHandles.Add(handleEvent);
            }
        }

        public static void RunPrefUpdateHandles()
        {
            if (FPrefUpdateHandles != null)
            {
                FPrefUpdateHandles.TrimToSize();
                // TrimToSize makes Capacity equal the stored count, so each handler is visited
                // once; an exception from one skips the rest.
                for (int n = 0; n < FPrefUpdateHandles.Capacity; n++)
                {
                    PrefUpdate f = (PrefUpdate)FPrefUpdateHandles[n];
                    f();
                }
            }
        }
    }
}
