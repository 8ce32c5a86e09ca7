namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Help topics of the Oracle edition (written from its callers; the members SQL Lab names).
    /// </summary>
    public enum HelpTopics
    {
        HID_INTERGRATION_HIDE,
        SQLLab_BatchRun_Settings,
        SQLabPreferenceBestAlternative,
        SQLabTerminationCriteria
    }
}
