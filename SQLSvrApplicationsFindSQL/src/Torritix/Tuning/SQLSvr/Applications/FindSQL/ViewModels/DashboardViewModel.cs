/*
 * Backs a dashboard view with two group data models, one for resource consumption and one for SQL
 * classification, plus a help topic name. MEF creates a new instance per import. Nothing is loaded
 * here, so all three stay null until a caller assigns them.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Waf.Applications;
using System.Windows;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
#endregion

[PartCreationPolicy(CreationPolicy.NonShared)]
[Export]
internal class DashboardViewModel : ViewModel<IDashboardView> {
  private DashboardGroupDataModel FResourceConsumptionDataModel;
  private DashboardGroupDataModel FSQLClassificationDataModel;
  private string FHelpTopic;

  [ImportingConstructor]
  public DashboardViewModel(IDashboardView aView)
      : base(aView) {      
  }

  public DashboardGroupDataModel ResourceConsumptionDataModel {
    get {
      return FResourceConsumptionDataModel;
    }
    set {
      if (FResourceConsumptionDataModel != value) {
        FResourceConsumptionDataModel = value;

        // The expression form takes the property name from the property itself, so a rename keeps
        // the notice in step without a string constant.
        RaisePropertyChanged(() => ResourceConsumptionDataModel);
      }
    }
  }

  public DashboardGroupDataModel SQLClassificationDataModel {
    get {
      return FSQLClassificationDataModel;
    }
    set {
      if (FSQLClassificationDataModel != value) {
        FSQLClassificationDataModel = value;

        RaisePropertyChanged(() => SQLClassificationDataModel);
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

        RaisePropertyChanged(() => HelpTopic);
      }
    }
  }
}

}
