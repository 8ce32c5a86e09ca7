using ZenmeMex.SQLSvr.Common;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using ZenmeMex.Common.DevExpressCtrls;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// This class is used to generate rptOptimzeIndexesReport
    /// </summary>
    public partial class rptOptimzeIndexesReport : DevExpressXtraReport
    {
        /// <summary>
        /// delegate used to get Details for Set
        /// </summary>
        /// <param name="aSet"></param>
        public delegate Set delegate_GetSQLDetails(Set aSet);

        /// <summary>
        /// delegate used to get create statements for Gen's index
        /// </summary>
        /// <param name="aGen"></param>
        public delegate string delegate_GetAllIndexScript(Gen aGen);
    }
}
