/*
 * Holds bindable state for a grid of SQL rows: its columns, rows, selection, percentage views,
 * loading flag and commands that callers assign. A static table, filled once by the static
 * constructor, maps each trace source and grid kind to a layout name. LoadLayout, SaveLayout and
 * RefreshData forward straight to the view. Setters store a value and notify only on a real
 * change: by value for strings, flags and enums, and by reference for collections, commands and
 * objects. SQLDetailsStatisticsViewModel reuses all of this over the same view contract and
 * changes only the workspace it reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using ZenmeMex.Common.Applications.DataModels;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using OnetimeMarker = ZenmeMex.Common.Foundation.OnetimeMarker<string>;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SQLListViewModel : WorkspaceViewModel<ISQLListView>
    {
        #region Fields
        /// <summary>
        /// Notification names; each must match its property's name exactly, or bindings to it never
        /// refresh.
        /// </summary>
        private const string C_Prop_SQLGridColumns = "SQLGridColumns";
        private const string C_Prop_SQLList = "SQLList";
        private const string C_Prop_IsMultiSelected = "IsMultiSelected";
        private const string C_Prop_CustomLayoutName = "CustomLayoutName";
        private const string C_Prop_SentToUIAVisibility = "SentToUIAVisibility";
        private const string C_Prop_SentToUIACommand = "SentToUIACommand";
        private ObservableCollection<ColumnDataModel> FSQLGridColumns;
        private SQLGridType FSQLGridType;
        private IEnumerable FSQLList;
        private IBaseSQLSelectionService FBaseSQLSelectionService;
        private Boolean FIsMultiSelected;
        private String FCustomLayoutName;
        /// <summary>
        /// Nullable and starts at false rather than null. Nullable != treats null as different from
        /// both false and true, so moving between any two of the three states notifies.
        /// </summary>
        private bool? FSentToUIAVisibility = false;
        private ICommand FSentToUIACommand;
        private const string C_Prop_PercentageViewList = "PercentageViewList";
        private const string C_Prop_HelpTopic = "HelpTopic";
        /// <summary>
        /// Shared by every instance and subclass, keyed first by source type, then by grid layout
        /// kind. Only PlanCache and SQLProfiler are filled, so indexing with another SourceType
        /// throws KeyNotFoundException; use TryGetValue where the source is uncertain.
        /// </summary>
        public static readonly Dictionary<SourceType, Dictionary<SQLListLayoutFileType, OnetimeMarker>> LayoutFiles = new Dictionary<SourceType, Dictionary<SQLListLayoutFileType, OnetimeMarker>>();
        private ObservableCollection<PercentageViewDataModel> FPercentageViewList;
        private String FHelpTopic;
        #endregion

        #region Constructors
        /// <summary>
        /// Under NonShared, each import creates a new instance, which is given the imported list
        /// view.
        /// </summary>
        [ImportingConstructor]
        public SQLListViewModel([Import(typeof(ISQLListView))] ISQLListView aView)
            : base(aView)
        {
        }
        /// <summary>
        /// Runs once before the type is first used, after the field initializer has created the
        /// empty outer dictionary. Each source gets the same ten layout kinds, and only the name
        /// prefix differs. For example, ResourcesConsumption_Summary_Batch maps to a
        /// FindSQL_PlanCache_ name for PlanCache and a FindSQL_SQLProfiler_ name for SQLProfiler.
        /// The Statistics kinds end in StatisticsViewGrid rather than SQLListViewGrid. Add throws
        /// ArgumentException on a repeated key, so a duplicate here makes the type fail to
        /// initialize.
        /// </summary>
        static SQLListViewModel()
        {
            LayoutFiles[SourceType.PlanCache] = new Dictionary<SQLListLayoutFileType, OnetimeMarker>();
            // Each string is passed where an OnetimeMarker is expected, so it goes through that
            // type's implicit conversion from string.
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.ResourcesConsumption_Summary_Batch, "FindSQL_PlanCache_ResourcesConsumption_Summary_Batch_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.ResourcesConsumption_Summary_Object, "FindSQL_PlanCache_ResourcesConsumption_Summary_Object_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.ResourcesConsumption_Summary_SQL, "FindSQL_PlanCache_ResourcesConsumption_Summary_SQL_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Batch, "FindSQL_PlanCache_ResourcesConsumption_SQLDetails_Batch_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Object, "FindSQL_PlanCache_ResourcesConsumption_SQLDetails_Object_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Statistics, "FindSQL_PlanCache_ResourcesConsumption_SQLDetails_StatisticsViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.Classification_Summary_SQL, "FindSQL_PlanCache_Classification_Summary_SQL_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.Classification_SQLDetail_Batch, "FindSQL_PlanCache_Classification_SQLDetails_Batch_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.Classification_SQLDetail_Object, "FindSQL_PlanCache_Classification_SQLDetails_Object_SQLListViewGrid");
            LayoutFiles[SourceType.PlanCache].Add(SQLListLayoutFileType.Classification_SQLDetail_Statistics, "FindSQL_PlanCache_Classification_SQLDetails_StatisticsViewGrid");
            LayoutFiles[SourceType.SQLProfiler] = new Dictionary<SQLListLayoutFileType, OnetimeMarker>();
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.ResourcesConsumption_Summary_Batch, "FindSQL_SQLProfiler_ResourcesConsumption_Summary_Batch_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.ResourcesConsumption_Summary_Object, "FindSQL_SQLProfiler_ResourcesConsumption_Summary_Object_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.ResourcesConsumption_Summary_SQL, "FindSQL_SQLProfiler_ResourcesConsumption_Summary_SQL_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Batch, "FindSQL_SQLProfiler_ResourcesConsumption_SQLDetails_Batch_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Object, "FindSQL_SQLProfiler_ResourcesConsumption_SQLDetails_Object_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Statistics, "FindSQL_SQLProfiler_ResourcesConsumption_SQLDetails_StatisticsViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.Classification_Summary_SQL, "FindSQL_SQLProfiler_Classification_Summary_SQL_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.Classification_SQLDetail_Batch, "FindSQL_SQLProfiler_Classification_SQLDetails_Batch_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.Classification_SQLDetail_Object, "FindSQL_SQLProfiler_Classification_SQLDetails_Object_SQLListViewGrid");
            LayoutFiles[SourceType.SQLProfiler].Add(SQLListLayoutFileType.Classification_SQLDetail_Statistics, "FindSQL_SQLProfiler_Classification_SQLDetails_StatisticsViewGrid");
        }
        #endregion

        #region Const values
        /// <summary>
        /// Public so code outside this class can match the change notification raised by
        /// SelectedPercentageView.
        /// </summary>
        public const String C_Prop_SelectedPercentageView = "SelectedPercentageView";
        #endregion

        #region Protected Methods

        /// <summary>
        /// Name is the class name. The statistics subclass overrides this method so its workspace
        /// gets its own name and caption.
        /// </summary>
        protected override WorkspaceDataModel CreateWorkspace()
        {
            var lWorkspace = new WorkspaceDataModel();
            lWorkspace.Name = typeof(SQLListViewModel).Name;
            lWorkspace.DisplayName = rcString.SQLDetail_SQLList;
            return lWorkspace;
        }
        #endregion

        #region Properties
        public ObservableCollection<ColumnDataModel> SQLGridColumns
        {
            get
            {
                return FSQLGridColumns;
            }
            set
            {
                if (!ReferenceEquals(FSQLGridColumns, value))
                {
                    FSQLGridColumns = value;
                    RaisePropertyChanged(C_Prop_SQLGridColumns);
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises no PropertyChanged, so a binding sees a new
        /// value only when it rereads the property.
        /// </summary>
        public SQLGridType SQLGridType
        {
            get
            {
                return FSQLGridType;
            }
            set
            {
                FSQLGridType = value;
            }
        }

        /// <summary>
        /// Typed as IEnumerable so any row collection can be assigned. Changes are detected by
        /// reference: replacing the list notifies, but in-place edits rely on the list's own change
        /// events, if it has any.
        /// </summary>
        public IEnumerable SQLList
        {
            get
            {
                return FSQLList;
            }
            set
            {
                if (!ReferenceEquals(FSQLList, value))
                {
                    FSQLList = value;
                    RaisePropertyChanged(C_Prop_SQLList);
                }
            }
        }

        /// <summary>
        /// Reference comparison; assigning the same service again does nothing.
        /// </summary>
        public IBaseSQLSelectionService BaseSQLSelectionService
        {
            get
            {
                return FBaseSQLSelectionService;
            }
            set
            {
                if (!ReferenceEquals(FBaseSQLSelectionService, value))
                {
                    FBaseSQLSelectionService = value;
                    RaisePropertyChanged(() => BaseSQLSelectionService);
                }
            }
        }

        /// <summary>
        /// Stored flag only; nothing in this class reacts when it flips.
        /// </summary>
        public Boolean IsMultiSelected
        {
            get
            {
                return FIsMultiSelected;
            }
            set
            {
                if (FIsMultiSelected != value)
                {
                    FIsMultiSelected = value;
                    RaisePropertyChanged(C_Prop_IsMultiSelected);
                }
            }
        }

        /// <summary>
        /// String comparison is by value, so assigning an equal name is silent.
        /// </summary>
        public String CustomLayoutName
        {
            get
            {
                return FCustomLayoutName;
            }
            set
            {
                if (FCustomLayoutName != value)
                {
                    FCustomLayoutName = value;
                    RaisePropertyChanged(C_Prop_CustomLayoutName);
                }
            }
        }

        public Nullable<Boolean> SentToUIAVisibility
        {
            get
            {
                return FSentToUIAVisibility;
            }
            set
            {
                if (FSentToUIAVisibility != value)
                {
                    FSentToUIAVisibility = value;
                    RaisePropertyChanged(C_Prop_SentToUIAVisibility);
                }
            }
        }

        private Nullable<Boolean> FExpandedButtonMenuVisibility;
        /// <summary>
        /// ShowRootIndent also sets this, overwriting whatever was assigned here, including null.
        /// </summary>
        public Nullable<Boolean> ExpandedButtonMenuVisibility
        {
            get
            {
                return FExpandedButtonMenuVisibility;
            }
            set
            {
                if (FExpandedButtonMenuVisibility != value)
                {
                    FExpandedButtonMenuVisibility = value;
                    RaisePropertyChanged(() => ExpandedButtonMenuVisibility);
                }
            }
        }

        /// <summary>
        /// Compared with !=, which for an ICommand is reference equality.
        /// </summary>
        public ICommand SentToUIACommand
        {
            get
            {
                return FSentToUIACommand;
            }
            set
            {
                if (FSentToUIACommand != value)
                {
                    FSentToUIACommand = value;
                    RaisePropertyChanged(C_Prop_SentToUIACommand);
                }
            }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Both methods forward to the view with no arguments. The only layout state this class
        /// holds is CustomLayoutName and the static LayoutFiles.
        /// </summary>
        public void LoadLayout()
        {
            ViewCore.LoadLayout();
        }
        public void SaveLayout()
        {
            ViewCore.SaveLayout();
        }
        #endregion

        #region Common Parameter Properties
        /// <summary>
        /// Reference comparison. The list is only stored here, and nothing checks that
        /// SelectedPercentageView belongs to it.
        /// </summary>
        public ObservableCollection<PercentageViewDataModel> PercentageViewList
        {
            get
            {
                return FPercentageViewList;
            }
            set
            {
                if (!ReferenceEquals(FPercentageViewList, value))
                {
                    FPercentageViewList = value;
                    this.RaisePropertyChanged(C_Prop_PercentageViewList);
                }
            }
        }

        public string HelpTopic
        {
            get
            {
                return FHelpTopic;
            }
            set
            {
                if (FHelpTopic != value)
                {
                    FHelpTopic = value;
                    RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }

        private PercentageViewDataModel FSelectedPercentageView;

        /// <summary>
        /// Compared by reference, so an equal-looking item is still a change. Setting null clears
        /// the selection and notifies if one was set.
        /// </summary>
        public PercentageViewDataModel SelectedPercentageView
        {
            get
            {
                return FSelectedPercentageView;
            }
            set
            {
                if (!ReferenceEquals(FSelectedPercentageView, value))
                {
                    FSelectedPercentageView = value;
                    RaisePropertyChanged(C_Prop_SelectedPercentageView);
                }
            }
        }
        #endregion

        private Boolean FShowRootIndent;
        /// <summary>
        /// Mirrors the flag into ExpandedButtonMenuVisibility before raising its own notification.
        /// Example: going from false to true sets ExpandedButtonMenuVisibility to true, which
        /// notifies if it was false or null, then notifies ShowRootIndent. Setting true again does
        /// neither.
        /// </summary>
        public Boolean ShowRootIndent
        {
            get
            {
                return FShowRootIndent;
            }
            set
            {
                if (FShowRootIndent != value)
                {
                    FShowRootIndent = value;
                    // A bool converts implicitly to bool?, so this always leaves a non-null value.
                    ExpandedButtonMenuVisibility = FShowRootIndent;
                    RaisePropertyChanged(() => ShowRootIndent);
                }
            }
        }

        #region Load Children
        private ICommand FLoadChildrenCommand;
        /// <summary>
        /// Assigned by a caller. This class never executes it, and it does not change IsLoading.
        /// </summary>
        public ICommand LoadChildrenCommand
        {
            get
            {
                return FLoadChildrenCommand;
            }
            set
            {
                if (!ReferenceEquals(FLoadChildrenCommand, value))
                {
                    FLoadChildrenCommand = value;
                    RaisePropertyChanged(() => LoadChildrenCommand);
                }
            }
        }

        /// <summary>
        /// Plain flag. Nothing in this class sets it, so whoever starts a load must set it and
        /// clear it.
        /// </summary>
        private Boolean FIsLoading;
        public Boolean IsLoading
        {
            get
            {
                return FIsLoading;
            }
            set
            {
                if (FIsLoading != value)
                {
                    FIsLoading = value;
                    RaisePropertyChanged(() => IsLoading);
                }
            }
        }
        #endregion
        /// <summary>
        /// Forwards to the view without touching SQLList or raising any notification here.
        /// </summary>
        public void RefreshData()
        {
            ViewCore.RefreshData();
        }

        // Moved from the other version's copy of this view model: the row its callers read.
        public const string C_Prop_SelectedSQL = "SelectedSQL";
        private object FSelectedSQL;

        /// <summary>
        /// object != compares references, so a boxed value type set twice counts as a change each
        /// time. For example, two separate boxings of the same int both notify.
        /// </summary>
        public object SelectedSQL
        {
            get { return this.FSelectedSQL; }
            set
            {
                if (this.FSelectedSQL != value)
                {
                    this.FSelectedSQL = value;
                    this.RaisePropertyChanged(C_Prop_SelectedSQL);
                }
            }
        }
    }

    /// <summary>
    /// Same list view model under the ISQLListView contract; only its workspace name and caption
    /// differ.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class SQLDetailsStatisticsViewModel : SQLListViewModel
    {
        [ImportingConstructor]
        public SQLDetailsStatisticsViewModel([Import(typeof(ISQLListView))] ISQLListView aView)
            : base(aView)
        {
        }
        /// <summary>
        /// Uses its own type name, so its workspace stays distinct from a plain SQLListViewModel's.
        /// </summary>
        protected override WorkspaceDataModel CreateWorkspace()
        {
            var lWorkspace = new WorkspaceDataModel();
            lWorkspace.Name = typeof(SQLDetailsStatisticsViewModel).Name;
            lWorkspace.DisplayName = rcString.SQLDetail_Statistics;
            return lWorkspace;
        }
    }
}
