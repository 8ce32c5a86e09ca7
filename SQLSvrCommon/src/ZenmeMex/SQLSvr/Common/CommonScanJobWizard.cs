// Written for the build: no copy came with the source. The scan connection that the add-scan-job
// wizard's pages share: one page's connection choice sets it, every page's database access follows it.
namespace ZenmeMex.SQLSvr.Common
{
    public static class CommonScanJobWizard
    {
        private static readonly TScanDBAccessHelper FDBAccessHelper = new TScanDBAccessHelper(string.Empty);

        public static TScanDBAccessHelper DBAccessHelper
        {
            get { return FDBAccessHelper; }
        }

        public static string GetAddJobConnectionProfile()
        {
            return FDBAccessHelper.ProfileString;
        }

        public static void SetAddJobConnectionProfile(string aProfileString)
        {
            FDBAccessHelper.ProfileString = aProfileString ?? string.Empty;
        }
    }
}
