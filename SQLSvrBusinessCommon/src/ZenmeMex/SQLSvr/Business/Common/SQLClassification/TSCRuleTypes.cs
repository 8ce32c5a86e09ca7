namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
    /// <summary>
    /// Backed by short; Unknow is -1, so a default(TSCRuleTypes) of 0 matches no named rule.
    /// </summary>
    public enum TSCRuleTypes : short
    {
        Unknow = -1,
        //common
        R001 = 1,//Row Lookups Bookmark Lookups 
        R002 = 2,//Local Vars
        R003 = 3,//Predicated defects
        R004 = 4,//Nested Loops
        R005 = 5,//complex sql
        R006 = 6,//Improved suspicious missing indexes
        R007 = 7,//non-Moveable scan
        R008 = 8,//Grouped Problematic SQL
    }
}
