/*
 * Defines the view model behind grids that list SQL statements in the FindSQL screens, and a
 * statistics variant that reuses it. It holds the grid's columns, the rows as any IEnumerable, the
 * single and multiple selections, a percentage view list with its selected item, layout and help
 * names, and a send-to-UIA command with its visibility. A static table maps each source type and
 * grid page to a layout name. Setters store and notify only on a change, and LoadLayout and
 * SaveLayout hand layout work to the view. MEF makes a new instance per import.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    #region 命名空间引用
    using System;
    using System.Windows;
    using System.Windows.Input;

    using System.Collections;
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using ZenmeMex.Common.Foundation;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Applications;
    using ZenmeMex.Common.Applications.DataModels;
    using ZenmeMex.Common.Applications.ViewModels;
    using ZenmeMex.Common.Applications.Views;

    using ZenmeMex.SQLSvr.Domain.Common;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Applications;
    using ZenmeMex.SQLSvr.Applications.Common;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    #endregion
    #region SQLDetailsSQLListViewModel
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class SQLListViewModel : WorkspaceViewModel<ISQLListView>
    {
        #region Consts
        private const string C_Prop_SQLGridColumns = "SQLGridColumns";
        private const string C_Prop_SQLList = "SQLList";
        /// <summary>
        /// Public, unlike most of these names, so code outside the class can match a
        /// PropertyChanged event for the selection against it.
        /// </summary>
        public const string C_Prop_SelectedSQL = "SelectedSQL";
        private const string C_Prop_SelectedSQLs = "SelectedSQLs";
        private const string C_Prop_IsMultiSelected = "IsMultiSelected";
        private const string C_Prop_CustomLayoutName = "CustomLayoutName";
        private const string C_Prop_SentToUIAVisibility = "SentToUIAVisibility";
        private const string C_Prop_SentToUIACommand = "SentToUIACommand";
        private const string C_Prop_PercentageViewList = "PercentageViewList";
        private const string C_Prop_HelpTopic = "HelpTopic";
        public const string C_Prop_SelectedPercentageView =
            "SelectedPercentageView";

        /// <summary>
        /// Layout name lookup: the outer key is the data source, the inner key the page that shows
        /// the grid; both sources list the same six page types with different names. Each string
        /// literal becomes an OnetimeMarker&lt;String&gt; through a conversion that type provides.
        /// Static, so every instance shares one table; readonly fixes only the reference, not the
        /// contents. A missing key throws KeyNotFoundException. For example,
        /// LayoutFiles[SourceType.SQLProfiler][SQLListLayoutFileType.SummarySQLPage] gives the
        /// marker made from FindSQLSummary_SQLProfiler_SQLListViewSQLGrid.
        /// </summary>
        public static readonly Dictionary<
            SourceType, Dictionary<
                SQLListLayoutFileType, OnetimeMarker<String>>>
            LayoutFiles = new Dictionary<
                SourceType, Dictionary<
                    SQLListLayoutFileType, OnetimeMarker<String>>>()
        {
            {
                SourceType.PlanCache, new Dictionary<
                    SQLListLayoutFileType, OnetimeMarker<String>>()
                {
                {
                    SQLListLayoutFileType.SQLDetailBatchPage,
                    "FindSQLSQLDetailsSQLListViewBatchGrid"
                },
                {
                    SQLListLayoutFileType.SQLDetailObjectPage,
                    "FindSQLSQLDetailsSQLListViewObjectGrid"
                },
                {
                    SQLListLayoutFileType.SQLDetailStatisticsPage,
                    "FindSQLSQLDetailsStatisticsViewGrid"
                },
                {
                    SQLListLayoutFileType.SummaryBatchPage,
                    "FindSQLSummarySQLListViewBatchGrid"
                },
                {
                    SQLListLayoutFileType.SummaryObjectPage,
                    "FindSQLSummarySQLListViewObjectGrid"
                },
                {
                    SQLListLayoutFileType.SummarySQLPage,
                    "FindSQLSummarySQLListViewSQLGrid"
                }
                }
            },
            {
                SourceType.SQLProfiler, new Dictionary<
                    SQLListLayoutFileType, OnetimeMarker<String>>()
                {
                {
                   SQLListLayoutFileType.SQLDetailBatchPage,
                    "FindSQLSQLDetails_SQLProfiler_SQLListViewBatchGrid"
                },
                {
                   SQLListLayoutFileType.SQLDetailObjectPage,
                    "FindSQLSQLDetails_SQLProfiler_SQLListViewObjectGrid"
                },
                {
                   SQLListLayoutFileType.SQLDetailStatisticsPage,
                    "FindSQLSQLDetails_SQLProfiler_StatisticsViewGrid"
                },
                {
                   SQLListLayoutFileType.SummaryBatchPage,
                    "FindSQLSummary_SQLProfiler_SQLListViewBatchGrid"
                },
                {
                   SQLListLayoutFileType.SummaryObjectPage,
                    "FindSQLSummary_SQLProfiler_SQLListViewObjectGrid"
                },
                {
                   SQLListLayoutFileType.SummarySQLPage,
                    "FindSQLSummary_SQLProfiler_SQLListViewSQLGrid"
                }
                }
            }
        };
        #endregion

        #region Data members
        private ObservableCollection<ColumnDataModel> FSQLGridColumns;
        /// <summary>
        /// Typed as IEnumerable so any sequence can be bound; the type of the rows is not fixed
        /// here.
        /// </summary>
        private IEnumerable FSQLList;
        /// <summary>
        /// Held as object, so no row type is required.
        /// </summary>
        private object FSelectedSQL;
        private IList FSelectedSQLs;
        /// <summary>
        /// Set independently of SelectedSQL and SelectedSQLs; callers keep them in step.
        /// </summary>
        private bool FIsMultiSelected;
        private string FCustomLayoutName;
        /// <summary>
        /// Nullable bool, so it has three states; it starts at false, not null, and in the setter
        /// null compares unequal to false, so switching between them raises a notification.
        /// </summary>
        private Nullable<bool> FSentToUIAVisibility = false;
        private ICommand FSentToUIACommand;
        private ObservableCollection<PercentageViewDataModel>
            FPercentageViewList;
        private string FHelpTopic;
        private PercentageViewDataModel FSelectedPercentageView;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SQLListViewModel(ISQLListView aView) : base(aView) { }
        #endregion

        #region Properties
        public ObservableCollection<ColumnDataModel> SQLGridColumns
        {
            get { return this.FSQLGridColumns; }
            set
            {
                // Replacing the columns collection raises a notification; edits inside it are
                // reported by ObservableCollection itself.
                if (this.FSQLGridColumns != value)
                {
                    this.FSQLGridColumns = value;
                    this.RaisePropertyChanged(C_Prop_SQLGridColumns);
                }
            }
        }

        public IEnumerable SQLList
        {
            get { return this.FSQLList; }
            set
            {
                if (this.FSQLList != value)
                {
                    this.FSQLList = value;
                    this.RaisePropertyChanged(C_Prop_SQLList);
                }
            }
        }

        public object SelectedSQL
        {
            get { return this.FSelectedSQL; }
            set
            {
                // Both sides are object, so this compares references: a different row object with
                // equal contents still raises a notification, and reassigning the same row raises
                // none.
                if (this.FSelectedSQL != value)
                {
                    this.FSelectedSQL = value;
                    this.RaisePropertyChanged(C_Prop_SelectedSQL);
                }
            }
        }

        public IList SelectedSQLs
        {
            get { return this.FSelectedSQLs; }
            set
            {
                // Compared by reference, so adding or removing items in the current list raises no
                // notification for SelectedSQLs; assign a new list for bindings to re-read it.
                if (this.FSelectedSQLs != value)
                {
                    this.FSelectedSQLs = value;
                    this.RaisePropertyChanged(C_Prop_SelectedSQLs);
                }
            }
        }

        public bool IsMultiSelected
        {
            get { return this.FIsMultiSelected; }
            set
            {
                if (this.FIsMultiSelected != value)
                {
                    this.FIsMultiSelected = value;
                    this.RaisePropertyChanged(C_Prop_IsMultiSelected);
                }
            }
        }

        public string CustomLayoutName
        {
            get { return this.FCustomLayoutName; }
            set
            {
                if (this.FCustomLayoutName != value)
                {
                    this.FCustomLayoutName = value;
                    this.RaisePropertyChanged(C_Prop_CustomLayoutName);
                }
            }
        }

        public Nullable<bool> SentToUIAVisibility
        {
            get { return this.FSentToUIAVisibility; }
            set
            {
                if (this.FSentToUIAVisibility != value)
                {
                    this.FSentToUIAVisibility = value;
                    this.RaisePropertyChanged(C_Prop_SentToUIAVisibility);
                }
            }
        }

        public ICommand SentToUIACommand
        {
            get { return this.FSentToUIACommand; }
            set
            {
                if (this.FSentToUIACommand != value)
                {
                    this.FSentToUIACommand = value;
                    this.RaisePropertyChanged(C_Prop_SentToUIACommand);
                }
            }
        }
        #endregion

        #region Method Overrides
        protected override WorkspaceDataModel CreateWorkspace()
        {
            // Name matches the class name; DisplayName comes from rcString.
            return new WorkspaceDataModel() 
            { 
                Name = "SQLListViewModel",
                DisplayName = rcString.SQLDetail_SQLList
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Both methods cast the view to ILayoutView and forward the call; a view without that
        /// interface makes the cast throw InvalidCastException.
        /// </summary>
        public void LoadLayout() { ((ILayoutView)ViewCore).LoadLayout(); }

        public void SaveLayout() { ((ILayoutView)ViewCore).SaveLayout(); }
        #endregion

        #region Properties
        public ObservableCollection<PercentageViewDataModel>
            PercentageViewList
        {
            get { return this.FPercentageViewList; }
            set
            {
                // Reference comparison: changes inside the collection are reported by
                // ObservableCollection itself, while assigning a different collection raises this
                // notification.
                if (this.FPercentageViewList != value)
                {
                    this.FPercentageViewList = value;
                    this.RaisePropertyChanged(C_Prop_PercentageViewList);
                }
            }
        }

        public string HelpTopic
        {
            get { return FHelpTopic; }
            set
            {
                if (FHelpTopic != value)
                {
                    FHelpTopic = value;
                    this.RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }

        public PercentageViewDataModel SelectedPercentageView
        {
            get { return FSelectedPercentageView; }
            set
            {
                // Compared by reference; like SelectedSQL, this property has a public name
                // constant for outside listeners.
                if (FSelectedPercentageView != value)
                {
                    FSelectedPercentageView = value;
                    this.RaisePropertyChanged(C_Prop_SelectedPercentageView);
                }
            }
        }
        #endregion
    }
    #endregion

    #region SQLDetailsStatisticsViewModel
    /// <summary>
    /// Inherits every property, the layout table and the layout methods from SQLListViewModel and
    /// takes the same ISQLListView; only the workspace Name and DisplayName differ.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class SQLDetailsStatisticsViewModel : SQLListViewModel
    {
        #region Constructors
        [ImportingConstructor]
        public SQLDetailsStatisticsViewModel(ISQLListView aView) : base(aView) { }
        #endregion

        #region Method Overrides
        protected override WorkspaceDataModel CreateWorkspace()
        {
            // Overrides the base result, so this workspace is named after this class and titled
            // with the statistics resource string.
            return new WorkspaceDataModel() 
            { 
                Name = "SQLDetailsStatisticsViewModel",
                DisplayName = rcString.SQLDetail_Statistics
            };
        }
        #endregion
    }
    #endregion
}
