/*
 * Lists subcategories; member names such as NLSParamSession differ from the
 * DBDifferenceSubCategoryConsts strings, and Unknown is 4.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum DBDifferenceSubCategory
    {
        None,
        
        NLSParamSession,
        
        NLSParamInstance,
        
        NLSParamDatabase,
        Unknown,
    }
}
