/*
 * Keys for translated display names of scan job subtypes and types; each key joins the enum type
 * name and the member it labels with an underscore.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum TLangTranName_WorkflowCommon
    {
        TCommonScanJobSubType_NOTAssigned,
        TCommonScanJobSubType_Unknown,
        TCommonScanJobSubType_Default,
        TCommonScanJobSubType_InlineFunction,
        TCommonScanJobSubType_Procedure,
        TCommonScanJobSubType_Rule,
        TCommonScanJobSubType_ScalarFunction,
        TCommonScanJobSubType_TableFunction,
        TCommonScanJobSubType_Trigger,
        TCommonScanJobSubType_View,
        TCommonScanJobSubType_Binary,
        TCommonScanJobSubType_Cobol,
        TCommonScanJobSubType_TraceFile,
        TCommonScanJobSubType_TraceTable,

        /// <summary>
        /// These type keys are not in TCommonScanJobType's order, so casting a TCommonScanJobType
        /// value to this enum does not land on the matching key.
        /// </summary>
        TCommonScanJobType_File,
        TCommonScanJobType_SQLProfiler,

        TCommonScanJobType_NOTAssigned,
        TCommonScanJobType_Object,
        TCommonScanJobType_QuestPARepostory,
    }

}
