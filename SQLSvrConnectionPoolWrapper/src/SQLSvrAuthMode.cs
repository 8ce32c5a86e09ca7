namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>How a profile logs in: Windows (integrated) or SQL Server authentication.</summary>
    public enum SQLSvrAuthMode
    {
        Integrated,
        SQLAuth
    }
}
