/*
 * Runs the modal dialog that gathers SQL Profiler collection criteria: trace sources taken from
 * .trc files or trace tables, plus a tree of filter criteria. RunCollectCriteria fetches a fresh
 * view model, hands it the commands built in the constructor and shows it. The command handlers
 * reach the dialog through FSQLProfilerCriteriaViewModel, which is set only while that call runs.
 * New sources go to the engine as a HandleCriteria command, and the checked sources it returns are
 * merged into FCurrentProfilerCriteria.TraceSources, whose changes drive the OK button. On OK the
 * result keeps the filter criteria and only the error-free sources.
 */
using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Applications.DataModels;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.Common.Services;
using ZenmeMex.SQLSvr.Applications.Common.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Text;
using System.Waf.Applications;
using System.Windows;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    [Export("SQLProfiler", typeof(ICollectCriteriaController)), PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SQLProfilerCollectCriteriaController : Controller, ICollectCriteriaController
    {
        /// <summary>
        /// The prefix for each line of the invalid-source message, and the separator written after
        /// each entry. ValidateTraceSource strips the last separator.
        /// </summary>
        private const string C_Indent = "              ";
        private const string C_Split = ",";
        private readonly CompositionContainer FContainer;

        private Lazy<SQLProfilerCollectCriteriaViewModel> FSQLProfilerCriteriaViewModel;

        private FilterControlViewModel FFilterControlViewModel;
        private ObservableCollection<FilterCriteriaDataModel> FFilterCriteriaList;
        private Group FCurrentGroup;
        private readonly Lazy<IShellService> FShellSvr;
        private readonly DelegateCommand FAddTraceFileCommand;
        private readonly DelegateCommand FAddCriteriaCommand;
        private readonly DelegateCommand FRemoveCriteriaCommand;
        private readonly DelegateCommand FAddTraceTableCommand;
        private readonly DelegateCommand FRemoveSourceCommand;
        private readonly DelegateCommand FShowHideCriteriaWindow;

        private SQLProfilerCriteria FCurrentProfilerCriteria;
        private readonly Lazy<IShowMessageService> FShowMessageSerive;
        /// <summary>
        /// Set from ConnAsmHelper.IsTraceAPIAvailable at the start of RunCollectCriteria.
        /// AddTraceFile refuses to open files while it is false.
        /// </summary>
        private bool FIsInstallSSClient;
        private Lazy<ISynchronizationService> FISynchronizationService;

        public SQLProfilerCriteria CurrentProfilerCriteria
        {
            get { return FCurrentProfilerCriteria; }
            set { FCurrentProfilerCriteria = value; }
        }

        /// <summary>
        /// Builds every command once per instance. It listens to the filter list and to the
        /// TraceSources collection of the criteria object created here. The criteria view model
        /// itself is fetched later, in RunCollectCriteria.
        /// </summary>
        [ImportingConstructor]
        public SQLProfilerCollectCriteriaController(CompositionContainer aContainer, FilterControlViewModel aFilterControlViewModel)
        {
            FContainer = aContainer;
            FShellSvr = FContainer.GetExport<IShellService>();
            FAddTraceFileCommand = new DelegateCommand(AddTraceFile);
            FAddTraceTableCommand = new DelegateCommand(AddTraceTable);
            FRemoveSourceCommand = new DelegateCommand(RemoveTraceSource);
            FShowHideCriteriaWindow = new DelegateCommand(ShowHideCriteria);
            FCurrentProfilerCriteria = new SQLProfilerCriteria();
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
            FFilterControlViewModel = aFilterControlViewModel;
            FAddCriteriaCommand = new DelegateCommand(AddFilterCriteria);
            FRemoveCriteriaCommand = new DelegateCommand(RemoveFilterCriteria);
            FFilterCriteriaList = new ObservableCollection<FilterCriteriaDataModel>();
            AddWeakEventListener(FFilterCriteriaList, OnCriteriaCollectionChanged);
            AddWeakEventListener(FCurrentProfilerCriteria.TraceSources, OnTraceSourceCollectionChanged);
            FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
        }

        /// <summary>
        /// Keeps OK enabled while at least one source has no error. For example, two sources with
        /// one NotExited still leave OK on. It reads the dialog view model, so it relies on changes
        /// arriving while RunCollectCriteria holds that model.
        /// </summary>
        private void OnTraceSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    FSQLProfilerCriteriaViewModel.Value.IsOKButtonEnable = (FCurrentProfilerCriteria.TraceSources.Where(ts => ts.ErrorType == ErrorType.NoError).Count() > 0);
                    break;
            }

        }

        private void OnCriteriaCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    // The list starts with the root node from CreateRootNode, so a count above one
                    // means at least one real criterion was added.
                    FSQLProfilerCriteriaViewModel.Value.CriteriaLableValue =  FFilterCriteriaList.Count > 1
                      ? " (Criteria set - only SQL satisfying the criteria will be collected)"
                      : " (No criteria set)";
                    break;
            }
        }

        /// <summary>
        /// Called by the remove command attached to each criteria node, which passes that node in.
        /// </summary>
        private void RemoveFilterCriteria(object aData)
        {
            var data = aData as FilterCriteriaDataModel;
            FFilterCriteriaList.Remove(data);

            // Clearing the property and setting it back hands the filter control a different
            // value, so it picks up the edited list.
            FFilterControlViewModel.ActualFilterCriteriaCollection = null;
            FFilterControlViewModel.ActualFilterCriteriaCollection = FFilterCriteriaList;
        }

        /// <summary>
        /// Bound as the add command of the root node. It appends a blank Like/Value criterion.
        /// </summary>
        private void AddFilterCriteria()
        {
            FFilterCriteriaList.Add(GenerateDefaultNode());

            FFilterControlViewModel.ActualFilterCriteriaCollection = null;
            FFilterControlViewModel.ActualFilterCriteriaCollection = FFilterCriteriaList;
        }

        private FilterCriteriaDataModel GenerateDefaultNode()
        {
            // The node carries the remove command, so each added criterion can delete itself. Its
            // third argument starts as null.
            var NewCriteria = new FilterCriteriaDataModel(
                               SSCommonUtil.OperatorNameToString(OperatorName.Like),
                               SSCommonUtil.OperatorTypeToString(OperatorType.Value),
                               null,
                               FRemoveCriteriaCommand);
            return NewCriteria;
        }

        private void ShowHideCriteria()
        {
            FSQLProfilerCriteriaViewModel.Value.IsShowCriteriaPanel = !FSQLProfilerCriteriaViewModel.Value.IsShowCriteriaPanel;
        }

        private void RemoveTraceSource()
        {
            // Copies the selection first, because removing sources can change the selection while
            // it is being enumerated.
            if (FSQLProfilerCriteriaViewModel.Value.SelectedTraceSources != null)
            {
                var ltemplist = new ObservableCollection<TraceSource>();
                foreach (TraceSource ts in FSQLProfilerCriteriaViewModel.Value.SelectedTraceSources)
                {
                    ltemplist.Add(ts);
                }

                foreach (TraceSource ts in ltemplist)
                {
                    FCurrentProfilerCriteria.TraceSources.Remove(ts);
                }
            }
        }

        /// <summary>
        /// Turns the tables picked in SelectTraceTableController into TraceTable sources and sends
        /// them to the engine for checking. The checked result then goes through
        /// ValidateTraceSource.
        /// </summary>
        private void AddTraceTable()
        {
            var ltempSelectTraceTableController = FContainer.GetExport<SelectTraceTableController>();
            var ltempNewtracesource = new ObservableCollection<TraceSource>();
            if (ltempSelectTraceTableController.Value.Run())
            {
                foreach (TraceTableProperty ttt in ltempSelectTraceTableController.Value.SelectedTraceTable)
                {
                    var ltempNewTraceSource = new TraceSource();
                    ltempNewTraceSource.SourceType = TraceSourceType.TraceTable;
                    ltempNewTraceSource.SchemaName = ttt.Schema;
                    ltempNewTraceSource.DatabaseName = ttt.Database;
                    ltempNewTraceSource.TraceTableName = ttt.TraceTable;
                    ltempNewTraceSource.ConnectionProfile = ttt.ConnProfile;
                    // This is a display key in the form profile-database.schema.table. For
                    // example, profile P1, database Db, schema dbo and table T give "P1-Db.dbo.T".
                    ltempNewTraceSource.SourcePath = ttt.ConnProfile + "-" + ttt.Database + "." + ttt.Schema + "." + ttt.TraceTable;

                    // Contains drops a table that the selection repeats, going by TraceSource
                    // equality.
                    if (!ltempNewtracesource.Contains(ltempNewTraceSource))
                    {
                        ltempNewtracesource.Add(ltempNewTraceSource);
                    }
                }
            }

            // The engine call runs even if the table dialog was cancelled, and then it sends an
            // empty collection.
            FContainer.GetExport<ISynchroniseCursorService>().Value.ShowWaitCursor(true);

            // GetXML turns the sources into the command text. EngineRequest receives the engine's
            // reply, which is where SendBackData gets filled.
            FindSQLCommandStructure ltempcommandData = new FindSQLCommandStructure
            {
                Command = FindSQLCommand.HandleCriteria,
                CommandData = ltempNewtracesource,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle
            };
           
            var ltempsvr = FContainer.GetExportedValue<IEngineControllerService>();
            ltempsvr.ExecuteCommnad(ltempcommandData);

            FContainer.GetExport<ISynchroniseCursorService>().Value.HideWaitCursor();


            // If no reply has set SendBackData, the cast gives null and ValidateTraceSource does
            // nothing.
            ValidateTraceSource(ltempcommandData.SendBackData as ObservableCollection<TraceSource>);


        }


        /// <summary>
        /// A source collection is serialized with FindSQLXML.Write, and any other data is used
        /// through ToString. Either way, FindSQLUtil.AttachtoXMLCommand wraps the text for the
        /// given command.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            string llocalXml = String.Empty;
            string llocalsource = String.Empty;

            if (aCommandData is ObservableCollection<TraceSource>)
            {
                llocalsource = FindSQLXML.Write(aCommandData as ObservableCollection<TraceSource>);
            }
            else
            {
                llocalsource = aCommandData.ToString();
            }



            llocalXml = FindSQLUtil.AttachtoXMLCommand(aCommand, llocalsource);
            return llocalXml;
        }
        /// <summary>
        /// On success, only HandleCriteria replies of type Content are read. Each message is parsed
        /// in turn and overwrites SendBackData, so with several messages the caller sees the last
        /// one. On error, the text from FindSQLUtil.HasError is shown in an error box, and this
        /// method leaves SendBackData untouched.
        /// </summary>
        private void DoEngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            //check if the return message has any error, if it has, show it to the user
            //else pass the returned trace sources back with the command data

            string lerrormessage = String.Empty;
            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, out lerrormessage))
            {
                for (int i = 0; i < aReturnMessage.Length; i++)
                {
                    TMessageType ltemptype = aType;
                    ObservableCollection<TraceSource> ltempresult = null;
                    switch (aCommandData.Command)
                    {

                        case FindSQLCommand.HandleCriteria:
                            if (ltemptype == TMessageType.Content)
                            {
                                FindSQLXML.Read(aReturnMessage[i], out ltempresult);
                                aCommandData.SendBackData = ltempresult;
                            }
                            break;

                    }

                }
            }
            else
            {

                var ltempShellservice = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowError(ltempShellservice, lerrormessage);
            }
        }

        /// <summary>
        /// Replies may arrive off the UI thread. When CheckAccess fails, the handling goes through
        /// the synchronization service's Invoke, because it shows dialogs and changes bound data.
        /// </summary>
        private void EngineRequestSync(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (FISynchronizationService.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FISynchronizationService.Value.Invoke((Action)(() => DoEngineRequestHandle(aCommandData, aReturnMessage, aType)));
            }
        }

        /// <summary>
        /// This is the EngineRequest target for both AddTraceFile and AddTraceTable.
        /// </summary>
        private void EngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }

        /// <summary>
        /// Builds one message line for each source that the engine flagged as a duplicate or as
        /// missing. It adds every returned source, flagged or not, to TraceSources unless that
        /// source is already present. Each add fires OnTraceSourceCollectionChanged, so the OK
        /// button state follows. File sources show their path, and table sources show
        /// server-database.schema.table.
        /// </summary>
        private void ValidateTraceSource(ObservableCollection<TraceSource> aSource)
        {
            if (aSource != null)
            {
                var outCollectedSource = new StringBuilder();

                foreach (TraceSource ltempsource in aSource)
                {
                    switch (ltempsource.ErrorType)
                    {
                        case ErrorType.DuplicateInFile:
                        case ErrorType.DuplicateInTraceTable:
                        case ErrorType.NotExited:
                            if (ltempsource.SourceType == TraceSourceType.FilePath)
                            {
                                outCollectedSource.AppendLine(C_Indent + ltempsource.SourcePath + C_Split);
                            }
                            else
                            {
                                // The connection profile is passed through
                                // TConnectionManager.ReverseConnectionServerNameString before
                                // display, unlike the SourcePath built in AddTraceTable.
                                outCollectedSource.AppendLine(C_Indent + TConnectionManager.ReverseConnectionServerNameString(ltempsource.ConnectionProfile) + "-" + ltempsource.DatabaseName + "." + ltempsource.SchemaName + "." + ltempsource.TraceTableName + C_Split);
                            }
                            break;

                        default:
                            break;

                    }

                    // Flagged sources are kept too, so they stay visible in the dialog.
                    // ValidateSelectedTrace and RunCollectCriteria deal with them later.
                    if (!FCurrentProfilerCriteria.TraceSources.Contains(ltempsource))
                    {
                        FCurrentProfilerCriteria.TraceSources.Add(ltempsource);
                    }
                }

                //pop up the message box
                if (outCollectedSource.Length > 1)
                {
                    var message = FContainer.GetExport<frmMessageViewModel>();
                    var invalidSourceMessage = outCollectedSource.ToString();
                    if (outCollectedSource.Length > 1)
                    {
                        // Drops the comma after the last entry. For example, the lines "a.trc,"
                        // and "b.trc," become "a.trc," and "b.trc".
                        invalidSourceMessage = invalidSourceMessage.Remove(invalidSourceMessage.LastIndexOf(C_Split), 1);
                    }

                    // The wording is chosen from the first returned source. Each command from this
                    // controller holds only files or only tables.
                    message.Value.IsTraceTableSource = (aSource[0].SourceType == TraceSourceType.FilePath) ? false : true;
                    message.Value.InvalidTraceSource = string.IsNullOrEmpty(invalidSourceMessage) ? null : invalidSourceMessage;
                    

                    var diag = FContainer.GetExport<IDialogService>();
                    diag.Value.ShowDialog(FSQLProfilerCriteriaViewModel.Value.View as IView, message.Value);
                }
            }

        }

        /// <summary>
        /// Needs the trace API that RunCollectCriteria detected; without it, the method shows an
        /// error and stops.
        /// </summary>
        private void AddTraceFile()
        {
            if (FIsInstallSSClient == false)
            {
                FShowMessageSerive.Value.ShowError(FSQLProfilerCriteriaViewModel.Value.View, "Error", rcString.IsInstallSSClientErrorMessage);
                return;
            }
            // Only .trc files are offered. Each chosen file becomes a FilePath source, and the
            // rest follows the same engine round trip as AddTraceTable.
            var ltempFileType = new System.Waf.Applications.Services.FileType("Trace File", ".trc");

            var ltempopen = FContainer.GetExport<IFileDialog>().Value.ShowOpenFileDialog(FSQLProfilerCriteriaViewModel.Value.View, new[] { ltempFileType }, ltempFileType, null, true);

            var ltempNewtracesource = new ObservableCollection<TraceSource>();


            if (ltempopen.IsValid)
            {
                foreach (string fileName in ltempopen.FileNames)
                {
                    var ltemptracesource = new TraceSource();
                    ltemptracesource.SourceType = TraceSourceType.FilePath;
                    ltemptracesource.SourcePath = fileName;
                    if (!ltempNewtracesource.Contains(ltemptracesource))
                    {
                        ltempNewtracesource.Add(ltemptracesource);
                    }
                }
            }

            FContainer.GetExport<ISynchroniseCursorService>().Value.ShowWaitCursor(true);

            FindSQLCommandStructure ltempcommandData = new FindSQLCommandStructure
            {
                Command = FindSQLCommand.HandleCriteria,
                CommandData = ltempNewtracesource,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle
            };

            var ltempsvr = FContainer.GetExportedValue<IEngineControllerService>();
            ltempsvr.ExecuteCommnad(ltempcommandData);

            FContainer.GetExport<ISynchroniseCursorService>().Value.HideWaitCursor();

            ValidateTraceSource(ltempcommandData.SendBackData as ObservableCollection<TraceSource>);

        }

        /// <summary>
        /// The root of the criteria tree is an And group that carries the add command. It is added
        /// on each RunCollectCriteria call, and the count check in OnCriteriaCollectionChanged
        /// depends on it.
        /// </summary>
        private void CreateRootNode()
        {
            var NewRootCriteria= new FilterCriteriaDataModel(
                                            "And", 
                                                               FAddCriteriaCommand);
            FFilterCriteriaList.Add(NewRootCriteria);
        }

        /// <summary>
        /// Serves as the dialog's EvaluateInputData check. It returns true at once when every
        /// source is error-free; otherwise it shows a yes/no warning and returns the answer. outMsg
        /// is always null.
        /// </summary>
        private bool ValidateSelectedTrace(out List<UserMessage> outMsg)
        {
            outMsg = null;
            bool IsValid = true;
            bool lHasInvalidTrace = false;
            foreach (TraceSource lTraceSource in FSQLProfilerCriteriaViewModel.Value.Criteria.TraceSources)
            {
                if (lTraceSource.ErrorType != ErrorType.NoError)
                {
                    lHasInvalidTrace = true;
                    break;
                }
                
            }

            if (lHasInvalidTrace)
            {
                IsValid = FShowMessageSerive.Value.ShowYesNoWarning(FSQLProfilerCriteriaViewModel.Value.View, "Warning", rcString.NewSearchContinueWarning);
            }

            return IsValid;
        }


        /// <summary>
        /// Returns the filled criteria when the dialog closes with a true result, or null
        /// otherwise.
        /// </summary>
        public BaseCollectCriteria RunCollectCriteria(Group aCurrentGroup)
        {
            // A new view model is taken on each call and released in finally. The command handlers
            // use it through this field.
            FSQLProfilerCriteriaViewModel = FContainer.GetExport<SQLProfilerCollectCriteriaViewModel>();
            FSQLProfilerCriteriaViewModel.Value.CriteriaViewContent = FFilterControlViewModel.View;
            FIsInstallSSClient = ConnAsmHelper.IsTraceAPIAvailable;

            FFilterControlViewModel.ActualFilterCriteriaCollection = FFilterCriteriaList;

            FCurrentGroup = aCurrentGroup;
            SQLProfilerCriteria Criteria = null;

            CreateRootNode();


            try
            {

                FSQLProfilerCriteriaViewModel.Value.Criteria = FCurrentProfilerCriteria;
                // The criteria object is shared with the view model, so sources added through the
                // commands show up in the dialog directly.
                FCurrentProfilerCriteria.SetName = FindSQLString.GeneateSetDefaultName();
                FSQLProfilerCriteriaViewModel.Value.AddTraceFileCommand = FAddTraceFileCommand;
                FSQLProfilerCriteriaViewModel.Value.AddTraceTableCommand = FAddTraceTableCommand;
                FSQLProfilerCriteriaViewModel.Value.RemoveTraceSourceCommand = FRemoveSourceCommand;
                FSQLProfilerCriteriaViewModel.Value.ShowHideCriteriaPanelCommand = FShowHideCriteriaWindow;
                AddWeakEventListener(FSQLProfilerCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);
                var Dialog = FContainer.GetExport<IDialogService>();
                // Closing with OK runs ValidateSelectedTrace first, so the user can back out while
                // flagged sources remain.
                FSQLProfilerCriteriaViewModel.Value.OpenCloseDataModel.EvaluateInputData = ValidateSelectedTrace;
                Dialog.Value.ShowDialog(FShellSvr.Value.ShellView as IView, FSQLProfilerCriteriaViewModel.Value);


                if (FSQLProfilerCriteriaViewModel.Value.OpenCloseDataModel.WindowCloseResult == true)
                {
                    var lfc = new ObservableCollection<FilterCriteria>();
                    foreach (FilterCriteriaDataModel criteriaItem in FFilterCriteriaList)
                    {
                        // Every node, the root included, contributes its FilterCritera.
                        lfc.Add(criteriaItem.FilterCritera);
                    }


                    var ltemptrc = new ObservableCollection<TraceSource>();
                    foreach (TraceSource ts in FCurrentProfilerCriteria.TraceSources)
                    {
                        // Sources with any error are dropped here, even if the user chose to
                        // continue past the warning.
                        if (ts.ErrorType == ErrorType.NoError)
                        {
                            ltemptrc.Add(ts);
                        }
                    }

                    FSQLProfilerCriteriaViewModel.Value.Criteria.FilterCriteria = lfc;

                    FSQLProfilerCriteriaViewModel.Value.Criteria.TraceSources = ltemptrc;
                    Criteria = FSQLProfilerCriteriaViewModel.Value.Criteria;



                }

                return Criteria;
            }
            finally
            {
                // Detaching and releasing happen even if the dialog throws. The field is cleared
                // so the next call gets a fresh view model.
                RemoveWeakEventListener(FSQLProfilerCriteriaViewModel.Value, CriteriaViewModelPropertyChanged);
                FContainer.ReleaseExport(FSQLProfilerCriteriaViewModel);
                FSQLProfilerCriteriaViewModel = null;
            }
        }

        private void CriteriaViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }
    }
}
