/*
 * Runs the top database objects summary page, exported to MEF under "TopDBObject" as a NonShared
 * part, so each import gets its own controller. It follows the same override pattern as the batch
 * page but works on the DBObjs collection of a set. Breadcrumb items use the object's Name rather
 * than SQLName. Its grid adds object type and schema columns. Incoming objects are merged into the
 * current set's source either by appending them all or by matching each through IndexOf. They
 * refresh grid rows only when they belong to the set currently shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export("TopDBObject", typeof (ISummaryPageController))]
	internal class SummaryObjectPageController : SummaryPageBaseController
	{
		/// <summary>
		/// This command is bound to the Object column and adds the selected object to the
		/// breadcrumb trail.
		/// </summary>
		private readonly DelegateCommand FViewDBObjectDetailCommand;
		/// <summary>
		/// This command is bound to the DDL Script column and receives the clicked row's data as
		/// its parameter.
		/// </summary>
		private readonly DelegateCommand FViewQueryTextDetailCommand;

		[ImportingConstructor]
		public SummaryObjectPageController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel)
			: base(aContainer, aViewModel)
		{
			FViewDBObjectDetailCommand = new DelegateCommand(ViewObjectDetailCommandHandle);
			FViewQueryTextDetailCommand = new DelegateCommand(ViewQueryTextDetailCommandHandle);
		}

		private void ViewQueryTextDetailCommandHandle(object aData)
		{
			LoadQueryTextDetail(aData, SQLDetailType.Object);
		}

		private void ViewObjectDetailCommandHandle()
		{
			var findSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
			DBObject obj = null;
			// The selected row must be a DBObject; the cast throws otherwise.
			obj = (DBObject)FSQLListViewModel.Value.SelectedSQL;

			var breadCrumbList = new ObservableCollection<BreadcrumbItemHost>();
			foreach (var sql in FTopSQLs)
			{
				// Each entry in FTopSQLs is cast to DBObject to read its Name, so the list must
				// hold only database objects.
				var dbObj = (DBObject)sql;
				breadCrumbList.Add(
						new BreadcrumbItemHost(new SimpleBreadcrumbItem(dbObj.Name, sql.ID, null, CurrentSet),
						                       ((BreadcrumbItemType.DBObject).ToString())));
			}

			findSQLMainService.AddBreadcrumbItem(
					new BreadcrumbItemHost(new SimpleBreadcrumbItem(obj.Name, obj.ID, null, CurrentSet),
							((BreadcrumbItemType.DBObject).ToString())), false, breadCrumbList);
		}

		protected override void ClearSQLSource(SetDataModel aSet)
		{
			aSet.DBObjs.Clear();
		}

		protected override bool HasSQLSource(SetDataModel aSet)
		{
			return CollectionUtils.HasElement(aSet.DBObjs);
		}

		protected override void UpdateSQLSource(Set aSet, Set aCurrentSetSource)
		{
			// Incoming objects are merged only when there are any. An empty source takes them all
			// at once; otherwise each goes through the single-item overload. Example: source [X]
			// and incoming [X2, Y], where X2 equals X, leaves [X, Y] with X updated from X2.
			if (CollectionUtils.HasElement(aSet.DBObjs))
			{
				if (!CollectionUtils.HasElement(aCurrentSetSource.DBObjs))
				{
					aCurrentSetSource.DBObjs.AddRange(aSet.DBObjs);
					return;
				}
				foreach (DBObject aNewSQL in aSet.DBObjs)
				{
					UpdateSQLSource(aNewSQL, aCurrentSetSource);
				}
			}
		}

		protected override void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource)
		{
			var aNewDBObject = (DBObject)aNewSQL;
			// IndexOf matches through DBObject equality: an equal object is updated in place, and
			// anything else is appended.
			var lIndex = aCurrentSetSource.DBObjs.IndexOf(aNewDBObject);
			if (lIndex == -1)
			{
				aCurrentSetSource.DBObjs.Add(aNewDBObject);
				return;
			}
			var lBatch = aCurrentSetSource.DBObjs[lIndex];
			lBatch.Update(aNewDBObject);
		}

		protected override void UpdateWorkLoadObjDetailInfos(Set aSet)
		{
			if (CollectionUtils.HasElement(aSet.DBObjs))
			{
				// The grid layout is built once, from the first object that arrives.
				if (!FIsGirdStatColumnBuilded)
				{
					FIsGirdStatColumnBuilded.Value = true;
					BuildGridLayout(aSet.DBObjs[0]);
				}
				// Objects from a set other than the one shown are not applied to the grid.
				if (aSet.ID == CurrentSet.Set.ID)
				{
					foreach (var newsql in aSet.DBObjs)
					{
						// The shown object is updated before its grid row refresh and the detail
						// update, so both see the new values.
						var currentsql = CollectionUtils.Single<DBObject>(CurrentSet.DBObjs, newsql.ID);
						currentsql.Update(newsql);
						RefleshGridRowData(currentsql);

						UpdateWorkLoadObjDetailInfo(currentsql);
					}
				}
			}
		}

		protected override ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL)
		{
			// The Object column is unbound, and its field name comes from
			// StatisticsUtil.ObjectColumn rather than from a property name.
			var columns = new ObservableCollection<ColumnDataModel>
			              	{
			              		new UnboundHyperlinkColumnDataModel
			              			{
			              				Header = "Object",
			              				FieldName = StatisticsUtil.ObjectColumn,
			              				ViewDetailCommand = FViewDBObjectDetailCommand,
										Tag = "SQLInfoList",
			              			}
			              	};
			// The DDL Script, Object Type and Schema Name columns are skipped for the dummy SQL
			// used to generate columns. In that case the layout has only the Object column and the
			// shared base columns.
			if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)
			{
				columns.Add(new LookUpEditColumnDataModel
				            	{
				            		Header = "DDL Script",
				            		FieldName = "SQLTextShort",
				            		ViewDetailCommand = FViewQueryTextDetailCommand
				            	});
				columns.Add(new ColumnDataModel {Header = "Object Type", FieldName = "DBType"});
				columns.Add(new ColumnDataModel {Header = "Schema Name", FieldName = "Schema"});
			}
			columns.AddRange(CreateColumnForBaseSQL(aSQL, SQLDetailType.Object));

			return columns;
		}

		protected override DataType SQLDataType
		{
			get { return DataType.TopObject; }
		}

		protected override FindSQLCommand LoadSQLListCommand
		{
			get { return FindSQLCommand.LoadDBObjectList_Req; }
		}

		protected override int CollectedSQLCount
		{
			get { return CurrentSet.DBObjs.Count; }
		}

		protected override IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet)
		{
			var lAggregationBaseOnObj = new List<BaseSQL>(aSet.DBObjs);
			// Orders a copy of the set's objects, highest first, by the statistic that the current
			// aggregation mode names.
			return lAggregationBaseOnObj.OrderByDescending(sql => sql.SQLActaulStatList[FSummaryPageService.Value.AggregationMode.StatName].Value);
		}

		public override SummaryPage SQLPage
		{
			get { return SummaryPage.TopDBObject; }
		}

		protected override SummaryPageMetadataBase CreatePageMetadata()
		{
			return new SummaryObjectPageMetadata();
		}

		protected override void DoInitialize()
		{
			// Hides the send-to option on the list and sets the dock layout for the object page.
			FSQLListViewModel.Value.SentToUIAVisibility = false;
			FSummaryPageViewModel.Value.CustomLayoutName = "FindSQLSummaryPageViewObjectDock";
		}

		protected override void OnCurrentSetChanged()
		{
			base.OnCurrentSetChanged();
			// The list layout file depends on the current set's source type, when there is a
			// current set. The lookup throws if no layout is registered for that source type or for
			// the object page.
			if (CurrentSet != null)
				FSQLListViewModel.Value.CustomLayoutName =
					(string)
						SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.SummaryObjectPage];
			// A SQL Trace source gets its own help topic; any other source, or no current set,
			// gets the general topic.
			if (CurrentSet != null && CurrentSet.SSourceType == SourceType.SQLTrace)
			{
				FSummaryPageViewModel.Value.HelpTopic = "Top_Database_Objects_Page_SQLTrace";
				FSQLListViewModel.Value.HelpTopic = "Top_Database_Objects_Page_SQLTrace";
			}
			else
			{
				FSummaryPageViewModel.Value.HelpTopic = "Top_Database_Objects_Page";
				FSQLListViewModel.Value.HelpTopic = "Top_Database_Objects_Page";
			}
		}
	}
}
