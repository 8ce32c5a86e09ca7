using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Resources;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Class to handle the Explain Plan variables.
    /// </summary>
    public static class TExplainPlan
    {
        /// <summary>
        /// Handles messages from quest.sqoi.connection.ini
        /// </summary>
        public delegate void PrefUpdate();

        /// <summary>
        /// Array of delegates to be called when preferences are changed/updated.
        /// </summary>
        private static ArrayList FPrefUpdateHandles;

        /// <summary>
        /// The full path to the product settings file quest.sqoi.connection.ini
        /// </summary>
        public static string RegUserPrefFullPath = string.Empty;
        
        // ===============================
        // #Schema Preference Section
        // ===============================
        // none defined

        // ===============================
        // #General Preference Section #
        // ===============================
        /// <summary>
        /// Number of arithmetic comparison predicates which can be 
        /// applied to a table or index access operation before 
        /// an explain plan is considered poorly performing and 
        /// will provide a red question mark image instead of a 
        /// yellow warning triangle.
        /// </summary>
        public static int ComparisonWarningThreshold;

        /// <summary>
        /// Number of rows that flow to a table or index access operation before 
        /// an explain plan is considered poorly performing and 
        /// will provide a red question mark image instead of a 
        /// yellow warning triangle.
        /// </summary>
        public static int FullScanWarningThreshold;

        // # Controls whether join predicates in the plan tree are abbreviated to save space
        public static bool PlanAbbreviateJoinText;

        // # A summary of all of the above preferences.  Will be logged when the 
        // * application starts and can be logged elsewhere as needed.
        /// <summary>
        /// String containing all the preferences as name/value pairs.
        /// </summary>
        public static string GlobalPreferences;

        #region Explain Plan Threshold Preferences

        /// <summary>
        /// Add a PrefUpadate delegate event handle to the container to be triggered later.
        /// </summary>
        /// <param name="handleEvent"></param>
        public static void AddPrefUpdateHandle(PrefUpdate handleEvent)
        {
            // The list is created on first registration; before that RunPrefUpdateHandles does
            // nothing.
            if (FPrefUpdateHandles == null)
            {
                FPrefUpdateHandles = new ArrayList(0);
            }

            //Do not add duplicated handles
            if (!FPrefUpdateHandles.Contains(handleEvent))
            {
                FPrefUpdateHandles.Add(handleEvent);
            }
        }

        /// <summary>
        /// Run all PrefUpdate delegates in this container.
        /// </summary>
        public static void RunPrefUpdateHandles()
        {
            // Nothing to run when no handler was ever added.
            if (FPrefUpdateHandles == null) return;

            // TrimToSize makes Capacity equal Count, so the loop below visits exactly the stored
            // handlers, e.g. three handlers give capacity 3 instead of the default 4.
            FPrefUpdateHandles.TrimToSize();

            for (int i = 0; i < FPrefUpdateHandles.Capacity; i++)
            {
                PrefUpdate handle = (PrefUpdate)FPrefUpdateHandles[i];
                // A handler that throws stops the loop, so later handlers are not run.
                handle();
            }
        }
        #endregion Explain Plan Threshold Preferenes

    }//end public class TExplainPlan

}//end namespace
