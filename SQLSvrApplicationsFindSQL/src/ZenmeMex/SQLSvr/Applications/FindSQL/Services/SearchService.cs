/*
 * Keeps the client-side lists of servers (Groups), searches (Sets) and recently used searches in
 * step with the engine. Each public operation clones its input into a collection and wraps it in a
 * FindSQLCommandStructure, with GetXMLHandle as serializer and EngineRequestHandle as reply
 * handler, then hands it to the engine service. EngineRequestHandle switches on the command and
 * message type, deserializes each reply and updates the collections, in some cases through the
 * synchronization service's BeginInvoke. UpdateSourceSetList and MergeSearch keep one Set instance
 * per ID, and removals from the server or search list drop matching breadcrumb items. The server
 * list is requested on the first read of Servers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using System.Waf.Applications.Services;
using System.Windows;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using CriteriaValueList = ZenmeMex.SQLSvr.SQLWorkload.CriteriaValueList;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
	/// <summary>
	/// A single shared instance is exported, so every importer of ISearchService works on the same
	/// collections.
	/// </summary>
	[PartCreationPolicy( CreationPolicy.Shared )]
	[Export( typeof( ISearchService ) )]
	class SearchService : DataModel, ISearchService
	{
		#region variables
		/// <summary>
		/// Set as soon as LoadServers starts and never cleared here, so Servers requests the group
		/// load at most once per instance.
		/// </summary>
		readonly OnetimeMarker<bool> FIsLoadedService = new OnetimeMarker<bool>( false );
		/// <summary>
		/// The writable lists stay private; callers get read-only views wrapping the same
		/// collections, so changes made here show through them.
		/// </summary>
		private readonly ObservableCollection<Group> FServers;
		private readonly ReadOnlyObservableCollection<Group> FReadOnlyServers;

		private readonly ObservableCollection<Set> FSearches;
		/// <summary>
		/// Besides the read-only view, this carries the AllItemLoaded flag that a LOAD_SEARCHES
		/// reply updates.
		/// </summary>
		private readonly ReadOnlySearchList FReadOnlySearches;

		/// <summary>
		/// Newest first: SearchRecebtly items are inserted at index 0, and the whole list is
		/// cleared when a LOAD_RECEBTLY Start message arrives.
		/// </summary>
		private readonly ObservableCollection<Set> FRecentList;
		private readonly ReadOnlySearchList FReadOnlyRecentList;

		/// <summary>
		/// Used to resolve IFindSQLMainService, IShellService and IShowMessageService at the moment
		/// they are needed.
		/// </summary>
		private readonly CompositionContainer FContainer;
		private readonly IEngineControllerService FEngineService;
		private readonly ISynchronizationService FSynchronizationService;
		private Group FCurrentServer;
		#endregion

		#region Property
		public ReadOnlyObservableCollection<Group> Servers
		{
			get
			{
				// The first read triggers LoadServers; the returned view may still be empty and
				// fills as the engine's reply is applied.
				if( !FIsLoadedService )
					LoadServers();

				return FReadOnlyServers;
			}
		}

		public ReadOnlySearchList Searches { get { return this.FReadOnlySearches; } }
		public ReadOnlySearchList RecentList { get { return this.FReadOnlyRecentList; } }
		/// <summary>
		/// PropertyChanged is raised only when a different instance is assigned.
		/// </summary>
		public Group CurrentServer { get { return this.FCurrentServer; } set { if( this.FCurrentServer != value ) { this.FCurrentServer = value; RaisePropertyChanged( () => this.CurrentServer ); } } }
		#endregion

		#region constructor
		[ImportingConstructor]
		public SearchService( CompositionContainer aContainer, IEngineControllerService aEngineService, ISynchronizationService aSynchronizationService )
		{
			this.FContainer = aContainer;
			this.FEngineService = aEngineService;
			this.FSynchronizationService = aSynchronizationService;

			this.FServers = new ObservableCollection<Group>();
			// Removing a Group from this list removes its breadcrumb item; see
			// AllServersCollectionChanged.
			AddWeakEventListener( this.FServers, AllServersCollectionChanged );
			this.FReadOnlyServers = new ReadOnlyObservableCollection<Group>( this.FServers );

			this.FSearches = new ObservableCollection<Set>();
			this.FReadOnlySearches = new ReadOnlySearchList( FSearches );
			AddWeakEventListener( this.FSearches, AllSearchesCollectionChanged );

			// No listener is attached here, so removing a search only from the recent list leaves
			// breadcrumbs untouched.
			this.FRecentList = new ObservableCollection<Set>();
			this.FReadOnlyRecentList = new ReadOnlySearchList( FRecentList );

		}
		#endregion

		#region eventhandler
		void AllSearchesCollectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
		{
			//from  who call SearchService.DeleteSearch()
			if( e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove )
			{
				foreach( var item in e.OldItems )
				{
					var search = item as Set;
					if( search != null )
					{
						// Runs when UpdateSourceSetList removes a Set from FSearches; a fresh
						// SetDataModel wrapper around the removed Set is passed to the main
						// service for removal.
						FContainer.GetExportedValue<IFindSQLMainService>().RemoveBreadcrumbItem( new BreadcrumbItemHost( new SetDataModel( search ), null ) );
					}
				}
			}
		}

		void AllServersCollectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
		{
			if( e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove )
			{
				foreach( var item in e.OldItems )
				{
					var search = item as Group;
					if( search != null )
					{
						// Runs when a DELETE_GROUP reply removes a Group from FServers.
						FContainer.GetExportedValue<IFindSQLMainService>().RemoveBreadcrumbItem( new BreadcrumbItemHost( new GroupDataModel( search ), null ) );
					}
				}
			}
		}
		#endregion
		#region command xml engine
		/// <summary>
		/// used to implement get all servers info
		/// </summary>
		private void LoadServers()
		{
			// Marked before the command is sent, so a read of Servers while the load is in
			// progress does not send LOAD_GROUPS a second time.
			this.FIsLoadedService.Value = true;//mark all group loaded

			var mFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.LOAD_GROUPS, CommandData = String.Empty, IsDispatcher = false };
			mFindSQLCommandStructure.GetXML = GetXMLHandle;
			mFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
			// With no command handler attached nothing is sent, and since the flag is already set,
			// Servers will not try again.
			if( FEngineService.ExecuteCommnad != null )
				FEngineService.ExecuteCommnad( mFindSQLCommandStructure );
		}

		/// <summary>
		/// Serializer handed to the engine: group, set and criteria collections go through
		/// FindSQLXML.Write, anything else through ToString, so aCommandData must not be null.
		/// </summary>
		private string GetXMLHandle( FindSQLCommand aCommand, object aCommandData )
		{
			String returnXML = String.Empty;
			String innerXML = String.Empty;
			if( aCommandData is ObservableCollection<Group> )
				innerXML = FindSQLXML.Write( (ObservableCollection<Group>)aCommandData );
			else
				if( aCommandData is ObservableCollection<Set> )
				innerXML = FindSQLXML.Write( (ObservableCollection<Set>)aCommandData );
			else
					if( aCommandData is CriteriaValueList )
				innerXML = FindSQLXML.Write( (CriteriaValueList)aCommandData );
			else
				innerXML = aCommandData.ToString();

			// The inner XML is combined with the command by AttachtoXMLCommand into the string
			// returned to the engine service.
			returnXML = FindSQLUtil.AttachtoXMLCommand( aCommand, innerXML );
			return returnXML;
		}

		/// <summary>
		/// dispathcer return data of engine, to update result to UI;binding command xml 
		/// </summary>
		private void EngineRequestHandle( WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType )
		{
			String mMessage = String.Empty;
			// On error the message is shown over the shell view and none of the returned messages
			// are applied.
			if( FindSQLUtil.HasError( aCommandData.Command, aReturnMessage, out mMessage ) )//handle error
			{
				var mShellService = FContainer.GetExportedValue<IShellService>();
				var mService = FContainer.GetExportedValue<IShowMessageService>();
				mService.ShowError( mShellService.ShellView, mMessage );
				return;
			}

			// Every message in the batch is handled under the same message type and command.
			for( int i = 0; i < aReturnMessage.Length; i++ )
			{
				// Declared inside the loop so each BeginInvoke closure captures its own result
				// rather than one shared variable.
				ObservableCollection<Group> rtnGroups = null;
				ObservableCollection<Set> rtnSet = null;
				Group mGroup = null;
				var mType = aType;

				switch( aCommandData.Command )
				{
					case FindSQLCommand.LOAD_GROUPS:
						if( mType == TMessageType.Complete )
						{
							//Get config data from engine.
							FindSQLXML.Read( aReturnMessage[i], out rtnGroups );
							// A message that does not deserialize to groups is skipped and the
							// next one is processed.
							if( rtnGroups == null ) continue;
							this.FSynchronizationService.BeginInvoke( new Action( () => FServers.AddRange( rtnGroups ) ) );
						}
						else
							if( mType == TMessageType.Engine_Error )
						{
							// On an engine error the group load is followed by a dispatched
							// LOAD_RECEBTLY command, handled by this same method.
							var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.LOAD_RECEBTLY, CommandData = String.Empty, IsDispatcher = true };
							mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
							mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
							FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
						}
						break;

					case FindSQLCommand.LOAD_SEARCHES:
						if( mType == TMessageType.Complete )
						{
							FindSQLXML.Read( aReturnMessage[i], out rtnSet );
							if( rtnSet != null && rtnSet.Any() )
							{
								// The updates run through the synchronization service, which also
								// touches FSearches, the group search lists and AllItemLoaded.
								this.FSynchronizationService.BeginInvoke( new Action( () => {
									Group mTargetGroup = null;

									for( int kk = 0; kk < rtnSet.Count; kk++ )
									{
										var mNewRtnSetKK = rtnSet[kk];
										UpdateSourceSetList( ref mNewRtnSetKK );

										// The group lookup is repeated only when the profile
										// changes; for sets from profiles A, A, B it runs twice,
										// A's group being reused for the second set.
										if( mTargetGroup == null || mTargetGroup.ConnecitonProfile != mNewRtnSetKK.SourceConnectioonProfile )
										{
											mTargetGroup = ObjectLookupHelper.GroupLookupByConnectionProfile( FServers, mNewRtnSetKK.SourceConnectioonProfile );
										}
										// The set added is the one UpdateSourceSetList returned,
										// so the group and FSearches share one instance per ID.
										mTargetGroup.LoadedInfo.AddSearch( mNewRtnSetKK );

									}
									// Moved from the other version's copy of this service: the list of all searches
									// reports when every server's searches are in.
									this.FReadOnlySearches.AllItemLoaded = this.FServers.All( g => g.LoadedInfo.IsAllLoaded );
								} ) );
							}
						}
						break;

					case FindSQLCommand.LOAD_RECEBTLY:
						if( mType == TMessageType.Complete )
						{
							FindSQLXML.Read( aReturnMessage[i], out rtnSet );
							// Recent searches are routed through UpdateSourceSetList, which merges
							// them into FSearches and puts new ones at the front of FRecentList.
							if( rtnSet != null && rtnSet.Count > 0 )
							{
								this.FSynchronizationService.BeginInvoke( new Action( () => {
									foreach( var item in rtnSet )
									{
										var mItem = item;
										UpdateSourceSetList( ref mItem );
									}
								} ) );
							}
						}
						else
							if( mType == TMessageType.Start )
						{
							// A Start message empties the recent list before its Complete reply
							// refills it.
							FRecentList.Clear();
						}
						break;

					case FindSQLCommand.ADD_GROUP:
						if( mType == TMessageType.Complete )
						{
							//Get config data from engine.
							FindSQLXML.Read( aReturnMessage[i], out rtnGroups );
							if( rtnGroups == null ) continue;
							// Only the first returned group is used; it becomes the current server
							// and the value AddServer returns.
							FServers.Add(rtnGroups[0]);
							CurrentServer = rtnGroups[0];
							aCommandData.SendBackData = rtnGroups[0];
						}
						break;

					case FindSQLCommand.DELETE_GROUP:
						if( mType == TMessageType.Complete )
						{
							//removed group data which is deleted from engine 
							FindSQLXML.Read( aReturnMessage[i], out rtnGroups );
							//search list server
							if( rtnGroups != null ) FServers.Remove( rtnGroups[0] );
							////When Group deleted, My engine alway return searches deleted
							//remove all search list in group deleted
							FindSQLXML.Read( aReturnMessage[i], out rtnSet );
							// The same message is read a second time for sets, which are applied
							// through UpdateSourceSetList so deleted searches leave FSearches and
							// FRecentList.
							if( rtnSet == null ) continue;
							foreach( var item in rtnSet )
							{
								var mTargetSet = item;
								UpdateSourceSetList( ref mTargetSet );
							}
						}
						break;

					case FindSQLCommand.ADD_SEARCH:
						if( mType == TMessageType.Complete )
						{
							FindSQLXML.Read( aReturnMessage[i], out rtnSet );
							FindSQLXML.Read( aReturnMessage[i], out rtnGroups );
							if( rtnGroups != null && rtnGroups.Count > 0 )
							{
								foreach( var itemGroup in rtnGroups )
								{
									// Group counters are merged into the stored instance found by
									// ID, so views bound to that Group see the new counts.
									mGroup = FServers.Single<Group>( itemGroup.ID );
									mGroup.MergeGroupCounter( itemGroup );
								}
							}
							if( rtnSet == null ) continue;

							for( int j = 0; j < rtnSet.Count; j++ )
							{
								var mNewSet = rtnSet[j];
								UpdateSourceSetList( ref mNewSet );

								// Only sets marked CreateNewSearch are returned to AddSearch and
								// added to a group's search list; other actions are applied
								// through UpdateSourceSetList alone.
								if( mNewSet.SetAction == FSUIAction.CreateNewSearch )
								{
									aCommandData.SendBackData = mNewSet;
									// The group is chosen from the first returned set's connection
									// profile for every created set.
									var mServer = ObjectLookupHelper.GroupLookupByConnectionProfile( FServers, rtnSet[0].SourceConnectioonProfile );
									mServer.LoadedInfo.AddSearch( mNewSet );
								}
							}
						}
						break;

					case FindSQLCommand.DELETE_SEARCH:
						if( mType == TMessageType.Complete )
						{
							FindSQLXML.Read( aReturnMessage[i], out rtnSet );
							FindSQLXML.Read( aReturnMessage[i], out rtnGroups );
							if( rtnSet != null )
							{
								for( int j = 0; j < rtnSet.Count; j++ )
								{
									var mDeletedSet = rtnSet[j];
									UpdateSourceSetList( ref mDeletedSet );
									// The deleted set is removed from its group's list after
									// UpdateSourceSetList has removed it from FSearches and
									// FRecentList.
									if( mDeletedSet.SetAction == FSUIAction.DeleteSearch )
									{
										aCommandData.SendBackData = mDeletedSet;
										//remove search in group search list
										var mServer = ObjectLookupHelper.GroupLookupByConnectionProfile( FServers, mDeletedSet.SourceConnectioonProfile );
										mServer.LoadedInfo.RemoveSearch( mDeletedSet );
									}
								}
							}
							if( rtnGroups != null && rtnGroups.Count > 0 )
							{
								foreach( var item in rtnGroups )
								{
									mGroup = FServers.Single<Group>( item.ID );
									mGroup.MergeGroupCounter( item );
								}

							}


						}
						break;

					case FindSQLCommand.RENAME_SEARCH:
						if( mType == TMessageType.Complete )
						{
							FindSQLXML.Read( aReturnMessage[i], out rtnSet );
							if( rtnSet != null )
							{
								// Only the first returned set is applied: the instance in
								// FSearches with its ID takes the new name.
								var mTargetSearch = FSearches.Single<Set>( rtnSet[0].ID );
								mTargetSearch.SetName = rtnSet[0].SetName;
							}
						}
						break;
				}//switch
			}//for
		}

		/// <summary>
		/// Update FSearches and FRecentList
		/// </summary>
		/// <param name="aSearchModel"></param>
		private void UpdateSourceSetList( ref Set aSearchModel )
		{

			// Takes the set by ref so the caller continues with the instance kept in FSearches,
			// not the freshly deserialized copy.
			switch( aSearchModel.SetAction )
			{
				case FSUIAction.LoadSearch:
					aSearchModel = MergeSearch( aSearchModel );
					break;

				case FSUIAction.CreateNewSearch:
					aSearchModel = MergeSearch( aSearchModel );
					break;

				case FSUIAction.DeleteSearch:
					FSearches.Remove( aSearchModel );
					FRecentList.Remove( aSearchModel );
					break;

				// A recent search is first merged, so the recent list holds the same instance as
				// FSearches; Contains prevents it being listed twice.
				case FSUIAction.SearchRecebtly:
					aSearchModel = MergeSearch( aSearchModel );
					if( !FRecentList.Contains( aSearchModel ) )
					{
						FRecentList.Insert( 0, aSearchModel );
					}
					break;

				case FSUIAction.RemoveRecebtly:
					FRecentList.Remove( aSearchModel );
					break;

				// Any other action leaves both lists unchanged.
				default:
					break;
			}
		}
		#endregion

		#region tool
		/// <summary>
		/// Returns the stored Set with the same ID, merged with the new data in place, or adds and
		/// returns the new Set when none exists, so FSearches holds at most one Set per ID.
		/// </summary>
		private Set MergeSearch( Set aSearch )
		{
			var mTargetSearch = FSearches.SingleOrDefault<Set>( aSearch.ID );
			if( mTargetSearch != null )
			{
				mTargetSearch.Merge( aSearch );
			}
			else
			{
				mTargetSearch = aSearch;
				FSearches.Add( aSearch );
			}
			return mTargetSearch;
		}

		/// <summary>
		/// Asks the engine for one server's searches of a given source type, skipping the request
		/// when that type is already marked loaded.
		/// </summary>
		private void TryToLoadSearchesFormEngine( Group aServer, SourceType aType )
		{
			// Reading Servers here also triggers the group load if it has not happened yet; the
			// stored instance found by ID holds the loaded state.
			var mCurrentInfoServer = this.Servers.Single<Group>( aServer.ID );
			var mLoaded = mCurrentInfoServer.LoadedInfo.IsLoaded( aType );
			if( !mLoaded )
			{
				var mServers = new ObservableCollection<Group>();
				// A clone carries the source type to the engine, leaving the stored Group
				// unchanged.
				var mNewServer = aServer.Clone();
				mNewServer.LoadGroupSetType = aType;
				mServers.Add( mNewServer );
				//Load Searches from sever if sever loaded
				var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.LOAD_SEARCHES, CommandData = mServers, IsDispatcher = false };
				mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
				mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
				FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
				// Marked loaded right after the command is sent, without waiting for the reply, so
				// a second call does not send it again.
				mCurrentInfoServer.LoadedInfo.MarkLoaded( aType );
			}
		}

		/// <summary>
		/// Batches one dispatched LOAD_SEARCHES command for every server that still has searches to
		/// fetch.
		/// </summary>
		private void TryToLoadSearchesFormEngine()
		{
			var mServers = new ObservableCollection<Group>();
			foreach( var item in this.Servers )
			{
				// A server is included only if not fully loaded and its counter shows searches;
				// with counts 0, 5 and 2, where the second is already fully loaded, only the third
				// is sent.
				if( !item.LoadedInfo.IsAllLoaded && item.GroupCounter != null && item.GroupCounter.SearchTimes > 0 )
				{
					mServers.Add( item.Clone() );
				}
			}
			if( mServers.Count > 0 )
			{
				var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.LOAD_SEARCHES, CommandData = mServers, IsDispatcher = true };
				mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
				mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
				FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );

				foreach( var item in mServers )
				{
					var mTargetServer = this.Servers.Single<Group>( item.ID );
					// The local source type is marked on the stored instance found by ID, not on
					// the clone that was sent.
					mTargetServer.LoadedInfo.MarkLoaded( SourceType.Local );
				}
			}
		}

		#endregion

		#region ISearchService Members

		/// <summary>
		/// used to implement add a server command
		/// </summary>
		public Group AddServer( Group aNewServer )
		{
			// The engine gets a clone inside a collection, which GetXMLHandle serializes as a
			// group list.
			var mServers = new ObservableCollection<Group>();
			mServers.Add( aNewServer.Clone() );

			var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.ADD_GROUP, CommandData = mServers, IsDispatcher = false };
			mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
			mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
			FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
			// The result is whatever the ADD_GROUP reply stored in SendBackData by the time
			// ExecuteCommnad returns; if nothing was stored the cast gives null.
			return (Group)mNewFindSQLCommandStructure.SendBackData;
		}

		/// <summary>
		/// used to implement delete a server command
		/// </summary>
		public bool DeleteServer( Group aServer )
		{
			var mServers = new ObservableCollection<Group>();
			mServers.Add( aServer.Clone() );

			var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.DELETE_GROUP, CommandData = mServers, IsDispatcher = false };
			mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
			mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
			FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
			// Returns true without checking the outcome; engine errors are reported through the
			// message box in EngineRequestHandle.
			return true;
		}


		/// <summary>
		/// used to implement add active search command
		/// </summary>
		public Set AddSearch( Set aNewSearch )
		{
			var mSearches = new ObservableCollection<Set>();
			mSearches.Add( aNewSearch.Clone() );

			var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.ADD_SEARCH, CommandData = mSearches };
			mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
			mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
			mNewFindSQLCommandStructure.IsDispatcher = false;
			FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
			return (Set)mNewFindSQLCommandStructure.SendBackData;
		}

		/// <summary>
		/// used to implement delete active search command
		/// </summary>
		public bool DeleteSearch( Set aSearch )
		{
			// Wraps the single search so both overloads send the same DELETE_SEARCH command.
			return DeleteSearch( new Set[] { aSearch } );
		}

		/// <summary>
		/// support multi select command
		/// </summary>
		public bool DeleteSearch( IEnumerable<Set> aSearches )
		{
			// Each search is cloned, so the list sent to the engine is separate from the instances
			// in FSearches.
			var mSearches = new ObservableCollection<Set>();
			foreach( var item in aSearches )
			{
				mSearches.Add( item.Clone() );
			}

			var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.DELETE_SEARCH, CommandData = mSearches };
			mNewFindSQLCommandStructure.IsDispatcher = false;
			mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
			mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
			FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
			return true;
		}

		/// <summary>
		/// used to implement rename active search command
		/// </summary>
		public bool RenameSearch( Set aSearch )
		{
			var mSearches = new ObservableCollection<Set>();
			mSearches.Add( aSearch.Clone() );

			var mNewFindSQLCommandStructure = new FindSQLCommandStructure { Command = FindSQLCommand.RENAME_SEARCH, CommandData = mSearches };
			mNewFindSQLCommandStructure.IsDispatcher = false;
			mNewFindSQLCommandStructure.GetXML = GetXMLHandle;
			mNewFindSQLCommandStructure.EngineRequest = EngineRequestHandle;
			FEngineService.ExecuteCommnad( mNewFindSQLCommandStructure );
			// The breadcrumb is refreshed after the command so it can show the name set by the
			// RENAME_SEARCH reply.
			FContainer.GetExportedValue<IFindSQLMainService>().RefreshBreadcrumb();
			return true;
		}

		/// <summary>
		/// used to implement show all servers's  searches command
		/// </summary>
		public ReadOnlySearchList LoadAllSearches()
		{
			// Returns the shared search list at once; it fills as LOAD_SEARCHES replies are
			// applied.
			TryToLoadSearchesFormEngine();
			return this.Searches;
		}


		/// <summary>
		/// used to implement show some server's  searches command,this opration by bind to treeview searchitem property isexpended.
		/// </summary>
		public ReadOnlySearchList GetSearchesOfServer( Group aServer )
		{
			// Without a type, the local source type is loaded.
			TryToLoadSearchesFormEngine( aServer, SourceType.Local );
			return aServer.LoadedInfo.GetSearches();
		}

		public ReadOnlySearchList GetSearchesOfServer( Group aServer, SourceType aType )
		{
			TryToLoadSearchesFormEngine( aServer, aType );
			return aServer.LoadedInfo.GetSearches( aType );
		}
		#endregion

		// Moved from the other version's copy of this service.
		public Boolean IsSearchExist(Set aSearch)
		{
			// Searches only receives Sets through MergeSearch, which keeps IDs unique, so
			// SingleOrDefault finds zero or one match.
			if (Searches.HasElement())
			{
				return (Searches.SingleOrDefault(s => s.ID.Equals(aSearch.ID)) != null);
			}
			return false;
		}
	}
}
