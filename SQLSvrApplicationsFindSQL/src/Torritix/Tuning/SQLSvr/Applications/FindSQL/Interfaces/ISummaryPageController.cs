using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    /// <summary>
    /// Drives one summary page; Initialize comes before Run and Shutdown comes last.
    /// </summary>
    internal interface ISummaryPageController
    {
        void Initialize();

        void Shutdown();        

        /// <summary>
        /// Loads the given set into the page; the dashboard cell gives the starting context.
        /// </summary>
        void Run(SetDataModel aLoadSet, DashboardCellBaseDataModel aCellDataModel);

        /// <summary>
        /// Save the chart display settings
        /// </summary>
        void SaveChartSetting();

        /// <summary>
        /// Stores the current grid and dock layout.
        /// </summary>
        void DoSaveLayout();

        SummaryPage SQLPage { get; }

        // Moved from the other version's copy of this interface: the page's tab in the summary.
        void HidePageInTab();
        void ShowPageInTab();
    }
}
