/*
 * View model for a dialog that edits a PlanCacheCriteria; most properties read and write straight
 * through to Criteria, so Criteria must be assigned before any of them is used. Display strings
 * such as DisplayDatabaseFilter, DisplayNumberOfSQL and SQLTypeDisplayString are computed on each
 * read, so the setters that affect them raise those names by hand. CanSetCriteria gates the
 * dialog's OK command, and changes to RetrieveRows or DatabaseFilter re-query that command through
 * the synchronization service on the UI thread. The NonShared policy gives each import its own
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Waf.Applications;
using System.Windows.Input;
using ZenmeMex.Common.Applications.DataModels;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	internal class PlanCacheCollectCriteriaViewModel : DialogViewModelBase<IPlanCacheCriteriaWindow>
	{
		/// <summary>
		/// Names passed to RaisePropertyChanged; each must match its property name exactly or bound
		/// controls will not refresh.
		/// </summary>
		private const string C_Prop_IsLoading = "IsLoading";
		private const string C_Prop_LoadingView = "LoadingView";
		private const string C_Prop_RetrieveRowsByList = "RetrieveRowsByList";
		private const string C_Prop_Criteria = "Criteria";
		private const string C_Prop_DatabaseFilterChangedCommand = "DatabaseFilterChangedCommand";
		private const string C_Prop_NumberOfSQLChangedCommand = "NumberOfSQLChangedCommand";
		private const string C_Prop_NumberOfSQLFilter = "NumberOfSQLFilter";
		private const string C_Prop_RetrieveRows = "RetrieveRows";
		private const string C_Prop_RetrieveRowsBy = "RetrieveRowsBy";
		private const string C_Prop_TotalRows = "TotalRows";
		private const string C_Prop_DatabaseFilter = "DatabaseFilter";
		public const string C_Prop_DisplayDatabaseFilter = "DisplayDatabaseFilter";
		private const string C_Prop_DatabaseList = "DatabaseList";
		private const string C_Prop_SysDBList = "SysDBList";
		private const string C_Prop_RowCountList = "RowCountList";
		private const string C_Prop_SQLTypeList = "SQLTypeList";
		public const string C_Prop_SQLTypeDisplayString = "SQLTypeDisplayString";
		private const string C_Prop_SQLTypeSelectionChangedCommand = "SQLTypeSelectionChangedCommand";
		private const string C_Prop_DisplayNumberOfSQL = "DisplayNumberOfSQL";
		private const string C_Prop_DisplayAllNumberOfSQL = "DisplayAllNumberOfSQL";

		/// <summary>
		/// Starts true, so the dialog opens in its loading state until something sets IsLoading to
		/// false.
		/// </summary>
		private bool FIsLoading = true;
		private object FLoadingView;
		/// <summary>
		/// Starts at -1 and changes only through LastRetrieveRowsValue.
		/// </summary>
		private int FLastRetrieveRowsValue = -1;

		private readonly IPlanCacheCriteriaWindow FSessionCriteriaView;

		private List<StatInfo> FRetrieveRowsByList;

		private PlanCacheCriteria FCriteria;

		private StatInfo FRetrieveRowsBy;

		/// <summary>
		/// Enable or disable controls when the window is loading
		/// </summary>
		public bool IsLoading
		{
			get { return FIsLoading; }
			// Raises the notification only when the value actually changes, so repeated
			// assignments of the same value stay silent.
			set
			{
				if (FIsLoading != value)
				{
					FIsLoading = value;
					RaisePropertyChanged(C_Prop_IsLoading);
				}
			}
		}

		public object LoadingView
		{
			get { return FLoadingView; }
			set
			{
				if (FLoadingView != value)
				{
					FLoadingView = value;
					RaisePropertyChanged(C_Prop_LoadingView);
				}
			}
		}

		internal IPlanCacheCriteriaWindow SessionCriteriaView
		{
			get { return FSessionCriteriaView; }
		}

		/// <summary>
		/// The metric list that can be selected to sort SQL retrieved
		/// </summary>
		public List<StatInfo> RetrieveRowsByList
		{
			get { return FRetrieveRowsByList; }
			set
			{
				if (FRetrieveRowsByList != value)
				{
					FRetrieveRowsByList = value;
					RaisePropertyChanged(C_Prop_RetrieveRowsByList);
				}
			}
		}

		public PlanCacheCriteria Criteria
		{
			get { return FCriteria; }
			set
			{
				if (FCriteria != value)
				{
					FCriteria = value;
					RaisePropertyChanged(C_Prop_Criteria);
				}
			}
		}

		private ICommand FDatabaseFilterChangedCommand;
		public ICommand DatabaseFilterChangedCommand
		{
			get { return FDatabaseFilterChangedCommand; }
			set
			{
				if (FDatabaseFilterChangedCommand != value)
				{
					FDatabaseFilterChangedCommand = value;
					RaisePropertyChanged(C_Prop_DatabaseFilterChangedCommand);
				}
			}
		}

		private ICommand FNumberOfSQLChangedCommand;
		public ICommand NumberOfSQLChangedCommand
		{
			get { return FNumberOfSQLChangedCommand; }
			set
			{
				if (FNumberOfSQLChangedCommand != value)
				{
					FNumberOfSQLChangedCommand = value;
					RaisePropertyChanged(C_Prop_NumberOfSQLChangedCommand);
				}
			}
		}

		public CriteriaNumberOfSQLFilter NumberOfSQLFilter
		{
			// Reads through Criteria, so this throws NullReferenceException while Criteria is
			// null.
			get { return Criteria.NumberOfSQLFilter; }
			set
			{
				if (Criteria.NumberOfSQLFilter != value)
				{
					Criteria.NumberOfSQLFilter = value;
					RaisePropertyChanged(C_Prop_NumberOfSQLFilter);

					// DisplayNumberOfSQL depends on this filter but is not stored, so its name is
					// raised here.
					NumberOfSQLChanged();
				}
			}
		}

		public int RetrieveRows
		{
			get { return Criteria.RetrieveRows; }
			set
			{
				// Besides refreshing DisplayNumberOfSQL, the OK command is re-queried because
				// CanSetCriteria depends on this value: setting 0 disables OK, setting 10 enables
				// it.
				if (Criteria.RetrieveRows != value)
				{
					Criteria.RetrieveRows = value;
					RaisePropertyChanged(C_Prop_RetrieveRows);
					this.NumberOfSQLChanged();
					this.RaiseSynchoronizeCanExecuteChanged();
				}
			}
		}

		/// <summary>
		/// Clear retrieve row(top row) if user checked all sql button
		/// This is not a actual size of user retrieve row, record last retrieverow value.
		/// </summary>
		public int LastRetrieveRowsValue
		{
			get {return FLastRetrieveRowsValue; }
			set { FLastRetrieveRowsValue = value; }
		}

		public StatInfo RetrieveRowsBy
		{
			get { return FRetrieveRowsBy; }
			set
			{
				if (FRetrieveRowsBy != value)
				{
					FRetrieveRowsBy = value;
					// Only the StatName reaches Criteria, while the StatInfo itself stays in
					// FRetrieveRowsBy; assigning a new Criteria does not update this property, and
					// assigning null throws here.
					Criteria.RetrieveRowsBy = value.StatName;
					RaisePropertyChanged(C_Prop_RetrieveRowsBy);
					NumberOfSQLChanged();
				}
			}
		}

		public int TotalRows
		{
			get { return Criteria.TotalRows; }
			set
			{
				if (Criteria.TotalRows != value)
				{
					Criteria.TotalRows = value;
					RaisePropertyChanged(C_Prop_TotalRows);
				}
			}
		}

		public CriteriaDatabaseFilter DatabaseFilter
		{
			get { return Criteria.DatabaseFilter; }
			set
			{
				if (Criteria.DatabaseFilter != value)
				{
					Criteria.DatabaseFilter = value;
					RaisePropertyChanged(C_Prop_DatabaseFilter);
					// Refreshes the display text and re-queries the OK command after the filter
					// changes.
					DisplayDatabaseFilterChanged();
				}
			}
		}

		public string DisplayDatabaseFilter
		{
			get
			{
				string Result = string.Empty;
				// All_Databases and All_User_Databases show only the FindSQLString.EnumToStr text;
				// any other filter value yields an empty string.
				switch (DatabaseFilter)
				{
					case CriteriaDatabaseFilter.All_Databases:
					case CriteriaDatabaseFilter.All_User_Databases:
						Result = FindSQLString.EnumToStr(DatabaseFilter);
						break;
					case CriteriaDatabaseFilter.Selected_Databases:
						Result = FindSQLString.EnumToStr(DatabaseFilter);
						// Example: for databases A (included), B (excluded) and C (included), the
						// loop builds "A, C, ", the trim drops the trailing separator, and the
						// result is the enum text followed by " (A, C)"; with none included only
						// the enum text remains.
						if (CollectionUtils.HasElement(DatabaseList))
						{
							StringBuilder Database = new StringBuilder();
							foreach (CriteriaDatabase Item in DatabaseList)
							{
								if (Item.Include)
								{
									Database.Append(Item.Database);
									Database.Append(", ");
								}
							}
							if (Database.Length > 2)
							{
								Database.Remove(Database.Length - 2, 2);
							}
							if (Database.Length > 0)
							{
								Result += string.Format(" ({0})",Database.ToString());
							}
						}
						break;
				}
				return Result;
			}
		}

		public ObservableCollection<CriteriaDatabase> DatabaseList
		{
			get { return Criteria.DatabaseList; }
			set
			{
				if (Criteria.DatabaseList != value)
				{
					Criteria.DatabaseList = value;
					RaisePropertyChanged(C_Prop_DatabaseList);
				}
			}
		}

		private List<string> FSysDBList;
		public List<string> SysDBList
		{
			get { return FSysDBList; }
			set
			{
				if (FSysDBList != value)
				{
					FSysDBList = value;
					RaisePropertyChanged(C_Prop_SysDBList);
				}
			}
		}

		private List<RowCountDataModel> FRowCountList;
		public List<RowCountDataModel> RowCountList
		{
			get { return FRowCountList; }
			set
			{
				if (FRowCountList != value)
				{
					FRowCountList = value;
					RaisePropertyChanged(C_Prop_RowCountList);
				}
			}
		}

		public ObservableCollection<CriteriaDatabase> SQLTypeList
		{
			get { return Criteria.SQLTypeList; }
			set
			{
				if (Criteria.SQLTypeList != value)
				{
					Criteria.SQLTypeList = value;
					RaisePropertyChanged(C_Prop_SQLTypeList);
				}
			}
		}

		/// <summary>
		/// Raises SQLTypeDisplayString because this view model does not watch Include on the
		/// SQLTypeList items itself, so this call is what refreshes the bound text.
		/// </summary>
		public void SQLTypeSelectionChanged()
		{
			RaisePropertyChanged(C_Prop_SQLTypeDisplayString);
		}

		public string SQLTypeDisplayString
		{
			get
			{
				// Example: with items A and B included the result is "A, B statements only"; with
				// none included it is " statements only". A null SQLTypeList throws.
				StringBuilder Database = new StringBuilder();
				foreach (CriteriaDatabase Item in SQLTypeList)
				{
					if (Item.Include)
					{
						Database.Append(Item.Database);
						Database.Append(", ");
					}
				}
				if (Database.Length > 2)
				{
					Database.Remove(Database.Length - 2, 2);
				}
				Database.Append(" statements only");
				return Database.ToString();
			}
		}

		private ICommand FSQLTypeSelectionChangedCommand;
		public ICommand SQLTypeSelectionChangedCommand
		{
			get { return FSQLTypeSelectionChangedCommand; }
			set
			{
				if (FSQLTypeSelectionChangedCommand != value)
				{
					FSQLTypeSelectionChangedCommand = value;
					RaisePropertyChanged(C_Prop_SQLTypeSelectionChangedCommand);
				}
			}
		}

		public string DisplayNumberOfSQL
		{
			get
			{
				string result = string.Empty;
				// AllSQL shows the resource text; TopNSQL with RetrieveRows 50 and a
				// RetrieveRowsBy whose DisplayName is "CPU" gives "Top 50 SQL by CPU", and there
				// RetrieveRowsBy must not be null. Other values give an empty string.
				switch (NumberOfSQLFilter)
				{ 
					case CriteriaNumberOfSQLFilter.AllSQL:
						result = DisplayAllNumberOfSQL;
						break;
					case CriteriaNumberOfSQLFilter.TopNSQL:
						result = string.Format("Top {0} SQL by {1}",RetrieveRows,RetrieveRowsBy.DisplayName);
						break;
				}
				return result;
			}
		}

		public string DisplayAllNumberOfSQL
		{
			get
			{ 
				return rcString.SessionCriteria_AllSQL; 
			}
		}

		/// <summary>
		/// Resolved on first use in RaiseSynchoronizeCanExecuteChanged, not at construction.
		/// </summary>
		private readonly Lazy<ISynchronizationService> FISynchronizationService;

		/// <summary>
		/// Import constructor: the view goes to the base class and is also kept for
		/// SessionCriteriaView; Criteria stays null until assigned.
		/// </summary>
		[ImportingConstructor]
		public PlanCacheCollectCriteriaViewModel(IPlanCacheCriteriaWindow aView, Lazy<ISynchronizationService> aSynchoronizeService)
			: base(aView)
		{
			FSessionCriteriaView = aView;
			FISynchronizationService = aSynchoronizeService;
		}

		protected override void InitializeOpenCloseDataModel()
		{
			// The first predicate always returns true; CanSetCriteria is the second, and
			// RaiseCanExecuteChanged re-queries OKCommand when its inputs change.
			OpenCloseDataModel = new DialogBaseDataModel(() => true, CanSetCriteria);
		}

		public bool CanSetCriteria()
		{
			// True only for a positive row count, so 0 or a negative value blocks OK even when
			// NumberOfSQLFilter is AllSQL.
			return RetrieveRows > 0;
		}

		public void NumberOfSQLChanged()
		{
			RaisePropertyChanged(C_Prop_DisplayNumberOfSQL);
		}

		public void DisplayDatabaseFilterChanged()
		{
			RaisePropertyChanged(C_Prop_DisplayDatabaseFilter);
			RaiseSynchoronizeCanExecuteChanged();
		}

		private void RaiseSynchoronizeCanExecuteChanged()
		{
			// CanExecuteChanged handlers on WPF commands touch UI elements, so the call runs
			// directly on the UI thread and is marshalled there through Invoke otherwise.
			if (FISynchronizationService.Value.CheckAccess())
			{
				RaiseCanExecuteChanged();
				return;
			}
			FISynchronizationService.Value.Invoke(new Action(RaiseCanExecuteChanged));
		}

		private void RaiseCanExecuteChanged()
		{
			// OKCommand may not exist yet, hence the null check; the cast requires it to be a
			// DelegateCommand.
			if (OpenCloseDataModel.OKCommand != null)
			{
				((DelegateCommand)OpenCloseDataModel.OKCommand).RaiseCanExecuteChanged();
			}
		}
	}
}
