/*
 * Collects plan-cache criteria through a modal dialog whose view model is filled in on a
 * background thread while the dialog is already showing. RunCollectCriteria takes a view model
 * export, subscribes to its property changes, starts UpdateCriteria on a new thread and then
 * blocks in ShowDialog. It returns the edited criteria only when the dialog closes with a true
 * result. UpdateCriteria queries databases and row counts through a SessionCriteriaDBHelper that
 * it stores in FCriteriaDBHelper, so the cancel path can abort it.
 * CriteriaViewModelPropertyChanged recomputes the row total for the chosen database filter and
 * clamps RetrieveRows to it.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    #region Using Directives.

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Data.Common;
    using System.Linq;
    using System.Threading;
    using System.Waf.Applications;
    using System.Windows.Threading;

    using Torritix.Tuning.Common.Applications.Interfaces;
    using Torritix.Tuning.Common.Applications.Services;
    using Torritix.Tuning.Common.Business.DebugLog;
    using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
    using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
    using Torritix.Tuning.SQLSvr.Applications.FindSQL.Properties;
    using Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels;
    using Torritix.Tuning.SQLSvr.Domain.FindSQL;
    using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
    using Torritix.Tuning.Preferences;
    using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

    #endregion

    /// <summary>
    /// NonShared means each import gets its own controller, so per-run fields are not shared
    /// between callers. The part is exported under the "PlanCache" contract name.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("PlanCache", typeof(ICollectCriteriaController))]
    internal class PlanCacheCollectCriteriaController : Controller, ICollectCriteriaController
    {
        #region Private InstanceVariables.

        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Set at the start of each RunCollectCriteria call and cleared in its finally block.
        /// UpdateCriteria reads it from the worker thread, so it is only valid while a run is in
        /// progress.
        /// </summary>
        private Lazy<PlanCacheCollectCriteriaViewModel> FSessionCriteriaViewModel;
        private readonly Lazy<IShellService> FShellSvr;
        /// <summary>
        /// The group for the current run; UpdateCriteria uses its connection profile to build the
        /// database helper.
        /// </summary>
        private Group FCurrentGroup;
        private Lazy<ISynchronizationService> FISynchronizationService;
        /// <summary>
        /// Written by the worker thread once it creates the helper, and read by the cancel path to
        /// abort the running queries. It stays null until the worker reaches that point.
        /// </summary>
        private SessionCriteriaDBHelper FCriteriaDBHelper;

        #endregion

        #region Constructors.

        [ImportingConstructor]
        public PlanCacheCollectCriteriaController(CompositionContainer aContainer)
        {
            FContainer = aContainer;
            FShellSvr = FContainer.GetExport<IShellService>();
            FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
        }

        #endregion

        #region ICollectCriteriaController Members

        /// <summary>
        /// Run Collect Criteria.
        /// </summary>
        /// <returns>BaseCollectCriteria.</returns>
        public BaseCollectCriteria RunCollectCriteria(Group aCurrentGroup)
        {
            FSessionCriteriaViewModel = FContainer.GetExport<PlanCacheCollectCriteriaViewModel>();
            FCurrentGroup = aCurrentGroup;
            PlanCacheCriteria _Result = null;
            Lazy<LoadingViewModel> _LoadingModel = FContainer.GetExport<LoadingViewModel>();
            try
            {
                FSessionCriteriaViewModel.Value.Criteria = new PlanCacheCriteria();
                // Subscribed before the worker starts, so the filter changes the worker triggers
                // also recompute the totals. The matching removal is in the finally block.
                this.AddWeakEventListener(FSessionCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);

                // The loading view stays visible until UpdateCriteria sets IsLoading back to false
                // at its end.
                FSessionCriteriaViewModel.Value.IsLoading = true;
                _LoadingModel.Value.LoadingText = rcString.SessioinCriteria_Loading;
                FSessionCriteriaViewModel.Value.LoadingView = _LoadingModel.Value.View;

                // Loading runs on its own thread so the dialog can open at once; ShowDialog below
                // blocks this thread until the user closes it.
                Thread _UpdateInfo = new Thread(new ThreadStart(UpdateCriteria));
                _UpdateInfo.Start();
                
                var _Dialogsvr = FContainer.GetExport<IDialogService>();
                _Dialogsvr.Value.ShowDialog(FShellSvr.Value.ShellView as IView, FSessionCriteriaViewModel.Value);
                // Only an explicit true close result returns the criteria. Any other result leaves
                // _Result null and stops the loading work.
                if (FSessionCriteriaViewModel.Value.OpenCloseDataModel.WindowCloseResult == true)
                {
                    _Result = FSessionCriteriaViewModel.Value.Criteria;
                }
                else
                {
                   try
                   {
                        // Aborting the helper sets the flag that the worker's loops check. The
                        // field is null when the worker has not created a helper yet.
                        if (FCriteriaDBHelper != null)
                        {
                            FCriteriaDBHelper.Abort();
                            FCriteriaDBHelper = null;
                        }
                        // Join waits for the worker to end before the finally block releases the
                        // view model it writes to. A failure during this shutdown is logged, not
                        // rethrown.
                        _UpdateInfo.Abort();
                        _UpdateInfo.Join();
                        _UpdateInfo = null;
                        
                   }
                   catch (Exception _Ex)
                   {
                       TBaseLogMessage.SendException(LogCategory.PerfMinderSqlSvr, _Ex);
                   }
                }
            }
            finally
            {
                // Runs whether the dialog was accepted, cancelled or threw, so the listener and
                // both exports are released and the field is cleared for the next run.
                this.RemoveWeakEventListener(FSessionCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);
                FContainer.ReleaseExport<LoadingViewModel>(_LoadingModel);
                _LoadingModel = null;
                FContainer.ReleaseExport<PlanCacheCollectCriteriaViewModel>(FSessionCriteriaViewModel);
                FSessionCriteriaViewModel = null;
            }
            
            return _Result;
        }

        /// <summary>
        /// Runs on the worker thread started by RunCollectCriteria. If any step throws, the
        /// exception is only logged and IsLoading stays true.
        /// </summary>
        private void UpdateCriteria()
        {
            try
            {
                // Init Data
                List<StatInfo> _RetrieveRowsByList = new List<StatInfo>();
                // A copy of the full goal list. Its first entry becomes the default RetrieveRowsBy
                // below, so the list must not be empty.
                _RetrieveRowsByList.AddRange(FindSQLPlanCacheStatUtil.Instance.FullGoalList);
                FSessionCriteriaViewModel.Value.RetrieveRowsByList = _RetrieveRowsByList;

                // The SQL Server system databases, in lower case. CriteriaViewModelPropertyChanged
                // compares lower-cased names against them to leave them out of the
                // AllUserDatabases total.
                FSessionCriteriaViewModel.Value.SysDBList = new List<string>();
                FSessionCriteriaViewModel.Value.SysDBList.Add("master");
                FSessionCriteriaViewModel.Value.SysDBList.Add("model");
                FSessionCriteriaViewModel.Value.SysDBList.Add("msdb");
                FSessionCriteriaViewModel.Value.SysDBList.Add("tempdb");

                PlanCacheCriteria _Criteria = new PlanCacheCriteria();
                _Criteria.DatabaseFilter = CriteriaDatabaseFilter.AllUserDatabases;
                _Criteria.DatabaseList = new ObservableCollection<CriteriaDatabase>();
                List<RowCountDataModel> _RowCountList = new List<RowCountDataModel>();

                SessionCriteriaDBHelper _CriteriaDBHelper = new SessionCriteriaDBHelper(FCurrentGroup.ConnecitonProfile);
                FCriteriaDBHelper = _CriteriaDBHelper;
                // Only the helper's current database starts included: with current database
                // "Sales", the Sales entry gets Include true and all others false. Once the helper
                // is aborting, later names are skipped, but the enumeration still runs to its end.
                foreach (string _DBName in _CriteriaDBHelper.GetDatabases())
                {
                    if (!_CriteriaDBHelper.IsAborting)
                    {
                        bool _Include = _CriteriaDBHelper.CurrentDatabase == _DBName ? true : false;
                        _Criteria.DatabaseList.Add(new CriteriaDatabase(_DBName, _Include));
                    }
                }

                // Per-database row counts keyed by database name, later summed by filter in
                // CriteriaViewModelPropertyChanged.
                foreach (KeyValuePair<string, int> _Item in _CriteriaDBHelper.RetrieveRowCountByDB())
                {
                    if (!_CriteriaDBHelper.IsAborting)
                    {
                        _RowCountList.Add(new RowCountDataModel() { DBName = _Item.Key, RowCount = _Item.Value });
                    }
                }

                // Until this assignment RowCountList is null, and the property handler computes a
                // total of 0.
                FSessionCriteriaViewModel.Value.RowCountList = _RowCountList;

                _Criteria.NumberOfSQLFilter = CriteriaNumberOfSQLFilter.AllSQL;

                // The default number of rows to retrieve comes from a stored connection-manager
                // parameter.
                int _RetrieveRows = TConnectionManager.GetIntParameterValue(
                    TParaBase.SSParameterKey.PlanCacheSessionCriteriaHighValue); 
                _Criteria.RetrieveRows = _RetrieveRows;

                FSessionCriteriaViewModel.Value.Criteria = _Criteria;
                FSessionCriteriaViewModel.Value.RetrieveRowsBy = _RetrieveRowsByList[0];

                FSessionCriteriaViewModel.Value.SQLTypeSelectionChangedCommand = new DelegateCommand(FSessionCriteriaViewModel.Value.SQLTypeSelectionChanged);
                FSessionCriteriaViewModel.Value.DatabaseFilterChangedCommand = new DelegateCommand(FSessionCriteriaViewModel.Value.DisplayDatabaseFilterChanged);
                // SQLTypeSelectionChanged runs directly on the worker thread, while
                // DisplayDatabaseFilterChanged is passed through the synchronization service's
                // Invoke.
                FSessionCriteriaViewModel.Value.SQLTypeSelectionChanged();
                FISynchronizationService.Value.Invoke(new Action(FSessionCriteriaViewModel.Value.DisplayDatabaseFilterChanged));

                FSessionCriteriaViewModel.Value.IsLoading = false;
            }
            catch (Exception _Ex)
            {
                TBaseLogMessage.SendException(LogCategory.PerfMinderSqlSvr, _Ex);
            }
           
        }

        /// <summary>
        /// Reacts only to the two display properties named below; every other property change is
        /// ignored.
        /// </summary>
        private void CriteriaViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var _ViewModel = sender as PlanCacheCollectCriteriaViewModel;
            if (_ViewModel != null)
            {
                if (e.PropertyName == "DisplayDatabaseFilter" || e.PropertyName == "SQLTypeDisplayString")
                {
                    int _TotalRows = 0;
                    // Despite its name, this holds the system database list, which is used to
                    // leave out system databases.
                    var _SelectedDBList = _ViewModel.SysDBList;
                    var _DBList = _ViewModel.DatabaseList.Where(d => d.Include).Select(d => d.Database.ToLower()).ToList();

                    if (_ViewModel.RowCountList != null)
                    {
                        // Example with counts master 10, Sales 50 and HR 40: AllUserDatabases
                        // gives 90, AllDatabases gives 100, and SelectedDatabases with only Sales
                        // included gives 50. Names are lower-cased on both sides, so matching
                        // ignores case. Any other filter leaves the total at 0.
                        switch (_ViewModel.DatabaseFilter)
                        {
                            case CriteriaDatabaseFilter.AllUserDatabases:
                                _TotalRows = _ViewModel.RowCountList.Where(r => !_SelectedDBList.Contains(r.DBName.ToLower())).Sum(r => r.RowCount);
                                break;

                            case CriteriaDatabaseFilter.AllDatabases:
                                _TotalRows = _ViewModel.RowCountList.Sum(r => r.RowCount);
                                break;

                            case CriteriaDatabaseFilter.SelectedDatabases:
                                _TotalRows = _ViewModel.RowCountList.Where(r => _DBList.Contains(r.DBName.ToLower())).Sum(r => r.RowCount);
                                break;

                            default:
                                break;
                        }
                    }

                    _ViewModel.TotalRows = _TotalRows;
                    // A zero RetrieveRows is restored from the larger of the remembered request
                    // and the new total, and the clamp below then caps it. Example: RetrieveRows
                    // 500 with a total of 90 saves 500 and sets 90. If the total later drops to 0,
                    // the value becomes 0. When the total rises to 300, the value is restored to
                    // max(500, 300) = 500 and clamped again to 300.
                    if (_ViewModel.RetrieveRows == 0)
                    {
                        _ViewModel.RetrieveRows = Math.Max(_ViewModel.LastRetrieveRowsValue, _ViewModel.TotalRows);
                    }
                    // The requested value is saved before clamping so the zero-restore step above
                    // can bring it back.
                    if (_ViewModel.RetrieveRows > _ViewModel.TotalRows)
                    {
                        _ViewModel.LastRetrieveRowsValue = _ViewModel.RetrieveRows;
                        _ViewModel.RetrieveRows = _ViewModel.TotalRows;
                    }
                    
                    _ViewModel.NumberOfSQLChanged();
                }
            }
        }

        public void Shutdown()
        {
        }

        #endregion ICollectCriteriaController Members
    }
}
