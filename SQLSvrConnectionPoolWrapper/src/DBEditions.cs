namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>The server's edition, from SERVERPROPERTY('Edition'); editions other than these four are Unknown.</summary>
    public enum DBEditions
    {
        Unknown,
        Enterprise,
        Express,
        SQLAzure,
        Standard
    }
}
