/*
 * Holds the SQL Lab preference values as one lazily created instance whose properties are each
 * tied to a registry value under TParaBase.regHKCUParameter. Each page reads and edits these
 * properties. Nothing is written until one of the three save methods runs, and each method writes
 * only the group of values that belongs to one preference page.
 */
using ZenmeMex.Preferences;

namespace ZenmeMex.Oracle.SQLab
{
    /// <summary>
    /// SQL Lab settings, kept in the registry under the preferences key through TParaBase (written from its
    /// callers). Defaults are the pages' designer values.
    /// </summary>
    public sealed class TParaSQLab
    {
        private static TParaSQLab FInstance;
        /// <summary>
        /// Kept private behind the string property CancelWhenExceedTime, but it is still saved by
        /// SaveOrderTerminationValuesToReg.
        /// </summary>
        private readonly TParaBase.StrProp FCancelWhenExceedTime;

        public static TParaSQLab Instance
        {
            // Created on first use, so the registry-backed properties exist only after the first
            // access.
            get { return FInstance ?? (FInstance = new TParaSQLab()); }
        }

        public TParaBase.RadProp BatchRunSettings { get; private set; }
        public TParaBase.RadProp ExecutionOrder { get; private set; }
        public TParaBase.RadProp CompleteExecution { get; private set; }
        public TParaBase.SpeProp CancelWhenExceedValue { get; private set; }
        public TParaBase.SpeProp ExecutionExceedSecondValue { get; private set; }
        public TParaBase.RadProp OptimizationGoal { get; private set; }

        /// <summary>User defined time, in seconds, as text.</summary>
        public string CancelWhenExceedTime
        {
            get { return FCancelWhenExceedTime.Value; }
            set { FCancelWhenExceedTime.Value = value; }
        }

        private TParaSQLab()
        {
            // Every property below uses this same key, and each value's name sets it apart within
            // the key.
            var key = TParaBase.regHKCUParameter;
            BatchRunSettings = new TParaBase.RadProp(key, "SQL Lab - Batch Run Settings", "Predefined");
            ExecutionOrder = new TParaBase.RadProp(key, "SQL Lab - Execution Order", "IntelligenceOrder");
            CompleteExecution = new TParaBase.RadProp(key, "SQL Lab - Termination", "CancelWhenExceed");
            CancelWhenExceedValue = new TParaBase.SpeProp(key, "SQL Lab - Percentage of Original Run Time", 100, 1, 9999, 1);
            ExecutionExceedSecondValue = new TParaBase.SpeProp(key, "SQL Lab - Cancellation Delay", 5, 1, 999, 1);
            // The time is kept as text, with "30" as the default.
            FCancelWhenExceedTime = new TParaBase.StrProp(key, "SQL Lab - User Defined Time", "30");
            OptimizationGoal = new TParaBase.RadProp(key, "SQL Lab - Best Alternative Goal", rcSQLab.CoalTotal_Value);
        }

        public void SaveBatchRunValuesToReg()
        {
            BatchRunSettings.SaveValueToReg();
        }

        /// <summary>
        /// Writes the five values of the order and termination page together, including the private
        /// user-defined time.
        /// </summary>
        public void SaveOrderTerminationValuesToReg()
        {
            ExecutionOrder.SaveValueToReg();
            CompleteExecution.SaveValueToReg();
            CancelWhenExceedValue.SaveValueToReg();
            ExecutionExceedSecondValue.SaveValueToReg();
            FCancelWhenExceedTime.SaveValueToReg();
        }

        public void SaveBestAlternativeCriteria()
        {
            OptimizationGoal.SaveValueToReg();
        }
    }
}
