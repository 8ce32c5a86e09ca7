/*
 * Lets the user set plan-cache collection criteria in a modal dialog and returns them, or null if
 * the dialog is cancelled. The dialog opens in a loading state while a separate thread fills its
 * view model with the database list, per-database row counts and defaults. While the dialog is
 * open, a property-change handler keeps the total row count and the retrieve-row limit in step
 * with the chosen database filter. The view model and the database helper are fields shared
 * between the dialog's thread and the loading thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using DebugLog = ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// Exported under the contract name "PlanCache"; NonShared gives each import its own instance,
    /// so the per-run fields below are not shared between callers.
    /// </summary>
    [Export("PlanCache", typeof(ICollectCriteriaController))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class PlanCacheCollectCriteriaController : Controller,
                                                          ICollectCriteriaController
    {
        #region Constructor, Initialize

        /// <summary>
        /// Only resolves lazy exports here; the shell and synchronization services are not created
        /// until their Value is first read.
        /// </summary>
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
        /// Blocks until the modal dialog closes, because ShowDialog does not return before then.
        /// </summary>
        public BaseCollectCriteria RunCollectCriteria(Group aCurrentGroup)
        {
            FSessionCriteriaViewModel = FContainer.GetExport<PlanCacheCollectCriteriaViewModel>();
            
            FCurrentGroup = aCurrentGroup;

            PlanCacheCriteria criteria = null;
            Lazy<LoadingViewModel> loadingDlg = FContainer.GetExport<LoadingViewModel>();
            try
            {
                // An empty criteria object is set first so the dialog has one before the loading
                // thread replaces it with the filled-in one.
                FSessionCriteriaViewModel.Value.Criteria = new PlanCacheCriteria();
                AddWeakEventListener(FSessionCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);

                // The loading state is set before the thread starts, so the dialog opens in it;
                // UpdateCriteria clears IsLoading when it finishes.
                FSessionCriteriaViewModel.Value.IsLoading = true;
                loadingDlg.Value.LoadingText = rcString.SessioinCriteria_Loading;
                FSessionCriteriaViewModel.Value.LoadingView = loadingDlg.Value.View;

                // Loading has to run on its own thread because the ShowDialog call below holds
                // this thread until the dialog closes.
                Thread LoadingThread = new Thread(UpdateCriteria);
                LoadingThread.Start();

                var dialogService = FContainer.GetExport<IDialogService>();
                dialogService.Value.ShowDialog(FShellSvr.Value.ShellView as IView, FSessionCriteriaViewModel.Value);          


                // Compared with true, so both false and null close results count as a cancel.
                if(FSessionCriteriaViewModel.Value.OpenCloseDataModel.WindowCloseResult == true) 
                {
                    criteria = FSessionCriteriaViewModel.Value.Criteria;
                }else
                {
                    try
                    {
                        // FCriteriaDBHelper is only set once the loading thread has reached its
                        // queries, so it can still be null here; aborting it makes the query loops
                        // skip their remaining items.
                        if (FCriteriaDBHelper != null)
                        { 
                            FCriteriaDBHelper.Abort();
                            FCriteriaDBHelper = null;
                        }
                        LoadingThread.Abort();
                        LoadingThread.Join();
                        LoadingThread = null;
                    }
                    catch (Exception ex)
                    {
                        // Errors while stopping the thread are only logged, so a cancel still
                        // returns null.
                        DebugLog.TBaseLogMessage.SendException(DebugLog.LogCategory.FindSQL, ex);

                    }
                }
   
                                  
            }
            finally
            {
                // Runs on every path: the listener is removed before the view model export is
                // released, and both exports are given back to the container.
                RemoveWeakEventListener(FSessionCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);
                FContainer.ReleaseExport(loadingDlg);
                loadingDlg = null;
                FContainer.ReleaseExport(FSessionCriteriaViewModel);
                FSessionCriteriaViewModel = null;
            }
            return criteria;
        }

        #endregion

        #region Main Controller Change

        /// <summary>
        /// Runs on the loading thread. If anything throws, the error is logged and IsLoading is
        /// left as it was.
        /// </summary>
        private void UpdateCriteria()
        {
            try
            {
                List<StatInfo> RetrieveRowsByList = new List<StatInfo>();
                // Copies the goal list into a new list. If that list is empty, the [0] read
                // further down throws and ends up in the catch below.
                RetrieveRowsByList.AddRange(FindSQLPlanCacheStatUtil.Instance.FullGoalList);
                
                FSessionCriteriaViewModel.Value.RetrieveRowsByList = RetrieveRowsByList;
                FSessionCriteriaViewModel.Value.SysDBList = new List<string>();
                // These system database names are what the All_User_Databases total in
                // CriteriaViewModelPropertyChanged leaves out; names are compared in lower case.
                FSessionCriteriaViewModel.Value.SysDBList.Add("master");
                FSessionCriteriaViewModel.Value.SysDBList.Add("model");
                FSessionCriteriaViewModel.Value.SysDBList.Add("msdb");
                FSessionCriteriaViewModel.Value.SysDBList.Add("tempdb");

                var tempCriteria = new PlanCacheCriteria { DatabaseFilter = CriteriaDatabaseFilter.All_User_Databases };
                tempCriteria.DatabaseList = new ObservableCollection<CriteriaDatabase>();
                List<RowCountDataModel> rowCount = new List<RowCountDataModel>();
                SessionCriteriaDBHelper dbHelper = new SessionCriteriaDBHelper(FCurrentGroup.ConnecitonProfile);
                try
                {
                    // Published to the field so RunCollectCriteria can abort the helper if the
                    // dialog is cancelled.
                    FCriteriaDBHelper = dbHelper;
                    foreach (var database in dbHelper.GetDatabases())
                    {
                        // Once aborting, each remaining item is skipped with continue, but the
                        // enumeration still runs to its end.
                        if (dbHelper.IsAborting)
                            continue;

                        // Only the database that matches the helper's current database starts out
                        // selected.
                        bool isSelected = dbHelper.CurrentDatabase == database ? true : false;
                        tempCriteria.DatabaseList.Add(new CriteriaDatabase(database, isSelected));
                    }
                    foreach (KeyValuePair<string ,int> outer in dbHelper.RetrieveRowCountByDB() )
                    {
                        if (dbHelper.IsAborting)
                            continue;

                        rowCount.Add(new RowCountDataModel()
                        {
                            DBName = outer.Key,
                            RowCount = outer.Value
                        });
                    }
                }
                finally
                {
                    dbHelper = null;
                }
                FSessionCriteriaViewModel.Value.RowCountList = rowCount;
                
                tempCriteria.NumberOfSQLFilter = CriteriaNumberOfSQLFilter.AllSQL;
                // The default row limit comes from the SSFSRowLimitation parameter.
                tempCriteria.RetrieveRows = ConnectionPoolWrapper.TConnectionManager.GetIntParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSFSRowLimitation);
                // The finished criteria replace the empty one set in RunCollectCriteria.
                FSessionCriteriaViewModel.Value.Criteria = tempCriteria;
                FSessionCriteriaViewModel.Value.RetrieveRowsBy = RetrieveRowsByList[0];
                FSessionCriteriaViewModel.Value.SQLTypeSelectionChangedCommand = new DelegateCommand(FSessionCriteriaViewModel.Value.SQLTypeSelectionChanged);
                FSessionCriteriaViewModel.Value.DatabaseFilterChangedCommand = new DelegateCommand(FSessionCriteriaViewModel.Value.DisplayDatabaseFilterChanged);
                // SQLTypeSelectionChanged runs directly on this thread, while
                // DisplayDatabaseFilterChanged is passed through the synchronization service's
                // Invoke.
                FSessionCriteriaViewModel.Value.SQLTypeSelectionChanged();
                FISynchronizationService.Value.Invoke(new Action(FSessionCriteriaViewModel.Value.DisplayDatabaseFilterChanged));
               
                FSessionCriteriaViewModel.Value.IsLoading = false;
            }
            catch (Exception ex)
            {
                DebugLog.TBaseLogMessage.SendException(DebugLog.LogCategory.FindSQL, ex);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Recomputes TotalRows and clamps RetrieveRows. For example, with row counts master 10,
        /// sales 200, hr 50: All_User_Databases gives 250, All_Databases gives 260, and
        /// Selected_Databases with only hr included gives 50. If RetrieveRows is 0 and
        /// LastRetrieveRowsValue is 1000 with a total of 250, it first becomes 1000, then the 1000
        /// is remembered and RetrieveRows is clamped to 250.
        /// </summary>
        private void CriteriaViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var criteria = sender as PlanCacheCollectCriteriaViewModel;
            if (criteria != null)
            {
                if (e.PropertyName == "DisplayDatabaseFilter" ||
                    e.PropertyName == "SQLTypeDisplayString")
                {

                    int totalRows = 0;
                    // Database names are lower-cased here and in the cases below, so matches
                    // ignore case.
                    var selectedDBList = criteria.DatabaseList.Where(d => d.Include).Select(d => d.Database.ToLower()).ToList();
                    // Before the row counts are loaded, RowCountList is null and TotalRows is set
                    // to 0.
                    if (criteria.RowCountList != null)
                    {
                        // Any filter value not listed here leaves the total at 0.
                        switch (criteria.DatabaseFilter)
                        {
                            case CriteriaDatabaseFilter.All_User_Databases:
                                totalRows = criteria.RowCountList.Where(r => !criteria.SysDBList.Contains(r.DBName.ToLower())).Sum(r => r.RowCount);
                                break;
                            case CriteriaDatabaseFilter.All_Databases:
                                totalRows = criteria.RowCountList.Sum(r => r.RowCount);
                                break;

                            case CriteriaDatabaseFilter.Selected_Databases:
                                totalRows = criteria.RowCountList.Where(r => selectedDBList.Contains(r.DBName.ToLower())).Sum(r => r.RowCount);
                                break;
                        }
                    }
                    criteria.TotalRows = totalRows;
                    // A limit of 0 is taken as unset and replaced with the larger of the
                    // remembered value and the new total.
                    if (criteria.RetrieveRows == 0)
                    {
                        criteria.RetrieveRows = Math.Max(criteria.LastRetrieveRowsValue, criteria.TotalRows);
                    }
                    // Keeps the limit at or below the total, remembering the larger value so it
                    // can be restored the next time the limit is 0.
                    if (criteria.RetrieveRows > criteria.TotalRows)
                    {
                        criteria.LastRetrieveRowsValue = criteria.RetrieveRows;
                        criteria.RetrieveRows = criteria.TotalRows;
                    }
                    criteria.NumberOfSQLChanged();
                }
            }
        }

        #endregion

        #region Shutdown

        /// <summary>
        /// Nothing to release: exports are given back at the end of each RunCollectCriteria call.
        /// </summary>
        public void Shutdown()
        {

        }
        #endregion

        #region Private Variables

        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Non-null only while RunCollectCriteria is running; it is read by the loading thread and
        /// by the property handler.
        /// </summary>
        private Lazy<PlanCacheCollectCriteriaViewModel> FSessionCriteriaViewModel;
        private readonly Lazy<IShellService> FShellSvr;
        private Group FCurrentGroup;
        private Lazy<ISynchronizationService> FISynchronizationService;
        /// <summary>
        /// Written by the loading thread and read on the dialog's thread when the dialog is
        /// cancelled.
        /// </summary>
        private SessionCriteriaDBHelper FCriteriaDBHelper;

        #endregion

    }
}
