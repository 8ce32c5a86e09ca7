/*
 * Enumerations for warning panels, plan image rendering, plan kinds and validation outcomes.
 */
using System;

namespace ZenmeMex.Common
{
    public enum TWarningPanelType { None, ViewInManagePlan }

    public enum TPlanImageMode
    {
        Default,

        Grey,
        
        Color_24Bit,

        Textual,

        DBMS_Basic,

        DBMS_Serial,

        DBMS_Typical,

        DBMS_All,

        DBMS_Advanced,

        DBMS_Raw,
        Hybrid,
    }

    /// <summary>
    /// Each value is a distinct power of two, so kinds combine: ActualPlan | SGAPlan is 5, and None
    /// (0) means no bits set.
    /// </summary>
    [Flags]
    public enum TPlanType
    {
        None = 0,
        
        ActualPlan = 1,
        
        VirtualPlan = 2,
        
        SGAPlan = 4,
        
        ExecutionPlan = 8
    }

    public enum TValidationResult
    {
        Pass,

        Failed,

        CancelAction,

        NeedClearOptAndIdxResult,

        PromptIntelligenceForm,

        ValidateAgain 
    }
}
