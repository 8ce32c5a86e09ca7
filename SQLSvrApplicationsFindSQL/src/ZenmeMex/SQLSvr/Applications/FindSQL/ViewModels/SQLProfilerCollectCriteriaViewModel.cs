/*
 * Backs the SQL profiler criteria dialog: the criteria object, the selected trace sources, several
 * UI flags and a label, plus command slots for showing or hiding the criteria panel and for adding
 * or removing trace tables and files. Nothing here acts on these values; they are set from
 * outside. Each setter stores the value and raises PropertyChanged only when it differs. Most
 * setters pass a literal property name, Criteria uses a constant and CriteriaViewContent uses a
 * lambda. MEF creates a fresh instance per import around the injected ISQLProfilerCriteriaWindow.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SQLProfilerCollectCriteriaViewModel : DialogViewModelBase<ISQLProfilerCriteriaWindow>
    {
        /// <summary>
        /// Only Criteria notifies through a named constant. The other setters pass literals, which
        /// must stay equal to their property names.
        /// </summary>
        private const string C_Prop_Criteria = "Criteria";

        [ImportingConstructor]
        public SQLProfilerCollectCriteriaViewModel(ISQLProfilerCriteriaWindow aView) : base(aView) { }

        /// <summary>
        /// Command slots are compared by reference, so reassigning the same command raises nothing.
        /// </summary>
        public ICommand ShowHideCriteriaPanelCommand {
            get { return FShowHideCriteriaPanelCommand; }
            set {
                if (FShowHideCriteriaPanelCommand != value) {
                    FShowHideCriteriaPanelCommand = value;
                    RaisePropertyChanged("ShowHideCriteriaPanelCommand");
                }
            }
        }

        public ICommand AddTraceTableCommand {
            get { return FAddTraceTableCommand; }
            set {
                if (FAddTraceTableCommand != value) {
                    FAddTraceTableCommand = value;
                    RaisePropertyChanged("AddTraceTableCommand");
                }
            }
        }

        public ICommand AddTraceFileCommand {
            
            get { return FAddTraceFileCommand; }
            set {
                if (FAddTraceFileCommand != value) {
                    FAddTraceFileCommand = value;
                    RaisePropertyChanged("AddTraceFileCommand");
                }
            }
        }

        public ICommand RemoveTraceSourceCommand {
            get { return FRemoveTraceSourceCommand; }
            set {
                if (FRemoveTraceSourceCommand != value) {
                    FRemoveTraceSourceCommand = value;
                    RaisePropertyChanged("RemoveTraceSourceCommand");
                }
            }
        }

        /// <summary>
        /// IsInstallProfilerClient, IsOKButtonEnable and IsShowCriteriaPanel all start false until
        /// assigned.
        /// </summary>
        public bool IsInstallProfilerClient {
            get { return FIsInstallProfilerClient; }
            set {
                if (FIsInstallProfilerClient != value) {
                    FIsInstallProfilerClient = value;
                    RaisePropertyChanged("IsInstallProfilerClient");
                }
            }
        }

        public bool IsOKButtonEnable {
            get { return FIsOKButtonEnable; }
            set {
                if (FIsOKButtonEnable != value) {
                    FIsOKButtonEnable = value;
                    RaisePropertyChanged("IsOKButtonEnable");
                }
            }
        }

        /// <summary>
        /// String inequality compares contents, so assigning an equal string from a different
        /// instance raises no notification.
        /// </summary>
        public string CriteriaLableValue {
            get { return FCriteriaLableValue; }
            set {
                if (FCriteriaLableValue != value) {
                    FCriteriaLableValue = value;
                    RaisePropertyChanged("CriteriaLableValue");
                }
            }
        }
    
        /// <summary>
        /// Replacing the criteria object raises Criteria. Changes made inside the existing object
        /// do not pass through this setter.
        /// </summary>
        public SQLProfilerCriteria Criteria { 
            get { return FCriteria; }
            set {
                if (FCriteria != value) {
                    FCriteria = value;
                    RaisePropertyChanged(C_Prop_Criteria);
                }
            }
        }

        /// <summary>
        /// Starts as an empty collection, not null. Replacing it raises SelectedTraceSources, while
        /// Add or Remove on the existing instance relies on the collection's own change events.
        /// </summary>
        public ObservableCollection<TraceSource> SelectedTraceSources {
            get { return FSelectedTraceSources; }
            set {
                if (FSelectedTraceSources != value) { 
                    FSelectedTraceSources = value;
                    RaisePropertyChanged("SelectedTraceSources");
                }
            }
        }

        public bool IsShowCriteriaPanel {
            get { return FIsShowCriteriaPanel; }
            set {
                if (FIsShowCriteriaPanel != value) {
                    FIsShowCriteriaPanel = value;
                    RaisePropertyChanged("IsShowCriteriaPanel");
                }
            }
        }

        /// <summary>
        /// The lambda refers to the property symbol itself, so renaming the property keeps this
        /// notification in step, unlike the string literals above.
        /// </summary>
        public object CriteriaViewContent {
            get { return FCriteriaViewContent; }
            set {
                if (FCriteriaViewContent != value) {
                    FCriteriaViewContent = value;
                    RaisePropertyChanged<object>(() => CriteriaViewContent);
                }
            }
        }

        #region Member data

        private ICommand FShowHideCriteriaPanelCommand;
        private ICommand FAddTraceTableCommand;
        private ICommand FAddTraceFileCommand;
        private ICommand FRemoveTraceSourceCommand;

        private bool FIsInstallProfilerClient;
        private bool FIsOKButtonEnable;
        private string FCriteriaLableValue;

        private SQLProfilerCriteria FCriteria;
        /// <summary>
        /// Initialised here so that callers and bindings see an empty collection before anything is
        /// assigned.
        /// </summary>
        private ObservableCollection<TraceSource> FSelectedTraceSources = new ObservableCollection<TraceSource>();
        private bool FIsShowCriteriaPanel;
        private object FCriteriaViewContent;

        #endregion
    }
}
