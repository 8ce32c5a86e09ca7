/*
 * A single shared instance reads and writes UI and scanner preferences, each kept in
 * TConnectionManager's parameter store under an SSParameterKey. Boolean settings are stored as the
 * strings "T" and "F", integer colours as decimal text, and custom colours and scan options as raw
 * strings. Four flags are loaded once, when the instance is built, and later come from fields.
 * Most other getters read the store again on every call, so a value saved elsewhere shows up on
 * the next read. The scanner settings are read-only and go straight to the store with no field.
 */
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common.Business;
using SSParameterKey = ZenmeMex.Preferences.TParaBase.SSParameterKey;
namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// Provides SQL Tuning Parameters
    /// </summary>
    public sealed class TParaUIA
    {
        /// <summary>
        /// Only the Instance initializer calls this, so it runs once, when the type is first used.
        /// It fills the four fields that are cached for the life of the process: the debug flag and
        /// the three goal check states.
        /// </summary>
        private TParaUIA()
        {
            // When LicenseManager reports design-time use, such as a form designer hosting a
            // control, nothing is read from the store. The four cached flags then keep their
            // default of false.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // A flag is true only when the stored text equals "T" exactly; the comparison is
            // ordinal and case-sensitive. So "F", "t", an empty string or null all give false.
            FUIADebugBalanceCost = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIADebugBalancedCost) == "T";
            FUIAGoalCostCheckState = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalCostCheckState) == "T";
            FUIAGoalCPUCheckState = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalCPUCheckState) == "T";
            FUIAGoalIOCheckState = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalIOCheckState) == "T";
        }

        /// <summary>
        /// This is a static readonly field, so it is built by the type initializer. If a parameter
        /// read in the constructor throws, the first access fails with TypeInitializationException,
        /// and the type stays unusable for the rest of the AppDomain.
        /// </summary>
        public static readonly TParaUIA Instance = new TParaUIA();
      
        /// <summary>
        /// This field is overwritten on every get from the store, so it never acts as a cache. It
        /// only holds the last value read or written.
        /// </summary>
        private bool FUIAWorkloadReport_ShowWorkloadSummary;

        /// <summary>
        /// The getter reads the store again on each call and maps "T" to true and anything else to
        /// false. The setter writes "T" or "F", so a value set here reads back the same. For
        /// example, setting false stores "F", and the next get returns false.
        /// </summary>
        public bool UIAWorkloadReport_ShowWorkloadSummary
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowWorkloadSummary) == "T")
                {
                    FUIAWorkloadReport_ShowWorkloadSummary = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowWorkloadSummary = false;
                }
                return FUIAWorkloadReport_ShowWorkloadSummary;
            }

            // The write to the store happens on every assignment, even if the value has not
            // changed. The string setters further down behave differently and skip equal values.
            set
            {
                FUIAWorkloadReport_ShowWorkloadSummary = value;
                if (FUIAWorkloadReport_ShowWorkloadSummary)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowWorkloadSummary, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowWorkloadSummary, "F");
                }
            }
        }

        /// <summary>
        /// This field is filled only by the constructor and has no setter. It keeps the value read
        /// at startup, or false at design time, for as long as the instance lives.
        /// </summary>
        private bool FUIADebugBalanceCost;
        /// <summary>
        /// This is read-only. Changing the stored parameter while the program runs has no effect
        /// here until the process restarts.
        /// </summary>
        public bool UIADebugBalanceCost
        {
            get
            {
                return FUIADebugBalanceCost;
            }
        }
       
        /// <summary>
        /// This is cached at construction and, unlike the workload report flags, not read again by
        /// the getter. It changes only through the setter below.
        /// </summary>
        private bool FUIAGoalCostCheckState;

        public bool UIAGoalCostCheckState
        {
            get { return FUIAGoalCostCheckState; }
            // The field is updated before the store, so later gets in this process return the new
            // value at once. The store then holds "T" or "F" for the next start.
            set
            {
                FUIAGoalCostCheckState = value;
                if (FUIAGoalCostCheckState)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCostCheckState, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCostCheckState, "F");
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as the goal cost check state: it is loaded in the
        /// constructor, returned from the field, and written through to the store on set.
        /// </summary>
        private bool FUIAGoalCPUCheckState;

        /// <summary>
        /// The getter never reads the store. A change made to the parameter by other code is seen
        /// only after a restart.
        /// </summary>
        public bool UIAGoalCPUCheckState
        {
            get { return FUIAGoalCPUCheckState; }
            set
            {
                FUIAGoalCPUCheckState = value;
                if (FUIAGoalCPUCheckState)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCPUCheckState, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCPUCheckState, "F");
                }
            }
        }
      
        /// <summary>
        /// This follows the same caching rule as the cost and CPU check states: it is read once at
        /// construction and kept in step by the setter.
        /// </summary>
        private bool FUIAGoalIOCheckState;

        public bool UIAGoalIOCheckState
        {
            get { return FUIAGoalIOCheckState; }
            set
            {
                FUIAGoalIOCheckState = value;
                if (FUIAGoalIOCheckState)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalIOCheckState, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalIOCheckState, "F");
                }
            }
        }
       
        /// <summary>
        /// This field is refreshed from the store on every get, so it does not cache anything.
        /// </summary>
        private bool FUIASummarySQLGridFreezeRows;

        /// <summary>
        /// Each get reads the store, so it always matches the saved value. Each set writes "T" or
        /// "F" without checking whether the value changed.
        /// </summary>
        public bool UIASummarySQLGridFreezeRows
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIASummarySQLGridFreezeRows) == "T")
                {
                    FUIASummarySQLGridFreezeRows = true;
                }
                else
                {
                    FUIASummarySQLGridFreezeRows = false;
                }
                return FUIASummarySQLGridFreezeRows;
            }

            set
            {
                FUIASummarySQLGridFreezeRows = value;
                if (FUIASummarySQLGridFreezeRows)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIASummarySQLGridFreezeRows, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIASummarySQLGridFreezeRows, "F");
                }
            }
        }
      
        /// <summary>
        /// This field is refreshed on every get, in the same way as the SQL grid flag above.
        /// </summary>
        private bool FUIASummaryIndexGridFreezeRows;

        /// <summary>
        /// The store is read on each get and written on each set, with "T" meaning true and any
        /// other stored text meaning false.
        /// </summary>
        public bool UIASummaryIndexGridFreezeRows
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIASummaryIndexGridFreezeRows) == "T")
                {
                    FUIASummaryIndexGridFreezeRows = true;
                }
                else
                {
                    FUIASummaryIndexGridFreezeRows = false;
                }
                return FUIASummaryIndexGridFreezeRows;
            }

            set
            {
                FUIASummaryIndexGridFreezeRows = value;
                if (FUIASummaryIndexGridFreezeRows)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIASummaryIndexGridFreezeRows, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIASummaryIndexGridFreezeRows, "F");
                }
            }
        }
       
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private bool FUIAWorkloadReport_ShowImpactedSQL;

        /// <summary>
        /// This works the same way as the other workload report flags: the store is read on each
        /// get, and "T" or "F" is written unconditionally on each set.
        /// </summary>
        public bool UIAWorkloadReport_ShowImpactedSQL
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowImpactedSQL) == "T")
                {
                    FUIAWorkloadReport_ShowImpactedSQL = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowImpactedSQL = false;
                }
                return FUIAWorkloadReport_ShowImpactedSQL;
            }

            set
            {
                FUIAWorkloadReport_ShowImpactedSQL = value;
                if (FUIAWorkloadReport_ShowImpactedSQL)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowImpactedSQL, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowImpactedSQL, "F");
                }
            }
        }
      
    

        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private bool FUIAWorkloadReport_ShowImpactedSQLDetails;

        /// <summary>
        /// The store is read on each get, and a missing or unexpected value reads as false. The
        /// setter writes "T" or "F" every time.
        /// </summary>
        public bool UIAWorkloadReport_ShowImpactedSQLDetails
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowImpactedSQLDetails) == "T")
                {
                    FUIAWorkloadReport_ShowImpactedSQLDetails = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowImpactedSQLDetails = false;
                }
                return FUIAWorkloadReport_ShowImpactedSQLDetails;
            }

            set
            {
                FUIAWorkloadReport_ShowImpactedSQLDetails = value;
                if (FUIAWorkloadReport_ShowImpactedSQLDetails)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowImpactedSQLDetails, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowImpactedSQLDetails, "F");
                }
            }
        }
      
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private bool FUIAWorkloadReport_ShowWorkloadInformation;

        /// <summary>
        /// The same read-through and write-through rule holds: "T" maps to true, and any other
        /// stored text maps to false.
        /// </summary>
        public bool UIAWorkloadReport_ShowWorkloadInformation
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowWorkloadInformation) == "T")
                {
                    FUIAWorkloadReport_ShowWorkloadInformation = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowWorkloadInformation = false;
                }
                return FUIAWorkloadReport_ShowWorkloadInformation;
            }

            set
            {
                FUIAWorkloadReport_ShowWorkloadInformation = value;
                if (FUIAWorkloadReport_ShowWorkloadInformation)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowWorkloadInformation, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowWorkloadInformation, "F");
                }
            }
        }
        
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private bool FUIAWorkloadReport_ShowRecommendedIndexes;

        /// <summary>
        /// The store is read on each get and written with "T" or "F" on each set.
        /// </summary>
        public bool UIAWorkloadReport_ShowRecommendedIndexes
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowRecommendedIndexes) == "T")
                {
                    FUIAWorkloadReport_ShowRecommendedIndexes = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowRecommendedIndexes = false;
                }
                return FUIAWorkloadReport_ShowRecommendedIndexes;
            }

            set
            {
                FUIAWorkloadReport_ShowRecommendedIndexes = value;
                if (FUIAWorkloadReport_ShowRecommendedIndexes)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowRecommendedIndexes, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowRecommendedIndexes, "F");
                }
            }
        }

        
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private bool FUIAWorkloadReport_ShowIndexScripts;

        /// <summary>
        /// This works the same way as the other workload report flags: the store is read on each
        /// get, and the setter writes unconditionally.
        /// </summary>
        public bool UIAWorkloadReport_ShowIndexScripts
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowIndexScripts) == "T")
                {
                    FUIAWorkloadReport_ShowIndexScripts = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowIndexScripts = false;
                }
                return FUIAWorkloadReport_ShowIndexScripts;
            }

            set
            {
                FUIAWorkloadReport_ShowIndexScripts = value;
                if (FUIAWorkloadReport_ShowIndexScripts)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowIndexScripts, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAWorkloadReport_ShowIndexScripts, "F");
                }
            }
        }

      

        /// <summary>
        /// This holds the last colour value read or written. The getter replaces it with a fresh
        /// read each time.
        /// </summary>
        private int FUIAThresholdColor;

        /// <summary>
        /// The getter turns the stored text into an int through GetIntParameterValue. The setter
        /// stores the int as decimal text with ToString, so setting 255 stores "255". Each set
        /// writes to the store, even if the value is unchanged.
        /// </summary>
        public int UIAThresholdColor
        {
            get
            {
                FUIAThresholdColor = TConnectionManager.GetIntParameterValue(SSParameterKey.SSUIAThresholdColor);
                return FUIAThresholdColor;
            }

            set
            {
                FUIAThresholdColor = value;
                TConnectionManager.SetParameterValue(SSParameterKey.SSUIAThresholdColor, value.ToString());
            }
        }

     
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private int FUIAGoalCostColor;

        /// <summary>
        /// This uses the same int-as-text round trip as the threshold colour: it is read on each
        /// get and written on each set.
        /// </summary>
        public int UIAGoalCostColor
        {
            get
            {
                FUIAGoalCostColor = TConnectionManager.GetIntParameterValue(SSParameterKey.SSUIAGoalCostColor);
                return FUIAGoalCostColor;
            }

            set
            {
                FUIAGoalCostColor = value;
                TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCostColor, value.ToString());
            }
        }

   
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private int FUIAGoalCPUColor;

        /// <summary>
        /// The value is stored as decimal text and read back through GetIntParameterValue. The
        /// setter writes every time.
        /// </summary>
        public int UIAGoalCPUColor
        {
            get
            {
                FUIAGoalCPUColor = TConnectionManager.GetIntParameterValue(SSParameterKey.SSUIAGoalCPUColor);
                return FUIAGoalCPUColor;
            }

            set
            {
                FUIAGoalCPUColor = value;
                TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCPUColor, value.ToString());
            }
        }

       
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private int FUIAGoalIOColor;

      
       

        /// <summary>
        /// This uses the same int-as-text round trip as the other goal colours.
        /// </summary>
        public int UIAGoalIOColor
        {
            get
            {
                FUIAGoalIOColor = TConnectionManager.GetIntParameterValue(SSParameterKey.SSUIAGoalIOColor);
                return FUIAGoalIOColor;
            }

            set
            {
                FUIAGoalIOColor = value;
                TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalIOColor, value.ToString());
            }
        }

      
        /// <summary>
        /// This field is refreshed from the store on every get.
        /// </summary>
        private int FUIAGoalTimeColor;

        /// <summary>
        /// The value is read on each get and written as decimal text on each set.
        /// </summary>
        public int UIAGoalTimeColor
        {
            get
            {
                FUIAGoalTimeColor = TConnectionManager.GetIntParameterValue(SSParameterKey.SSUIAGoalTimeColor);
                return FUIAGoalTimeColor;
            }

            set
            {
                FUIAGoalTimeColor = value;
                TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalTimeColor, value.ToString());
            }
        }

 
        /// <summary>
        /// This starts as null and is replaced by the stored string on each get. The setter
        /// compares against this field, not against a fresh read of the store.
        /// </summary>
        private string FUIAThresholdCustomColor;

        /// <summary>
        /// The getter returns the stored string unchanged. The setter writes only when the new
        /// value differs from the field, using ordinal string equality. So if nothing has been read
        /// yet, assigning null writes nothing, while any non-null string is written.
        /// </summary>
        public string UIAThresholdCustomColor
        {
            get
            {
                FUIAThresholdCustomColor = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAThresholdCustomColor);
                return FUIAThresholdCustomColor;
            }
            set
            {
                // Skipping equal values avoids writing the same string again. The baseline,
                // though, is the last value this instance read or wrote.
                if (FUIAThresholdCustomColor != value)
                {
                    FUIAThresholdCustomColor = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAThresholdCustomColor, value);
                }
            }
        }

    
        /// <summary>
        /// This starts as null and is refreshed by each get. The setter uses it to decide whether
        /// to write.
        /// </summary>
        private string FUIAGoalCostCustomColor;

        /// <summary>
        /// This works the same way as the threshold custom colour: the store is read on each get,
        /// and the value is written only when it differs from the field.
        /// </summary>
        public string UIAGoalCostCustomColor
        {
            get
            {
                FUIAGoalCostCustomColor = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalCostCustomColor);
                return FUIAGoalCostCustomColor;
            }
            set
            {
                if (FUIAGoalCostCustomColor != value)
                {
                    FUIAGoalCostCustomColor = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCostCustomColor, value);
                }
            }
        }

     
        /// <summary>
        /// This starts as null and is refreshed by each get. It is the baseline the setter compares
        /// against.
        /// </summary>
        private string FUIAGoalCPUCustomColor;

        /// <summary>
        /// The value is read fresh on each get and written only on change, using ordinal string
        /// comparison.
        /// </summary>
        public string UIAGoalCPUCustomColor
        {
            get
            {
                FUIAGoalCPUCustomColor = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalCPUCustomColor);
                return FUIAGoalCPUCustomColor;
            }
            set
            {
                if (FUIAGoalCPUCustomColor != value)
                {
                    FUIAGoalCPUCustomColor = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalCPUCustomColor, value);
                }
            }
        }

        
        /// <summary>
        /// This starts as null and is refreshed by each get.
        /// </summary>
        private string FUIAGoalIOCustomColor;

        /// <summary>
        /// This uses the same change-only write as the other custom colour strings.
        /// </summary>
        public string UIAGoalIOCustomColor
        {
            get
            {
                FUIAGoalIOCustomColor = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalIOCustomColor);
                return FUIAGoalIOCustomColor;
            }
            set
            {
                if (FUIAGoalIOCustomColor != value)
                {
                    FUIAGoalIOCustomColor = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalIOCustomColor, value);
                }
            }
        }
      
        /// <summary>
        /// This starts as null and is refreshed by each get.
        /// </summary>
        private string FUIAGoalTimeCustomColor;

        /// <summary>
        /// The store is read on each get, and the value is written only when it differs from the
        /// last value read or written.
        /// </summary>
        public string UIAGoalTimeCustomColor
        {
            get
            {
                FUIAGoalTimeCustomColor = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAGoalTimeCustomColor);
                return FUIAGoalTimeCustomColor;
            }
            set
            {
                if (FUIAGoalTimeCustomColor != value)
                {
                    FUIAGoalTimeCustomColor = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAGoalTimeCustomColor, value);
                }
            }
        }
      
        /// <summary>
        /// This holds the scan options string last read or written. The setter compares against it.
        /// </summary>
        private string FUIAScanOptions;

        /// <summary>
        /// The stored text is passed through unchanged in both directions, and nothing here parses
        /// it. The setter writes only when the value differs from the field.
        /// </summary>
        public string UIAScanOptions
        {
            get
            {
                FUIAScanOptions = TConnectionManager.GetStrParameterValue(SSParameterKey.SSUIAScanOptions);
                return FUIAScanOptions;
            }
            set
            {
                if (FUIAScanOptions != value)
                {
                    FUIAScanOptions = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSUIAScanOptions, value);
                }
            }
        }


      

        /// <summary>
        /// There is no backing field, and every get goes to the store. Turning the stored value
        /// into a bool is left to GetBolParameterValue, not to the "T" comparison used above.
        /// </summary>
        public bool Scanner_SkipComment
        {
            get
            {
                return TConnectionManager.GetBolParameterValue(SSParameterKey.SSScannerSkipComment);
            }
        }

        /// <summary>
        /// This is read-only and read from the store on every access.
        /// </summary>
        public bool Scanner_SkipTables
        {
            get
            {
                return TConnectionManager.GetBolParameterValue(SSParameterKey.SSScannerSkipTables);
            }
        }
        /// <summary>
        /// This is read-only, and the bool conversion is done by GetBolParameterValue.
        /// </summary>
        public bool Scanner_MatchKeyWord
        {
            get
            {
                return TConnectionManager.GetBolParameterValue(SSParameterKey.SSScannerMatchKeyWord);
            }
        }

        /// <summary>
        /// This is read-only, and the stored text is turned into an int by GetIntParameterValue on
        /// each access.
        /// </summary>
        public int Scanner_NumOfSkipChar
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.SSScannerNumOfSkipChar);
            }
        }

        /// <summary>
        /// This is read-only and returns the stored string as is, on each access.
        /// </summary>
        public string Scanner_ContinChar
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.SSScannerContinChar);
            }
        }
    }
}
