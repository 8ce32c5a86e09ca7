using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Text;
using System.Windows.Input;
using Torritix.Tuning.Common.Applications.DataModels;
using Torritix.Tuning.Common.Applications.Services;
using Torritix.Tuning.Common.Applications.ViewModels;
using Torritix.Tuning.Common.Foundation.Utils;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using System.Linq;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels {
    /// <summary>
    /// Override ViewModelBase to provide ViewModel for PlanCacheCollectCriteriaView
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class PlanCacheCollectCriteriaViewModel : DialogViewModelBase<IPlanCacheCriteriaWindow> {
        /// <summary>
        /// The name of property which leads the refresh of collection member.
        /// </summary>
        private const String C_Prop_IsLoading = "IsLoading";
        /// <summary>
        /// The name of property which leads the refresh of loading view in right side.
        /// </summary>
        private const String C_Prop_LoadingView = "LoadingView";
        /// <summary>
        /// Starts true, so a view bound to IsLoading shows its loading state until something sets
        /// it false.
        /// </summary>
        private Boolean FIsLoading = true;
        private Object FLoadingView;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsLoading {
            // Raises the change only when the value differs, so repeated sets do not re-trigger
            // bindings.
            get { return FIsLoading; }
            set { 
                if (FIsLoading != value ) {
                    FIsLoading = value; 
                    RaisePropertyChanged(C_Prop_IsLoading);
                }
            }
        }

        /// <summary>
        /// Holds whatever view object is shown while loading; compared by reference, so setting an
        /// equal but different instance still raises a change.
        /// </summary>
        public Object LoadingView {
            get { return FLoadingView; }
            set {
                if (FLoadingView != value) {
                    FLoadingView = value;
                    RaisePropertyChanged(C_Prop_LoadingView);
                }
            }
        }
        /// <summary>
        /// Gets the session criteria view.
        /// </summary>
        internal IPlanCacheCriteriaWindow SessionCriteriaView { get { return FSessionCriteriaView; } }

        /// <summary>
        /// The last retrieve rows value used for retrieve SQL
        /// </summary>
        /// <value>
        /// The last retrieve rows value.
        /// </value>
        public Int32 LastRetrieveRowsValue { get { return FLastRetrieveRowsValue; } set { FLastRetrieveRowsValue = value; } }

        /// <summary>
        /// Starts at -1, which no RetrieveRows value accepted by CanSetCriteria can equal, so any
        /// first retrieve differs from it.
        /// </summary>
        private Int32 FLastRetrieveRowsValue = -1;

        /// <summary>
        /// The name of property which leads the refresh of resource usage which is selected by user(cpu, reads,  duration... etc).
        /// </summary>
        private const String C_Prop_RetrieveRowsByList = "RetrieveRowsByList";
        /// <summary>
        /// Gets the list of retrieve rows by.
        /// </summary>
        /// <value>
        /// The list of retrieve rows by.
        /// </value>
        public List<StatInfo> RetrieveRowsByList {
            get { return FRetrieveRowsByList; }
            set {
                // Compared by reference, so assigning a new list with the same items still
                // refreshes the binding.
                if (FRetrieveRowsByList != value) {
                    FRetrieveRowsByList = value;
                    RaisePropertyChanged(C_Prop_RetrieveRowsByList);
                }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of collect criteria view
        /// </summary>
        private const String C_Prop_Criteria = "Criteria";
        /// <summary>
        /// Gets or sets the criteria.
        /// </summary>
        /// <value>
        /// The criteria.
        /// </value>
        public PlanCacheCriteria Criteria {
            get { return FCriteria; }
            set {
                    // Replacing the criteria object raises only "Criteria"; the properties that
                    // read through it (RetrieveRows, DatabaseFilter and the display strings) are
                    // not re-raised here.
                    if (FCriteria != value) {
                        FCriteria = value;
                        RaisePropertyChanged(C_Prop_Criteria);
                    }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of database filter changed command
        /// </summary>
        private const String C_Prop_DatabaseFilterChangedCommand = "DatabaseFilterChangedCommand";
        
        private ICommand FDatabaseFilterChangedCommand;
        /// <summary>
        /// Gets or sets the database filter changed command.
        /// </summary>
        /// <value>
        /// The database filter changed command.
        /// </value>
        public ICommand DatabaseFilterChangedCommand {
            get { return FDatabaseFilterChangedCommand; }
            set {
                if (FDatabaseFilterChangedCommand != value) {
                    FDatabaseFilterChangedCommand = value;
                    RaisePropertyChanged(C_Prop_DatabaseFilterChangedCommand);
                }
            }
        }

        private const string C_Prop_NumberOfSQLChangedCommand = "NumberOfSQLChangedCommand";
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

        /// <summary>
        /// The name of property which leads the refresh of number of SQL filter
        /// </summary>
        private const String C_Prop_NumberOfSQLFilter = "NumberOfSQLFilter";
        /// <summary>
        /// Gets or sets the combobox which user can select number of SQL.
        /// </summary>
        /// <value>
        /// The number of SQL.
        /// </value>
        public CriteriaNumberOfSQLFilter NumberOfSQLFilter {
            // Reads through Criteria, so Criteria must be set before the view binds, or this
            // throws a null reference exception.
            get { return Criteria.NumberOfSQLFilter; }
            set {
                if (Criteria.NumberOfSQLFilter != value) {
                    Criteria.NumberOfSQLFilter = value;
                    RaisePropertyChanged(C_Prop_NumberOfSQLFilter);
                    // The Top N summary depends on this filter, so its display text is refreshed
                    // too.
                    NumberOfSQLChanged();
                }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of use entered retrieve rows
        /// </summary>
        private const String C_Prop_RetrieveRows = "RetrieveRows";
        /// <summary>
        /// Gets or sets the spinedit which user can enter number to limit retrieved rows.
        /// </summary>
        /// <value>
        /// The retrieve rows.
        /// </value>
        public Int32 RetrieveRows {
            // Stored on Criteria, not on this view model, so the value travels with the criteria
            // object.
            get { return Criteria.RetrieveRows; }
            set {
                if (Criteria.RetrieveRows != value) {                    
                    Criteria.RetrieveRows = value;
                    RaisePropertyChanged(C_Prop_RetrieveRows);
                    // The summary text includes the row count, so it is refreshed along with this
                    // property.
                    NumberOfSQLChanged();
                    //if user select All then user changes back to custom value, the OK button should be reset to enable
                    RaiseSynchoronizeCanExecuteChanged();
                }
            }
        }        

        /// <summary>
        /// The name of property which leads the refresh of retrieve by list
        /// </summary>
        private const String C_Prop_RetrieveRowsBy = "RetrieveRowsBy";
        /// <summary>
        /// Gets or sets the combobox of resource usage which is selected by user( cpu, reads,  duration... etc).
        /// </summary>
        /// <value>
        /// The retrieve rows by.
        /// </value>
        public StatInfo RetrieveRowsBy {
            // Setting null passes the equality check when the current value is non-null, then
            // throws on value.StatName.
            get { return FRetrieveRowsBy; }
            set {
                if (FRetrieveRowsBy != value) {
                    FRetrieveRowsBy = value;
                    // Only the stat name goes into Criteria; the StatInfo object itself stays on
                    // this view model.
                    Criteria.RetrieveRowsBy = value.StatName;
                    RaisePropertyChanged(C_Prop_RetrieveRowsBy);
                    // The "Top N SQL by X" summary uses RetrieveRowsBy.DisplayName, so it is
                    // refreshed here.
                    NumberOfSQLChanged();
                }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of total rows
        /// </summary>
        private const String C_Prop_TotalRows = "TotalRows";
        /// <summary>
        /// Gets or sets the total rows which will be collected.
        /// </summary>
        /// <value>
        /// The total rows.
        /// </value>
        public Int32 TotalRows {
            get { return Criteria.TotalRows; }
            set {
                if (Criteria.TotalRows != value) {
                    Criteria.TotalRows = value;
                    RaisePropertyChanged(C_Prop_TotalRows);
                }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of database filter range
        /// </summary>
        private const String C_Prop_DatabaseFilter = "DatabaseFilter";
        /// <summary>
        /// Gets or sets the combobox which user can select database that included or excludeed in SQL statement.
        /// </summary>
        /// <value>
        /// The database filter.
        /// </value>
        public CriteriaDatabaseFilter DatabaseFilter {
            get { return Criteria.DatabaseFilter; }
            set {
                if (Criteria.DatabaseFilter != value) {
                    Criteria.DatabaseFilter = value;
                    RaisePropertyChanged(C_Prop_DatabaseFilter);
                    // The summary text and the OK button's enabled state both depend on the
                    // filter, so both are refreshed.
                    DisplayDatabaseFilterChanged();
                }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of database filter
        /// </summary>
        public const String C_Prop_DisplayDatabaseFilter = "DisplayDatabaseFilter";
        /// <summary>
        /// Gets the display database filter string.
        /// </summary>
        /// <value>
        /// The display database filter.
        /// </value>
        public String DisplayDatabaseFilter {
            get {
                String lDisplayDatabaseFilter = String.Empty;
                // Filter values with no case here give an empty string.
                switch (DatabaseFilter) {
                    case CriteriaDatabaseFilter.DoNotUseFilter:
                    // These two filters show only the filter name, without the list of databases.
                    case CriteriaDatabaseFilter.ExcludeList: {
                            lDisplayDatabaseFilter = FindSQLString.EnumToStr(DatabaseFilter);
                            break;
                        }
                    case CriteriaDatabaseFilter.IncludeList: {
                            lDisplayDatabaseFilter = FindSQLString.EnumToStr(DatabaseFilter);
                            // With a null or empty list, only the filter name is shown.
                            if (CollectionUtils.HasElement(DatabaseList)) {
                                StringBuilder lSB = new StringBuilder();
                                foreach (CriteriaDatabase lItem in DatabaseList) {
                                    if (lItem.Include) {
                                        lSB.Append(lItem.Database);
                                        lSB.Append(", ");
                                    }
                                }
                                // Drops the trailing ", " after the last name; for example "a, b,
                                // " becomes "a, b".
                                if (lSB.Length > 2) { lSB.Remove(lSB.Length - 2, 2); }
                                // If no database is marked Include, no empty "()" is added to the
                                // text.
                                if (lSB.Length > 0) {
                                    lDisplayDatabaseFilter += String.Format(" ({0})", lSB.ToString());
                                }

                            }
                            break;
                        }
                }
                return lDisplayDatabaseFilter;


            }
        }

        /// <summary>
        /// The name of property which leads the refresh of database list in customized filter
        /// </summary>
        private const String C_Prop_DatabaseList = "DatabaseList";
        /// <summary>
        /// Gets or sets the database list which user can select to be included or excluded in SQL statement in customized filter.
        /// </summary>
        /// <value>
        /// The database list.
        /// </value>
        public ObservableCollection<CriteriaDatabase> DatabaseList {
            get { return Criteria.DatabaseList; }
            set {
                if (Criteria.DatabaseList != value) {
                    Criteria.DatabaseList = value;
                    RaisePropertyChanged(C_Prop_DatabaseList);
                }
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of system database list
        /// </summary>
        private const String C_Prop_SysDBList = "SysDBList";
        /// <summary>
        /// Held only on this view model, not on Criteria.
        /// </summary>
        private List<String> FSysDBList;
        /// <summary>
        /// Gets or sets the system database list.
        /// </summary>
        /// <value>
        /// The system database list.
        /// </value>
        public List<String> SysDBList {
            get { return FSysDBList; }
            set {
                if (FSysDBList != value) {
                    FSysDBList = value;
                    RaisePropertyChanged(C_Prop_SysDBList);
                }

            }
        }

        /// <summary>
        /// The name of property which leads the refresh of row count list
        /// </summary>
        private const String C_Prop_RowCountList = "RowCountList";
        private List<RowCountDataModel> FRowCountList;
        /// <summary>
        /// Gets or sets the row count list.
        /// </summary>
        /// <value>
        /// The row count list.
        /// </value>
        public List<RowCountDataModel> RowCountList {
            get { return FRowCountList; }
            set {
                if (FRowCountList != value) {
                    FRowCountList = value;
                    RaisePropertyChanged(C_Prop_RowCountList);
                }

            }
        }




        /// <summary>
        /// The name of property which leads the refresh of SQLType List
        /// </summary>
        private const String C_Prop_SQLTypeList = "SQLTypeList";
        /// <summary>
        /// Gets or sets the SQL type list which user can select to be included in the criteria.
        /// </summary>
        /// <value>
        /// The SQL type list.
        /// </value>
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
        /// Changing a type checkbox does not replace the collection, so the summary text has to be
        /// refreshed by hand.
        /// </summary>
        public void SQLTypeSelectionChanged()
        { 
             RaisePropertyChanged(C_Prop_SQLTypeDisplayString);
        }     
        /// <summary>
        /// The name of property which leads the refresh of Display SQL type
        /// </summary>
        public const String C_Prop_SQLTypeDisplayString = "SQLTypeDisplayString";
        /// <summary>
        /// Gets the display SQL type string.
        /// </summary>
        /// <value>
        /// The display SQL type string.
        /// </value>
        public String SQLTypeDisplayString
        {
            get
            {
                StringBuilder lSB = new StringBuilder();
                 // Throws if SQLTypeList (that is, Criteria.SQLTypeList) is null.
                 foreach (CriteriaDatabase lItem in SQLTypeList)
                 {
                         if (lItem.Include)
                         {
                                lSB.Append(lItem.Database);
                                lSB.Append(", ");
                         }
                 }
                 // Drops the trailing ", "; for example "SELECT, INSERT, " becomes "SELECT,
                 // INSERT".
                 if (lSB.Length > 2) { lSB.Remove(lSB.Length - 2, 2); }
                 // Appended even when nothing is included, which gives " statements only".
                 lSB.Append(" statements only");

                 return lSB.ToString();

            }
        }

        /// <summary>
        /// The name of property which leads the refresh of SQL type selection
        /// </summary>
        private const String C_Prop_SQLTypeSelectionChangedCommand = "SQLTypeSelectionChangedCommand";
        private ICommand FSQLTypeSelectionChangedCommand;
        /// <summary>
        /// Gets or sets the SQL type selection changed command.
        /// </summary>
        /// <value>
        /// The SQL type selection changed command.
        /// </value>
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

        /// <summary>
        /// The name of property which leads the refresh of number of sql label
        /// </summary>
        private const String C_Prop_DisplayNumberOfSQL = "DisplayNumberOfSQL";
        /// <summary>
        /// Gets the display number of SQL string.
        /// </summary>
        /// <value>
        /// The display number of SQL.
        /// </value>
        public String DisplayNumberOfSQL {
            get {
                String lDisplayNumberOfSQL = String.Empty;
                // Values with no case here give an empty string.
                switch (NumberOfSQLFilter) {
                    case CriteriaNumberOfSQLFilter.All: {
                            lDisplayNumberOfSQL = DisplayAllNumberOfSQL;
                            break;
                        }
                    case CriteriaNumberOfSQLFilter.TopNBy:{
                            // Throws if RetrieveRowsBy has not been set while TopNBy is selected.
                            lDisplayNumberOfSQL = String.Format("Top {0} SQL by {1}", RetrieveRows, RetrieveRowsBy.DisplayName);
                            break;
                    }
                }
                return lDisplayNumberOfSQL;                
            }
        }

        /// <summary>
        /// The name of property which leads the refresh of All text at Display Number of SQL
        /// </summary>
        private const String C_Prop_DisplayAllNumberOfSQL = "DisplayAllNumberOfSQL";
        public String DisplayAllNumberOfSQL {
            get { return rcString.SessionCriteria_AllSQL; }
        }
        private readonly IPlanCacheCriteriaWindow FSessionCriteriaView;
        private List<StatInfo> FRetrieveRowsByList;
        private PlanCacheCriteria FCriteria;
        private StatInfo FRetrieveRowsBy;
        private Lazy<ISynchronizationService> FISynchronizationService;

        
        /// <summary>
        /// MEF calls this constructor; CreationPolicy.NonShared gives each import its own view
        /// model instance.
        /// </summary>
        [ImportingConstructor]
        public PlanCacheCollectCriteriaViewModel(IPlanCacheCriteriaWindow aView, Lazy<ISynchronizationService> aSynchoronizeService)
            : base(aView) {
            FSessionCriteriaView = aView;
            // Kept lazy, so the synchronization service is resolved on first use only.
            FISynchronizationService = aSynchoronizeService;
        }

        /// <summary>
        /// The OK command is enabled only for a positive row count; 0 or a negative number disables
        /// it.
        /// </summary>
        public Boolean CanSetCriteria()
        {
            return RetrieveRows > 0;
        }


        /// <summary>
        /// Re-raises the computed DisplayNumberOfSQL, which has no setter of its own.
        /// </summary>
        public void NumberOfSQLChanged() {
            RaisePropertyChanged(C_Prop_DisplayNumberOfSQL);
        }

        public void DisplayDatabaseFilterChanged() {
            RaisePropertyChanged(C_Prop_DisplayDatabaseFilter);
            // Raised through the sync service, so the OK button update always runs on the UI
            // thread.
            RaiseSynchoronizeCanExecuteChanged();
        }

        protected override void InitializeOpenCloseDataModel() {
            // Cancel can always run; OK depends on CanSetCriteria.
            OpenCloseDataModel = new DialogBaseDataModel(()=>true, CanSetCriteria);
        }

        /// <summary>
        /// CanExecuteChanged handlers touch UI elements, so they must run on the UI thread; calls
        /// from other threads are sent there.
        /// </summary>
        private void RaiseSynchoronizeCanExecuteChanged() {
            if (FISynchronizationService.Value.CheckAccess()) { 
                //Thread has access, can raise command now
                RaiseCanExecuteChanged();
            }
            else
            {
                // Runs the refresh on the UI thread through the synchronization service when the
                // caller is on another thread.
                FISynchronizationService.Value.Invoke(new Action(RaiseCanExecuteChanged));
            }
        }

        private void RaiseCanExecuteChanged() {
            // The OK command may not exist yet during setup; the cast assumes it is a WAF
            // DelegateCommand.
            if (OpenCloseDataModel.OKCommand != null) {
                ((System.Waf.Applications.DelegateCommand)OpenCloseDataModel.OKCommand).RaiseCanExecuteChanged();
            }
        }
        
        
    }
}
