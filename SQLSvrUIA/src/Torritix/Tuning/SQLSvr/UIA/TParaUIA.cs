/*
 * Exposes user-interface and scanner preferences as typed properties over one shared key-value
 * parameter store reached through TConnectionManager, with a single object published through
 * Instance. Booleans are kept in the store as the strings "T" and "F", while integers and strings
 * go through the store's typed getters, and each property maps to one TParaBase.SSParameterKey
 * entry. Three access styles coexist: the debug and goal check-state flags are read once in the
 * constructor and then served from fields, most other read-write properties reread the store on
 * every get and write through on every set, and the Scanner_ properties read the store directly
 * with no field at all.
 */
using System.Windows.Forms;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.Preferences;
using Torritix.Tuning.SQLSvr.Domain.Common;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// The constructor has no access modifier and is therefore private, so Instance is the only way
    /// to get an object, and every caller shares the same fields.
    /// </summary>
    public sealed class TParaUIA
    {
        /// <summary>
        /// Backing fields for the report and grid flags. Each getter overwrites its field from the
        /// store before returning it, so the field only holds the last value read or written and is
        /// never consulted on its own.
        /// </summary>
        bool FUIAWorkloadReport_ShowWorkloadSummary;
        bool FUIAWorkloadReport_ShowWorkloadInformation;
        bool FUIAWorkloadReport_ShowRecommendedIndexes;
        bool FUIAWorkloadReport_ShowIndexScripts;
        bool FUIASummarySQLGridFreezeRows;
        bool FUIASummaryIndexGridFreezeRows;
        bool FUIAWorkloadReport_ShowImpactedSQL;
        bool FUIAWorkloadReport_ShowImpactedSQLDetails;
        /// <summary>
        /// Unlike the report flags, this field and the three goal check-state fields below are
        /// filled by the constructor and returned by their getters without going back to the store.
        /// </summary>
        bool FUIADebugBalanceCost;

        /// <summary>
        /// These change afterwards only through their setters. A value written to the store by
        /// other code after construction is not seen through these properties.
        /// </summary>
        bool FUIAGoalCostCheckState;
        bool FUIAGoalIOCheckState;
        bool FUIAGoalCPUCheckState;

        /// <summary>
        /// Colour fields, refreshed from GetIntParameterValue on each get. No getter returns them
        /// without refreshing first, so they only mirror the last value exchanged with the store.
        /// </summary>
        int FUIAThresholdColor;
        int FUIAGoalCostColor;
        int FUIAGoalCPUColor;
        int FUIAGoalIOColor;
        int FUIAGoalTimeColor;

        /// <summary>
        /// Unlike the other fields, these string fields are read by their setters. Each setter
        /// compares the incoming value with its field and skips the store write when they are
        /// equal, so the field serves as the last known stored value.
        /// </summary>
        string FUIAThresholdCustomColor;
        string FUIAGoalCostCustomColor;
        string FUIAGoalCPUCustomColor;
        string FUIAGoalIOCustomColor;
        string FUIAGoalTimeCustomColor;

        /// <summary>
        /// Same role as the custom colour fields: refreshed on get and compared on set.
        /// </summary>
        string FUIAScanOptions;

        #region "Constructor"
        /// <summary>
        /// Runs once, when Instance is initialised on first use of the type. It loads only the four
        /// cached flags, because every other property goes to the store itself.
        /// </summary>
        TParaUIA()
        {
            // When a forms designer hosts the code, LicenseManager reports Designtime and the
            // constructor returns before touching TConnectionManager. All cached flags then keep
            // their default of false.
            if
            (
               System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime
            )
            {
                return;
            }

            // Gives the flags a defined value before the lookups. Each lookup below then sets its
            // flag in both branches.
            FUIADebugBalanceCost = false;
            FUIAGoalCostCheckState = false;
            FUIAGoalCPUCheckState = false;
            FUIAGoalIOCheckState = false;


            // Only the exact string "T" means true, because the comparison is ordinal and
            // case-sensitive. "F", "t", "true", an empty string or null all give false.
            if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIADebugBalanceCost) == "T")
            {
                FUIADebugBalanceCost = true;
            } else
            {
                FUIADebugBalanceCost = false;
            }

            // The same "T" test is applied to the three goal check states, whose values are fixed
            // here until a setter changes them.
            if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalCostCheckState) == "T")
            {
                FUIAGoalCostCheckState = true;
            } else
            {
                FUIAGoalCostCheckState = false;
            }
            if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalCPUCheckState) == "T")
            {
                FUIAGoalCPUCheckState = true;
            } else
            {
                FUIAGoalCPUCheckState = false;
            }

            if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalIOCheckState) == "T")
            {
                FUIAGoalIOCheckState = true;
            } else
            {
                FUIAGoalIOCheckState = false;
            }
        }
        #endregion "Constructor"

        /// <summary>
        /// A read-write flag with no cache: each get calls the store and each set writes to it at
        /// once. A value stored by other code is therefore visible on the next read.
        /// </summary>
        public bool UIAWorkloadReport_ShowWorkloadSummary
        {
            get
            {
                // Anything but "T" reads as false, so a missing or malformed entry behaves like
                // "F".
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowWorkloadSummary) == "T")
                {
                    FUIAWorkloadReport_ShowWorkloadSummary = true;
                }
                else
                {
                    FUIAWorkloadReport_ShowWorkloadSummary = false;
                }
                return FUIAWorkloadReport_ShowWorkloadSummary;
            }

            set
            {
                // The field is updated first and then persisted as "T" or "F", the same pair the
                // getter tests. A set followed by a get therefore returns the same value, as long
                // as the store keeps what was written.
                FUIAWorkloadReport_ShowWorkloadSummary = value;
                if (FUIAWorkloadReport_ShowWorkloadSummary)
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowWorkloadSummary, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowWorkloadSummary, "F");
                }
            }
        }


        /// <summary>
        /// Read-only. The value loaded by the constructor is returned for the object's lifetime,
        /// since no setter exists and only the constructor writes the field.
        /// </summary>
        public bool UIADebugBalanceCost
        {
            get
            {
                return FUIADebugBalanceCost;
            }
        }

        /// <summary>
        /// The getter returns the constructor-loaded field, and the setter updates the field and
        /// the store together. The two stay aligned as long as the store is changed only through
        /// this property.
        /// </summary>
        public bool UIAGoalCostCheckState
        {
            get
            {
                return FUIAGoalCostCheckState;
            }

            // Writes to the store on every assignment, even when the value is unchanged, unlike
            // the string properties further down.
            set
            {
                FUIAGoalCostCheckState = value;
                if (FUIAGoalCostCheckState)
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCostCheckState, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCostCheckState, "F");
                }
            }
        }


        /// <summary>
        /// Same pattern as UIAGoalCostCheckState, applied to the CPU goal key.
        /// </summary>
        public bool UIAGoalCPUCheckState
        {
            get
            {
                return FUIAGoalCPUCheckState;
            }

            set
            {
                FUIAGoalCPUCheckState = value;
                if (FUIAGoalCPUCheckState)
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCPUCheckState, "T");
                } else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCPUCheckState, "F");
                }
            }
        }


        /// <summary>
        /// Same pattern as UIAGoalCostCheckState, applied to the IO goal key.
        /// </summary>
        public bool UIAGoalIOCheckState
        {
            get
            {
                return FUIAGoalIOCheckState;
            }

            set
            {
                FUIAGoalIOCheckState = value;
                if (FUIAGoalIOCheckState)
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalIOCheckState, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalIOCheckState, "F");
                }
            }
        }


        /// <summary>
        /// An uncached read-write flag following the UIAWorkloadReport_ShowWorkloadSummary pattern,
        /// with its own key.
        /// </summary>
        public bool UIAWorkloadReport_ShowWorkloadInformation
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowWorkloadInformation) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowWorkloadInformation, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowWorkloadInformation, "F");
                }
            }
        }

        /// <summary>
        /// An uncached read-write flag following the UIAWorkloadReport_ShowWorkloadSummary pattern,
        /// with its own key.
        /// </summary>
        public bool UIAWorkloadReport_ShowRecommendedIndexes
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowRecommendedIndexes) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowRecommendedIndexes, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowRecommendedIndexes, "F");
                }
            }
        }

        /// <summary>
        /// An uncached read-write flag following the UIAWorkloadReport_ShowWorkloadSummary pattern,
        /// with its own key.
        /// </summary>
        public bool UIAWorkloadReport_ShowIndexScripts
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowIndexScripts) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowIndexScripts, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowIndexScripts, "F");
                }
            }
        }

        /// <summary>
        /// An uncached grid flag: rereads "T" from the store on each get and writes "T" or "F" on
        /// each set.
        /// </summary>
        public bool UIASummarySQLGridFreezeRows
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIASummarySQLGridFreezeRows) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIASummarySQLGridFreezeRows, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIASummarySQLGridFreezeRows, "F");
                }
            }
        }

        /// <summary>
        /// The same uncached "T"/"F" handling as UIASummarySQLGridFreezeRows, for the index grid
        /// key.
        /// </summary>
        public bool UIASummaryIndexGridFreezeRows
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIASummaryIndexGridFreezeRows) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIASummaryIndexGridFreezeRows, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIASummaryIndexGridFreezeRows, "F");
                }
            }
        }

        /// <summary>
        /// An uncached read-write flag following the UIAWorkloadReport_ShowWorkloadSummary pattern,
        /// with its own key.
        /// </summary>
        public bool UIAWorkloadReport_ShowImpactedSQL
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowImpactedSQL) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowImpactedSQL, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowImpactedSQL, "F");
                }
            }
        }

        /// <summary>
        /// An uncached read-write flag following the UIAWorkloadReport_ShowWorkloadSummary pattern,
        /// with its own key.
        /// </summary>
        public bool UIAWorkloadReport_ShowImpactedSQLDetails
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowImpactedSQLDetails) == "T")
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
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowImpactedSQLDetails, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAWorkloadReport_ShowImpactedSQLDetails, "F");
                }
            }
        }

        /// <summary>
        /// An integer colour that is not cached on get. The store's GetIntParameterValue decides
        /// how a missing or non-numeric entry becomes an int.
        /// </summary>
        public int UIAThresholdColor
        {
            get
            {
                FUIAThresholdColor = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.UIAThresholdColor);
                return FUIAThresholdColor;
            }
            set
            {
                FUIAThresholdColor = value;
                // Stored as the decimal text of the integer, so 255 becomes "255". The write
                // happens on every set, whether or not the value changed.
                TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAThresholdColor, value.ToString());
            }
        }

        /// <summary>
        /// The same read-fresh, write-always integer pattern as UIAThresholdColor, for the cost
        /// goal key.
        /// </summary>
        public int UIAGoalCostColor
        {
            get
            {
                FUIAGoalCostColor = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.UIAGoalCostColor);
                return FUIAGoalCostColor;
            }
            set
            {
                FUIAGoalCostColor = value;
                TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCostColor, value.ToString());
            }
        }
        /// <summary>
        /// The same read-fresh, write-always integer pattern as UIAThresholdColor, for the CPU goal
        /// key.
        /// </summary>
        public int UIAGoalCPUColor
        {
            get
            {
                FUIAGoalCPUColor = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.UIAGoalCPUColor);
                return FUIAGoalCPUColor;
            }
            set
            {
                FUIAGoalCPUColor = value;
                TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCPUColor, value.ToString());
            }
        }
        /// <summary>
        /// The same read-fresh, write-always integer pattern as UIAThresholdColor, for the IO goal
        /// key.
        /// </summary>
        public int UIAGoalIOColor
        {
            get
            {
                FUIAGoalIOColor = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.UIAGoalIOColor);
                return FUIAGoalIOColor;
            }
            set
            {
                FUIAGoalIOColor = value;
                TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalIOColor, value.ToString());
            }
        }
        /// <summary>
        /// The same read-fresh, write-always integer pattern as UIAThresholdColor, for the time
        /// goal key.
        /// </summary>
        public int UIAGoalTimeColor
        {
            get
            {
                FUIAGoalTimeColor = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.UIAGoalTimeColor);
                return FUIAGoalTimeColor;
            }
            set
            {
                FUIAGoalTimeColor = value;
                TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalTimeColor, value.ToString());
            }
        }

        /// <summary>
        /// A string colour whose getter refreshes the field from the store and whose setter writes
        /// only when the new value differs from that field.
        /// </summary>
        public string UIAThresholdCustomColor
        {
            get
            {
                FUIAThresholdCustomColor = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAThresholdCustomColor);
                return FUIAThresholdCustomColor;
            }
            set
            {
                // The comparison uses the value last read or written through this object, not the
                // store itself. For example, if the getter was never called the field is still
                // null, so assigning null writes nothing, while assigning "x" writes it.
                if (FUIAThresholdCustomColor != value)
                {
                    FUIAThresholdCustomColor = value;
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAThresholdCustomColor, value);
                }
            }
        }

        /// <summary>
        /// Follows UIAThresholdCustomColor: refresh on get, and write on set only when the value
        /// differs from the field.
        /// </summary>
        public string UIAGoalCostCustomColor
        {
            get
            {
                FUIAGoalCostCustomColor = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalCostCustomColor);
                return FUIAGoalCostCustomColor;
            }
            set
            {
                if (FUIAGoalCostCustomColor != value)
                {
                    FUIAGoalCostCustomColor = value;
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCostCustomColor, value);
                }
            }
        }

        /// <summary>
        /// Follows UIAThresholdCustomColor: refresh on get, and write on set only when the value
        /// differs from the field.
        /// </summary>
        public string UIAGoalCPUCustomColor
        {
            get
            {
                FUIAGoalCPUCustomColor = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalCPUCustomColor);
                return FUIAGoalCPUCustomColor;
            }
            set
            {
                if (FUIAGoalCPUCustomColor != value)
                {
                    FUIAGoalCPUCustomColor = value;
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalCPUCustomColor, value);
                }
            }
        }

        /// <summary>
        /// Follows UIAThresholdCustomColor: refresh on get, and write on set only when the value
        /// differs from the field.
        /// </summary>
        public string UIAGoalIOCustomColor
        {
            get
            {
                FUIAGoalIOCustomColor = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalIOCustomColor);
                return FUIAGoalIOCustomColor;
            }
            set
            {

                if (FUIAGoalIOCustomColor != value)
                {
                    FUIAGoalIOCustomColor = value;
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalIOCustomColor, value);
                }
            }
        }

        /// <summary>
        /// Follows UIAThresholdCustomColor: refresh on get, and write on set only when the value
        /// differs from the field.
        /// </summary>
        public string UIAGoalTimeCustomColor
        {
            get
            {
                FUIAGoalTimeCustomColor = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAGoalTimeCustomColor);
                return FUIAGoalTimeCustomColor;
            }
            set
            {
                if (FUIAGoalTimeCustomColor != value)
                {
                    FUIAGoalTimeCustomColor = value;
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAGoalTimeCustomColor, value);
                }
            }
        }

        /// <summary>
        /// Scan options text uses the same refresh-on-get, write-if-different scheme as the custom
        /// colours.
        /// </summary>
        public string UIAScanOptions
        {
            get
            {
                FUIAScanOptions = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.UIAScanOptions);
                return FUIAScanOptions;
            }
            set
            {
                // Equal strings, compared ordinally, skip the store write entirely. Reading the
                // property first makes the comparison reflect the text currently stored.
                if (FUIAScanOptions != value)
                {
                    FUIAScanOptions = value;
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.UIAScanOptions, value);
                }
            }
        }

        /// <summary>
        /// A read-only scanner setting taken straight from the store's boolean getter on each
        /// access, with no field. It does not use the "T" test of the UIA flags, so how the text
        /// maps to true or false is up to GetBolParameterValue.
        /// </summary>
        public bool Scanner_SkipComment
        {
            get
            {
                return TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.Scanner_SkipComment);
            }
        }

        /// <summary>
        /// Read-only and uncached, like Scanner_SkipComment, through the store's boolean getter.
        /// </summary>
        public bool Scanner_SkipTables
        {
            get
            {
                return TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.Scanner_SkipTables);
            }
        }

        /// <summary>
        /// Read-only and uncached, like Scanner_SkipComment, through the store's boolean getter.
        /// </summary>
        public bool Scanner_MatchKeyWord
        {
            get
            {
                return TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.Scanner_MatchKeyWord);
            }
        }

        /// <summary>
        /// An integer count read fresh on each access through GetIntParameterValue. No range or
        /// sign check is applied here.
        /// </summary>
        public int Scanner_NumOfSkipChar
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.Scanner_NumOfSkipChar);
            }
        }

        /// <summary>
        /// Returned exactly as stored, with no length check here, so an empty or multi-character
        /// string reaches the caller unchanged.
        /// </summary>
        public string Scanner_ContinChar
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.Scanner_ContinChar);
            }
        }

        /// <summary>
        /// Created by a static field initializer, so the constructor's four store reads happen
        /// once, when TParaUIA is first used. An exception thrown by TConnectionManager at that
        /// point surfaces as a TypeInitializationException.
        /// </summary>
        public static readonly TParaUIA Instance = new TParaUIA();

    }
}
