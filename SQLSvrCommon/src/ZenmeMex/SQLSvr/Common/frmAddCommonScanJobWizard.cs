// Written for the build: no copy came with the source. The window that hosts the add-scan-job
// wizard's pages; the pages hand it the scan connection they choose.
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public class frmAddCommonScanJobWizard : BaseXtraForm
    {
        public void SetAddJobConnectionProfile(string aProfileString)
        {
            CommonScanJobWizard.SetAddJobConnectionProfile(aProfileString);
        }
    }
}
