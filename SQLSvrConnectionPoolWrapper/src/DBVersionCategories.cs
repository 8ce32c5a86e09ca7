using System;

namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>
    /// Sets of <see cref="DBVersions"/>: bit (n - 1) stands for the version with value n, so categories combine
    /// with |. A version's category holds its later service-pack levels too (SQL2005 matches SQL2005SP2).
    /// </summary>
    [Flags]
    public enum DBVersionCategories
    {
        None = 0,
        SQL7 = 1 << 0,
        SQL2005SP2 = 1 << 3,
        SQL2005 = 1 << 2 | SQL2005SP2,
        SQL2000 = 1 << 1,
        SQL2008 = 1 << 4,
        SQL2008R2SP1 = 1 << 7,
        SQL2008R2 = 1 << 5 | SQL2008R2SP1,
        Azure = 1 << 6,
        SQL2012 = 1 << 8,
        SQL2014 = 1 << 9,
        SQL2016 = 1 << 10,
        SQL2017 = 1 << 11,
        All = (1 << 12) - 1,
        PreSQL2005 = SQL7 | SQL2000,
        SQL2005Above = All & ~PreSQL2005,
        SQLServerEngineOnly = All & ~Azure,
        // Used by Optimize Indexes (017); no DBVersions value stands for them, so no server's version matches them.
        SQL2005SP1 = 1 << 12,
        SQL2019 = 1 << 13,
    }
}
