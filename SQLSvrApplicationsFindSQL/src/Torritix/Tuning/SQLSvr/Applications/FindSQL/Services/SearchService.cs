/*
 * Keeps a client-side cache of servers, saved searches and a recent-search list, and fills and
 * changes it through commands sent to the engine service. Each public call builds a
 * FindSQLCommandStructure. Its GetXML callback serialises the command data, and its EngineRequest
 * callback, EngineRequestHandle, applies the engine's messages to the shared collections by
 * command and message type. The first read of Servers starts a chain: SearchGetServerGroup fills
 * FServers, and its Duction message issues GetSearchesOfAllServer. That command's Response clears
 * the recent list before its Request messages merge in searches. Search loads are guarded by keys
 * in the main service's concurrent provider, which are added before sending and removed when the
 * Duction message arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;

using Torritix.Tuning.Common.Applications.Interfaces;
using Torritix.Tuning.Common.Applications.Services;
using Torritix.Tuning.Common.Applications.Utils;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.StatusBar;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Foundation.Utils;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Services
{
    /// <summary>The Search Service that will return a service respond to the requests for populating the Ribbon Tab.
    /// </summary>
    [Export(typeof(ISearchService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SearchService : DataModel, ISearchService
    {
        /// <summary>
        /// Backing list of servers that EngineRequestHandle adds to and removes from; removals
        /// raise AllServersCollectionChanged, which drops the server's breadcrumb.
        /// </summary>
        private readonly ObservableCollection<Group> FServers;
        /// <summary>
        /// Read-only view over FServers that reflects its changes, so callers see servers as they
        /// arrive without being able to edit the list.
        /// </summary>
        private readonly ReadOnlyObservableCollection<Group> FReadOnlyServers;
        /// <summary>
        /// Reading this property is what triggers the first server load, so any code that calls
        /// Servers, including both TryToLoadSearchesFormEngine overloads, can start that request.
        /// </summary>
        public ReadOnlyObservableCollection<Group> Servers
        {
            get
            {
                // The marker is set inside LoadServers, so only the first read sends
                // SearchGetServerGroup; later reads return the same view, which may still be empty
                // while the engine replies.
                if (FIsLoadedService == false)
                {
                    LoadServers();
                }
                return FReadOnlyServers;
            }
        }

        //if all servers load complete, only then can reuse this property
        private readonly ObservableCollection<Set> FSearches;
        /// <summary>
        /// Live view over FSearches; its AllItemLoaded flag is set only when the Duction message of
        /// an all-server search load arrives.
        /// </summary>
        private readonly ReadOnlySearchList FReadOnlySearches;
        /// <summary>
        /// LoadAllSearches returns this same instance, so callers hold a list that keeps filling as
        /// Request messages are merged.
        /// </summary>
        public ReadOnlySearchList Searches
        {
            get
            {
                return FReadOnlySearches;
            }
        }

        //-----------------------------------
        private readonly ObservableCollection<Set> FRecentList;
        /// <summary>
        /// Read-only view over FRecentList, which holds searches whose last action was ViewSetRun;
        /// new entries are placed at the front.
        /// </summary>
        private readonly ReadOnlySearchList FReadOnlyRecentList;
        public ReadOnlySearchList RecentList
        {
            get
            {
                return FReadOnlyRecentList;
            }
        }
        //-----------------------------------

        [Import(typeof(IEngineControllerService))]
        private IEngineControllerService FEngineService;

        /// <summary>
        /// Used to defer collection updates with BeginInvoke instead of applying them inside the
        /// engine callback.
        /// </summary>
        [Import(typeof(ISynchronizationService))]
        private ISynchronizationService FSynchronizationService;

        [Import(typeof(IFindSQLMainService))]
        private IFindSQLMainService FMainService;

        /// <summary>
        /// Container used to resolve the shell, message and main services when they are needed
        /// rather than keeping them in fields.
        /// </summary>
        private readonly CompositionContainer FContainer;

        private Group FCurrentServer;
        public Group CurrentServer
        {
            get
            {
                return FCurrentServer;
            }
            set
            {
                // Compared by reference, so assigning an equal but different Group instance still
                // raises the change notification.
                if (!ReferenceEquals(FCurrentServer, value))
                {
                    FCurrentServer = value;
                    RaisePropertyChanged(() => CurrentServer);
                }
            }
        }

        /// <summary>
        /// One-time flag checked by the Servers getter; LoadServers sets it to true.
        /// </summary>
        private readonly OnetimeMarker<Boolean> FIsLoadedService = new OnetimeMarker<bool>(false);

        /// <summary>
        /// MEF passes the container here and sets the imported fields after construction, so the
        /// constructor must not use FEngineService, FSynchronizationService or FMainService.
        /// </summary>
        [ImportingConstructor]
        public SearchService(CompositionContainer aContainer)
        {
            FContainer = aContainer;

            FServers = new ObservableCollection<Group>();
            // Hooks the removal handler before any server can be added, so every later removal
            // from FServers is seen.
            AddWeakEventListener(FServers, AllServersCollectionChanged);
            FReadOnlyServers = new ReadOnlyObservableCollection<Group>(FServers);

            FSearches = new ObservableCollection<Set>();
            FReadOnlySearches = new ReadOnlySearchList(FSearches);
            // FRecentList gets no listener, so removing a search only from the recent list leaves
            // its breadcrumb in place.
            AddWeakEventListener(FSearches, AllSearchesCollectionChanged);

            FRecentList = new ObservableCollection<Set>();
            FReadOnlyRecentList = new ReadOnlySearchList(FRecentList);
        }

        //--------------------------------------------------------------------------------------------
        //  Protected Method Section
        //--------------------------------------------------------------------------------------------

        /// <summary>convert WPFCommandData to Command XML  since the result data will been convert to XML, 
        /// always using string by sub-category type.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aCommandData"></param>
        /// <returns></returns>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            // Serialises command data for the engine: the runtime type picks the FindSQLXML.Write
            // overload, and the result is wrapped with the command by AttachtoXMLCommand.
            string rtnXML = string.Empty;
            string rtnData = string.Empty;

            if (aCommandData is ObservableCollection<Group>)
            {
                rtnData = FindSQLXML.Write(aCommandData as ObservableCollection<Group>);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                rtnData = FindSQLXML.Write(aCommandData as ObservableCollection<Set>);
            }
            else if (aCommandData is CriteriaValueList)
            {
                rtnData = FindSQLXML.Write(aCommandData as CriteriaValueList);
            }
            else
            {
                // Any other data, such as the empty string used by the server and all-searches
                // loads, is sent as its ToString text; null data fails here with a
                // NullReferenceException.
                rtnData = aCommandData.ToString();
            }

            rtnXML = FindSQLUtil.AttachtoXMLCommand(aCommand, rtnData);

            return rtnXML;
        }

        /// <summary>Handle all the Engine Request and Response here, including handle the error
        /// response.
        /// 
        /// Every result in the return message need be be processed since, a map-reduce may happening in the backgroup.
        /// </summary>
        /// <param name="aCommandData"></param>
        /// <param name="aReturnMessage"></param>
        /// <param name="aType"></param>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            // Callback for every engine message batch. Each element of aReturnMessage is one
            // message of the given type, and the switch picks what to do per command: Request
            // carries data, Response marks a start, and Duction marks the end.
            string output = string.Empty;

            // When HasError reports a problem, the text it writes into output is shown against the
            // shell view, and none of the messages in the batch is applied.
            if (FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, ref output))
            {
                var shellService = FContainer.GetExportedValue<IShellService>();
                var messageService = FContainer.GetExportedValue<IShowMessageService>();
                messageService.ShowError(shellService.ShellView, output);
            }
            else
            {
                // Each message is handled separately because one call may carry several results;
                // continue skips to the next message.
                for (int i = 0; i < aReturnMessage.Length; i++)
                {
                    // Declared inside the loop so each BeginInvoke closure below captures its own
                    // message's data, not a variable shared across iterations.
                    ObservableCollection<Group> rtnGroups = null;
                    ObservableCollection<Set> rtnSet = null;
                    Group rtnServer = null;

                    // Every message in one call shares the same type, since aType is passed once
                    // for the whole batch.
                    TMessageType mestype = aType;

                    switch (aCommandData.Command)
                    {
                        #region SearchGetServerGroup

                        case FindSQLCommand.SearchGetServerGroup:
                            if (mestype == TMessageType.Request)
                            {
                                // Parses the message as a group list; a message that yields null
                                // is skipped.
                                FindSQLXML.Read(aReturnMessage[i], ref rtnGroups);
                                if (rtnGroups == null)
                                {
                                    continue;
                                }
                                // Adding is deferred through BeginInvoke, so FServers may still be
                                // empty when this callback returns.
                                FSynchronizationService.BeginInvoke(() =>
                                {
                                    CollectionUtils.AddRange<Group>(FServers, rtnGroups);
                                });
                            }
                            else if (mestype == TMessageType.Duction)
                            {
                                // Server groups are complete, so the searches of all servers are
                                // requested next; this callback handles that command's messages
                                // too.
                                FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
                                {
                                    Command = FindSQLCommand.GetSearchesOfAllServer,
                                    CommandData = string.Empty,
                                    IsDispatcher = true,
                                    GetXML = GetXMLHandle,
                                    EngineRequest = EngineRequestHandle
                                };
                                FEngineService.ExecuteCommnad(aStructure);
                            }
                            break;
                        #endregion // end of SearchGetServerGroup

                        #region GetSearchesOfAllServer

                        case FindSQLCommand.GetSearchesOfAllServer:
                            {
                                if (mestype == TMessageType.Response)
                                {
                                    // The Response arrives before the Request messages of the same
                                    // load, so the recent list is emptied first and then rebuilt
                                    // from the ViewSetRun searches that follow.
                                    FRecentList.Clear();
                                    continue;
                                }
                                else if (mestype == TMessageType.Request)
                                {
                                    // Empty or unreadable set lists are skipped; each remaining
                                    // set is merged into the cache by UpdateSourceSetList.
                                    FindSQLXML.Read(aReturnMessage[i], ref rtnSet);
                                    if (rtnSet == null || rtnSet.Count <= 0)
                                    {
                                        continue;
                                    }
                                    FSynchronizationService.BeginInvoke(() =>
                                    {
                                        foreach (var item in rtnSet)
                                        {
                                            // Copied to a local because a foreach variable cannot
                                            // be passed by ref.
                                            var internalObj = item;
                                            UpdateSourceSetList(ref internalObj);
                                        }
                                    });
                                }
                            }
                            break;
                        #endregion // end of GetSearchesOfAllServer

                        #region GetSearchesOfAServer

                        case FindSQLCommand.GetSearchesOfAServer:
                            {
                                if (mestype == TMessageType.Response)
                                {
                                    // The Response marks the start of a load, so the marquee
                                    // progress requested by the loader begins here and ends at the
                                    // Duction branch.
                                    aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));

                                }
                                else if (mestype == TMessageType.Request)
                                {
                                    FindSQLXML.Read(aReturnMessage[i], ref rtnSet);
                                    if (rtnSet == null || rtnSet.Count <= 0)
                                    {
                                        continue;
                                    }
                                    // Adds each set to the cache and to its server's loaded
                                    // searches; the merged cached instance, not the parsed one, is
                                    // the one added.
                                    FSynchronizationService.BeginInvoke(() =>
                                    {
                                        Group currentServer = null;
                                        for (int k = 0; k < rtnSet.Count; k++)
                                        {
                                            var obj = rtnSet[k];
                                            UpdateSourceSetList(ref obj);
                                            // The server lookup is reused while consecutive sets
                                            // share a connection profile; for profiles A, A, B the
                                            // lookup runs twice.
                                            if (currentServer == null ||
                                                currentServer.ConnecitonProfile != obj.SourceConnectioonProfile)
                                            {
                                                currentServer = FServers.GroupLookupByConnectionProfile(obj.SourceConnectioonProfile);
                                            }
                                            currentServer.LoadedInfo.AddSearch(obj);
                                        }
                                    });
                                }
                                else if (mestype == TMessageType.Duction)
                                {
                                    // SendBackData holds the LoadSearchesAction chosen by the
                                    // caller, which tells whether one server or all of them were
                                    // loaded.
                                    if (((LoadSearchesAction)aCommandData.SendBackData) == LoadSearchesAction.SearchesOfAllServer)
                                    {
                                        // All-server load finished: each server sent is marked
                                        // loaded for SearchHistory, and the single shared key is
                                        // released.
                                        FReadOnlySearches.AllItemLoaded = true;
                                        foreach (var item in aCommandData.CommandData as ObservableCollection<Group>)
                                        {
                                            // Entries in CommandData are clones, so the live
                                            // server is found again in Servers by ID.
                                            var server = CollectionUtils.Single(Servers, item.ID);
                                            server.LoadedInfo.MarkLoaded(SourceType.SearchHistory);
                                        }
                                        FMainService.ConcurrentProvider.ConcurrentRemove(GetConcurrentKey(null, SourceType.SearchHistory), aCommandData.Command);
                                    }
                                    else if (((LoadSearchesAction)aCommandData.SendBackData) == LoadSearchesAction.SearchesOfAServer)
                                    {
                                        foreach (var item in aCommandData.CommandData as ObservableCollection<Group>)
                                        {
                                            var server = CollectionUtils.Single(Servers, item.ID);
                                            server.LoadedInfo.MarkLoaded(item.LoadGroupSetType);
                                            // Releases the same key the loader added: a clone
                                            // keeps the ID and LoadGroupSetType, so
                                            // GetConcurrentKey rebuilds an identical string.
                                            FMainService.ConcurrentProvider.ConcurrentRemove(GetConcurrentKey(item, item.LoadGroupSetType), aCommandData.Command);
                                        }
                                    }
                                    // Completion is reported for both load kinds once the loaded
                                    // flags are set.
                                    aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                }
                            }
                            break;
                        #endregion // end of GetSearchesOfAServer

                        #region AddServer

                        case FindSQLCommand.AddServer:
                            if (mestype == TMessageType.Request)
                            {
                                FindSQLXML.Read(aReturnMessage[i], ref rtnGroups);
                                if (rtnGroups == null)
                                {
                                    continue;
                                }
                                // Only the first returned group is used; it becomes the current
                                // server, and SendBackData is where AddServer reads its result.
                                FServers.Add(rtnGroups[0]);
                                CurrentServer = rtnGroups[0];
                                aCommandData.SendBackData = rtnGroups[0];
                            }
                            break;
                        #endregion // end of AddServer

                        #region DeleteServer

                        case FindSQLCommand.DeleteServer:
                            if (mestype == TMessageType.Request)
                            {
                                FindSQLXML.Read(aReturnMessage[i], ref rtnGroups);
                                // Removing the group raises AllServersCollectionChanged, which
                                // drops its breadcrumb.
                                if (rtnGroups != null)
                                {
                                    FServers.Remove(rtnGroups[0]);
                                }

                                // The same message is parsed a second time as a set list, and each
                                // set is applied to the search cache through its SetAction.
                                FindSQLXML.Read(aReturnMessage[i], ref rtnSet);
                                if (rtnSet == null)
                                {
                                    continue;
                                }
                                foreach (var item in rtnSet)
                                {
                                    var internalObj = item;
                                    UpdateSourceSetList(ref internalObj);
                                }
                            }
                            break;
                        #endregion // end of DeleteServer

                        #region SaveSearch

                        case FindSQLCommand.SaveSearch:
                            if (mestype == TMessageType.Request)
                            {
                                // One SaveSearch message carries both the saved sets and the
                                // updated server counters, so it is parsed twice.
                                FindSQLXML.Read(aReturnMessage[i], ref rtnSet);
                                FindSQLXML.Read(aReturnMessage[i], ref rtnGroups);
                                if (rtnGroups != null && rtnGroups.Count > 0)
                                {
                                    foreach (var item in rtnGroups)
                                    {
                                        // Counters from the engine are merged into the matching
                                        // live server found by ID.
                                        rtnServer = CollectionUtils.Single(FServers, item.ID);
                                        rtnServer.MergeGroupCounter(item);
                                    }
                                }
                                if (rtnSet == null)
                                {
                                    continue;
                                }
                                for (int k = 0; k < rtnSet.Count; k++)
                                {
                                    var obj = rtnSet[k];
                                    UpdateSourceSetList(ref obj);
                                    // Only sets marked Update are handed back through SendBackData
                                    // and added to a server; when several match, the last one is
                                    // what AddSearch returns. The server is looked up by the first
                                    // returned set's connection profile.
                                    if (obj.SetAction == FSUIAction.Update)
                                    {
                                        aCommandData.SendBackData = obj;

                                        var server = FServers.GroupLookupByConnectionProfile(rtnSet[0].SourceConnectioonProfile);
                                        server.LoadedInfo.AddSearch(obj);
                                    }
                                }
                            }
                            break;
                        #endregion // end of SaveSearch

                        #region DeleteSearch

                        case FindSQLCommand.DeleteSearch:
                            if (mestype == TMessageType.Request)
                            {
                                // The message carries both the deleted sets and the servers' new
                                // counters; the sets are applied first, then the counters.
                                FindSQLXML.Read(aReturnMessage[i], ref rtnGroups);
                                FindSQLXML.Read(aReturnMessage[i], ref rtnSet);

                                if (rtnSet != null)
                                {
                                    for (int k = 0; k < rtnSet.Count; k++)
                                    {
                                        var obj = rtnSet[k];
                                        UpdateSourceSetList(ref obj);
                                        // UpdateSourceSetList has already removed the set from the
                                        // cache; here it is also removed from its server's loaded
                                        // searches and handed back.
                                        if (obj.SetAction == FSUIAction.Delete)
                                        {
                                            aCommandData.SendBackData = obj;
                                            // The server is taken from each deleted search's own
                                            // connection profile.
                                            var server = FServers.GroupLookupByConnectionProfile(obj.SourceConnectioonProfile);
                                            server.LoadedInfo.RemoveSearch(obj);
                                        }
                                    }
                                }

                                // With no counters in the message, nothing is left to do for it.
                                if (rtnGroups == null || rtnGroups.Count <= 0)
                                {
                                    continue;
                                }
                                foreach (var item in rtnGroups)
                                {
                                    rtnServer = CollectionUtils.Single(FServers, item.ID);
                                    rtnServer.MergeGroupCounter(item);
                                }
                            }
                            break;
                        #endregion // end of DeleteSearch

                        #region RenameSearch
                        case FindSQLCommand.RenameSearch:
                            if (mestype == TMessageType.Request)
                            {
                                FindSQLXML.Read(aReturnMessage[i], ref rtnSet);
                                if (rtnSet != null)
                                {
                                    // Only the first returned set is applied, by copying its new
                                    // name onto the cached instance with the same ID.
                                    var item = CollectionUtils.Single(FSearches, rtnSet[0].ID);
                                    item.SetName = rtnSet[0].SetName;
                                }
                            }
                            break;
                        #endregion // end of RenameSearch
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------
        //  Public Method Section
        //--------------------------------------------------------------------------------------------

        //------------------------------------------------------------------
        // Load data from Engine
        #region Load Group from Engine
        private void LoadServers()
        {
            // Set before sending, so later reads of Servers do not repeat the request, even when
            // the delegate below is unset and nothing is sent.
            FIsLoadedService.Value = true;
            FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.SearchGetServerGroup,
                CommandData = string.Empty,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle
            };
            if (FEngineService.ExecuteCommnad != null)
            {
                FEngineService.ExecuteCommnad(aStructure);
            }
        }

        #endregion

        /// <summary>
        /// Stored in SendBackData by the two loaders so the Duction branch of GetSearchesOfAServer
        /// knows which loaded flags and keys to update.
        /// </summary>
        enum LoadSearchesAction
        {
            SearchesOfAServer,
            SearchesOfAllServer
        };

        /// <summary>Try to load all searches form Engine at a given individual server, the loading always processing
        /// on the background since it may a long period operation.
        /// 
        /// 1. refresh searches toolbar,
        /// 2. try to populate searches panel,
        /// 
        /// </summary>
        /// <param name="aServer"></param>
        /// <returns></returns>
        private Boolean TryToLoadSearchesFormEngine(Group aServer, SourceType aType)
        {
            // Returns true only when a request is actually sent; a type already loaded, or a key
            // already taken in the concurrent provider, gives false.
            bool rtnResult = false;
            // Reading Servers here may itself trigger the first server load.
            var currentItem = CollectionUtils.Single(this.Servers, aServer.ID);
            bool IsGrouploaded = currentItem.LoadedInfo.IsLoaded(aType);

            if (!IsGrouploaded)
            {
                // Key is the server ID followed by the type name; an ID printing as 7 with
                // SearchHistory gives "7SearchHistory". This blocks a second load of the same
                // server and type until the Duction branch removes it.
                string concurrentKey = GetConcurrentKey(aServer, aType);
                if (FMainService.ConcurrentProvider.ConcurrentAdd(concurrentKey, FindSQLCommand.GetSearchesOfAServer))
                {

                    var rtnGroups = new ObservableCollection<Group>();
                    // A clone is sent so serialisation works on a separate object, and
                    // LoadGroupSetType tells the engine which source type to load.
                    var newitem = aServer.Clone();

                    newitem.LoadGroupSetType = aType;
                    rtnGroups.Add(newitem);
                    FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
                    {
                        Command = FindSQLCommand.GetSearchesOfAServer,
                        CommandData = rtnGroups,
                        IsDispatcher = true,
                        GetXML = GetXMLHandle,
                        CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse(FindSQLCommand.GetSearchesOfAServer.ToString() + aServer.ID)),
                        EngineRequest = EngineRequestHandle,
                        SendBackData = LoadSearchesAction.SearchesOfAServer
                    };
                    FEngineService.ExecuteCommnad(aStructure);
                    rtnResult = true;
                }
            }

            return rtnResult;
        }

        /// <summary>Try to load all searches form Engine at the entire servers, the loading always processing
        /// on the background since it may a long period operation.
        /// 
        /// </summary>
        /// <returns></returns>
        private Boolean TryToLoadSearchesFormEngine()
        {
            // Collects clones of servers that are not fully loaded and have a GroupCounter with
            // SearchTimes above zero; with none, nothing is sent and false is returned.
            bool rtnResult = false;


            var rtnGroups = new ObservableCollection<Group>();
            foreach (var item in Servers)
            {
                if (!item.LoadedInfo.IsAllLoaded)
                {
                    if (item.GroupCounter != null && item.GroupCounter.SearchTimes > 0)
                    {
                        rtnGroups.Add(item.Clone());
                    }
                }
            }


            if (rtnGroups.Count > 0)
            {

                // All-server loads share one fixed key, so only one runs at a time; it is separate
                // from the per-server keys, so a single-server load can be in flight at the same
                // time.
                var concurrentKey = GetConcurrentKey(null, SourceType.SearchHistory);
                if (FMainService.ConcurrentProvider.ConcurrentAdd(concurrentKey, FindSQLCommand.GetSearchesOfAServer))
                {
                    FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
                    {
                        Command = FindSQLCommand.GetSearchesOfAServer,
                        CommandData = rtnGroups,
                        IsDispatcher = true,
                        GetXML = GetXMLHandle,
                        CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse(FindSQLCommand.GetSearchesOfAServer.ToString())),
                        EngineRequest = EngineRequestHandle,
                        SendBackData = LoadSearchesAction.SearchesOfAllServer
                    };
                    FEngineService.ExecuteCommnad(aStructure);
                    rtnResult = true;
                }
            }

            return rtnResult;
        }

        private string GetConcurrentKey(Group aServer, SourceType aType)
        {
            string key = string.Empty;
            // A null server stands for the all-server load and gets a fixed key whatever aType is.
            if (aServer == null)
            {
                key = "DummyKey";
            }
            else
            {
                key = aServer.ID.ToString() + aType.ToString();
            }

            return key;
        }
        

        //------------------------------------------------------------------
        // Raise event 
        private void AllSearchesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Remove actions are handled; each removed Set has its breadcrumb removed through
            // the main service.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    Set set = item as Set;
                    if (set != null)
                    {
                        FContainer.GetExportedValue<IFindSQLMainService>().RemoveBreadcrumbItem(new BreadcrumbItemHost(new SetDataModel(set)));
                    }
                }
            }
        }

        private void AllServersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Same as for searches: each removed Group has its breadcrumb removed.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    Group group = item as Group;
                    if (group != null)
                    {
                        FContainer.GetExportedValue<IFindSQLMainService>().RemoveBreadcrumbItem(new BreadcrumbItemHost(new GroupDataModel(group)));
                    }
                }
            }
        }

        /// <summary>
        /// Applies one set from the engine to the cache according to its SetAction. Through ref,
        /// the caller continues with the cached instance that MergeSearch returns; actions not
        /// listed here change nothing.
        /// </summary>
        private void UpdateSourceSetList(ref Set aSearchModel)
        {
            switch (aSearchModel.SetAction)
            {
                case FSUIAction.AddNew:
                    aSearchModel = MergeSearch(aSearchModel);
                    break;
                case FSUIAction.Update:
                    aSearchModel = MergeSearch(aSearchModel);
                    break;
                case FSUIAction.Delete:
                    // The cached instance is flagged IsDeleted before removal, so anything still
                    // holding it can tell it is gone; removing it from FSearches also drops its
                    // breadcrumb.
                    var index = FSearches.IndexOf(aSearchModel);
                    if (index >= 0)
                    {
                        FSearches[index].IsDeleted = true;
                    }
                    FSearches.Remove(aSearchModel);
                    FRecentList.Remove(aSearchModel);
                    break;
                case FSUIAction.ViewSetRun:
                    // Merged first, so the recent list holds the cached instance; it is placed at
                    // the front only if it is not already there.
                    aSearchModel = MergeSearch(aSearchModel);
                    if (!FRecentList.Contains(aSearchModel))
                    {
                        FRecentList.Insert(0, aSearchModel);
                    }
                    break;
                case FSUIAction.Removed:
                    // Removed only from the recent list; the search stays in FSearches.
                    FRecentList.Remove(aSearchModel);
                    break;
            }
        }

        private Set MergeSearch(Set aSearch)
        {
            // If a search with this ID is already cached, the new data is merged into it and the
            // cached instance is returned, so references held elsewhere stay current; otherwise
            // the new set is added and returned.
            Set rtnSet = FSearches.SingleOrDefault(aSearch.ID);
            if (rtnSet != null)
            {
                rtnSet.Merge(aSearch);
            }
            else
            {
                rtnSet = aSearch;
                FSearches.Add(aSearch);
            }

            return rtnSet;
        }

        //------------------------------------------------------------------
        //  Command System

        /// <summary>Get a command instance for add a server at the engine , it may be never called.
        /// </summary>
        /// <param name="aNewServer"></param>
        /// <returns></returns>
        public Group AddServer(Group aNewServer)
        {
            // A clone is sent. The result is SendBackData, which is set only if the AddServer
            // Request handler has run before ExecuteCommnad returns; otherwise the result is null.
            var rtnGroups = new ObservableCollection<Group>();

            rtnGroups.Add(aNewServer.Clone());
            FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.AddServer,
                CommandData = rtnGroups,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle,
            };
            FEngineService.ExecuteCommnad(aStructure);

            return aStructure.SendBackData as Group;
        }


        /// <summary>
        /// Always returns true; the result of the delete is seen only through changes to Servers
        /// and Searches.
        /// </summary>
        public Boolean DeleteServer(Group aServer)
        {
            var rtnGroups = new ObservableCollection<Group>();
            rtnGroups.Add(aServer.Clone());
            FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.DeleteServer,
                CommandData = rtnGroups,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle,
            };
            FEngineService.ExecuteCommnad(aStructure);

            return true;
        }

        /// <summary>Get a command instance for add a search at the engine , it may be never called.
        /// </summary>
        /// <param name="aNewSearch"></param>
        /// <returns></returns>
        public Set AddSearch(Set aNewSearch)
        {
            // Sent as SaveSearch; the result is the last Update-action set the handler put in
            // SendBackData before ExecuteCommnad returned, or null.
            var rtnSet = new ObservableCollection<Set>();

            rtnSet.Add(aNewSearch.Clone());
            FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.SaveSearch,
                CommandData = rtnSet,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle,
                IsDispatcher = false
            };
            FEngineService.ExecuteCommnad(aStructure);

            return aStructure.SendBackData as Set;
        }

        /// <summary>Get a command instance for delete a search at the engine 
        /// </summary>
        /// <param name="aSearch"></param>
        /// <returns></returns>
        public bool DeleteSearch(Set aSearch)
        {
            // Wraps the single search so both overloads share one command path.
            var rtnSets = new Set[] { aSearch };
            return DeleteSearch(rtnSets);
        }

        /// <summary>Get a command instance for delete multiple search at the engine 
        /// </summary>
        /// <param name="aSearches"></param>
        /// <returns></returns>
        public bool DeleteSearch(IEnumerable<Set> aSearches)
        {
            // Each search is cloned; an empty input still sends a DeleteSearch command with an
            // empty list, and the method always returns true.
            var rtnSets = new ObservableCollection<Set>();
            foreach (var item in aSearches)
            {
                rtnSets.Add(item.Clone());
            }

            FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.DeleteSearch,
                CommandData = rtnSets,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle,
            };
            FEngineService.ExecuteCommnad(aStructure);

            return true;
        }

        /// <summary>rename a search or save a search with specified name
        /// </summary>
        /// <param name="aSearch"></param>
        /// <returns></returns>
        public bool RenameSearch(Set aSearch)
        {
            ObservableCollection<Set> rtnSets = new ObservableCollection<Set>();

            rtnSets.Add(aSearch.Clone());
            FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
            {
                Command = FindSQLCommand.RenameSearch,
                CommandData = rtnSets,
                IsDispatcher = false,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle
            };
            // The breadcrumb is refreshed after the command is issued, so it shows a SetName that
            // the RenameSearch handler has already copied.
            FEngineService.ExecuteCommnad(aStructure);

            FContainer.GetExportedValue<IFindSQLMainService>().RefreshBreadcrumb();

            return true;
        }

        //------------------------------------------------------------------
        //  Load Action Call -- root point of loading a tab
        public ReadOnlySearchList LoadAllSearches()
        {
            // Starts the background load if needed and returns at once; the returned list fills as
            // Request messages are merged.
            TryToLoadSearchesFormEngine();

            return Searches;
        }

        public ReadOnlySearchList GetSearchesOfServer(Group aServer)
        {
            // Defaults to SearchHistory. The searches are read from the passed aServer, while
            // loaded searches are added to the server found in Servers by ID.
            TryToLoadSearchesFormEngine(aServer, SourceType.SearchHistory);

            return aServer.LoadedInfo.GetSearches();
        }

        public ReadOnlySearchList GetSearchesOfServer(Group aServer, SourceType aType)
        {
            TryToLoadSearchesFormEngine(aServer, aType);

            // Same as above for the given source type; the result is whatever that server has
            // loaded so far.
            return aServer.LoadedInfo.GetSearches(aType);
        }

        //------------------------------------------------------------------
        //  utility function
        public Boolean IsSearchExist(Set aSearch)
        {
            // Looks only at searches already in the cache and matches by ID; an empty cache gives
            // false without running the lookup.
            if (Searches.HasElement())
            {
                return (Searches.SingleOrDefault(s => s.ID.Equals(aSearch.ID)) != null);
            }
            return false;
        }
    }
}
