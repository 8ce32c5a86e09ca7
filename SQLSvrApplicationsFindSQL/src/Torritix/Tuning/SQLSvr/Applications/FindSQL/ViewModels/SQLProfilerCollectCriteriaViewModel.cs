/*
 * Holds the state of the dialog where SQL Profiler collection criteria are chosen. That state is
 * the criteria object, the selected trace sources, panel visibility and content, the OK-button and
 * client-installed flags, and four commands that callers assign. MEF creates a new instance per
 * import and passes it the criteria window. Each setter stores its value and raises
 * PropertyChanged only on a real change, mostly naming the property with a string literal. Nothing
 * here acts on the values; behavior comes from the assigned commands and whatever binds to these
 * properties.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Torritix.Tuning.Common.Applications.DataModels;
using Torritix.Tuning.Common.Applications.ViewModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SQLProfilerCollectCriteriaViewModel : DialogViewModelBase<ISQLProfilerCriteriaWindow>
    {
        #region Properties

        /// <summary>
        /// This is the only named constant. The other properties pass literal names, which must
        /// match exactly or the binding never refreshes.
        /// </summary>
        private const string C_Prop_Criteria = "Criteria";
        private ICommand FShowHideCriteriaPanelCommand;
        private ICommand FAddTraceTableCommand;
        private ICommand FAddTraceFileCommand;
        private ICommand FRemoveTraceSourceCommand;
        private Boolean FIsInstallProfilerClient;
        private Boolean FIsOKButtonEnable;
        private String FCriteriaLableValue;

        public ICommand ShowHideCriteriaPanelCommand
        {
            get
            {
                return FShowHideCriteriaPanelCommand;
            }
            set
            {
                // ICommand != is reference comparison, so assigning the same command object again
                // is silent.
                if (FShowHideCriteriaPanelCommand != value)
                {
                    FShowHideCriteriaPanelCommand = value;
                    RaisePropertyChanged("ShowHideCriteriaPanelCommand");
                }
            }
        }

        /// <summary>
        /// Assigned from outside, like the remove command. This class never updates
        /// SelectedTraceSources itself.
        /// </summary>
        public ICommand AddTraceTableCommand
        {
            get
            {
                return FAddTraceTableCommand;
            }
            set
            {
                if (FAddTraceTableCommand != value)
                {
                    FAddTraceTableCommand = value;
                    RaisePropertyChanged("AddTraceTableCommand");
                }
            }
        }

        public ICommand AddTraceFileCommand
        {
            get
            {
                return FAddTraceFileCommand;
            }
            set
            {
                if (FAddTraceFileCommand != value)
                {
                    FAddTraceFileCommand = value;
                    RaisePropertyChanged("AddTraceFileCommand");
                }
            }
        }

        public ICommand RemoveTraceSourceCommand
        {
            get
            {
                return FRemoveTraceSourceCommand;
            }
            set
            {
                if (FRemoveTraceSourceCommand != value)
                {
                    FRemoveTraceSourceCommand = value;
                    RaisePropertyChanged("RemoveTraceSourceCommand");
                }
            }
        }

        /// <summary>
        /// Flags set by callers; nothing in this class links IsInstallProfilerClient to
        /// IsOKButtonEnable.
        /// </summary>
        public Boolean IsInstallProfilerClient
        {
            get
            {
                return FIsInstallProfilerClient;
            }
            set
            {
                if (FIsInstallProfilerClient != value)
                {
                    FIsInstallProfilerClient = value;
                    RaisePropertyChanged("IsInstallProfilerClient");
                }
            }
        }

        public Boolean IsOKButtonEnable
        {
            get
            {
                return FIsOKButtonEnable;
            }
            set
            {
                if (FIsOKButtonEnable != value)
                {
                    FIsOKButtonEnable = value;
                    RaisePropertyChanged("IsOKButtonEnable");
                }
            }
        }

        /// <summary>
        /// Compared by value, so an equal string does not notify. Null and empty count as
        /// different.
        /// </summary>
        public String CriteriaLableValue
        {
            get
            {
                return FCriteriaLableValue;
            }
            set
            {
                if (FCriteriaLableValue != value)
                {
                    FCriteriaLableValue = value;
                    RaisePropertyChanged("CriteriaLableValue");
                }
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Null until a caller assigns it; unlike SelectedTraceSources, it has no initial instance.
        /// </summary>
        private SQLProfilerCriteria FCriteria;

        /// <summary>
        /// Starts as an empty collection, so bindings see zero items instead of null before any
        /// source is picked.
        /// </summary>
        private ObservableCollection<TraceSource> FSelectedTraceSources = new ObservableCollection<TraceSource>();
        #endregion

        #region Constructors
        /// <summary>
        /// Under NonShared, each import builds a new instance with the imported criteria window.
        /// </summary>
        [ImportingConstructor]
        public SQLProfilerCollectCriteriaViewModel([Import(typeof(ISQLProfilerCriteriaWindow))] ISQLProfilerCriteriaWindow aView)
            : base(aView)
        {
        }
        private Boolean FIsShowCriteriaPanel;
        private object FCriteriaViewContent;
        #endregion


        #region Properties
        /// <summary>
        /// Reference comparison, so edits inside the current criteria object raise nothing here.
        /// </summary>
        public SQLProfilerCriteria Criteria
        {
            get
            {
                return FCriteria;
            }
            set
            {
                if (!ReferenceEquals(FCriteria, value))
                {
                    FCriteria = value;
                    RaisePropertyChanged(C_Prop_Criteria);
                }
            }
        }

        /// <summary>
        /// Reference comparison: a new collection notifies, while adding or removing items in the
        /// current one raises only its CollectionChanged.
        /// </summary>
        public ObservableCollection<TraceSource> SelectedTraceSources
        {
            get
            {
                return FSelectedTraceSources;
            }
            set
            {
                if (!ReferenceEquals(FSelectedTraceSources, value))
                {
                    FSelectedTraceSources = value;
                    RaisePropertyChanged("SelectedTraceSources");
                }
            }
        }

        /// <summary>
        /// Stored independently; ShowHideCriteriaPanelCommand does not change it from within this
        /// class.
        /// </summary>
        public Boolean IsShowCriteriaPanel
        {
            get
            {
                return FIsShowCriteriaPanel;
            }
            set
            {
                if (FIsShowCriteriaPanel != value)
                {
                    FIsShowCriteriaPanel = value;
                    RaisePropertyChanged("IsShowCriteriaPanel");
                }
            }
        }

        /// <summary>
        /// object != compares references, so a new content object with the same data still
        /// notifies.
        /// </summary>
        public object CriteriaViewContent
        {
            get
            {
                return FCriteriaViewContent;
            }
            set
            {
                if (FCriteriaViewContent != value)
                {
                    FCriteriaViewContent = value;
                    RaisePropertyChanged(() => CriteriaViewContent);
                }
            }
        }
        #endregion
    }
}
