/*
 * Kinds of scan job; NOTAssigned is -1, File is 0, and the rest are 1 to 3.
 */
using System;

namespace ZenmeMex.SQLSvr.Common
{
    public enum TCommonScanJobType
    {
        NOTAssigned = -1,
        File = 0,
        Object,
        SQLProfiler,
        QuestPARepository
    }
}
