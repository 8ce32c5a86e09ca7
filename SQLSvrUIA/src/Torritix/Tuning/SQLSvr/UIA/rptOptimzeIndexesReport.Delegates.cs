/*
 * Declares two delegate types nested in the rptOptimzeIndexesReport partial class. One maps a Gen
 * to a string, and the other maps a Set to a Set.
 */
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;

using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.ResourceMessageMgr;
using Torritix.Tuning.Preferences;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport : Torritix.Tuning.Common.DevExpressCtrls.DevExpressXtraReport
    {
        /// <summary>
        /// Takes a Gen and returns a string.
        /// </summary>
        public delegate string delegate_GetAllIndexScript(Gen aGen);
        /// <summary>
        /// Takes a Set and returns a Set.
        /// </summary>
        public delegate Set delegate_GetSQLDetails(Set aSet);
    }
}
