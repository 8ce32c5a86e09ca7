/*
 * Feeds the statistics panel of the summary page: the current bar value and text, the collected
 * consumption, the total SQL count, the list of top SQL statistics and a tooltip.
 * PageNameForTotalSQL is derived from TotalSQLInServer and from the page metadata of
 * SummaryPageService, so the service must be assigned before the view reads it. All other members
 * are stored values that notify the view only when they change.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using System.Collections.ObjectModel;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;


namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    class FSSummaryStatViewModel : System.Waf.Applications.ViewModel<IFSSummaryStatView>
    {
        #region Properties
        private const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_CurrentBarValue = "CurrentBarValue";
        private const string C_Prop_CurrentBarText = "CurrentBarText";
        /// <summary>
        /// Public, unlike the other name constants, so outside code can refer to this property
        /// name.
        /// </summary>
        public const string C_Prop_TotalSQLInServer = "TotalSQLInServer";
        /// <summary>
        /// The constant's name differs from its value; the value must match the TopSQLStatsSumList
        /// property for bindings to update.
        /// </summary>
        private const string C_Prop_SumTopStat = "TopSQLStatsSumList";
        private const string C_Prop_ResouceConsumpionTooltip = "ResouceConsumpionTooltip";
        
        private ISummaryPageService FSummaryPageService;
        public ISummaryPageService SummaryPageService
        {
            get { return FSummaryPageService; }
            set
            {
                if (FSummaryPageService != value)
                {
                    FSummaryPageService = value;
                    RaisePropertyChanged(C_Prop_SummaryPageService);
                }
            }
        }

        private double FCurrentBarValue;
        public double CurrentBarValue
        {
            get { return FCurrentBarValue; }
            set
            {
                // Doubles compare exactly, so even a tiny difference raises a notification, and
                // assigning NaN again always does because NaN never equals itself.
                if (FCurrentBarValue != value)
                {
                    FCurrentBarValue = value;
                    RaisePropertyChanged(C_Prop_CurrentBarValue);
                }
            }
        }

        private double FCollectedConsumedInServer;
        public double CollectedConsumedInServer
        {
            get { return FCollectedConsumedInServer; }
            set
            {
                if (FCollectedConsumedInServer != value)
                {
                    FCollectedConsumedInServer = value;
                    // Notified with a literal name rather than a constant.
                    RaisePropertyChanged("CollectedConsumedInServer");
                }
            }
        }

        private string FCurrentBarText;
        public string CurrentBarText
        {
            get { return FCurrentBarText; }
            set
            {
                if (FCurrentBarText != value)
                {
                    FCurrentBarText = value;
                    RaisePropertyChanged(C_Prop_CurrentBarText);
                }
            }
        }

        private int FTotalSQLInServer;
        public int TotalSQLInServer
        {
            get { return FTotalSQLInServer; }
            set
            {
                if (FTotalSQLInServer != value)
                {
                    FTotalSQLInServer = value;
                    RaisePropertyChanged(C_Prop_TotalSQLInServer);
                    // PageNameForTotalSQL has no backing field and depends on the count, so its
                    // notification is raised here too; without it the label would keep the old
                    // wording.
                    RaisePropertyChanged(() => PageNameForTotalSQL);
                }
            }
        }

        public string PageNameForTotalSQL
        {
            get
            {
                // For example, a count of 2 or more picks PageNamePlural, while 1, 0 and negative
                // counts pick PageNameOdd; string.Format then places the chosen name into
                // SQLComeFromFormatString.
                string PageName = "";

                if (TotalSQLInServer > 1)
                {
                    // Reads through SummaryPageService.PageMetadata on every access; if the
                    // service is null, this getter throws NullReferenceException.
                    PageName = SummaryPageService.PageMetadata.PageNamePlural;
                }
                else
                {
                    PageName = SummaryPageService.PageMetadata.PageNameOdd;
                }

                return string.Format(SummaryPageService.PageMetadata.SQLComeFromFormatString, PageName);
            }
        }

        private ObservableCollection<StatInfoDataModel> FTopSQLStatsSumList;
        public ObservableCollection<StatInfoDataModel> TopSQLStatsSumList
        {
            get { return FTopSQLStatsSumList; }
            set
            {
                if (FTopSQLStatsSumList != value)
                {
                    // Replacing the collection raises the TopSQLStatsSumList notification;
                    // additions to the current collection are reported by the collection itself.
                    FTopSQLStatsSumList = value;
                    RaisePropertyChanged(C_Prop_SumTopStat);
                }
            }
        }

        private string FResouceConsumpionTooltip;
        public string ResouceConsumpionTooltip
        {
            get { return FResouceConsumpionTooltip; }
            set
            {
                if (FResouceConsumpionTooltip != value)
                {
                    FResouceConsumpionTooltip = value;
                    RaisePropertyChanged(C_Prop_ResouceConsumpionTooltip);
                }
            }
        }

        #endregion

        [ImportingConstructor]
        public FSSummaryStatViewModel(IFSSummaryStatView aView)
            : base(aView)
        {
        }

    }
}
