/*
 * Backs the statistics part of the summary page: bar value and text, collected consumption, the
 * total SQL count with a caption derived from it, a summed statistics list and a tooltip. Setters
 * raise change notifications only on real changes. The TotalSQLInServer setter also announces
 * PageNameForTotalSQL, which is computed on every read from the page metadata of
 * SummaryPageService. That service and its PageMetadata must therefore be set before the caption
 * is read.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Waf.Applications;
using System.Windows;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using System.Collections.ObjectModel;
using System;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
	/// <summary>
	/// This is ViewModel class to work with IFSSummaryStatView
	/// The responsibility of this class is to bridge between IFSSummaryStatView the it's content xaml(Mostly definition) to business layer.
	/// It supports two way binding so that UI part and business can work parallely.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
	internal class FSSummaryStatViewModel: ViewModel<IFSSummaryStatView>
	{
		#region Constants

		/// <summary>
		/// Each name must match its property. C_Prop_SumTopStat holds "TopSQLStatsSumList", the
		/// real property name.
		/// </summary>
		private const string C_Prop_SummaryPageService = "SummaryPageService";

		private const string C_Prop_CurrentBarValue = "CurrentBarValue";
        private const string C_Prop_CurrentBarText = "CurrentBarText";

        /// <summary>
        /// Public so that outside code can refer to this property's name by constant.
        /// </summary>
        public const string C_Prop_TotalSQLInServer = "TotalSQLInServer";
        private const string C_Prop_SumTopStat = "TopSQLStatsSumList";

		private const string C_Prop_ResouceConsumpionTooltip = "ResouceConsumpionTooltip";

		#endregion Constants

		#region Variables

		/// <summary>
		/// Null until assigned, and PageNameForTotalSQL dereferences it on every read.
		/// </summary>
		private ISummaryPageService FSummaryPageService;
		private double FCurrentBarValue;
		/// <summary>
		/// Has no name constant; its setter uses nameof instead.
		/// </summary>
		private double FCollectedConsumedInServer;
        private string FCurrentBarText;
        private int FTotalSQLInServer;
        private ObservableCollection<StatInfoDataModel> FTopSQLStatsSumList;
		private string FResouceConsumpionTooltip;

		#endregion Variables

		#region Property Implementation


		public ISummaryPageService SummaryPageService
		{
			get
			{
				return FSummaryPageService;
			}
			set
			{
				if (FSummaryPageService != value)
				{
					FSummaryPageService = value;
					RaisePropertyChanged(C_Prop_SummaryPageService);
				}
			}
		}

		public double CurrentBarValue
		{
			get
			{
				return FCurrentBarValue;
			}
			set
			{
				if (FCurrentBarValue != value)
				{
					FCurrentBarValue = value;
					RaisePropertyChanged(C_Prop_CurrentBarValue);
				}
			}
		}

		public double CollectedConsumedInServer
		{
			get
			{
				return FCollectedConsumedInServer;
			}
			set
			{
				if (FCollectedConsumedInServer != value)
				{
					FCollectedConsumedInServer = value;
                    // nameof is resolved at compile time, so renaming the property keeps this
                    // notification in step, which the string constants do not.
                    RaisePropertyChanged(nameof(CollectedConsumedInServer));
				}
			}
		}

        public string CurrentBarText
        {
            get
            {
                return FCurrentBarText;
            }
            set
            {
                if (FCurrentBarText != value)
                {
                    FCurrentBarText = value;
                    RaisePropertyChanged(C_Prop_CurrentBarText);
                }
            }
        }

        public Int32 TotalSQLInServer
        {
            get
            {
                return FTotalSQLInServer;
            }
            set
            {
                if (FTotalSQLInServer != value)
                {
                    FTotalSQLInServer = value;
                    RaisePropertyChanged(C_Prop_TotalSQLInServer);
                    // The caption depends on the count, so it is announced here too; the
                    // expression overload takes the name from the lambda. No other setter
                    // announces the caption.
                    RaisePropertyChanged(() => PageNameForTotalSQL);
                }
            }
        }

        public string PageNameForTotalSQL
        {
            get
            {
                // The empty start value is overwritten in both branches below.
                String tNameForSql = "";
                // Only counts above 1 use the plural name. 0, 1 and negative counts all take
                // PageNameOdd. For example, a count of 3 uses PageNamePlural, and a count of 1
                // uses PageNameOdd.
                if (TotalSQLInServer > 1)
                {
                    tNameForSql = SummaryPageService.PageMetadata.PageNamePlural;
                }
                else
                {
                    tNameForSql = SummaryPageService.PageMetadata.PageNameOdd;
                }

                // The chosen name is the single argument to SQLComeFromFormatString, so it
                // replaces that format's {0} placeholder.
                return String.Format(SummaryPageService.PageMetadata.SQLComeFromFormatString, tNameForSql);
            }
        }

        /// <summary>
        /// Replacing the list announces "TopSQLStatsSumList". Changes inside the same collection
        /// are reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<StatInfoDataModel> TopSQLStatsSumList
        {
            get
            {
                return FTopSQLStatsSumList;
            }
            set
            {
                if (FTopSQLStatsSumList != value)
                {
                    FTopSQLStatsSumList = value;
                    RaisePropertyChanged(C_Prop_SumTopStat);
                }
            }
        }

		/// <summary>
		/// The property name is used exactly as spelled in its constant,
		/// "ResouceConsumpionTooltip", and bindings must use that spelling.
		/// </summary>
		public string ResouceConsumpionTooltip
		{
			get
			{
				return FResouceConsumpionTooltip;
			}
			set
			{
				if (FResouceConsumpionTooltip != value)
				{
					FResouceConsumpionTooltip = value;
					RaisePropertyChanged(C_Prop_ResouceConsumpionTooltip);
				}
			}
		}

        #endregion Property Implementation

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public FSSummaryStatViewModel(IFSSummaryStatView aView)
            : base(aView)
        {
        }

        #endregion Public Methods

        #region Private Methods

        #endregion
    }
}
