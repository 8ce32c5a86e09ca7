/*
 * Exposes the impact-analysis report switches and the scanner settings as typed properties over a
 * string parameter store, reached through TConnectionManager. Callers use the single Instance.
 * Each getter reads the store again and each setter writes straight back, so a private field holds
 * only the last value read or written and never decides what a getter returns. Booleans are stored
 * as the strings "T" and "F", the image mode as its enum member name, and the scan options as raw
 * text. The Scanner_ properties are read-only views over their own scan keys.
 */
using System;

using ZenmeMex.Preferences;
using ZenmeMex.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Sealed, with a private constructor, so Instance is the only object; the values callers see
    /// come from the parameter store rather than from this object's fields.
    /// </summary>
    sealed class TParaAIM
    {
        /// <summary>
        /// Created once during type initialization and shared by every caller; since getters read
        /// the store on each call, holding this reference does not freeze any setting.
        /// </summary>
        public static readonly TParaAIM Instance = new TParaAIM();

        /// <summary>
        /// Label placed in every RadProp_Generic the image-mode getter builds; it is not the
        /// storage key, which is ParameterKey.AIMWorkloadReport_ImageModeSelectedValue.
        /// </summary>
        private const string cAIMWorkloadReport_ImageModeSelectedValue = "AIM - Image Mode Selected Value";

        /// <summary>
        /// Backing fields for the report switches; their false initializers matter only until the
        /// first get or set, because every getter overwrites its field from the store before
        /// returning it.
        /// </summary>
        private bool FAIMWorkloadReport_ShowWorkloadSummary = false;
        private bool FAIMWorkloadReport_ShowWorkloadInformation = false;
        private bool FAIMWorkloadReport_ShowRecommendedIndexes = false;
        private bool FAIMWorkloadReport_ShowIndexScripts = false;
        private bool FAIMWorkloadReport_ShowImpactedSQL = false;
        private bool FAIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans = false;
        private bool FAIMWorkloadReport_ShowImpactedSQLDetails_SQLText = false;
        private bool FAIMWorkloadReport_ShowImpactedSQLDetails_Stat = false;
        private bool FAIMWorkloadReport_ShowImpactedSQLDetails_OtherStat = false;
        private bool FAIMWorkloadReport_ShowParaChanges = false;
        private bool FAIMWorkloadReport_ShowDBComparison = false;
        private bool FAIMWorkloadReport_ShowDBComparisonDetails = false;
        private bool FAIMWorkloadReport_ShowCustomScript = false;
        private bool FAIMWorkloadReport_ShowInvalidSQL = false;
        /// <summary>
        /// Rebuilt on every get, so a caller keeping an earlier wrapper still sees the value read
        /// at that time.
        /// </summary>
        private TParaBase.RadProp_Generic<TPlanImageMode> FAIMWorkloadReport_ImageModeSelectedValue;
        /// <summary>
        /// Null until the first get or set; the setter compares against it to decide whether a
        /// store write is needed.
        /// </summary>
        private string FAIMScanOptions;

        /// <summary>
        /// Private so no second instance can be created; go through Instance.
        /// </summary>
        private TParaAIM() { }

        public TParaBase.RadProp_Generic<TPlanImageMode> AIMWorkloadReport_ImageModeSelectedValue
        {
            get
            {
                TPlanImageMode tmp;

                // This Enum.TryParse overload is case-sensitive and also accepts numeric text, so
                // a stored "Hybrid" parses, while "hybrid", an empty string or a null from the
                // store fails and falls through to the Hybrid default.
                if (Enum.TryParse<TPlanImageMode>(TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ImageModeSelectedValue), out tmp))
                    FAIMWorkloadReport_ImageModeSelectedValue = new TParaBase.RadProp_Generic<TPlanImageMode>(cAIMWorkloadReport_ImageModeSelectedValue, tmp);
                else
                    FAIMWorkloadReport_ImageModeSelectedValue = new TParaBase.RadProp_Generic<TPlanImageMode>(cAIMWorkloadReport_ImageModeSelectedValue, TPlanImageMode.Hybrid);
                // Returns a new wrapper on each call, always labelled with the constant above.
                return FAIMWorkloadReport_ImageModeSelectedValue;
            }
            set
            {
                FAIMWorkloadReport_ImageModeSelectedValue = value;
                // Only value.Value is persisted, as its enum member name via ToString, which is
                // the form the getter parses back; the label is not stored, and a null value
                // throws here after the field has already been replaced.
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ImageModeSelectedValue, FAIMWorkloadReport_ImageModeSelectedValue.Value.ToString());
            }
        }


        public bool AIMWorkloadReport_ShowWorkloadSummary
        {
            get
            {
                // Only the exact string "T" reads as true; "F", "t", an empty string or null all
                // give false, so a key that was never written reads as false.
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowWorkloadSummary) == "T")
                    FAIMWorkloadReport_ShowWorkloadSummary = true;
                else
                    FAIMWorkloadReport_ShowWorkloadSummary = false;
                // The field was overwritten just above, so a value assigned through the setter is
                // seen again only if the store kept it.
                return FAIMWorkloadReport_ShowWorkloadSummary;
            }
            set
            {
                // The field is assigned before the store write, so it holds the new value even if
                // SetParameterValue throws.
                FAIMWorkloadReport_ShowWorkloadSummary = value;
                // Writes "T" or "F", the same two strings the getter tests; each boolean switch
                // below repeats this read and write pattern on its own key.
                if (FAIMWorkloadReport_ShowWorkloadSummary == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowWorkloadSummary, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowWorkloadSummary, "F");
            }
        }


        /// <summary>
        /// Same "T"/"F" pattern as the summary switch, on its own key.
        /// </summary>
        public bool AIMWorkloadReport_ShowWorkloadInformation
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowWorkloadInformation) == "T")
                    FAIMWorkloadReport_ShowWorkloadInformation = true;
                else
                    FAIMWorkloadReport_ShowWorkloadInformation = false;
                return FAIMWorkloadReport_ShowWorkloadInformation;
            }
            set
            {
                FAIMWorkloadReport_ShowWorkloadInformation = value;
                if (FAIMWorkloadReport_ShowWorkloadInformation == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowWorkloadInformation, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowWorkloadInformation, "F");
            }
        }


        public bool AIMWorkloadReport_ShowRecommendedIndexes
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowRecommendedIndexes) == "T")
                    FAIMWorkloadReport_ShowRecommendedIndexes = true;
                else
                    FAIMWorkloadReport_ShowRecommendedIndexes = false;
                return FAIMWorkloadReport_ShowRecommendedIndexes;
            }
            set
            {
                FAIMWorkloadReport_ShowRecommendedIndexes = value;
                if (FAIMWorkloadReport_ShowRecommendedIndexes == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowRecommendedIndexes, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowRecommendedIndexes, "F");
            }
        }


        public bool AIMWorkloadReport_ShowIndexScripts
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowIndexScripts) == "T")
                    FAIMWorkloadReport_ShowIndexScripts = true;
                else
                    FAIMWorkloadReport_ShowIndexScripts = false;
                return FAIMWorkloadReport_ShowIndexScripts;
            }
            set
            {
                FAIMWorkloadReport_ShowIndexScripts = value;
                if (FAIMWorkloadReport_ShowIndexScripts == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowIndexScripts, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowIndexScripts, "F");
            }
        }


        public bool AIMWorkloadReport_ShowImpactedSQL
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQL) == "T")
                    FAIMWorkloadReport_ShowImpactedSQL = true;
                else
                    FAIMWorkloadReport_ShowImpactedSQL = false;
                return FAIMWorkloadReport_ShowImpactedSQL;
            }
            set
            {
                FAIMWorkloadReport_ShowImpactedSQL = value;
                if (FAIMWorkloadReport_ShowImpactedSQL == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQL, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQL, "F");
            }
        }


        /// <summary>
        /// One of four detail switches for impacted SQL, each on its own key; nothing in this class
        /// ties them to AIMWorkloadReport_ShowImpactedSQL, so each can be true while that switch is
        /// false.
        /// </summary>
        public bool AIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans) == "T")
                    FAIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans = true;
                else
                    FAIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans = false;
                return FAIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans;
            }
            set
            {
                FAIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans = value;
                if (FAIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans, "F");
            }
        }


        public bool AIMWorkloadReport_ShowImpactedSQLDetails_SQLText
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_SQLText) == "T")
                    FAIMWorkloadReport_ShowImpactedSQLDetails_SQLText = true;
                else
                    FAIMWorkloadReport_ShowImpactedSQLDetails_SQLText = false;
                return FAIMWorkloadReport_ShowImpactedSQLDetails_SQLText;
            }
            set
            {
                FAIMWorkloadReport_ShowImpactedSQLDetails_SQLText = value;
                if (FAIMWorkloadReport_ShowImpactedSQLDetails_SQLText == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_SQLText, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_SQLText, "F");
            }
        }


        public bool AIMWorkloadReport_ShowImpactedSQLDetails_Stat
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_Stat) == "T")
                    FAIMWorkloadReport_ShowImpactedSQLDetails_Stat = true;
                else
                    FAIMWorkloadReport_ShowImpactedSQLDetails_Stat = false;
                return FAIMWorkloadReport_ShowImpactedSQLDetails_Stat;
            }
            set
            {
                FAIMWorkloadReport_ShowImpactedSQLDetails_Stat = value;
                if (FAIMWorkloadReport_ShowImpactedSQLDetails_Stat == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_Stat, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_Stat, "F");
            }
        }


        public bool AIMWorkloadReport_ShowImpactedSQLDetails_OtherStat
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_OtherStat) == "T")
                    FAIMWorkloadReport_ShowImpactedSQLDetails_OtherStat = true;
                else
                    FAIMWorkloadReport_ShowImpactedSQLDetails_OtherStat = false;
                return FAIMWorkloadReport_ShowImpactedSQLDetails_OtherStat;
            }
            set
            {
                FAIMWorkloadReport_ShowImpactedSQLDetails_OtherStat = value;
                if (FAIMWorkloadReport_ShowImpactedSQLDetails_OtherStat == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_OtherStat, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowImpactedSQLDetails_OtherStat, "F");
            }
        }


        /// <summary>
        /// Same pattern; the value is stored under the ShowParaChanges key only.
        /// </summary>
        public bool AIMWorkloadReport_ShowParaChanges
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowParaChanges) == "T")
                    FAIMWorkloadReport_ShowParaChanges = true;
                else
                    FAIMWorkloadReport_ShowParaChanges = false;
                return FAIMWorkloadReport_ShowParaChanges;
            }
            set
            {
                FAIMWorkloadReport_ShowParaChanges = value;
                if (FAIMWorkloadReport_ShowParaChanges == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowParaChanges, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowParaChanges, "F");
            }
        }


        public bool AIMWorkloadReport_ShowDBComparison
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowDBComparison) == "T")
                    FAIMWorkloadReport_ShowDBComparison = true;
                else
                    FAIMWorkloadReport_ShowDBComparison = false;
                return FAIMWorkloadReport_ShowDBComparison;
            }
            set
            {
                FAIMWorkloadReport_ShowDBComparison = value;
                if (FAIMWorkloadReport_ShowDBComparison == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowDBComparison, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowDBComparison, "F");
            }
        }


        /// <summary>
        /// Independent of AIMWorkloadReport_ShowDBComparison here; both keys are read and written
        /// separately, with no rule linking them.
        /// </summary>
        public bool AIMWorkloadReport_ShowDBComparisonDetails
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowDBComparisonDetails) == "T")
                    FAIMWorkloadReport_ShowDBComparisonDetails = true;
                else
                    FAIMWorkloadReport_ShowDBComparisonDetails = false;
                return FAIMWorkloadReport_ShowDBComparisonDetails;
            }
            set
            {
                FAIMWorkloadReport_ShowDBComparisonDetails = value;
                if (FAIMWorkloadReport_ShowDBComparisonDetails == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowDBComparisonDetails, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowDBComparisonDetails, "F");
            }
        }


        /// <summary>
        /// Same "T"/"F" pattern; a stored value other than "T" reads as false.
        /// </summary>
        public bool AIMWorkloadReport_ShowCustomScript
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowCustomScript) == "T")
                    FAIMWorkloadReport_ShowCustomScript = true;
                else
                    FAIMWorkloadReport_ShowCustomScript = false;

                return FAIMWorkloadReport_ShowCustomScript;
            }
            set
            {
                FAIMWorkloadReport_ShowCustomScript = value;
                if (FAIMWorkloadReport_ShowCustomScript == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowCustomScript, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowCustomScript, "F");
            }
        }


        /// <summary>
        /// Last of the "T"/"F" report switches; the properties below use other storage forms.
        /// </summary>
        public bool AIMWorkloadReport_ShowInvalidSQL
        {
            get
            {
                if (TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowInvalidSQL) == "T")
                    FAIMWorkloadReport_ShowInvalidSQL = true;
                else
                    FAIMWorkloadReport_ShowInvalidSQL = false;
                return FAIMWorkloadReport_ShowInvalidSQL;
            }
            set
            {
                FAIMWorkloadReport_ShowInvalidSQL = value;
                if (FAIMWorkloadReport_ShowInvalidSQL == true)
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowInvalidSQL, "T");
                else
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMWorkloadReport_ShowInvalidSQL, "F");
            }
        }

        /// <summary>
        /// Raw scan options text, stored and returned exactly as given, with no parsing or
        /// validation in this class.
        /// </summary>
        public string AIMScanOptions
        {
            get
            {
                // Reads the store on every get and keeps the result so that the setter can skip
                // redundant writes.
                FAIMScanOptions = TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.AIMScanOptions);
                return FAIMScanOptions;
            }
            set
            {
                // The write is skipped when the new text equals the cached field; after a get
                // returned "A", setting "A" writes nothing, while before any get the field is
                // null, so setting null writes nothing and setting "A" is written.
                if (FAIMScanOptions != value)
                {
                    FAIMScanOptions = value;
                    // The store receives the same string that was cached, so the next get returns
                    // it as long as the store kept it.
                    TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AIMScanOptions, value);
                }
            }
        }


        /// <summary>
        /// Read-only and uncached: each call asks the store through a typed accessor, and with no
        /// setter these values cannot be changed through this class.
        /// </summary>
        public bool Scanner_SkipComment
        {
            get { return TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ScanSkipComments); }
        }

        public bool Scanner_SkipDual
        {
            get { return TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ScanSkipDual); }
        }

        /// <summary>
        /// Reads the ScanWholeWord key, whose name differs from the property's own.
        /// </summary>
        public bool Scanner_MatchKeyWord
        {
            get { return TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ScanWholeWord); }
        }

        /// <summary>
        /// Read through GetIntParameterValue on the ScanCharSkipped key; no range check is made
        /// here before it reaches callers.
        /// </summary>
        public int Scanner_NumOfSkipChar
        {
            get { return TConnectionManager.GetIntParameterValue(TParaBase.ParameterKey.ScanCharSkipped); }
        }

        /// <summary>
        /// Returned as the stored string with no length check, so callers should not assume it
        /// holds exactly one character.
        /// </summary>
        public string Scanner_ContinChar
        {
            get { return TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.ScanContinChar); }
        }
    }
}
