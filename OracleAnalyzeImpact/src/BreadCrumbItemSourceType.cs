/*
 * Lists breadcrumb source kinds numbered in order, from None as 0 through Summary as 6.
 */
using System;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum BreadCrumbItemSourceType
    {
        None, 
        
        SQL, 
        
        OtherRecommandedIndex,

        Index, 

        SQLList
        ,
        SQLIndexList
        ,
        Summary
    }
}
