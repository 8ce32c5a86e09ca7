/*
 * Runs the top-batches summary page, exported to MEF under "TopBatch" and filling in the
 * batch-specific overrides of SummaryPageBaseController. The overrides clear, test, merge, refresh
 * and rank the Batchs collection of a set, build the grid columns, and pick layouts and help
 * topics. The two commands created in the constructor are bound to grid columns: one adds the
 * selected batch to the breadcrumb trail, the other loads its query text detail.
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
	[Export("TopBatch", typeof (ISummaryPageController))]
	internal class SummaryBatchPageController : SummaryPageBaseController
	{
		private readonly DelegateCommand FViewBatchDetailCommand;
		private readonly DelegateCommand FViewQueryTextDetailCommand;

		[ImportingConstructor]
		public SummaryBatchPageController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel)
			: base(aContainer, aViewModel)
		{
			// These are created once, so every column set that BuildGridColumns returns shares the
			// same command instances.
			FViewBatchDetailCommand = new DelegateCommand(ViewBatchDetailCommandHandle);
			FViewQueryTextDetailCommand = new DelegateCommand(ViewQueryTextCommandHandle);
		}

		private void ViewQueryTextCommandHandle(object aData)
		{
			LoadQueryTextDetail(aData, SQLDetailType.Batch);
		}

		private void ViewBatchDetailCommandHandle()
		{
			var findSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
			BatchSQL batch = null;
			// The selected row must be a BatchSQL; the cast throws otherwise.
			batch = (BatchSQL)FSQLListViewModel.Value.SelectedSQL;

			// Holds one entry per batch in FTopSQLs, in the same order, each tagged as a Batch of
			// the current set; it is passed along with the selected batch's entry.
			var breadCrumbList = new ObservableCollection<BreadcrumbItemHost>();
			foreach (var sql in FTopSQLs)
			{
				breadCrumbList.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(sql.SQLName, sql.ID, null, CurrentSet),
						((BreadcrumbItemType.Batch).ToString())));
			}

			findSQLMainService.AddBreadcrumbItem(
					new BreadcrumbItemHost(new SimpleBreadcrumbItem(batch.SQLName, batch.ID, null, CurrentSet),
							((BreadcrumbItemType.Batch).ToString())), false, breadCrumbList);
		}

		protected override void ClearSQLSource(SetDataModel aSet)
		{
			aSet.Batchs.Clear();
		}

		protected override bool HasSQLSource(SetDataModel aSet)
		{
			return CollectionUtils.HasElement(aSet.Batchs);
		}

		protected override void UpdateSQLSource(Set aSet, Set aCurrentSetSource)
		{
			// When the source holds no batches, all incoming ones are appended at once; otherwise
			// each is merged on its own. Example: source [A] and incoming [A2, C], where A2 equals
			// A, leaves [A, C] with A updated from A2.
			if (CollectionUtils.HasElement(aSet.Batchs))
			{
				if (!CollectionUtils.HasElement(aCurrentSetSource.Batchs))
				{
					aCurrentSetSource.Batchs.AddRange(aSet.Batchs);
					return;
				}
				foreach (BatchSQL aNewSQL in aSet.Batchs)
				{
					UpdateSQLSource(aNewSQL, aCurrentSetSource);
				}
			}
		}

		protected override void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource)
		{
			var aNewBatch = (BatchSQL)aNewSQL;
			BatchSQL lBatch = null;
			// IndexOf matches through BatchSQL equality, so an incoming batch updates an existing
			// one only when it compares equal; otherwise it is appended.
			var lIndex = aCurrentSetSource.Batchs.IndexOf(aNewBatch);
			if (lIndex == -1)
			{
				aCurrentSetSource.Batchs.Add(aNewBatch);
				return;
			}
			lBatch = aCurrentSetSource.Batchs[lIndex];
			lBatch.Update(aNewBatch);
		}

		protected override void UpdateWorkLoadObjDetailInfos(Set aSet)
		{
			// The grid layout is built only once, from the first batch that arrives, and the flag
			// stops later calls from rebuilding it.
			if (CollectionUtils.HasElement(aSet.Batchs))
			{
				if (!FIsGirdStatColumnBuilded)
				{
					FIsGirdStatColumnBuilded.Value = true;
					BuildGridLayout(aSet.Batchs[0]);
				}
				// Rows are refreshed only for the set currently shown.
				if (aSet.ID == CurrentSet.Set.ID)
				{
					foreach (var newsql in aSet.Batchs)
					{
						// The shown batch is updated before the row refresh and the detail update,
						// so both see the new values.
						var currentsql = CollectionUtils.Single<BatchSQL>(CurrentSet.Batchs, newsql.ID);
						currentsql.Update(newsql);
						RefleshGridRowData(currentsql);

						UpdateWorkLoadObjDetailInfo(currentsql);
					}
				}
			}
		}

		protected override ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL)
		{
			var columns = new ObservableCollection<ColumnDataModel>
			              	{
			              		new HyperlinkColumnDataModel
			              			{
			              				Header = "Batch",
			              				FieldName = "SQLNameObj",
			              				ViewDetailCommand = FViewBatchDetailCommand,
			              			}
			              	};
			// The dummy SQL used to generate columns gets no Query Text column, so its layout is
			// the Batch column plus the shared base columns.
			if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)
			{
				columns.Add(new LookUpEditColumnDataModel
				            	{
				            		Header = "Query Text",
				            		FieldName = "SQLTextShort",
				            		ViewDetailCommand = FViewQueryTextDetailCommand
				            	});
			}
			columns.AddRange(CreateColumnForBaseSQL(aSQL, SQLDetailType.Batch));

			return columns;
		}

		protected override DataType SQLDataType
		{
			get { return DataType.TopBatch; }
		}

		protected override FindSQLCommand LoadSQLListCommand
		{
			get { return FindSQLCommand.LoadBatchList_Req; }
		}

		protected override int CollectedSQLCount
		{
			get { return CurrentSet.Batchs.Count; }
		}

		protected override IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet)
		{
			var lAggregationBaseOnBatch = new List<BaseSQL>(aSet.Batchs);
			// Orders a copy by the statistic that the current aggregation mode names, highest
			// first: values 5, 12 and 8 come out as 12, 8, 5.
			return lAggregationBaseOnBatch.OrderByDescending(sql => sql.SQLActaulStatList[FSummaryPageService.Value.AggregationMode.StatName].Value);
		}

		public override SummaryPage SQLPage
		{
			get { return SummaryPage.TopBatch; }
		}

		protected override SummaryPageMetadataBase CreatePageMetadata()
		{
			return new SummaryBatchPageMetadata();
		}

		protected override void DoInitialize()
		{
			FSQLListViewModel.Value.SentToUIAVisibility = false;
			FSummaryPageViewModel.Value.CustomLayoutName = "FindSQLSummaryPageViewBatchDock";
		}

		protected override void OnCurrentSetChanged()
		{
			base.OnCurrentSetChanged();
			// The layout is chosen from CurrentSet only when one is loaded.
			if (CurrentSet != null)
				FSQLListViewModel.Value.CustomLayoutName =
					(string)
						SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.SummaryBatchPage];

			// A SQL Trace source gets its own help topic; any other source, or no current set,
			// gets the general one.
			if (CurrentSet != null && CurrentSet.SSourceType == SourceType.SQLTrace)
			{
				FSummaryPageViewModel.Value.HelpTopic = "Top_Batches_Page_SQLTrace";
				FSQLListViewModel.Value.HelpTopic = "Top_Batches_Page_SQLTrace";
			}
			else
			{
				FSummaryPageViewModel.Value.HelpTopic = "Top_Batches_Page";
				FSQLListViewModel.Value.HelpTopic = "Top_Batches_Page";
			}
		}

	}
}
