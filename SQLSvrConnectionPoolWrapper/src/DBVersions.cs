namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>
    /// Server versions, oldest first (callers compare them with &lt; and &gt;). SQL Azure sits after 2008 R2,
    /// the engine it was built on. The order matches the bits of <see cref="DBVersionCategories"/>.
    /// The service-pack members (SQL2005SP2, SQL2008R2SP1) name versions kept with index definitions; a server's
    /// version is read as its release.
    /// </summary>
    public enum DBVersions
    {
        Unknown,
        SQL7,
        SQL2000,
        SQL2005,
        SQL2005SP2,
        SQL2008,
        SQL2008R2,
        SQLAzure,
        SQL2008R2SP1,
        SQL2012,
        SQL2014,
        SQL2016,
        SQL2017
    }
}
