/*
 * Gates FindSQL work by concurrency rules and exposes the main window's breadcrumb and content
 * state. AddConcurrentRules registers, for each Processing kind, which other Processing kinds
 * conflict with it, using the FConcurrentProcessor inherited from BaseModuleService.
 * IsActionAllowed then maps an incoming FindSQLCommand to one of those Processing kinds and asks
 * the inherited Concurrent check whether it may start for the given key. The breadcrumb operations
 * are delegates assigned from inside the assembly, so callers going through IFindSQLMainService
 * run whichever handler was installed. MEF keeps one shared instance, exported both as itself and
 * as the interface, so the rules and view properties are common to every importer from the same
 * container.
 */
using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business.Concurrent;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Properties;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using System.Waf.Foundation;
using System.Windows;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels.Events;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.Common.Applications.Events;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IFindSQLMainService))]
    internal class FindSQLMainService : BaseModuleService, IFindSQLMainService
    {
        #region Member data

        /// <summary>
        /// These literals, and C_Prop_ContentView below, must equal the BreadCrumbView and
        /// ContentView property names, or bound views will not refresh on change.
        /// </summary>
        private const string C_Prop_BreadCrumbView = "BreadCrumbView";

        private const string CheckConcurrentError_Content = "One or more jobs in your request is/are " +
                                                            "in the middle of another process." +
                                                            "Please wait for the other process to complete " +
                                                            "and then try again.";
        private const string CheckConcurrentError_Head = "Failed to process request";

        /// <summary>
        /// Container supplied by MEF through the importing constructor and held for the life of the
        /// shared service.
        /// </summary>
        private CompositionContainer FContainer;
        private const string C_Prop_ContentView = "ContentView";
        private Object FBreadCrumbView;
        private Object FContentView;

        /// <summary>
        /// These action is used to as handlers for breadcrumb related action
        /// </summary>
        private Action<BreadcrumbItemHost, Boolean, ObservableCollection<BreadcrumbItemHost>> FAddBreadcrumbItem;
        /// <summary>
        /// Multi-item form of AddBreadcrumbItem, taking the same Boolean and target collection
        /// arguments.
        /// </summary>
        private Action<BreadcrumbItemHost[], Boolean, ObservableCollection<BreadcrumbItemHost>> FAddRangeBreadcrumbItem;
        private Action<BreadcrumbItemHost> FRemoveBreadcrumbItem;
        /// <summary>
        /// Asks the installed handler for the current breadcrumb item; the field stays null until
        /// the internal setter assigns it.
        /// </summary>
        private Func<BreadcrumbItemHost> FCurrentBreadcrumbItem;

        private Action FRefreshBreadcrumb;

        #endregion

        #region Properties

        /// <summary>
        /// Only code in this assembly can swap the breadcrumb view. Both sides are typed Object, so
        /// the inequality is a reference check and reassigning the same view raises nothing.
        /// </summary>
        public Object BreadCrumbView {
            get { return FBreadCrumbView; }
            internal set {
                if (FBreadCrumbView != value) {
                    FBreadCrumbView = value;
                    RaisePropertyChanged(C_Prop_BreadCrumbView);
                }
            }
        }

        /// <summary>
        /// Unlike BreadCrumbView, this setter is public, so any holder of the service can replace
        /// the main content; the comparison is by reference.
        /// </summary>
        public object ContentView {
            get { return FContentView; }
            set
            {
                if (FContentView != value)
                {
                    FContentView = value;
                    this.RaisePropertyChanged(C_Prop_ContentView);
                }
            }
        }

        /// <summary>
        /// The delegate properties from here down raise no PropertyChanged when assigned, and
        /// invoking one before it is set throws NullReferenceException.
        /// </summary>
        public Action<BreadcrumbItemHost, Boolean, ObservableCollection<BreadcrumbItemHost>> AddBreadcrumbItem {
            get { return FAddBreadcrumbItem; }
            internal set { FAddBreadcrumbItem = value; }
        }

        public Action<BreadcrumbItemHost[], Boolean, ObservableCollection<BreadcrumbItemHost>> AddRangeBreadcrumbItem {
            get { return FAddRangeBreadcrumbItem; }
            internal set { FAddRangeBreadcrumbItem = value; }
        }

        public Action<BreadcrumbItemHost> RemoveBreadcrumbItem {
            get { return FRemoveBreadcrumbItem; }
            internal set { FRemoveBreadcrumbItem = value; }
        }

        public Func<BreadcrumbItemHost> CurrentBreadcrumbItem {
            get { return FCurrentBreadcrumbItem; }
            internal set { FCurrentBreadcrumbItem = value; }
        }

        /// <summary>
        /// Storing the same delegate again is skipped, but a change is not announced either.
        /// </summary>
        public Action RefreshBreadcrumb {
            get { return FRefreshBreadcrumb; }
            internal set { 
                if (FRefreshBreadcrumb != value) {
                    FRefreshBreadcrumb = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// This is the only constructor, so the container must be able to satisfy a
        /// CompositionContainer import when MEF creates the shared instance.
        /// </summary>
        [ImportingConstructor]
        public FindSQLMainService(CompositionContainer aContainer) { this.FContainer = aContainer; }

        /// <summary>
        /// Registers six rules, each naming one Processing kind, the kinds listed as conflicting
        /// with it, an empty ignored list and null as the second argument. The lists are not
        /// mirrored. For example, GetAnalysis lists ConfigureProfiler, but the ConfigureProfiler
        /// rule lists only SQLSessionStatus.
        /// </summary>
        protected override void AddConcurrentRules()
        {
            Processing concurrentAction;
            List<Object> conflictActions = new List<object>();
            List<Object> ignoredActions = new List<object>();

            //when access select metric
            concurrentAction = Processing.SelectMetrics;
            // SelectMetrics is the only kind that lists itself among its own conflicts.
            conflictActions.Add(Processing.Engine);
            conflictActions.Add(Processing.SelectMetrics);
            conflictActions.Add(Processing.GetAnalysis);
            FConcurrentProcessor.AddConcurrentRule( concurrentAction, null, conflictActions, ignoredActions);

            //when access Collect Criterial
            conflictActions = new List<object>();
            // Each rule gets fresh lists, so no two rules share a list instance, and later Add
            // calls never touch an earlier rule's list.
            ignoredActions = new List<object>();
            concurrentAction = Processing.ConfigureProfiler;
            conflictActions.Add(Processing.SQLSessionStatus);
            FConcurrentProcessor.AddConcurrentRule(concurrentAction, null, conflictActions, ignoredActions);
 
            //when access Analysis tab
            conflictActions = new List<object>();
            ignoredActions = new List<object>();
            concurrentAction = Processing.GetAnalysis;
            conflictActions.Add(Processing.ConfigureProfiler);
            FConcurrentProcessor.AddConcurrentRule(concurrentAction, null, conflictActions, ignoredActions);

            //when access Summary
            conflictActions = new List<object>();
            ignoredActions = new List<object>();
            concurrentAction = Processing.Engine;
            conflictActions.Add(Processing.SelectMetrics);
            conflictActions.Add(Processing.Configure);
            FConcurrentProcessor.AddConcurrentRule(concurrentAction, null, conflictActions, ignoredActions);

            //when access sessions status
            conflictActions = new List<object>();
            ignoredActions = new List<object>();
            // SQLSessionStatus carries the longest conflict list here, with three kinds.
            concurrentAction = Processing.SQLSessionStatus;
            conflictActions.Add(Processing.SelectMetrics);
            conflictActions.Add(Processing.ConfigureProfiler);
            conflictActions.Add(Processing.Configure);
            FConcurrentProcessor.AddConcurrentRule(concurrentAction, null, conflictActions, ignoredActions);

            //when making a change
            conflictActions = new List<object>();
            ignoredActions = new List<object>();
            // MakeChange is the kind that IsActionAllowed checks a FindSQLCommand.Request against.
            concurrentAction = Processing.MakeChange;
            conflictActions.Add(Processing.SelectMetrics);
            FConcurrentProcessor.AddConcurrentRule(concurrentAction, null, conflictActions, ignoredActions);
        }

        /// <summary>
        /// Check if a given action for the given keys conflicts with another action in queue
        /// </summary>
        /// <param name="aActionWantToPerform">The command we want to perform</param>
        /// <param name="aKeys">The key of the object the command works on</param>
        /// <returns>true if there is no conflict and action can be initiated; false otherwise</returns>
        public override Boolean IsActionAllowed(Object aActionWantToPerform, string aKeys)
        {
            // Starts as Undetermined, so a command that the switch below does not handle falls
            // through to the allowing branch.
            ConcurrentSearchingRtn result = ConcurrentSearchingRtn.Undetermined;
            List<String> keys = new List<string>();
            // With a null or empty key there is nothing to check against, so the action is allowed
            // before the command is even inspected.
            if (!String.IsNullOrEmpty(aKeys)) keys.Add(aKeys);
            else return true;//to DA or Summary

            // This unboxing cast requires a boxed FindSQLCommand. Any other type throws
            // InvalidCastException, and a null action with a non-empty key throws
            // NullReferenceException.
            FindSQLCommand command = (FindSQLCommand)aActionWantToPerform;

            // Maps each command to the Processing rule it is checked under. Only SelectMetrics
            // asks for overridePrevious; the other four use noWait.
            switch (command)
            {
                case FindSQLCommand.Request:
                result = Concurrent(aKeys, Processing.MakeChange, ConcurrentAction.noWait);
                break;
                case FindSQLCommand.SelectMetrics:
                result = Concurrent(aKeys, Processing.SelectMetrics, ConcurrentAction.overridePrevious);
                break;
                case FindSQLCommand.DAEngine:
                result = Concurrent(aKeys, Processing.GetAnalysis, ConcurrentAction.noWait);
                break;
                case FindSQLCommand.Summary:
                result = Concurrent(aKeys, Processing.Engine, ConcurrentAction.noWait);
                break;
                case FindSQLCommand.CheckSessionsStatus:
                result = Concurrent(aKeys, Processing.SQLSessionStatus, ConcurrentAction.noWait);
                break;
            }

            // Only Conflict and Ignore deny; Undetermined and every other result allow. For
            // example, DAEngine with a non-empty key is checked as GetAnalysis, and if Concurrent
            // reports Conflict the method returns false.
            if (result.Equals(ConcurrentSearchingRtn.Conflict) ||
                result.Equals(ConcurrentSearchingRtn.Ignore))
                    return false;
                else return true;
        }
    }
}
