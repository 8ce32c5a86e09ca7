/*
 * Runs one selected set through a modal conversion driven by the engine controller service. Run
 * stores the set, its sub-search list and a completion callback, shows the view model's view
 * through the main service, and sends the convert command at once. Convert and abort each wrap the
 * set's ID in a one-item collection, serialize it through GetXMLHandle, and send engine replies to
 * EngineRequestHandle. That handler moves each reply onto the synchronization service's thread,
 * where DoEngineRequestHandle updates progress or ends the run. Ending a run clears the set's
 * processing entries in FindSQLMainService, hides and releases the view, and then may call the
 * callback and raise OnClosed depending on the set's OutDated value. Initialize binds the commands
 * and must run before the view is used; Run must come before convert or abort, since both read
 * FCurrentSet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class FindSQLConverterController : Controller
    {
        /// <summary>
        /// Used to look up services when they are needed and to release the view model export in
        /// Shutdown.
        /// </summary>
        private readonly CompositionContainer FContainer;
        private readonly Lazy<IShowMessageService> FShowMessageSerive;
        private readonly Lazy<IFindSQLMainService> FMainSvr;
        private readonly Lazy<ISynchronizationService> FISynchronizationService;
        /// <summary>
        /// Assigned only in Run; every command and reply handler reads it.
        /// </summary>
        private SetDataModel FCurrentSet = null;
        /// <summary>
        /// Not read here; it is passed back unchanged to the completion callback.
        /// </summary>
        private IEnumerable<SetDataModel> FSubSearchList = null;

        private DelegateCommand FCancelCommand = null;
        private DelegateCommand FConvertCommmand = null;
        private DelegateCommand FAbortCommand = null;
        /// <summary>
        /// Shutdown sets this to null, and DoEngineRequestHandle checks that to ignore replies that
        /// arrive after the view is gone.
        /// </summary>
        private Lazy<FindSQLConverterViewModel> FFindSQLConverterViewModel = null;

        /// <summary>
        /// Called with FCurrentSet and FSubSearchList when a run ends while the set's OutDated is
        /// null or false.
        /// </summary>
        private Action<SetDataModel, IEnumerable<SetDataModel>>
            FCallbackActionOnComplete = null;

        public event Action OnClosed;

        [ImportingConstructor]
        public FindSQLConverterController(
            CompositionContainer aContainer,
            Lazy<FindSQLConverterViewModel> aFindSQLConverterViewModel,
            Lazy<IFindSQLMainService> aMainSvr)
        {
            this.FContainer = aContainer;
            this.FFindSQLConverterViewModel = aFindSQLConverterViewModel;
            this.FMainSvr = aMainSvr;
            FISynchronizationService = this.FContainer.GetExport<ISynchronizationService>();
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
            // Cancel can always execute; convert and cancel have no CanExecute condition, unlike
            // abort.
            this.FCancelCommand = new DelegateCommand(
                new Action(this.CancelCommandProc));

            this.FConvertCommmand = new DelegateCommand(
                new Action(this.ConvertCommmandProc));

            // Abort stays enabled only until the first click: AbortCommandProc sets IsAborting and
            // raises CanExecuteChanged so the bound button refreshes and disables.
            this.FAbortCommand = new DelegateCommand(
                new Action(this.AbortCommandProc),
                () =>
                {
                    return !FFindSQLConverterViewModel.Value.IsAborting;
                }
                );
        }
        public void AbortCommandProc()
        {
            FFindSQLConverterViewModel.Value.IsAborting = true;
            FAbortCommand.RaiseCanExecuteChanged();
            ObservableCollection<Set> inList = new ObservableCollection<Set>();
            Set set = new Set();
            set.ID = FCurrentSet.Set.ID;
            inList.Add(set);
            // The reply handler is the same one convert uses; only the command value and
            // IsDispatcher differ.
            FindSQLCommandStructure findSQLCommandStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.AbortCancelConvertcommand,
                CommandData = inList,
                IsDispatcher = false,
                GetXML = (arg1, arg2) =>
                {
                    return this.GetXMLHandle(arg1, arg2);
                },
                EngineRequest = (arg1, arg2, arg3) =>
                {
                    this.EngineRequestHandle(arg1, arg2, arg3);
                }
            };
            // The engine service is fetched from the container on every call rather than held in a
            // field.
            var findSQLEngineService = FContainer.GetExportedValue<IEngineControllerService>();
            findSQLEngineService.ExecuteCommnad(findSQLCommandStructure);
        }


        /// <summary>
        /// Besides the view's command, Run calls this directly to start the conversion as soon as
        /// the view is shown.
        /// </summary>
        public void ConvertCommmandProc()
        {
            FFindSQLConverterViewModel.Value.InProgress = true;
            ObservableCollection<Set> inList = new ObservableCollection<Set>();
            Set set = new Set();
            set.ID = FCurrentSet.Set.ID;
            inList.Add(set);
            FindSQLCommandStructure findSQLCommandStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.ConvertSetCommnad,
                CommandData = inList,
                IsDispatcher = true,
                GetXML = (arg1, arg2) =>
                {
                    return this.GetXMLHandle(arg1, arg2);
                },
                EngineRequest = (arg1, arg2, arg3) =>
                {
                    this.EngineRequestHandle(arg1, arg2, arg3);
                }
            };
            var findSQLEngineService = FContainer.GetExportedValue<IEngineControllerService>();
            findSQLEngineService.ExecuteCommnad(findSQLCommandStructure);
        }

        /// <summary>
        /// Checks the replies with FindSQLUtil.HasError first. Without an error, each message is
        /// handled by the command and the message type. Content messages update progress, and
        /// Complete or Engine_Error end the run. With an error, the error is shown and the run ends
        /// without the callback.
        /// </summary>
        private void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (FFindSQLConverterViewModel == null)
                return;
            string lErrorString = string.Empty;
            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, out lErrorString))
            {
                for (int i = 0; i < aReturnMessage.Length; i++)
                {
                    ObservableCollection<Set> RValueList = null;
                    switch (aCommandData.Command)
                    {
                        case FindSQLCommand.AbortCancelConvertcommand:
                            switch (aType)
                            {
                                case TMessageType.Content:
                                    {
                                        // Only the first set in each parsed reply is read; a reply
                                        // that parses to null is skipped.
                                        FindSQLXML.Read(aReturnMessage[i], out RValueList);
                                        if (RValueList != null)
                                        {
                                            if (RValueList[0].Progress != null)
                                            {
                                                FFindSQLConverterViewModel.Value.Percentage = RValueList[0].Progress.Percent;
                                                FFindSQLConverterViewModel.Value.Message = RValueList[0].Progress.Stage;
                                            }
                                            // sometimes all the tables already been
                                            // converted, this happens. only Set was changed to warehouse.
                                            // we need to get its value to check if it is really done.
                                            if (RValueList[0].OutDated != null)
                                            {
                                                // Stored on the current set because the end-of-run
                                                // branch decides on OutDated.
                                                FCurrentSet.Set.OutDated = RValueList[0].OutDated;
                                            }
                                        }
                                    }
                                    break;
                                case TMessageType.Complete:
                                case TMessageType.Engine_Error:
                                    {
                                        // Removes the set ID from FindSQL processing and the set's
                                        // source connection profile from Warehouse processing;
                                        // every path that ends a run does both.
                                        FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FCurrentSet.Set.ID, ZenmeMex.SQLSvr.Domain.FindSQL.Processing.FindSQL);
                                        FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FCurrentSet.Set.SourceConnectioonProfile, ZenmeMex.SQLSvr.Domain.FindSQL.Processing.Warehouse);

                                        Shutdown();
                                        // The callback runs only when OutDated is not true, for
                                        // example after an abort, so the caller can show the list
                                        // again.
                                        if (FCurrentSet.Set.OutDated == null || FCurrentSet.Set.OutDated == false)
                                        {
                                            //if get aborted we have to show list again.
                                            if (FCallbackActionOnComplete != null)
                                                FCallbackActionOnComplete(FCurrentSet, FSubSearchList);
                                        }
                                        // after abortion is completed, we have to return to normal state.
                                        // aka, hide abort button, going back to no filter mode.
                                        if (OnClosed != null)
                                            OnClosed();

                                    }
                                    break;
                            }
                            break;
                        case FindSQLCommand.ConvertSetCommnad:
                            switch (aType)
                            {
                                case TMessageType.Content:
                                    {
                                        FindSQLXML.Read(aReturnMessage[i], out RValueList);
                                        if (RValueList != null)
                                        {
                                            if (RValueList[0].Progress != null)
                                            {
                                                FFindSQLConverterViewModel.Value.Percentage = RValueList[0].Progress.Percent;
                                                FFindSQLConverterViewModel.Value.Message = RValueList[0].Progress.Stage;
                                            }
                                            // sometimes all the tables already been
                                            // converted, this happens. only Set was changed to warehouse.
                                            // we need to get its value to check if it is really done.
                                            if (RValueList[0].OutDated != null)
                                            {
                                                FCurrentSet.Set.OutDated = RValueList[0].OutDated;
                                            }
                                        }
                                    }
                                    break;
                                case TMessageType.Complete:
                                case TMessageType.Engine_Error:
                                    {
                                        FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FCurrentSet.Set.ID, ZenmeMex.SQLSvr.Domain.FindSQL.Processing.FindSQL);
                                        FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FCurrentSet.Set.SourceConnectioonProfile, ZenmeMex.SQLSvr.Domain.FindSQL.Processing.Warehouse);

                                        Shutdown();
                                        // Same decision as for abort, except that here OnClosed is
                                        // raised only together with the callback. A set that ends
                                        // with OutDated true closes the view without either
                                        // notification.
                                        if (FCurrentSet.Set.OutDated == null || FCurrentSet.Set.OutDated == false)
                                        {
                                            if (FCallbackActionOnComplete != null)
                                                FCallbackActionOnComplete(FCurrentSet, FSubSearchList);

                                            if (OnClosed != null)
                                                OnClosed();
                                        }
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }
            else
            {
                // The error text from HasError is shown with the shell service, the processing
                // entries are cleared, and OnClosed is raised; the completion callback is not
                // called.
                var lShellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowError(lShellService, lErrorString);
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FCurrentSet.Set.ID, ZenmeMex.SQLSvr.Domain.FindSQL.Processing.FindSQL);
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FCurrentSet.Set.SourceConnectioonProfile, ZenmeMex.SQLSvr.Domain.FindSQL.Processing.Warehouse);
                Shutdown();
                if (OnClosed != null)
                    OnClosed();
            }
        }

        /// <summary>
        /// CheckAccess returning true means the call is already on the synchronization thread, so
        /// the handler runs directly. Otherwise Invoke moves it there before the view model is
        /// touched.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (FISynchronizationService.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FISynchronizationService.Value.Invoke(new Action(() =>
                {
                    DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
                }));
            }
        }
        /// <summary>
        /// Passed to the engine as the EngineRequest delegate of both commands.
        /// </summary>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }

        /// <summary>
        /// A collection of sets is serialized with FindSQLXML.Write, and any other data with
        /// ToString. AttachtoXMLCommand then wraps the result with the command. For example,
        /// convert sends the one-set collection holding FCurrentSet's ID.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, Object aCommandData)
        {
            string lstringRValue = string.Empty;
            string xml = string.Empty;
            if (aCommandData is ObservableCollection<Set>)
            {
                xml = FindSQLXML.Write(aCommandData as ObservableCollection<Set>);
            }
            else
            {
                xml = aCommandData.ToString();
            }
            lstringRValue = FindSQLUtil.AttachtoXMLCommand(aCommand, xml);
            return lstringRValue;
        }


        /// <summary>
        /// Cancel only hides and releases the view. It sends nothing to the engine, clears no
        /// processing entries and raises no event.
        /// </summary>
        public void CancelCommandProc()
        {
            Shutdown();
        }
        /// <summary>
        /// Resets the state flags and sets Percentage to 0, so the view starts out not in progress
        /// and with abort enabled.
        /// </summary>
        public void Initialize()
        {
            // binding commannd to view model.
            FFindSQLConverterViewModel.Value.CancelCommand = FCancelCommand;
            FFindSQLConverterViewModel.Value.ConvertCommand = FConvertCommmand;
            FFindSQLConverterViewModel.Value.AbortCommand = FAbortCommand;
            FFindSQLConverterViewModel.Value.InProgress = false;
            FFindSQLConverterViewModel.Value.IsAborting = false;
            FFindSQLConverterViewModel.Value.Percentage = 0;
        }

        /// <summary>
        /// The view model's SessionName is taken from the set's SetName before the view is shown.
        /// </summary>
        public void Run(
            SetDataModel aSelectItem,
            IEnumerable<SetDataModel> aSubSearchList,
            Action<SetDataModel, IEnumerable<SetDataModel>> aCallbackActionOnComplete)
        {
            this.FCallbackActionOnComplete = aCallbackActionOnComplete;
            FCurrentSet = aSelectItem;
            FSubSearchList = aSubSearchList;
            FFindSQLConverterViewModel.Value.SessionName = aSelectItem.SetName;
            FMainSvr.Value.ShowModelContent(FFindSQLConverterViewModel.Value.View);
            this.ConvertCommmandProc();
        }
        /// <summary>
        /// Releases the NonShared view model export and drops the reference. After this,
        /// DoEngineRequestHandle returns at once for any reply that still arrives.
        /// </summary>
        public void Shutdown()
        {
            FMainSvr.Value.HideModelContent(FFindSQLConverterViewModel.Value.View);
            FContainer.ReleaseExport(FFindSQLConverterViewModel);
            FFindSQLConverterViewModel = null;
        }
    }
}
