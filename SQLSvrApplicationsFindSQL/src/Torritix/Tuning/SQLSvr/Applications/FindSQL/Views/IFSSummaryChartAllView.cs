/*
 * Chart view that carries a settable base SQL selection service and exposes paired begin and end
 * chart initialization calls.
 */
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
    public interface IFSSummaryChartAllView: IView
    {
        void BeginInitChart();

        void EndInitChart();

        IBaseSQLSelectionService BaseSQLSelectionService { get; set; }
    }
}
