using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Base of the add-scan-job wizard pages (source code, database objects, SQL Profiler).
    /// Written from what the pages use of it: the database access of the wizard's scan connection.
    /// </summary>
    public class ucBaseAddScanJobWizardCtrl : BaseXtraUserControl
    {
        protected TScanDBAccessHelper DBAccessHelper
        {
            get { return CommonScanJobWizard.DBAccessHelper; }
        }
    }
}
