/*
 * Gives a description view a single command for starting the search; the command is assigned from
 * outside and is null until then. MEF makes a new instance per import.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
#endregion

[Export]
[PartCreationPolicy(CreationPolicy.NonShared)]
internal class FindSQLDescViewModel : ViewModel<IHomeDesc> {
  /// <summary>
  /// Must match the property name letter for letter, or bindings to StartFindSQLComand will not
  /// refresh.
  /// </summary>
  private const string C_Prop_StartFindSQLComand = "StartFindSQLComand";

  private ICommand FStartFindSQLComand;

  [ImportingConstructor]
  public FindSQLDescViewModel(IHomeDesc aView)
      : base(aView) {      
  }

  public ICommand StartFindSQLComand {
    get { 
      return FStartFindSQLComand;
    }
    set {
      if (FStartFindSQLComand != value) {
        FStartFindSQLComand = value;
        RaisePropertyChanged(C_Prop_StartFindSQLComand);
      }
    }
  }
}

}
