/*
 * Holds the state shown while a conversion runs: the session name, whether work is in progress or
 * being aborted, a percentage and a message, plus convert, cancel and abort commands. It only
 * stores and announces these values; the commands and all progress updates are assigned from
 * outside. MEF creates a new instance per import.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels {
#region Using directives
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
#endregion

[Export]
[PartCreationPolicy(CreationPolicy.NonShared)]
internal class FindSQLConverterViewModel : ViewModel<IFindSQLConverterView> {
  private const string C_Prop_ConvertCommand = "ConvertCommand";
  private const string C_Prop_CancelCommand = "CancelCommand";
  private const string C_Prop_AbortCommand = "AbortCommand";
  private const string C_Prop_SessionName = "SessionName";
  private const string C_Prop_InProgress = "InProgress";
  private const string C_Prop_Percentage = "Percentage";
  private const string C_Prop_Message = "Message";
  private const string C_Prop_IsAborting = "IsAborting";

  private ICommand FConvertCommand;
  private ICommand FCancelCommand;
  private ICommand FAbortCommand;
  private string FSessionName;
  private bool FInProgress;
  private double FPercentage;
  /// <summary>
  /// Starts empty rather than null, so a bound text shows nothing before the first message. The
  /// other fields start at their defaults of null, false and 0.
  /// </summary>
  private string FMessage = string.Empty;
  private bool FIsAborting;

  [ImportingConstructor]
  public FindSQLConverterViewModel(IFindSQLConverterView aView)
      : base(aView) {      
  }

  public ICommand ConvertCommand {
    get { 
      return FConvertCommand;
    }
    set {
      if (FConvertCommand != value) {
        // A command is compared by reference, so assigning the same instance again raises no
        // notice.
        FConvertCommand = value;
        RaisePropertyChanged(C_Prop_ConvertCommand);
      }
    }
  }

  public ICommand CancelCommand {
    get {
      return FCancelCommand;
    }
    set {
      if (FCancelCommand != value) {
        FCancelCommand = value;
        RaisePropertyChanged(C_Prop_CancelCommand);
      }
    }
  }

  public ICommand AbortCommand {
    get {
      return FAbortCommand;
    }
    set {
      if (FAbortCommand != value) {
        FAbortCommand = value;
        RaisePropertyChanged(C_Prop_AbortCommand);
      }
    }
  }

  public string SessionName {
    get {
      return FSessionName;
    }
    set {
      if (FSessionName != value) {
        FSessionName = value;
        RaisePropertyChanged(C_Prop_SessionName);
      }
    }
  }

  public bool InProgress {
    get {
      return FInProgress;
    }
    set {
      if (FInProgress != value) {
        FInProgress = value;
        RaisePropertyChanged(C_Prop_InProgress);
      }
    }
  }

  public double Percentage {
    get {
      return FPercentage;
    }
    set {
      // Plain double comparison: NaN never equals itself, so assigning NaN raises a notice every
      // time, while repeating any other value raises nothing.
      if (FPercentage != value) {
        FPercentage = value;
        RaisePropertyChanged(C_Prop_Percentage);
      }
    }
  }

  public string Message {
    get {
      return FMessage;
    }
    set {
      if (FMessage != value) {
        FMessage = value;
        RaisePropertyChanged(C_Prop_Message);
      }
    }
  }

  public bool IsAborting {
    get {
      return FIsAborting;
    }
    set {
      // Kept apart from InProgress; nothing here clears one when the other changes, so the caller
      // sets both.
      if (FIsAborting != value) {
        FIsAborting = value;
        RaisePropertyChanged(C_Prop_IsAborting);
      }
    }
  }
}

}
