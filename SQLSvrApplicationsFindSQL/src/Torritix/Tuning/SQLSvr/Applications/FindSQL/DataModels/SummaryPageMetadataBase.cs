/*
 * Abstract base for the metadata of one summary page. Subclasses supply singular and plural page
 * names, a title and an order, and fill the two resource consumption messages in
 * OnExtraSourceMetadataChanged. TopN and CollectedSQLCount each choose between the singular and
 * plural name. Assigning ExtraSourceMetadata copies its SQL-origin format string, runs that hook
 * and then announces the change. Setters raise PropertyChanged only on a real change.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System.Waf.Applications;

    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    public abstract class SummaryPageMetadataBase : DataModel
    {
        #region Constants

        /// <summary>
        /// Public, unlike the other names, so code outside the class can recognise the TopN
        /// notification.
        /// </summary>
        public const string C_Prop_TopN = "TopN";

        private const string C_Prop_CollectedSQLCount = "CollectedSQLCount";
        private const string C_Prop_CurrentPageName = "CurrentPageName";
        private const string C_Prop_SQLComeFromFormatString = "SQLComeFromFormatString";
        private const string C_Prop_ExtraSourceMetadata = "ExtraSourceMetadata";

        private const string C_Prop_ResouceConsumption_Total = "ResouceConsumption_Total";
        private const string C_Prop_ResouceConsumption_Average = "ResouceConsumption_Average";
        #endregion

        #region Properties

        //取得當前的頁面單數名
        public abstract string PageNameOdd
        {
            get;
        }

        //取得當前的頁面復數名
        public abstract string PageNamePlural
        {
            get;
        }

        //取得當前的頁面標題
        public abstract string PageTitle
        {
            get;
        }

        //獲取當前頁面的先后順序
        public abstract int PageOrder
        {
            get;
        }

        public int TopN
        {
            get
            {
                return FTopN;
            }
            set
            {
                if (FTopN != value)
                {
                    // DoTopNChanged runs before TopN is announced, so CurrentPageName's
                    // notification arrives first.
                    FTopN = value;
                    DoTopNChanged();
                    RaisePropertyChanged(C_Prop_TopN);
                }
            }
        }

        public int CollectedSQLCount
        {
            get
            {
                return FCollectedSQLCount;
            }
            set
            {
                if (FCollectedSQLCount != value)
                {
                    FCollectedSQLCount = value;
                    RaisePropertyChanged(C_Prop_CollectedSQLCount);
                    // PageNameByCollectedSQLCount has no setter, so it is announced here whenever
                    // its input changes.
                    RaisePropertyChanged(() => PageNameByCollectedSQLCount);
                }
            }
        }

        public string CurrentPageName
        {
            get
            {
                return FCurrentPageName;
            }
            set
            {
                if (FCurrentPageName != value)
                {
                    FCurrentPageName = value;

                    RaisePropertyChanged(C_Prop_CurrentPageName);
                }
            }
        }

        public string PageNameByCollectedSQLCount
        {
            get
            {
                // Counts 0 and 1 get the singular name and 2 or more the plural, the same split
                // GetPageName uses for TopN.
                if (CollectedSQLCount > 1)
                {
                    return PageNamePlural;
                }

                return PageNameOdd;
            }
        }

        public string SQLComeFromFormatString
        {
            get
            {
                return FSQLComeFromFormatString;
            }
            set
            {
                if (FSQLComeFromFormatString != value)
                {
                    FSQLComeFromFormatString = value;

                    RaisePropertyChanged(C_Prop_SQLComeFromFormatString);
                }
            }
        }

        public ISummaryPageExtraSourceMetadata ExtraSourceMetadata
        {
            get
            {
                return FExtraSourceMetadata;
            }
            set
            {
                if (FExtraSourceMetadata != value)
                {
                    FExtraSourceMetadata = value;
                    // A null source clears the format string to empty rather than restoring the
                    // constructor's initial value.
                    if (FExtraSourceMetadata != null)
                    {
                        SQLComeFromFormatString = FExtraSourceMetadata.SQLComeFromFormatString;
                    }
                    else
                    {
                        SQLComeFromFormatString = string.Empty;
                    }

                    // The hook runs after the format string is updated and before the
                    // notification. Subclasses therefore see the new ExtraSourceMetadata, and
                    // listeners see finished messages.
                    OnExtraSourceMetadataChanged();

                    RaisePropertyChanged(C_Prop_ExtraSourceMetadata);
                }
            }
        }

        /// <summary>
        /// Filled by the OnExtraSourceMetadataChanged implementation, for example with the page's
        /// total-consumption resource text.
        /// </summary>
        public string ResouceConsumption_Total
        {
            get
            {
                return FResouceConsumption_Total;
            }
            set
            {
                if (FResouceConsumption_Total != value)
                {
                    FResouceConsumption_Total = value;
                    RaisePropertyChanged(C_Prop_ResouceConsumption_Total);
                }
            }
        }

        public string ResouceConsumption_Average
        {
            get
            {
                return FResouceConsumption_Average;
            }
            set
            {
                if (FResouceConsumption_Average != value)
                {
                    FResouceConsumption_Average = value;
                    RaisePropertyChanged(C_Prop_ResouceConsumption_Average);
                }
            }
        }
        #endregion

        #region Mehods

        /// <summary>
        /// Called on each actual change of ExtraSourceMetadata, including a change to null, so
        /// implementations must handle null.
        /// </summary>
        protected abstract void OnExtraSourceMetadataChanged();

        public SummaryPageMetadataBase()
        {
            // Initial text that stays in place until an ExtraSourceMetadata is assigned.
            SQLComeFromFormatString = "XXX";
        }

        private void DoTopNChanged()
        {
            CurrentPageName = GetPageName(TopN);
        }

        //獲取指定的Top的對外顯示的文字
        public string GetPageName(int aTopN)
        {
            // Zero and negative values also return the singular name. For example, GetPageName(1)
            // and GetPageName(0) both give PageNameOdd, while GetPageName(5) gives PageNamePlural.
            if (aTopN <= 1)
            {
                return PageNameOdd;
            }

            return PageNamePlural;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Starting at 0 means CurrentPageName stays null until TopN is set to something other than
        /// 0, because assigning 0 is not a change.
        /// </summary>
        private int FTopN = 0;
        private int FCollectedSQLCount = 0;
        private string FCurrentPageName;
        private string FSQLComeFromFormatString;
        private ISummaryPageExtraSourceMetadata FExtraSourceMetadata;
        private string FResouceConsumption_Total;
        private string FResouceConsumption_Average;
        #endregion
    }
}
