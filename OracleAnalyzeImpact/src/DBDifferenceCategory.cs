/*
 * Lists difference categories whose member names, apart from None, match the
 * DBDifferenceCategoryConsts values, so ToString gives those strings.
 */
using System;
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum DBDifferenceCategory
    {
        None,
        
        Database,

        Instance,

        NLSParameters,

        Option,

        Parameters,

        SGAInfo,

        StatLevel,

        Version
    }
}
