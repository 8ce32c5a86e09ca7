/*
 * Collects the settings for a SQL Profiler search through a modal dialog: a set of trace sources,
 * which are trace files or trace tables, plus a tree of filter criteria. RunCollectCriteria loads
 * a fresh view model, wires this controller's commands into it and shows the dialog. The add
 * commands send the chosen sources to the engine as a ValidateTrace command, and the engine reply
 * is marshalled to the UI thread and parsed back into the command's SendBackData.
 * ValidateTraceSource then merges the reply into the current criteria and lists any rejected
 * sources in a message dialog. On OK, only sources without an error are returned along with the
 * filter criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Waf.Applications;
using System.Waf.Foundation;
using System.Waf.Applications.Services;
using System.ComponentModel.Composition;
using System.Diagnostics.Contracts;
using Torritix.Tuning.Common.Applications;
using Torritix.Tuning.Common.Applications.DataModels;
using Torritix.Tuning.Common.Applications.Interfaces;
using Torritix.Tuning.Common.Applications.Services;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.SQLSvr.Applications.Common;
using Torritix.Tuning.SQLSvr.Applications.Common.DataModels;
using Torritix.Tuning.SQLSvr.Applications.Common.ViewModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// Non-shared creation gives each import its own controller instance, exported under the
    /// contract name "SQLProfiler" so it can be picked by name among ICollectCriteriaController
    /// exports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("SQLProfiler", typeof(ICollectCriteriaController))]
    internal class SQLProfilerCollectCriteriaController : Controller, ICollectCriteriaController
    {
        #region Fields

        /// <summary>
        /// Prefix and trailing separator for each rejected source line in the message that
        /// ValidateTraceSource builds.
        /// </summary>
        private const string C_Indent = "              ";
        private const string C_Split = ",";
        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Set only while RunCollectCriteria runs and cleared in its finally block; the
        /// collection-changed handlers and the commands dereference it, so they rely on the dialog
        /// being open.
        /// </summary>
        private Lazy<SQLProfilerCollectCriteriaViewModel> FSQLProfilerCriteriaViewModel;
        private FilterControlViewModel FFilterControlViewModel;
        /// <summary>
        /// The filter tree shown by the filter control; its first entry is the root node that
        /// CreateRootNode adds, which is why a count above one means real criteria exist.
        /// </summary>
        private ObservableCollection<FilterCriteriaDataModel> FFilterCriteriaList;
        private Group FCurrentGroup;
        private readonly Lazy<IShellService> FShellSvr;
        private readonly DelegateCommand FAddTraceFileCommand;
        private readonly DelegateCommand FAddCriteriaCommand;
        private readonly DelegateCommand FRemoveCriteriaCommand;
        private readonly DelegateCommand FAddTraceTableCommand;
        private readonly DelegateCommand FRemoveSourceCommand;
        private readonly DelegateCommand FShowHideCriteriaWindow;
        /// <summary>
        /// Created once per controller and reused by every RunCollectCriteria call on this
        /// instance, so trace sources added in one dialog session remain in it.
        /// </summary>
        private SQLProfilerCriteria FCurrentProfilerCriteria;
        private readonly Lazy<IShowMessageService> FShowMessageSerive;
        /// <summary>
        /// Refreshed from ConnAsmHelper.IsTraceAPIAvailable at the start of each RunCollectCriteria
        /// call; AddTraceFile refuses to run while it is false.
        /// </summary>
        private bool FIsInstallSSClient;

        #endregion Fields

        #region Properties

        public SQLProfilerCriteria CurrentProfilerCriteria
        {
            get { return FCurrentProfilerCriteria; }
            set { FCurrentProfilerCriteria = value; }
        }

        #endregion

        #region Constructor



        /// <summary>
        /// MEF supplies the container and the shared filter control view model; the container is
        /// kept so exports can be resolved lazily when each command runs.
        /// </summary>
        [ImportingConstructor]
        
        public SQLProfilerCollectCriteriaController(CompositionContainer aContainer, FilterControlViewModel aFilterControlViewModel)
        {
            FContainer = aContainer;
            FShellSvr = FContainer.GetExport<IShellService>();
            FAddTraceFileCommand = new System.Waf.Applications.DelegateCommand(AddTraceFile);
            FAddTraceTableCommand = new System.Waf.Applications.DelegateCommand(AddTraceTable);
            FRemoveSourceCommand = new System.Waf.Applications.DelegateCommand(RemoveTraceSource);
            FShowHideCriteriaWindow = new System.Waf.Applications.DelegateCommand(ShowHideCriteria);
            FCurrentProfilerCriteria = new SQLProfilerCriteria();
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
            
                   
            FFilterControlViewModel = aFilterControlViewModel;
            FAddCriteriaCommand = new System.Waf.Applications.DelegateCommand(AddFilterCriteria);
            FRemoveCriteriaCommand = new System.Waf.Applications.DelegateCommand(RemoveFilterCriteria);

            FFilterCriteriaList = new ObservableCollection<FilterCriteriaDataModel>();

            // Weak listeners let the view model and the collections drop this controller without
            // an explicit unsubscribe.
            AddWeakEventListener(FFilterCriteriaList, OnCriteriaCollectionChanged);
            // Only the TraceSources instance present at construction is watched; replacing the
            // collection, as RunCollectCriteria does on OK, is not tracked by this listener.
            AddWeakEventListener(FCurrentProfilerCriteria.TraceSources, OnTraceSourceCollectionChanged);
            FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Enables OK whenever at least one trace source passed validation, with ErrorType.None.
        /// For example, two sources marked NotExist leave it disabled, and adding one valid table
        /// enables it. Replace and Move leave the state unchanged.
        /// </summary>
        private void OnTraceSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch(e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    FSQLProfilerCriteriaViewModel.Value.IsOKButtonEnable = 
                        FCurrentProfilerCriteria.TraceSources.Where(ts => ts.ErrorType == ErrorType.None).Count() > 0;
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    break;
            }
            
        }

        /// <summary>
        /// Updates the label under the criteria panel. The root node always counts as one entry, so
        /// a count of 1 means no real criteria and a count of 2 or more means at least one has been
        /// added.
        /// </summary>
        private void OnCriteriaCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    FSQLProfilerCriteriaViewModel.Value.CriteriaLableValue =
                        FFilterCriteriaList.Count > 1
                        ? " (Criteria set - only SQL satisfying the criteria will be collected)"
                        : " (No criteria set)";
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    break;
            }
        }
        /// <summary>
        /// Bound as the remove command on each criteria node, so the node itself arrives as the
        /// parameter; a null or non-matching value makes Remove a no-op.
        /// </summary>
        private void RemoveFilterCriteria(object aData)
        {
            FilterCriteriaDataModel aDeletingCriteria = aData as FilterCriteriaDataModel;

            FFilterCriteriaList.Remove(aDeletingCriteria);
            // Clearing the property and then setting the same list again ensures the filter
            // control sees a change rather than an assignment of an identical reference.
            FFilterControlViewModel.ActualFilterCriteriaCollection = null;
            FFilterControlViewModel.ActualFilterCriteriaCollection = FFilterCriteriaList;
        }

        /// <summary>
        /// Bound to the root node's add command; it appends a blank criterion and refreshes the
        /// filter control the same way RemoveFilterCriteria does.
        /// </summary>
        private void AddFilterCriteria()
        {

            FFilterCriteriaList.Add(GenerateDefaultNode());
            FFilterControlViewModel.ActualFilterCriteriaCollection = null;
            FFilterControlViewModel.ActualFilterCriteriaCollection = FFilterCriteriaList;
        }
        /// <summary>
        /// A new criterion starts with the IS operator, joined by AND, with no value, and carries
        /// the remove command so it can delete itself.
        /// </summary>
        private FilterCriteriaDataModel GenerateDefaultNode()
        {
            FilterCriteriaDataModel lDefaultNodeData = new FilterCriteriaDataModel(SSCommonUtil.OperatorNameToString(OperatorName.IS),
                                                                                   SSCommonUtil.OperatorTypeToString(OperatorType.AND),
                                                                                   null,
                                                                                   FRemoveCriteriaCommand);
            return lDefaultNodeData;
        }
        private void ShowHideCriteria()
        {
            this.FSQLProfilerCriteriaViewModel.Value.IsShowCriteriaPanel =
                !this.FSQLProfilerCriteriaViewModel.Value.IsShowCriteriaPanel;
        }
        /// <summary>
        /// Does nothing when nothing is selected; removals fire OnTraceSourceCollectionChanged,
        /// which re-evaluates the OK button.
        /// </summary>
        private void RemoveTraceSource()
        {
            if (this.FSQLProfilerCriteriaViewModel.Value.SelectedTraceSources != null)
            {
                // The selection is copied first because removing items from TraceSources can
                // change SelectedTraceSources while it is being enumerated.
                ObservableCollection<TraceSource> aDeleting = new ObservableCollection<TraceSource>();

                foreach (TraceSource aTraceSource in this.FSQLProfilerCriteriaViewModel.Value.SelectedTraceSources)
                {
                    aDeleting.Add(aTraceSource);
                }

                //remove from original collection
                foreach (TraceSource aTraceSource in aDeleting)
                {
                    this.FCurrentProfilerCriteria.TraceSources.Remove(aTraceSource);
                }
            }
        }
        /// <summary>
        /// Lets the user pick trace tables from a selection dialog and then validates them through
        /// the engine, in the same way AddTraceFile handles files.
        /// </summary>
        private void AddTraceTable()
        {
            Lazy<SelectTraceTableController> aSelectTraceTableController = FContainer.GetExport<SelectTraceTableController>();
            ObservableCollection<TraceSource> lTraceSources = new ObservableCollection<TraceSource>();
            // If the selection dialog is cancelled, the list stays empty and the validation
            // request below is still sent with no sources.
            if (aSelectTraceTableController.Value.Run())
            {
                TraceSource traceSource;
                foreach (TraceTableProperty itemSelected in aSelectTraceTableController.Value.SelectedTraceTable)
                {
                    traceSource = new TraceSource();
                    // Trace tables are tagged FileTable; ValidateTraceSource uses this to format
                    // error lines from the connection fields instead of SourcePath.
                    traceSource.SourceType = TraceSourceType.FileTable;
                    traceSource.SchemaName = itemSelected.Schema;
                    traceSource.DatabaseName = itemSelected.Database;
                    traceSource.TraceTableName = itemSelected.TraceTable;
                    traceSource.ConnectionProfile = itemSelected.ConnProfile;
                    // The display path joins profile, database, schema and table, so profile "P1",
                    // database "Db", schema "dbo" and table "T" give "P1-Db.dbo.T".
                    traceSource.SourcePath = itemSelected.ConnProfile + "-" + itemSelected.Database + "."
                                             + itemSelected.Schema + "." + itemSelected.TraceTable;
                    // Duplicates within one selection are dropped using TraceSource's own
                    // equality.
                    if (!lTraceSources.Contains(traceSource))
                    {
                        lTraceSources.Add(traceSource);
                    }
                }
            }
            FContainer.GetExport<ISynchroniseCursorService>().Value.ShowWaitCursor(true);
            
            // The command carries the sources plus two callbacks: GetXML builds the request text
            // and EngineRequest receives the reply, which fills SendBackData.
            FindSQLCommandStructure lValidateTraceSource = new FindSQLCommandStructure { Command = FindSQLCommand.ValidateTrace, CommandData = lTraceSources, IsDispatcher = false, GetXML = GetXMLHandle, EngineRequest = EngineRequestHandle, };
            IEngineControllerService lSendRequest2Engine = FContainer.GetExportedValue<IEngineControllerService>();
            lSendRequest2Engine.ExecuteCommnad(lValidateTraceSource);
            FContainer.GetExport<ISynchroniseCursorService>().Value.HideWaitCursor();
            // SendBackData is read once ExecuteCommnad returns; if the reply set nothing, or set
            // something other than a trace source collection, the cast yields null and
            // ValidateTraceSource does nothing.
            ValidateTraceSource(lValidateTraceSource.SendBackData as ObservableCollection<TraceSource>);
        }
        /// <summary>
        /// Serializes a trace source collection with FindSQLXML.Write and any other payload with
        /// ToString, then wraps the result in the XML for the given command. A null payload that is
        /// not a collection would throw at ToString.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            string lXML = string.Empty;
            string lData = string.Empty;
            if (aCommandData is ObservableCollection<TraceSource>)
            {
                lData = FindSQLXML.Write(aCommandData as ObservableCollection<TraceSource>);
            }
            else
            {
                lData = aCommandData.ToString();
            }
            lXML = FindSQLUtil.AttachtoXMLCommand(aCommand, lData);

            return lXML;
        }

        /// <summary>
        /// Runs on the UI thread. If FindSQLUtil.HasError reports a problem, the error text it
        /// fills in is shown over the shell; otherwise each returned message is examined.
        /// </summary>
        private void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            string lReturnErrorMessage = string.Empty;
            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, ref lReturnErrorMessage))
            {
                for (int i = 0; i < aReturnMessage.Length; i++)
                {
                    TMessageType lTType = aType;
                    ObservableCollection<TraceSource> lOutTraceSource = null;
                    switch (aCommandData.Command)
                    {
                        case FindSQLCommand.ValidateTrace:
                            // Only FindSQLData messages of a ValidateTrace reply are parsed; when
                            // several are returned, each parse overwrites SendBackData, so the
                            // last one wins.
                            if(lTType==TMessageType.FindSQLData)
                            {
                                FindSQLXML.Read(aReturnMessage[i], out lOutTraceSource);
                                aCommandData.SendBackData = lOutTraceSource;
                            }
                            break;
                    }
                }
            }
            else
            {
                IShellService shellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowError(shellService, lReturnErrorMessage);
            }
        }

        /// <summary>
        /// Calls the handler directly when already on the UI thread, and otherwise marshals it
        /// through the synchronization service so view models and dialogs are touched only on that
        /// thread.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData,
                                     string[] aReturnMessage, TMessageType aType)
        {
            if (FISynchronizationService.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FISynchronizationService.Value.Invoke(new Action(delegate
                {
                    DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
                }));
            }
        }
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }
        /// <summary>
        /// Adds each returned source to the current criteria unless it is already present by
        /// equality, and collects one line per source whose ErrorType is DuplicateSource,
        /// InValidDataType or NotExist. Rejected sources are still added, so they remain visible in
        /// the list and keep the OK button logic informed.
        /// </summary>
        private void ValidateTraceSource(ObservableCollection<TraceSource> aSource)
        {
            if (aSource != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (TraceSource item in aSource)
                {
                    switch (item.ErrorType)
                    {
                        case ErrorType.DuplicateSource:
                        case ErrorType.InValidDataType:
                        case ErrorType.NotExist:
                            if (item.SourceType == TraceSourceType.File)
                            {
                                sb.AppendLine(C_Indent + item.SourcePath + C_Split);
                            }
                            else
                            {
                                // Table sources are listed by their server name, recovered from
                                // the connection profile with
                                // TConnectionManager.ReverseConnectionServerNameString, plus
                                // database, schema and table, instead of the stored SourcePath.
                                sb.AppendLine(C_Indent
                                              + TConnectionManager.ReverseConnectionServerNameString(item.ConnectionProfile)
                                              + "-" + item.DatabaseName + "."
                                              + item.SchemaName + "." + item.TraceTableName + C_Split);
                            }
                            break;
                        case ErrorType.None:
                            break;
                    }
                    if (!FCurrentProfilerCriteria.TraceSources.Contains(item))
                    {
                        FCurrentProfilerCriteria.TraceSources.Add(item);
                    }

                }
                // A non-empty builder means at least one source was rejected, because the
                // ErrorType.None case appends nothing.
                if (sb.Length > 1)
                {
                    Lazy<frmMessageViewModel> lfrmMessageViewModel = FContainer.GetExport<frmMessageViewModel>();
                    string s = sb.ToString();
                    if (sb.Length > 1)
                    {
                        // Each line ends with the separator followed by a newline, so removing the
                        // last separator drops only the trailing comma. For example, "  a.trc,\n
                        // b.trc,\n" becomes "  a.trc,\n  b.trc\n".
                        s = s.Remove(s.LastIndexOf(C_Split), 1);

                    }
                    // The message dialog's wording is chosen from the first returned source only,
                    // so a mixed batch is labelled by whichever kind comes first.
                    lfrmMessageViewModel.Value.IsTraceTableSource =
                        (aSource[0].SourceType == TraceSourceType.File) ? false : true;
                    lfrmMessageViewModel.Value.InvalidTraceSource = string.IsNullOrEmpty(s) ? null : s;
                    Lazy<IDialogService> lDialogSvr = FContainer.GetExport<IDialogService>();
                    lDialogSvr.Value.ShowDialog(this.FSQLProfilerCriteriaViewModel.Value.View as IView, lfrmMessageViewModel.Value);
                }
            }
        }

        /// <summary>
        /// Requires the trace API that RunCollectCriteria detected; without it, an error is shown
        /// and nothing is added.
        /// </summary>
        private void AddTraceFile()
        {
            if (!FIsInstallSSClient)
            {
                FShowMessageSerive.Value.ShowError(this.FSQLProfilerCriteriaViewModel.Value.View, "Error", rcString.IsInstallSSClientErrorMessage);
                return;
            }
            System.Waf.Applications.Services.FileType lTypeTrace = new System.Waf.Applications.Services.FileType("Trace File", ".trc");
            // Opens a multi-select open dialog limited to .trc files, parented to the criteria
            // dialog.
            SSFileDialogResult lResult=FContainer.GetExport<IFileDialog>().Value.ShowOpenFileDialog(this.FSQLProfilerCriteriaViewModel.Value.View, new System.Waf.Applications.Services.FileType[] { lTypeTrace }, lTypeTrace, null, true);
            ObservableCollection<TraceSource> lTraceSources = new ObservableCollection<TraceSource>();
            // An invalid or cancelled result leaves the list empty, yet the validation request
            // below is still sent.
            if (lResult.IsValid)
            {
                TraceSource traceSource;
                foreach (string x in lResult.FileNames)
                {
                    traceSource = new TraceSource();
                    traceSource.SourceType = TraceSourceType.File;
                    traceSource.SourcePath = x;
                    if (!lTraceSources.Contains(traceSource))
                    {
                        lTraceSources.Add(traceSource);
                    }
                }
            }
            FContainer.GetExport<ISynchroniseCursorService>().Value.ShowWaitCursor(true);
            FindSQLCommandStructure lValidateTraceSource = new FindSQLCommandStructure { Command = FindSQLCommand.ValidateTrace, CommandData = lTraceSources, IsDispatcher = false, GetXML = GetXMLHandle, EngineRequest = EngineRequestHandle, };
            IEngineControllerService lSendRequest2Engine = FContainer.GetExportedValue<IEngineControllerService>();
            lSendRequest2Engine.ExecuteCommnad(lValidateTraceSource);
            FContainer.GetExport<ISynchroniseCursorService>().Value.HideWaitCursor();
            ValidateTraceSource(lValidateTraceSource.SendBackData as ObservableCollection<TraceSource>);
        }

        #endregion Handles

        #region GUI Functions

        /// <summary>
        /// Adds the "And" root node that carries the add command, so new criteria can be attached
        /// through it.
        /// </summary>
        private void CreateRootNode()
        {
            FilterCriteriaDataModel lRootNodeData = new FilterCriteriaDataModel("And",
                                                                                    FAddCriteriaCommand);
            FFilterCriteriaList.Add(lRootNodeData);

        }

        #endregion

        #region Validate Collect

        /// <summary>
        /// Plugged into the dialog's EvaluateInputData. It returns true straight away when every
        /// trace source is valid; otherwise the user's yes or no to a warning decides whether the
        /// dialog may close. outMsg is always returned as null.
        /// </summary>
        private bool ValidateSelectedTrace(out List<UserMessage> outMsg)
        {
            outMsg = null;
            bool lRunCollect = true;
            bool lInvalid = false;
            foreach (TraceSource aTrace in this.FSQLProfilerCriteriaViewModel.Value.Criteria.TraceSources)
            { 
                if(aTrace.ErrorType!=ErrorType.None)
                {
                    lInvalid = true;
                    break;
                }
            }
            if (lInvalid)
                lRunCollect = FShowMessageSerive.Value.ShowYesNoWarning(this.FSQLProfilerCriteriaViewModel.Value.View, "Warning", rcString.NewSearchContinueWarning);
            return lRunCollect;
        }

        #endregion

        #region ICollectCriteriaController Members

        /// <summary>
        /// Returns the completed SQLProfilerCriteria when the dialog closes with OK, and null
        /// otherwise. The view model export is taken here and always released in the finally block,
        /// so the event handlers and commands only work while this call is in progress.
        /// </summary>
        public BaseCollectCriteria RunCollectCriteria(Group aCurrentGroup)
        {
            FSQLProfilerCriteriaViewModel = FContainer.GetExport<SQLProfilerCollectCriteriaViewModel>();
            FSQLProfilerCriteriaViewModel.Value.CriteriaViewContent = FFilterControlViewModel.View;
            // The trace API check is refreshed on each call, so AddTraceFile reflects the current
            // environment.
            FIsInstallSSClient = ConnAsmHelper.IsTraceAPIAvailable;
            // The filter control is bound to the same list instance that AddFilterCriteria and
            // RemoveFilterCriteria later reassign.
            FFilterControlViewModel.ActualFilterCriteriaCollection = FFilterCriteriaList;
            FCurrentGroup = aCurrentGroup;
            SQLProfilerCriteria aCriteria = null;
            // The root node is added after the view model is loaded because the collection-changed
            // handler writes to that view model.
            CreateRootNode();
            try
            {
                FSQLProfilerCriteriaViewModel.Value.Criteria = FCurrentProfilerCriteria;
                // Each session gives the shared criteria object a new generated default set name.
                FCurrentProfilerCriteria.SetName = FindSQLString.GeneateSetDefaultName();
                FSQLProfilerCriteriaViewModel.Value.AddTraceFileCommand = FAddTraceFileCommand;
                FSQLProfilerCriteriaViewModel.Value.AddTraceTableCommand = FAddTraceTableCommand;
                FSQLProfilerCriteriaViewModel.Value.RemoveTraceSourceCommand = FRemoveSourceCommand;
                FSQLProfilerCriteriaViewModel.Value.ShowHideCriteriaPanelCommand = FShowHideCriteriaWindow;
                AddWeakEventListener(this.FSQLProfilerCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);
                Lazy<IDialogService> lDialogSvr = FContainer.GetExport<IDialogService>();
                // Closing the dialog goes through ValidateSelectedTrace, which can veto the close.
                FSQLProfilerCriteriaViewModel.Value.OpenCloseDataModel.EvaluateInputData = new DialogBaseDataModel.EvaluateInput(ValidateSelectedTrace);
                lDialogSvr.Value.ShowDialog(this.FShellSvr.Value.ShellView as IView, FSQLProfilerCriteriaViewModel.Value);
                // GetValueOrDefault(false) is already true only when the result has a value and
                // that value is true, so this condition means the user accepted the dialog.
                if (FSQLProfilerCriteriaViewModel.Value.OpenCloseDataModel.WindowCloseResult.GetValueOrDefault(false)
                    && FSQLProfilerCriteriaViewModel.Value.OpenCloseDataModel.WindowCloseResult.HasValue)
                {
                    ObservableCollection<FilterCriteria> lFilterCriteria = new ObservableCollection<FilterCriteria>();
                    foreach (FilterCriteriaDataModel lItem in FFilterCriteriaList)
                    {
                        // Every node in the list is copied across, including the root node.
                        lFilterCriteria.Add(lItem.FilterCritera);
                    }
                    ObservableCollection<TraceSource> lTraceSources = new ObservableCollection<TraceSource>();
                    foreach(TraceSource traceSource in FCurrentProfilerCriteria.TraceSources)
                    {
                        // Sources that failed validation are left out of the returned criteria
                        // even though they were shown in the dialog.
                        if (traceSource.ErrorType == ErrorType.None)
                            lTraceSources.Add(traceSource);
                    }
                    FSQLProfilerCriteriaViewModel.Value.Criteria.FilterCriteria = lFilterCriteria;
                    // Replacing TraceSources changes the collection on the returned object; later
                    // changes to this new collection do not reach OnTraceSourceCollectionChanged.
                    FSQLProfilerCriteriaViewModel.Value.Criteria.TraceSources = lTraceSources;
                    aCriteria = FSQLProfilerCriteriaViewModel.Value.Criteria;
                }
                return aCriteria;
            }
            finally
            {
                // Unhooks and releases the view model in every case, including when showing the
                // dialog throws, so the next call starts with a fresh export.
                RemoveWeakEventListener(this.FSQLProfilerCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);
                FContainer.ReleaseExport<SQLProfilerCollectCriteriaViewModel>(FSQLProfilerCriteriaViewModel);
                FSQLProfilerCriteriaViewModel = null;
            }
        }
     

        #endregion

        #region Property Changed

        /// <summary>
        /// Registered as the view model's property-changed listener in RunCollectCriteria, where it
        /// is subscribed before the dialog opens and removed afterwards.
        /// </summary>
        private void CriteriaViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        #endregion Property Changed
        #region Window Operation

        /// <summary>
        /// Resolved in the constructor and used by EngineRequestSync to test for, and switch to,
        /// the UI thread.
        /// </summary>
        private Lazy<ISynchronizationService> FISynchronizationService;

    }

    #endregion Window Operation
}
