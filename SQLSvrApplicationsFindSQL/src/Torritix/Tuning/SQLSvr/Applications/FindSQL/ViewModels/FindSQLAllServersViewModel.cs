/*
 * Backs a view listing groups: the full sequence of groups, the focused group, the set of selected
 * groups, and two commands to delete or open the selection. The commands are not created here;
 * whoever owns the view model assigns them, and they stay null until then. MEF builds a new
 * instance per import.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.HelperClasses;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
#endregion

[Export]
[PartCreationPolicy(CreationPolicy.NonShared)]
internal class FindSQLAllServersViewModel : ViewModel<IFindSQLAllServersView> {
  private const string C_Prop_DeleteSelectedGroup = "DeleteSelectedGroup";
  private const string C_Prop_OpenSelectedGroupFromAllServersView = "OpenSelectedGroupFromAllServersView";
  private const string C_Prop_Groups = "Groups";
  private const string C_Prop_FocusGroupDataModel = "FocusGroupDataModel";

  private ICommand FDeleteSelectedGroup;
  private ICommand FOpenSelectedGroupFromAllServersView;

  private IEnumerable<GroupDataModel> FGroups;
  private GroupDataModel FFocusGroupDataModel;
  /// <summary>
  /// Created once and never replaced, so the property has no setter. Callers change its contents in
  /// place, and the collection's own change events keep bindings current.
  /// </summary>
  private ObservableCollection<GroupDataModel> FSelectGroupDataModels = new ObservableCollection<GroupDataModel>();

  [ImportingConstructor]
  public FindSQLAllServersViewModel(IFindSQLAllServersView aView)
      : base(aView) {      
  }

  public IEnumerable<GroupDataModel> Groups {
    get {
      return FGroups;
    }
    set {
      // Reference comparison: a new sequence raises a notice, while changes inside the same
      // sequence are seen only if that object reports them itself.
      if (FGroups != value) {
        FGroups = value;
        RaisePropertyChanged(C_Prop_Groups);
      }
    }
  }

  public GroupDataModel FocusGroupDataModel {
    get {
      return FFocusGroupDataModel;
    }
    set {
      // Independent of SelectGroupDataModels; nothing here keeps the focused group inside the
      // selected set.
      if (FFocusGroupDataModel != value) {
        FFocusGroupDataModel = value;
        RaisePropertyChanged(C_Prop_FocusGroupDataModel);
      }
    }
  }

  public ObservableCollection<GroupDataModel> SelectGroupDataModels {
    get {
      return FSelectGroupDataModels;
    }
  }

  public ICommand DeleteSelectedGroup {
    get {
      return FDeleteSelectedGroup;
    }
    set {
      if (FDeleteSelectedGroup != value) {
        FDeleteSelectedGroup = value;
        RaisePropertyChanged(C_Prop_DeleteSelectedGroup);
      }
    }
  }

  public ICommand OpenSelectedGroupFromAllServersView {
    get {
      return FOpenSelectedGroupFromAllServersView;
    }
    set {
      if (FOpenSelectedGroupFromAllServersView != value) {
        FOpenSelectedGroupFromAllServersView = value;
        RaisePropertyChanged(C_Prop_OpenSelectedGroupFromAllServersView);
      }
    }
  }
}
}
