using System.Linq;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views {
    /// <summary>
    /// &quot;IFSSummaryChartDetailView&quot; derives from &quot;IView&quot; and it provides a &quot;BaseSQLSelectionService&quot; property<br />
    /// which will be used in complex chart view to display charts like &quot;completed&quot; etc... <br />
    /// It has exactly the same contract as &quot;IFSSummaryChartAllView&quot;, but is targetting  at Setting view of detail pages 
    /// </summary>
    public interface IFSSummaryChartDetailView : System.Waf.Applications.IView {

        /// <summary>
        /// Must be set before the chart is used, so it can read the shared selection.
        /// </summary>
        IBaseSQLSelectionService BaseSQLSelectionService { get; set; }
    }
}
