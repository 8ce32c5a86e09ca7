/*
 * Holds licence state as public fields with no logic of their own: product version, expiry flag
 * and date, days left and a beta message.
 */
namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>The licence state that <see cref="TConnectionManager.GetLicenseInfo"/> reports.</summary>
    public struct LicenseInfo
    {
        public ProductVersion Version;
        public bool Expired;
        public int DaysLeft;
        public string BetaMessage;
        public bool HasExpiredDate;
        public System.DateTime ExpiryDate;
    }
}
