namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives

using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;

using Torritix.Tuning.SQLSvr.Applications.Common.Views;
using Torritix.Tuning.SQLSvr.Domain.Common;

using TuningCommonResources = Torritix.Tuning.Common.Resources.rcString;

#endregion

/// <summary>
/// The view model giving the information needed for Select Trace Table dialog box
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared), Export]
internal class SelectTraceTableViewModel : ViewModel<ISelectTraceTableView> {

  #region Fields

  /// <summary>
  /// A separate reference to the view that was injected, exposed through SelectTraceTableView for
  /// callers.
  /// </summary>
  private readonly ISelectTraceTableView FSelectTraceTableView;

  private ObservableCollection<TraceTableProperty> FSelectTraceTableName;

  #endregion //  Fields

  #region Properties

  /// <summary>
  /// Gets the view for users to select DB name in tuning database were exported SQL trace 
  /// association with the session are directly stored. 
  /// </summary>
  public ISelectTraceTableView SelectTraceTableView { get { return FSelectTraceTableView; } }

  /// <summary>
  /// Gets or sets the name of the SQL trace table in tuning database were exported SQL trace 
  /// association with the session are directly stored.
  /// </summary>
  public ObservableCollection<TraceTableProperty> SelectTraceTableName {
    // Null until a caller assigns a collection.
    get { return FSelectTraceTableName; }
    set {
      // Compares references, so changing items inside the same collection raises no notification
      // here; the collection reports those changes itself.
      if (FSelectTraceTableName != value) {
        FSelectTraceTableName = value;

        RaisePropertyChanged("SelectTraceTableName");
      }
    }
  }

  #endregion // Properties

  #region Constructors

  /// <summary>
  /// Initializes a new instance of the SelectTraceTableViewModel class
  /// </summary>
  /// <param name="aView"></param>
  [ImportingConstructor]
  public SelectTraceTableViewModel(ISelectTraceTableView aView) : base(aView) {
    // Kept so the view is reachable under its own interface type through SelectTraceTableView.
    FSelectTraceTableView = aView;
  }

  #endregion // Constructors
}
}
