/*
 * Holds compile-time string constants in three groups: names whose values equal the constant name
 * without its "Z_" prefix, column headings under the C_TableColumn_ prefix, and a few fixed words
 * for progress and privileges. The class keeps no state and computes nothing. Every member is
 * const, so the compiler copies each value into the code that reads it, and a changed value
 * reaches other assemblies only after they are rebuilt.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AIMStringConsts
    {


        #region Web Service Method Name

        /// <summary>
        /// Each value in this region is its constant name with the "Z_" prefix removed, for example
        /// Z_AIMScan is "AIMScan"; keeping that pairing when adding entries lets the name show the
        /// value at a glance.
        /// </summary>
        public const string Z_AIMGetTablespaceList = "AIMGetTablespaceList";

        public const string Z_AIMGetDDL = "AIMGetDDL";

        public const string Z_AIMScan = "AIMScan";

        public const string Z_AIMResume = "AIMResume";

        public const string Z_AIMLoadSQLDetail = "AIMLoadSQLDetail";

        public const string Z_AIMLoadSetList = "AIMLoadSetList";

        public const string Z_AIMDeleteSet = "AIMDeleteSet";

        public const string Z_AIMModifySetName = "AIMModifySetName";

        public const string Z_AIMModifyCollectCrit = "AIMModifyCollectCrit";

        public const string Z_AIMGetDayWorkload = "AIMGetDayWorkload";

        public const string Z_AIMGetAWRSummary = "AIMGetAWRSummary";

        public const string Z_AIMGetSGAGraph = "AIMGetSGAGraph";

        public const string Z_AIMGetCriteriaKeyValueList = "AIMGetCriteriaKeyValueList";

        public const string Z_AIMGetCriteriaValueList = "AIMGetCriteriaValueList";

        public const string Z_AIMStartCollect = "AIMStartCollect";

        public const string Z_AIMValidateSQL = "AIMValidateSQL";

        public const string Z_AIMLoadSet = "AIMLoadSet";

        public const string Z_AIMNewSet = "AIMNewSet";

        public const string Z_AIMStartAnalysis = "AIMStartAnalysis";

        public const string Z_AIMAnalyzeSettings = "AIMAnalyzeSettings";

        public const string Z_AIMNewIndex = "AIMNewIndex";

        public const string Z_AIMSetSQLIgnore = "AIMSetSQLIgnore";

        public const string Z_AIMGetOutlineCategory = "AIMGetOutlineCategory";

        public const string Z_AIMRemoveSQL = "AIMRemoveSQL";

        public const string Z_AIMStopValidateSQL = "AIMStopValidateSQL";

        public const string Z_AIMRollback = "AIMRollback";

        public const string Z_AIMCollectMoreSQL = "AIMCollectMoreSQL";

        public const string Z_AIMLoadImpactSummary = "AIMLoadImpactSummary";

        public const string Z_AIMLoadImpactSQLIndex = "AIMLoadImpactSQLIndex";

        public const string Z_AIMLoadImpactSQLDetail = "AIMLoadImpactSQLDetail";

        public const string Z_AIMLoadImpactDBDifference = "AIMLoadImpactDBDifference";

        public const string Z_AIMResetAnalyze = "AIMResetAnalyze";

        public const string Z_AIMResetCollect = "AIMResetCollect";

        #endregion Web Service Method Name

        #region Table Column

        public const string C_TableColumn_IndexID = "IndexID";

        public const string C_TableColumn_IndexName = "IndexName";

        public const string C_TableColumn_IndexCategory = "IndexCategory";

        public const string C_TableColumn_IndexTable = "IndexTable";

        public const string C_TableColumn_IndexColumn = "IndexColumn";

        public const string C_TableColumn_IndexType = "IndexType";

        /// <summary>
        /// Unlike the other column constants, this value drops the "Index" part of its name: it is
        /// "Uniqueness", not "IndexUniqueness".
        /// </summary>
        public const string C_TableColumn_IndexUniqueness = "Uniqueness";

        #endregion

        /// <summary>
        /// Each of the three progress-type values is the single word that follows "C_ProgressType_"
        /// in its name, such as "Collect" here.
        /// </summary>
        public const string C_ProgressType_Collect = "Collect";

        public const string C_ProgressType_Consolidating = "Consolidating";

        public const string C_ProgressType_Validating = "Validating";

        /// <summary>
        /// This value is plain text with a space in it, unlike the single identifier-style words
        /// used by the rest of the class.
        /// </summary>
        public const string C_PrivNotAvailable = "Not available";
    }
}
