/*
 * Holds the text and choices for a database-selection dialog: a title, description and label
 * preset from string resources, the list of databases offered, and the one picked. MEF builds a
 * fresh instance for each import and hands it the view. The view is passed on to the dialog base
 * and is also kept for callers through DBSelectView. Each setter raises a change notice only when
 * the value actually differs, so bindings refresh once per real change.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives

using Torritix.Tuning.Common.Applications.ViewModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;

using System.Collections;
using System.ComponentModel.Composition;
using System.Waf.Applications;

#endregion // Using directives

using TuningFindSQLResources = Torritix.Tuning.SQLSvr.Applications.FindSQL.rcString;

/// <summary>
/// ViewModel for the FindSQLDBSelectDialog.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared), Export]
class DBSelectViewModel : DialogViewModelBase<IDBSelectView> {

  #region Private constants

  /// <summary>
  /// These names are passed to RaisePropertyChanged and must match the property names exactly, or
  /// bound controls will not refresh.
  /// </summary>
  private const string C_Prop_Title = "Title";
  private const string C_Prop_Description = "Description";
  private const string C_Prop_Label = "Label";
  private const string C_Prop_SelectedDB = "SelectedDB";
  private const string C_Prop_DBList = "DBList";

  #endregion // Private constants

  #region Private fields

  private string FSelectedDB;
  private IList FDBList;
  private readonly IDBSelectView FDBSelectView;
  /// <summary>
  /// Seeded from resources so the dialog shows default wording until a caller assigns its own text.
  /// </summary>
  private string FTitle = TuningFindSQLResources.DBSelect_Title;
  private string FDescription = TuningFindSQLResources.DBSelect_Desc;
  private string FLabel = TuningFindSQLResources.DBSelect_Label;

  #endregion // Private fields

  #region Public properties

  /// <summary>
  /// Gets/sets the title of the window.
  /// </summary>
  public string Title {
    get { return FTitle; }
    set {
      if (FTitle != value) {
        FTitle = value;
        RaisePropertyChanged(C_Prop_Title);
      }
    }
  }

  /// <summary>
  /// Gets/sets the description of the window.
  /// </summary>
  public string Description {
    get { return FDescription; }
    set {
      if (FDescription != value) {
        FDescription = value;
        RaisePropertyChanged(C_Prop_Description);
      }
    }
  }

  /// <summary>
  /// Gets/sets the label for the combobox.
  /// </summary>
  public string Label {
    get { return FLabel; }
    set {
      if (FLabel != value) {
        FLabel = value;
        RaisePropertyChanged(C_Prop_Label);
      }
    }
  }

  /// <summary>
  /// Gets/sets the selected db item.
  /// </summary>
  public string SelectedDB {
    get { return FSelectedDB; }
    set {
      if (FSelectedDB != value) {
        FSelectedDB = value;
        RaisePropertyChanged(C_Prop_SelectedDB);
      }
    }
  }

  /// <summary>
  /// Gets/sets the db info list.
  /// </summary>
  public IList DBList {
    get { return FDBList; }
    set {
      // Compared by reference: replacing the list with a new object raises a notice, but adding or
      // removing items in the same list does not.
      if (FDBList != value) {
        FDBList = value;
        RaisePropertyChanged(C_Prop_DBList);
      }
    }
  }

  /// <summary>
  /// Gets the view.
  /// </summary>
  public IDBSelectView DBSelectView {
    get { return FDBSelectView; }
  }

  #endregion // public properties

  #region Constructor

  /// <summary>
  /// Constructor
  /// </summary>
  /// <param name="aView">FindSQLDBSelectDialog View interface</param>
  [ImportingConstructor]
  public DBSelectViewModel(IDBSelectView aView)
    : base(aView) {
    // The same view object goes to the base constructor and to this field, so DBSelectView and the
    // base's view are one instance.
    FDBSelectView = aView;
  }

  #endregion // Constructor
}

}
