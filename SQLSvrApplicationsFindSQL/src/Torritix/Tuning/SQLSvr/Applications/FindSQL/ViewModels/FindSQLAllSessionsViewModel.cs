/*
 * Backs a view listing sessions: all session set models, the focused one, the selected ones, a
 * header title, a help topic, and commands to delete or open the selection. The view model only
 * holds and announces these values. The commands and the lists' contents come from outside, and
 * the commands are null until assigned. Each import gets its own MEF-created instance.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;
using Torritix.Tuning.Resources;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.HelperClasses;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
#endregion


[PartCreationPolicy(CreationPolicy.NonShared)]
[Export]
internal class FindSQLAllSessionsViewModel : ViewModel<IFindSQLAllSessionsView> {
  /// <summary>
  /// Each constant must spell its property name exactly, since RaisePropertyChanged passes it on as
  /// the changed property's name.
  /// </summary>
  private const string C_Prop_DeleteSelectedSession = "DeleteSelectedSession";
  private const string C_Prop_OpenSelectedSession = "OpenSelectedSession";
  private const string C_Prop_AllSessions = "AllSessions";
  private const string C_Prop_FocusSetDataModel = "FocusSetDataModel";
  private const string C_Prop_HeaderTitle = "HeaderTitle";
  private const string C_Prop_HelpTopic = "HelpTopic";

  private ICommand FDeleteSelectedSession;
  private ICommand FOpenSelectedSession;

  private IEnumerable<SetDataModel> FAllSessions;
  private SetDataModel FFocusSetDataModel;
  /// <summary>
  /// Made once with the object and exposed without a setter, so bindings keep the same instance and
  /// follow its in-place changes through its collection events.
  /// </summary>
  private ObservableCollection<SetDataModel> FSelectSetDataModels = new ObservableCollection<SetDataModel>();
  private string FHeaderTitle;
  private string FHelpTopic;
  [ImportingConstructor]
  public FindSQLAllSessionsViewModel(IFindSQLAllSessionsView aView)
      : base(aView) {
  }

  public IEnumerable<SetDataModel> AllSessions {
    get {
      return FAllSessions;
    }
    set {
      // Compared by reference, so a fresh sequence raises a notice, but items added to the same
      // underlying collection never pass through this setter.
      if (FAllSessions != value) {
        FAllSessions = value;
        RaisePropertyChanged(C_Prop_AllSessions);
      }
    }
  }

  public ObservableCollection<SetDataModel> SelectSetDataModels {
    get {
      return FSelectSetDataModels;
    }
  }

  public SetDataModel FocusSetDataModel {
    get {
      return FFocusSetDataModel;
    }
    set {
      if (FFocusSetDataModel != value) {
        FFocusSetDataModel = value;
        RaisePropertyChanged(C_Prop_FocusSetDataModel);
      }
    }
  }

  public string HeaderTitle {
    get {
      return FHeaderTitle;
    }
    set {
      if (FHeaderTitle != value) {
        FHeaderTitle = value;
        RaisePropertyChanged(C_Prop_HeaderTitle);
      }
    }
  }

  public string HelpTopic {
    get {
      return FHelpTopic;
    }
    set {
      if (FHelpTopic != value) {
        FHelpTopic = value;
        RaisePropertyChanged(C_Prop_HelpTopic);
      }
    }
  }

  public ICommand DeleteSelectedSession {
    get {
      return FDeleteSelectedSession;
    }
    set {
      if (FDeleteSelectedSession != value) {
        FDeleteSelectedSession = value;
        RaisePropertyChanged(C_Prop_DeleteSelectedSession);
      }
    }
  }

  public ICommand OpenSelectedSession {
    get {
      return FOpenSelectedSession;
    }
    set {
      if (FOpenSelectedSession != value) {
        FOpenSelectedSession = value;
        RaisePropertyChanged(C_Prop_OpenSelectedSession);
      }
    }
  }
}
}
