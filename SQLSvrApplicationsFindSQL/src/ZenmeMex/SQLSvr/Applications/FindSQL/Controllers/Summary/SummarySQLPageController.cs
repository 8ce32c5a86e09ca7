/*
 * Drives the summary page that lists the top SQL statements of the current set. MEF exports it
 * under the "TopSQL" contract with a new instance per import. The grid columns built here link to
 * four commands, and their handlers read the selected row and push a breadcrumb, with a sibling
 * list taken from FTopSQLs, to IFindSQLMainService. The base-class overrides merge newly loaded
 * SQLs into the current set, refresh rows that already exist in place, and order rows by the
 * statistic of the current aggregation mode, highest first. When the current set changes, the list
 * layout and the help topics are picked from the set's source type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Main;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
	/// <summary>
	/// NonShared gives each import its own controller, so each page instance owns its own four
	/// command objects.
	/// </summary>
	[PartCreationPolicy( CreationPolicy.NonShared ), Export( "TopSQL", typeof( ISummaryPageController ) )]
	internal class SummarySQLPageController : SummaryPageBaseController
	{
		#region Fields
        /// <summary>
        /// These commands are created once in the constructor and then bound to the hyperlink
        /// columns in BuildGridColumns, so every grid rebuild reuses the same instances.
        /// </summary>
        private readonly DelegateCommand FViewSQLDetailCommand;
        private readonly DelegateCommand FViewBatchDetailCommand;
        private readonly DelegateCommand FViewDBObjectDetailCommand;
        private readonly DelegateCommand FViewQueryTextDetailCommand;
		#endregion Fields



		#region Constructors

		[ImportingConstructor]
		public SummarySQLPageController( CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel ): base( aContainer, aViewModel )
		{
            //init DelegateCommand
            FViewSQLDetailCommand = new DelegateCommand(ViewSQLDetailCommandHandle);
            FViewBatchDetailCommand = new DelegateCommand(ViewBatchDetailCommandHandle);
            FViewDBObjectDetailCommand = new DelegateCommand(ViewObjectDetailCommandHandle);
            FViewQueryTextDetailCommand = new DelegateCommand(ViewQueryTextCommandHandle);
		}
		#endregion Constructors



		#region Methods
        /// <summary>
        /// Unlike the other handlers, this one gets the clicked row as the command parameter
        /// instead of reading SelectedSQL, and it passes that row on with the SQL detail type.
        /// </summary>
        private void ViewQueryTextCommandHandle( object aData )
        {
            LoadQueryTextDetail( aData, SQLDetailType.SQL );
        }

        /// <summary>
        /// The breadcrumb type follows where the statement lives: a batch takes precedence over an
        /// object when both flags are set, and plain SQL is used otherwise.
        /// </summary>
        private void ViewSQLDetailCommandHandle()
        {
            IFindSQLMainService mainService = FContainer.GetExportedValue<IFindSQLMainService>();
            // The handler expects the selected row to be a WorkloadSQL, because the type flags,
            // name and ID below are read from it.
            WorkloadSQL sql = FSQLListViewModel.Value.SelectedSQL as WorkloadSQL;

            //Breadcrumb item
            BreadcrumbItemType type = BreadcrumbItemType.SQL;
            if( sql.IsSQLInBatch )
            {
                type = BreadcrumbItemType.SQLInBatch;
            }
            else if( sql.IsSQLInObject )
            {
                type = BreadcrumbItemType.SQLInObject;
            }//else use BreadcrumbItemType.SQL

            //Breadcrumb item list
            ObservableCollection<BreadcrumbItemHost> breadcrumbItemList = new ObservableCollection<BreadcrumbItemHost>();
            // Each top SQL becomes one sibling entry, in FTopSQLs order, and each is typed by the
            // same batch-then-object rule as the selected statement.
            foreach( WorkloadSQL subsql in FTopSQLs )
            {
                //Breadcrumb item
                BreadcrumbItemType subType = BreadcrumbItemType.SQL;
                if( subsql.IsSQLInBatch )
                {
                    subType = BreadcrumbItemType.SQLInBatch;
                }
                else if( subsql.IsSQLInObject )
                {
                    subType = BreadcrumbItemType.SQLInObject;
                }//else use BreadcrumbItemType.SQL

                //Breadcrumb item list
                breadcrumbItemList.Add( new BreadcrumbItemHost(new SimpleBreadcrumbItem(subsql.SQLName, subsql.ID, null, CurrentSet), subType.ToString() ) );
            }

            //add history
            mainService.AddBreadcrumbItem( new BreadcrumbItemHost(new SimpleBreadcrumbItem(sql.SQLName, sql.ID, null, CurrentSet), type.ToString()), false, breadcrumbItemList );
        }

        /// <summary>
        /// Looks up the selected statement's parent batch in the current set by RefBatchID. Its
        /// siblings are one entry per distinct batch among the top SQLs.
        /// </summary>
        private void ViewBatchDetailCommandHandle()
        {
            IFindSQLMainService mainService = FContainer.GetExportedValue<IFindSQLMainService>();
            BatchSQL parentBatch = null;
            WorkloadSQL batchSQL = (WorkloadSQL)FSQLListViewModel.Value.SelectedSQL;

            //Breadcrumb item
            parentBatch = CollectionUtils.SingleOrDefault<BatchSQL>( CurrentSet.Batchs, batchSQL.RefBatchID );
            // When the batch is not in the set, a BatchSQL is built from the ID alone, so the
            // breadcrumb still carries the right ID.
            if( parentBatch == null ) // from statis SQL with server collection
            {
                parentBatch = new BatchSQL( batchSQL.RefBatchID );
            }

            //Breadcrumb item list
            ObservableCollection<BreadcrumbItemHost> breadcrumbItemList = new ObservableCollection<BreadcrumbItemHost>();
            // Grouping by batch display name yields one sibling per distinct batch name, and the
            // first member of each group supplies the RefBatchID. For example, top SQLs in batches
            // A, A and B plus one outside any batch give two entries, A and B. The empty-key group
            // is skipped.
            IEnumerable<IGrouping<string, BaseSQL>> grouBatchs = FTopSQLs.GroupBy( aSQL => ( ( WorkloadSQL ) aSQL ).RefBatchDisplayName.ToString() );
            foreach( IGrouping<string, BaseSQL> group in grouBatchs )
            {
                if( !string.IsNullOrEmpty( group.Key ) )
                {
                    foreach( BaseSQL sql in group )
                    {
                        WorkloadSQL tempSQL = (WorkloadSQL) sql;
                        breadcrumbItemList.Add( new BreadcrumbItemHost( new SimpleBreadcrumbItem( @group.Key, tempSQL.RefBatchID, null, CurrentSet ), BreadcrumbItemType.Batch.ToString() ) );
                        // Only the first member of a group is needed, so the loop stops after
                        // adding it.
                        break;
                    }
                }
            }

            //add history
            mainService.AddBreadcrumbItem( new BreadcrumbItemHost( new SimpleBreadcrumbItem( parentBatch.SQLName, parentBatch.ID, null, CurrentSet ), BreadcrumbItemType.Batch.ToString() ), false, breadcrumbItemList );
        }

        /// <summary>
        /// Works like the batch handler, but for the database object that contains the selected
        /// statement.
        /// </summary>
        private void ViewObjectDetailCommandHandle()
        {
            IFindSQLMainService mainService = FContainer.GetExportedValue<IFindSQLMainService>();
            DBObject parentObject = null;
            WorkloadSQL objectSQL = (WorkloadSQL)FSQLListViewModel.Value.SelectedSQL;

            //Breadcrumb item
            parentObject = CollectionUtils.SingleOrDefault<DBObject>( CurrentSet.DBObjs, objectSQL.RefObjectID );
            if( parentObject == null ) // from statis SQL with server collection
            {
                // A DBObject built from the ID alone has no name, so the name is copied from the
                // statement's object column in SQLInfoList.
                parentObject = new DBObject( objectSQL.RefObjectID );
                parentObject.Name = objectSQL.SQLInfoList[StatisticsUtil.ObjectColumn];
            }

            //Breadcrumb item list
            ObservableCollection<BreadcrumbItemHost> breadcrumbItemList = new ObservableCollection<BreadcrumbItemHost>();
            // Groups are keyed by the object display name, but each entry's label is read from the
            // first member's SQLInfoList object column, the same source as the fallback name
            // above.
            IEnumerable<IGrouping<string, BaseSQL>> grouObjects = FTopSQLs.GroupBy( aSQL => ( ( WorkloadSQL ) aSQL ).RefObjectDisplayName.ToString() );
            foreach( IGrouping<string, BaseSQL> group in grouObjects )
            {
                if( !string.IsNullOrEmpty(@group.Key) )
                {
                    foreach( BaseSQL sql in @group )
                    {
                        WorkloadSQL tempSQL = (WorkloadSQL)sql;
                        string objectName = tempSQL.SQLInfoList[StatisticsUtil.ObjectColumn];

                        breadcrumbItemList.Add( new BreadcrumbItemHost(new SimpleBreadcrumbItem(objectName, tempSQL.RefObjectID, null, CurrentSet), BreadcrumbItemType.DBObject.ToString() ) );
                        break;
                    }
                }
            }

            //add history
            mainService.AddBreadcrumbItem( new BreadcrumbItemHost(new SimpleBreadcrumbItem(parentObject.Name, parentObject.ID, null, CurrentSet), BreadcrumbItemType.DBObject.ToString()), false, breadcrumbItemList );
        }

		protected override void ClearSQLSource( SetDataModel aSet )
		{
			aSet.SQLs.Clear();
		}

        protected override bool HasSQLSource( SetDataModel aSet )
        {
            return aSet.SQLs.HasElement();
        }

		/// <summary>
		/// Merges a freshly loaded set into the current one and does nothing if the loaded set has
		/// no SQLs. An empty target takes everything in one AddRange; otherwise each SQL goes
		/// through the per-item overload so existing rows are updated and not duplicated.
		/// </summary>
		protected override void UpdateSQLSource( Set aSet, Set aCurrentSetSource )
		{
			if( aSet.SQLs.HasElement() )
			{
				if( !aCurrentSetSource.SQLs.HasElement() )
				{
					aCurrentSetSource.SQLs.AddRange( aSet.SQLs );
				}
				else
				{
					foreach( WorkloadSQL sql in aSet.SQLs )
					{
						UpdateSQLSource( sql, aCurrentSetSource );
					}
				}
			}
		}

		protected override void UpdateSQLSource( BaseSQL aNewSQL, Set aCurrentSetSource )
		{
			WorkloadSQL sql = ( WorkloadSQL ) aNewSQL;
			// IndexOf finds a match through the SQL type's equality. A match is updated in place,
			// so the instance the grid already holds stays current; a statement without a match is
			// appended.
			int index = aCurrentSetSource.SQLs.IndexOf( sql );
			if( index == -1 )
			{
				aCurrentSetSource.SQLs.Add( sql );
			}
			else
			{
				aCurrentSetSource.SQLs[index].Update( sql );
			}
		}

		/// <summary>
		/// Builds the statistic columns once, from the first SQL of the first non-empty set, and
		/// afterwards only refreshes rows when the loaded set is the one on display.
		/// </summary>
		protected override void UpdateWorkLoadObjDetailInfos( Set aSet )
		{
			if( aSet.SQLs.HasElement() )
			{
				if( FIsGirdStatColumnBuilded == false )
				{
                    FIsGirdStatColumnBuilded.Value = true;
					BuildGridLayout( aSet.SQLs[0] );
				}

				if( aSet.ID == CurrentSet.Set.ID )
				{//after refresh search data
                    WorkloadSQL currentSQL = null;
					foreach( WorkloadSQL sql in aSet.SQLs )
					{
                        // Each incoming SQL is matched by ID to the row already in the current
                        // set. That row is updated before the grid row and detail info are
                        // refreshed, so both refreshes see the new values.
                        currentSQL = CurrentSet.SQLs.Single(sql.ID);

                        currentSQL.Update(sql);

                        RefleshGridRowData(currentSQL);
                        UpdateWorkLoadObjDetailInfo(currentSQL);
					}
				}

			}
		}

		/// <summary>
		/// The SQL hyperlink column always comes first. The Batch, Object and Query Text columns
		/// are added only for a real statement, not for the dummy used to generate columns. The
		/// statistic columns from CreateColumnForBaseSQL are always appended last.
		/// </summary>
		protected override ObservableCollection<ColumnDataModel> BuildGridColumns( BaseSQL aSQL )
		{
            ObservableCollection<ColumnDataModel> columns = new ObservableCollection<ColumnDataModel>
			                                                	{
			                                                		new HyperlinkColumnDataModel
			                                                			{
			                                                				Header = "SQL",
			                                                				FieldName = "SQLNameObj",
			                                                				ViewDetailCommand = FViewSQLDetailCommand
			                                                			}
			                                                	};

			if( aSQL != FindSQLCommon.DummySQLForGenerateColumn )
			{
				columns.Add( new HyperlinkColumnDataModel
                {
                    Header = "Batch",
                    FieldName = "RefBatchDisplayName",
                    ViewDetailCommand = FViewBatchDetailCommand
                } );
                // The Object column is unbound: its value is looked up under the object column key
                // of each row's SQLInfoList, which its Tag names.
                columns.Add( new UnboundHyperlinkColumnDataModel
                {
                    Header = "Object",
                    FieldName = StatisticsUtil.ObjectColumn,
                    Tag = "SQLInfoList",//used for store the object name
                    ViewDetailCommand = FViewDBObjectDetailCommand
                } );
                columns.Add( new LookUpEditColumnDataModel
                                                 {
                                                     Header = "Query Text",
                                                     FieldName = "SQLTextShort",
                                                     ViewDetailCommand = FViewQueryTextDetailCommand
                                                 } );
			}

	        columns.AddRange( CreateColumnForBaseSQL( aSQL, SQLDetailType.SQL ) );

			return columns;
		}
		#endregion Methods


		#region Override Properties
        protected override DataType SQLDataType
        {
            get
            {
                return DataType.SQL;
            }
        }

        protected override FindSQLCommand LoadSQLListCommand
        {
            get
            {
                return FindSQLCommand.LoadFSTopWorkloadSQLListCommand;
            }
        }

        /// <summary>
        /// The collected count is the number of SQLs in the current set, not the number of top
        /// rows.
        /// </summary>
        protected override int CollectedSQLCount
        {
            get
            {
                return CurrentSet.SQLs.Count;
            }
        }

        /// <summary>
        /// get ordered list by aggregation mode
        /// </summary>
        /// <param name="aSet"></param>
        /// <returns></returns>
        protected override IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet)
        {
            // The SQLs are copied first so that sorting never reorders the set's own collection.
            // The key is the value of the statistic named by the current aggregation mode, highest
            // first; values 5, 12 and 8 come out as 12, 8, 5.
            List<BaseSQL> sqls = new List<BaseSQL>(aSet.SQLs);
            return sqls.OrderByDescending(sql => sql.SQLActaulStatList[FSummaryPageService.Value.AggregationMode.StatName].Value);
        }
		#endregion Override Properties



        #region Override
        public override SummaryPage SQLPage
        {
            get
            {
                return SummaryPage.SQL;
            }
        }

        protected override SummaryPageMetadataBase CreatePageMetadata()
        {
            return new SummarySQLPageMetadata();
        }

        protected override void DoInitialize()
        {
            FSQLListViewModel.Value.SentToUIAVisibility = true;
            FSummaryPageViewModel.Value.CustomLayoutName = "FindSQLSummaryPageViewSQLDock";
        }

        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();

            // The layout is chosen from CurrentSet only when one is loaded; a null CurrentSet
            // falls through to the default help topic.
            if( CurrentSet != null )
            {
                // The layout file is chosen by two keys, the set's source type and then the
                // summary SQL page entry.
                FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.SummarySQLPage];
            }
            // Sets loaded from a text file get the trace-specific help topic on both view models;
            // every other source gets the general topic.
            if( CurrentSet != null
                && CurrentSet.SSourceType == SourceType.TextFile )
            {
                FSummaryPageViewModel.Value.HelpTopic = "Top_SQL_Statements_Page_SQLTrace";
                FSQLListViewModel.Value.HelpTopic = "Top_SQL_Statements_Page_SQLTrace";
            }
            else
            {
                FSummaryPageViewModel.Value.HelpTopic = "Top_SQL_Statements_Page";
                FSQLListViewModel.Value.HelpTopic = "Top_SQL_Statements_Page";
            }
        }
        #endregion Override
    }
}
