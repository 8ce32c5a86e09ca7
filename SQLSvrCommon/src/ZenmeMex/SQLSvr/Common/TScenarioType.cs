namespace ZenmeMex.SQLSvr.Common
{
    //Please keep below order as the program code uses #.
    public enum TScenarioType
    {
        /// <summary>
        /// Code relies on the numeric values, so the order must stay as it is: Default is 0 and
        /// PlanGen is 6.
        /// </summary>
        Default, Org, Alt, Usr, Idx,
        PlanOrg, PlanGen
    }
}
