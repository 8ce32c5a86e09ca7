/*
 * Holds the state behind a SQL detail view: the summary page, the grid and detail types, the
 * detail data model, and the five pane contents (list, text, plan, statistics, information) that
 * the view binds to. Layout handling and page-update bracketing are not done here but forwarded to
 * the view, so the view model stores only values and raises change notices. A static table maps
 * each source type and layout type to a layout name and is shared by every instance. MEF gives
 * each import its own instance.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
#endregion

[Export]
[PartCreationPolicy(CreationPolicy.NonShared)]
internal class FSDetailViewModel : ViewModel<IFSDetailView> {
  private const string C_Prop_IsUILoaded = "IsUILoaded";
  private const string C_Prop_SQLPage = "SQLPage";
  private const string C_Prop_SQLDetail = "SQLDetail";
  private const string C_Prop_SQLListView = "SQLListView";
  private const string C_Prop_SQLTextView = "SQLTextView";
  private const string C_Prop_PlanView = "PlanView";
  private const string C_Prop_StatisticsView = "StatisticsView";
  private const string C_Prop_InformationView = "InformationView";
  private const string C_Prop_CustomLayoutName = "CustomLayoutName";

  /// <summary>
  /// Filled once by the static constructor. The field is readonly but the dictionaries are not, so
  /// any change made through it is seen by every instance.
  /// </summary>
  public static readonly Dictionary<SourceType, Dictionary<DockWindowLayoutFileType, OnetimeMarker<string>>> LayoutFiles;

  /// <summary>
  /// Starts false and changes only when a caller sets it; the view model never sets it itself.
  /// </summary>
  private bool FIsUILoaded;
  private SummaryPage FSQLPage;
  private SQLGridType FSQLGridType;
  private SQLDetailType FSQLDetailType;
  private SQLDetailDataModel FSQLDetail;
  /// <summary>
  /// Typed as object so each pane can take whatever content the view can present. The setter
  /// compares by reference, so assigning the same object again raises nothing.
  /// </summary>
  private object FSQLListView;
  private object FSQLTextView;
  private object FPlanView;
  private object FStatisticsView;
  private object FInformationView;
  private string FCustomLayoutName;

  [ImportingConstructor]
  public FSDetailViewModel(IFSDetailView aView)
      : base(aView) {
  }

  /// <summary>
  /// Runs before the first use of the type and fills two source types, PlanCache and SQLProfiler,
  /// with six layout names each. Looking up any other source type throws KeyNotFoundException.
  /// </summary>
  static FSDetailViewModel() {
    LayoutFiles = new Dictionary<SourceType, Dictionary<DockWindowLayoutFileType, OnetimeMarker<string>>>();

    LayoutFiles[SourceType.PlanCache] = new Dictionary<DockWindowLayoutFileType, OnetimeMarker<string>>();
    // Each string becomes an OnetimeMarker<string> through that type's implicit conversion from
    // string. Add throws if the same layout type is added twice under one source type.
    LayoutFiles[SourceType.PlanCache].Add(DockWindowLayoutFileType.Classification_SQL_SQLDetail_DockWindow, "FindSQL_PlanCache_Classificaiton_SQL_DetailDockWindow");
    LayoutFiles[SourceType.PlanCache].Add(DockWindowLayoutFileType.Classification_Batch_SQLDetail_DockWindow, "FindSQL_PlanCache_Classificaiton_Batch_DetailDockWindow");
    LayoutFiles[SourceType.PlanCache].Add(DockWindowLayoutFileType.Classification_Object_SQLDetail_DockWindow, "FindSQL_PlanCache_Classificaiton_Object_DetailDockWindow");
    LayoutFiles[SourceType.PlanCache].Add(DockWindowLayoutFileType.ResourcesConsumption_SQL_SQLDetail_DockWindow, "FindSQL_PlanCache_ResourcesConsumption_SQL_DetailDockWindow");
    LayoutFiles[SourceType.PlanCache].Add(DockWindowLayoutFileType.ResourcesConsumption_Batch_SQLDetail_DockWindow, "FindSQL_PlanCache_ResourcesConsumption_Batch_DetailDockWindow");
    LayoutFiles[SourceType.PlanCache].Add(DockWindowLayoutFileType.ResourcesConsumption_Object_SQLDetail_DockWindow, "FindSQL_PlanCache_ResourcesConsumption_Object_DetailDockWindow");

    LayoutFiles[SourceType.SQLProfiler] = new Dictionary<DockWindowLayoutFileType, OnetimeMarker<string>>();
    LayoutFiles[SourceType.SQLProfiler].Add(DockWindowLayoutFileType.Classification_SQL_SQLDetail_DockWindow, "FindSQL_SQLProfiler_Classificaiton_SQL_DetailDockWindow");
    LayoutFiles[SourceType.SQLProfiler].Add(DockWindowLayoutFileType.Classification_Batch_SQLDetail_DockWindow, "FindSQL_SQLProfiler_Classificaiton_Batch_DetailDockWindow");
    LayoutFiles[SourceType.SQLProfiler].Add(DockWindowLayoutFileType.Classification_Object_SQLDetail_DockWindow, "FindSQL_SQLProfiler_Classificaiton_Object_DetailDockWindow");
    LayoutFiles[SourceType.SQLProfiler].Add(DockWindowLayoutFileType.ResourcesConsumption_SQL_SQLDetail_DockWindow, "FindSQL_SQLProfiler_ResourcesConsumption_SQL_DetailDockWindow");
    LayoutFiles[SourceType.SQLProfiler].Add(DockWindowLayoutFileType.ResourcesConsumption_Batch_SQLDetail_DockWindow, "FindSQL_SQLProfiler_ResourcesConsumption_Batch_DetailDockWindow");
    LayoutFiles[SourceType.SQLProfiler].Add(DockWindowLayoutFileType.ResourcesConsumption_Object_SQLDetail_DockWindow, "FindSQL_SQLProfiler_ResourcesConsumption_Object_DetailDockWindow");
  }

  public bool IsUILoaded {
    get {
      return FIsUILoaded;
    }
    set {
      if (FIsUILoaded != value) {
        FIsUILoaded = value;
        RaisePropertyChanged(C_Prop_IsUILoaded);
      }
    }
  }

  public SummaryPage SQLPage {
    get {
      return FSQLPage;
    }
    set {
      if (FSQLPage != value) {
        FSQLPage = value;
        RaisePropertyChanged(C_Prop_SQLPage);
      }
    }
  }

  public SQLGridType SQLGridType {
    get {
      return FSQLGridType;
    }
    set {
      if (FSQLGridType != value) {
        FSQLGridType = value;
        // Uses the expression form rather than a string constant, unlike most neighbouring
        // properties; both yield the same property name for bindings.
        RaisePropertyChanged(() => SQLGridType);
      }
    }
  }

  public SQLDetailType SQLDetailType {
    get {
      return FSQLDetailType;
    }
    set {
      if (FSQLDetailType != value) {
        FSQLDetailType = value;
        RaisePropertyChanged(() => SQLDetailType);
      }
    }
  }

  public SQLDetailDataModel SQLDetail {
    get {
      return FSQLDetail;
    }
    set {
      if (FSQLDetail != value) {
        FSQLDetail = value;
        RaisePropertyChanged(C_Prop_SQLDetail);
      }
    }
  }

  public object SQLListView {
    get {
      return FSQLListView;
    }
    set {
      if (FSQLListView != value) {
        FSQLListView = value;
        RaisePropertyChanged(C_Prop_SQLListView);
      }
    }
  }

  public object SQLTextView {
    get {
      return FSQLTextView;
    }
    set {
      if (FSQLTextView != value) {
        FSQLTextView = value;
        RaisePropertyChanged(C_Prop_SQLTextView);
      }
    }
  }

  public object PlanView {
    get {
      return FPlanView;
    }
    set {
      if (FPlanView != value) {
        FPlanView = value;
        RaisePropertyChanged(C_Prop_PlanView);
      }
    }
  }

  public object StatisticsView {
    get {
      return FStatisticsView;
    }
    set {
      if (FStatisticsView != value) {
        FStatisticsView = value;
        RaisePropertyChanged(C_Prop_StatisticsView);
      }
    }
  }

  public object InformationView {
    get {
      return FInformationView;
    }
    set {
      if (FInformationView != value) {
        FInformationView = value;
        RaisePropertyChanged(C_Prop_InformationView);
      }
    }
  }

  /// <summary>
  /// Requires the view to also implement ILayoutView; if it does not, the cast throws
  /// InvalidCastException.
  /// </summary>
  public void LoadLayout() {
    ((ILayoutView)ViewCore).LoadLayout();
  }

  public void SaveLayout() {
    ((ILayoutView)ViewCore).SaveLayout();
  }

  /// <summary>
  /// Forwards straight to the view. This class keeps no count or flag for the update, so any rule
  /// on pairing it with EndPageUpdate lies with the view.
  /// </summary>
  public void BeginPageUpdate() {
    this.ViewCore.BeginPageUpdate();
  }

  public void EndPageUpdate() {
    this.ViewCore.EndPageUpdate();
  }

  /// <summary>
  /// Set by callers and only stored and announced here; LoadLayout and SaveLayout in this class do
  /// not read it.
  /// </summary>
  public string CustomLayoutName {
    get {
      return FCustomLayoutName;
    }
    set {
      if (FCustomLayoutName != value) {
        FCustomLayoutName = value;
        RaisePropertyChanged(C_Prop_CustomLayoutName);
      }
    }
  }
}

}
