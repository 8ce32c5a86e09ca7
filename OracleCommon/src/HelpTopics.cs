namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Help topics of the Oracle edition (written from its callers; the members SQL Lab and Analyze Impact name).
    /// </summary>
    public enum HelpTopics
    {
        HID_INTERGRATION_HIDE,
        SQLLab_BatchRun_Settings,
        SQLabPreferenceBestAlternative,
        SQLabTerminationCriteria,
        AIMCustomAnalyze,
        AIMDatabaseVersionAnalyze,
        AIMImpactTab,
        AIMIndexingAnalyze,
        AIMParametersChangesAnalyze,
        AIMSQLTab,
        AIM_AnalyzeImpactResultsPage,
        AnalyseImpact,
        AnalyzeImpact,
        ImpactAnalysisPage1A_AWRChosen_,
        ImpactAnalysisPage1A_ChooseSource_,
        ImpactAnalysisPage1A_FoglightPAChosen_,
        ImpactAnalysisPage1_SGAChosen_,
        ImpactAnalysisPage_Manual_SourceChosen_,
        ROGOPT_AIM_SQLCOLLECT,
        SetAnalyzeImpact,
        SetCustom,
        SetDBVersion,
        SetIndexEfficiency,
        SetParamChanges,
        View_ACTUAL_SQL_WAIT_EVENTS,
        fAIMManualInput,
        fAIMScanning,
    }
}
