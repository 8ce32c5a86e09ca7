/*
 * Holds the shared state of the FindSQL module's main screen and decides whether its background
 * actions may start. A single MEF-created instance exposes the breadcrumb view, the content view
 * and a modal overlay as change-notifying properties. It also exposes breadcrumb delegates: code
 * in this assembly assigns them, and any holder of the service can call them. When the base class
 * asks, AddConcurrentRules registers which actions may overlap. IsActionAllowed then uses the base
 * class's concurrency check to decide whether a keyed action may start now, and ShowModelContent
 * and HideModelContent switch the overlay on and off with paired property writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;

using ZenmeMex.Common.Applications.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.Common.Business.Concurrent;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
    /// <summary>
    /// Both exports share one instance per container because of the Shared policy, so importers of
    /// the concrete type and importers of IFindSQLMainService see the same views, overlay and
    /// delegates.
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [Export(typeof(IFindSQLMainService))]
    internal class FindSQLMainService : BaseModuleService, IFindSQLMainService
    {

        #region Fields

        /// <summary>
        /// The composition container received at construction, kept for the lifetime of the
        /// service.
        /// </summary>
        private System.ComponentModel.Composition.Hosting.CompositionContainer FContainer;

        #endregion

        #region Prop

        private const string C_Prop_BreadCrumbView = "BreadCrumbView";

        private object FBreadCrumbView;

        /// <summary>
        /// This setter and the view setters below compare by reference with != and raise
        /// PropertyChanged only on a real change, so assigning the same view object again notifies
        /// nobody.
        /// </summary>
        public object BreadCrumbView
        {
            get { return FBreadCrumbView; }
            set
            {
                if (FBreadCrumbView != value)
                {
                    FBreadCrumbView = value;
                    RaisePropertyChanged(C_Prop_BreadCrumbView);
                }
            }
        }

        private const string CheckConcurrentError_Content = @"One or more jobs in your request is/are in the middle of another process.Please wait for the other process to complete and then try again.";

        private const string CheckConcurrentError_Head = @"Failed to process request";


        private const string C_Prop_ContentView = "ContentView";

        private object FContentView;

        public object ContentView
        {
            get { return FContentView; }
            set
            {
                if (FContentView != value)
                {
                    FContentView = value;
                    RaisePropertyChanged(C_Prop_ContentView);
                }
            }
        }


        private const string C_Prop_ModalContentView = "ModalContentView";
        private object FModalContentView;

        public object ModalContentView
        {
            get { return FModalContentView; }
            set
            {
                if (FModalContentView != value)
                {
                    FModalContentView = value;
                    RaisePropertyChanged(C_Prop_ModalContentView);
                }
            }
        }

        private const string C_Prop_IsShowModelContent = "IsShowModelContent";

        private bool FIsShowModelContent;

        public bool IsShowModelContent
        {
            get { return FIsShowModelContent; }
            set
            {
                if (FIsShowModelContent != value)
                {
                    FIsShowModelContent = value;
                    RaisePropertyChanged(C_Prop_IsShowModelContent);
                }
            }
        }

        /// <summary>
        /// Each breadcrumb delegate field holds null until code in this assembly assigns it through
        /// the internal setter, so a caller reading the public getter before then gets null.
        /// </summary>
        private Action<BreadcrumbItemHost, bool, ObservableCollection<BreadcrumbItemHost>> FAddBreadcrumbItem;

        /// <summary>
        /// Takes one item, a flag and the trail collection to add it to; the meaning of the flag is
        /// set by whatever delegate is assigned here.
        /// </summary>
        public Action<BreadcrumbItemHost, bool, ObservableCollection<BreadcrumbItemHost>> AddBreadcrumbItem
        {
            get { return FAddBreadcrumbItem; }
            internal set { FAddBreadcrumbItem = value; }
        }

        private Action<BreadcrumbItemHost[], bool, ObservableCollection<BreadcrumbItemHost>> FAddRangeBreadcrumbItem;

        public Action<BreadcrumbItemHost[], bool, ObservableCollection<BreadcrumbItemHost>> AddRangeBreadcrumbItem
        {
            get { return FAddRangeBreadcrumbItem; }
            internal set { FAddRangeBreadcrumbItem = value; }
        }

        private Action<BreadcrumbItemHost> FRemoveBreadcrumbItem;

        public Action<BreadcrumbItemHost> RemoveBreadcrumbItem
        {
            get { return FRemoveBreadcrumbItem; }
            internal set { FRemoveBreadcrumbItem = value; }
        }

        /// <summary>
        /// A Func rather than a stored item, so each call asks the assigned delegate for the
        /// current item at that moment.
        /// </summary>
        private Func<BreadcrumbItemHost> FCurrentBreadcrumbItem;

        public Func<BreadcrumbItemHost> CurrentBreadcrumbItem
        {
            get { return FCurrentBreadcrumbItem; }
            internal set { FCurrentBreadcrumbItem = value; }
        }

        private Action FRefreshBreadcrumb;

        public Action RefreshBreadcrumb
        {
            get { return FRefreshBreadcrumb; }
            internal set 
            { 
                // Delegates compare by C# delegate equality (same target and method), so assigning
                // an equivalent delegate keeps the existing one.
                if(FRefreshBreadcrumb!=value)
                    FRefreshBreadcrumb = value; 
            }
        }

        #endregion

        #region ctor
        /// <summary>
        /// MEF calls this constructor and supplies the container and the status bar service from
        /// the composition; StatusBarNotificationService is a base-class property filled here.
        /// </summary>
        [ImportingConstructor]
        public FindSQLMainService(System.ComponentModel.Composition.Hosting.CompositionContainer aContainer,
            IStatusBarNotificationService aStatusBarNotificationService)
        {
            // Import all dependencies.
            FContainer = aContainer;
            StatusBarNotificationService = aStatusBarNotificationService;
        }
        #endregion

        #region Overwrite BaseModuleService

        /// <summary>
        /// Registers ten rules with the base class's concurrency processor, one per action that may
        /// be requested. Each call passes the action, null, a list of weak actions and a list of
        /// strong actions. Every strong list here stays empty, so all the relations registered are
        /// weak. RequestForOpenAsync, ReCollectAsync and CommandCanceled each list themselves, so
        /// each is registered as weak against its own kind.
        /// </summary>
        protected override void AddConcurrentRules()
        {

            Processing tActionWantToPerform;
            // New lists are created before each rule instead of clearing these, so the Add calls
            // for a later rule never change lists already passed to AddConcurrentRule.
            List<object> tWeakActions = new List<object>();
            List<object> tStrongActions = new List<object>();
            //////Open
            tActionWantToPerform = Processing.RequestForOpenAsync;
            tWeakActions.Add(Processing.OpenFromBookmarkAsync);
            tWeakActions.Add(Processing.RequestForOpenAsync);
            tWeakActions.Add(Processing.DataBasesRequested);
            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);

            //////ReCollection

            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            tActionWantToPerform = Processing.ReCollectAsync;
            tWeakActions.Add(Processing.OpenFromBookmarkAsync);
            tWeakActions.Add(Processing.ReCollectAsync);
            tWeakActions.Add(Processing.DataBasesRequested);

            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);


            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            //////LAZY ENUM INSTANCES
            tActionWantToPerform = Processing.LazyEnumInstancesAsync;
            // The LazyEnumInstancesAsync rule and the IDataBasesRequested rule each name only
            // InitializeSqlCmdAsync, and the InitializeSqlCmdAsync rule further down names both of
            // them back.
            tWeakActions.Add(Processing.InitializeSqlCmdAsync);
            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);


            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            ////IDataBasesRequested

            tActionWantToPerform = Processing.IDataBasesRequested;
            tWeakActions.Add(Processing.InitializeSqlCmdAsync);
            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);



            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            // DataBasesRequested is weak against LazyEnumInstancesAsync and IDataBasesRequested;
            // each of those two actions has its own rule above.
            tActionWantToPerform = Processing.DataBasesRequested;
            tWeakActions.Add(Processing.LazyEnumInstancesAsync);
            tWeakActions.Add(Processing.IDataBasesRequested);

            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);

            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            //OpenBookmarkAsync

            tActionWantToPerform = Processing.OpenFromBookmarkAsync;
            // Opening from a bookmark is weak against RequestForOpenAsync, ReCollectAsync and
            // OpenSetAsync; the first two also list OpenFromBookmarkAsync in their own rules.
            tWeakActions.Add(Processing.RequestForOpenAsync);
            tWeakActions.Add(Processing.ReCollectAsync);
            tWeakActions.Add(Processing.OpenSetAsync);
            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);


            ////InitializeSqlCmdAsync
            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            // This is the widest rule here, with five weak actions.
            tActionWantToPerform = Processing.InitializeSqlCmdAsync;
            tWeakActions.Add(Processing.RequestForOpenAsync);
            tWeakActions.Add(Processing.LazyEnumInstancesAsync);
            tWeakActions.Add(Processing.ReCollectAsync);
            tWeakActions.Add(Processing.IDataBasesRequested);
            tWeakActions.Add(Processing.OpenSetAsync);

            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);


            ////OpenPrevSessionAync
            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            tActionWantToPerform = Processing.OpenPrevSessionAync;
            tWeakActions.Add(Processing.RequestForOpenAsync);
            tWeakActions.Add(Processing.ReCollectAsync);

            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);

            ////DeleteGroupAsync
            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            tActionWantToPerform = Processing.DeleteGroupAsync;
            // DeleteGroupAsync is weak against RenameGroupAsync alone.
            tWeakActions.Add(Processing.RenameGroupAsync);

            FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);

            tWeakActions = new List<object>();
            tStrongActions = new List<object>();

            //////Cancel 

           tActionWantToPerform = Processing.CommandCanceled;
           // CommandCanceled is weak against itself alone.
           tWeakActions.Add(Processing.CommandCanceled);
           FConcurrentProcessor.AddConcurrentRule(tActionWantToPerform, null, tWeakActions, tStrongActions);





        }


        #endregion

        #region IFindSQLMainService
        /// <summary>
        /// Returns true at once when aKeys is null or empty, so an unkeyed request is never
        /// checked. Only the listed actions (the home's and search page's among them) may be checked;
        /// any other value throws NotSupportedException. The action is refused only when the check reports a running
        /// strong action or the same action already running, so a weak conflict alone still returns
        /// true.
        /// </summary>
        public bool IsActionAllowed(Processing aActionWantToPerform,string aKeys)
        {
            // Each supported case below overwrites this value and every other case throws, so the
            // default value never reaches the final test.
            ConcurrentSearchingRtn tRtn = default(ConcurrentSearchingRtn);

            List<String> tParas = new List<string>();
            // Because this early return comes before the switch,
            // IsActionAllowed(Processing.ReCollectAsync, "") returns true, while the same call
            // with "k1" reaches the default branch and throws.
            if (!String.IsNullOrEmpty(aKeys))
                tParas.Add(aKeys);
            else
                return true;

            switch (aActionWantToPerform)
            {
                case Processing.InitializeSqlCmdAsync:
                case Processing.OpenFromBookmarkAsync:
                case Processing.DataBasesRequested:
                case Processing.OpenPrevSessionAync:
                case Processing.RenameGroupAsync:
                case Processing.CommandCanceled:
                case Processing.DashboardLoaded:
                case Processing.DashboardClassificationLoaded:
                case Processing.ViewDashboard:
                case Processing.OpenSearch:
                case Processing.DeleteSearch:
                case Processing.DeleteServerGroup:
                case Processing.Delete:
                    // Passes the key string and the action by name to the base class's Concurrent
                    // check; every listed action takes this same path.
                    tRtn = Concurrent(isCheckProfileKeys: aKeys, aActionWantToPerform: aActionWantToPerform);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Only these two results refuse the action; any other value returned by Concurrent
            // lets it through.
            if (tRtn == ConcurrentSearchingRtn.HitWithAnyAct || tRtn == ConcurrentSearchingRtn.HitWithDupAct)
                return false;
            return true;
        }

        public void ShowModelContent(object aModelContentView)
        {
                // The view is assigned before the flag, so a listener that reacts to
                // IsShowModelContent turning true already finds ModalContentView filled.
                this.ModalContentView = aModelContentView;
                this.IsShowModelContent = true;          
        }

        public void HideModelContent(object aModelContentView)
        {
            // Clearing runs in the same order: ModalContentView becomes null while
            // IsShowModelContent is still true, and only then does the flag drop.
            this.ModalContentView = null;
            this.IsShowModelContent = false;
        }



        #endregion
    }
}
