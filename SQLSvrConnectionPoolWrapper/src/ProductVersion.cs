namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>The kind of licence in force; NoLicenseFile is the default.</summary>
    public enum ProductVersion
    {
        NoLicenseFile,
        Trial,
        TrialBetaRelease,
        Beta
    }
}
