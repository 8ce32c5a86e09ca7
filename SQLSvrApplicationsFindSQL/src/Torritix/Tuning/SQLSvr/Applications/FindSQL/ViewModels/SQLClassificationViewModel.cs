/*
 * Holds the state bound to a SQL classification view: the content area, lists of classification
 * and rule summaries, the focused rule, the filter popup's state and text, a three-state
 * select-all flag and a command for changes of view type. Each property stores its value in a
 * private field and raises a change notification only when the new value differs. The class runs
 * no logic of its own, and MEF passes the view in through the constructor.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows.Input;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// Export with NonShared makes MEF build a fresh view model for every import, so two views
    /// never share filter or selection state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SQLClassificationViewModel : ViewModel<ISQLClassificationView>
    {
        private object FContentView;
        private ObservableCollection<ClassificationSummary> FClassificationSummaryList;
        private ObservableCollection<RuleSummary> FRuleSummaryList;
        private RuleSummary FFocusRuleSummary;
        private TFilterType FFilterPageType;
        private bool FIsFilterPopupOpen;
        private string FFilterStringValue;
        private string FFilterHeaderValue;
        private bool? FIsAllRuleSummarySelected = false;
        private ICommand FViewTypeChangedCommand;
        [ImportingConstructor]
        public SQLClassificationViewModel(ISQLClassificationView aView) : base(aView) { }

        /// <summary>
        /// Typed as object, so any view or view model can be placed in the content area; the check
        /// compares references, so assigning the same instance again raises nothing.
        /// </summary>
        public object ContentView
        {
            get
            {
                return FContentView;
            }
            set
            {
                if (FContentView != value)
                {
                    FContentView = value;
                    // The lambda form takes the property name from the expression, so renaming the
                    // property keeps the notification in step; every setter in this class uses the
                    // same form.
                    RaisePropertyChanged(() => ContentView);
                }
            }
        }
        /// <summary>
        /// Replacing the whole collection raises this notification; adding or removing items does
        /// not pass through the setter and relies on the collection's own change events.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ClassificationSummary> ClassificationSummaryList
        {
            get
            {
                return FClassificationSummaryList;
            }
            set
            {
                if (FClassificationSummaryList != value)
                {
                    FClassificationSummaryList = value;
                    RaisePropertyChanged(() => ClassificationSummaryList);
                }
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<RuleSummary> RuleSummaryList
        {
            get
            {
                return FRuleSummaryList;
            }
            set
            {
                if (FRuleSummaryList != value)
                {
                    FRuleSummaryList = value;
                    RaisePropertyChanged(() => RuleSummaryList);
                }
            }
        }
        public RuleSummary FocusRuleSummary
        {
            get
            {
                return FFocusRuleSummary;
            }
            set
            {
                if (FFocusRuleSummary != value)
                {
                    FFocusRuleSummary = value;
                    RaisePropertyChanged(() => FocusRuleSummary);
                }
            }
        }
        public TFilterType FilterPageType
        {
            get
            {
                return FFilterPageType;
            }
            set
            {
                if (FFilterPageType != value)
                {
                    FFilterPageType = value;
                    RaisePropertyChanged(() => FilterPageType);
                }
            }
        }
        public bool IsFilterPopupOpen
        {
            get
            {
                return FIsFilterPopupOpen;
            }
            set
            {
                if (FIsFilterPopupOpen != value)
                {
                    FIsFilterPopupOpen = value;
                    RaisePropertyChanged(() => IsFilterPopupOpen);
                }
            }
        }
        /// <summary>
        /// For strings the != check compares text, so assigning equal text raises no notification,
        /// while null and an empty string count as different.
        /// </summary>
        public string FilterStringValue
        {
            get
            {
                return FFilterStringValue;
            }
            set
            {
                if (FFilterStringValue != value)
                {
                    FFilterStringValue = value;
                    RaisePropertyChanged(() => FilterStringValue);
                }
            }
        }
        public string FilterHeaderValue
        {
            get
            {
                return FFilterHeaderValue;
            }
            set
            {
                if (FFilterHeaderValue != value)
                {
                    FFilterHeaderValue = value;
                    RaisePropertyChanged(() => FilterHeaderValue);
                }
            }
        }

        /// <summary>
        /// Starts as false rather than null; being nullable lets it also hold a mixed state, and
        /// the lifted != treats null and false as different, so switching between them raises a
        /// notification.
        /// </summary>
        public bool? IsAllRuleSummarySelected
        {
            get
            {
                return FIsAllRuleSummarySelected;
            }
            set
            {
                if (FIsAllRuleSummarySelected != value)
                {
                    FIsAllRuleSummarySelected = value;
                    RaisePropertyChanged(() => IsAllRuleSummarySelected);
                }
            }
        }
        /// <summary>
        /// The command is assigned from outside rather than built here, so bindings see null until
        /// it is set.
        /// </summary>
        public ICommand ViewTypeChangedCommand
        {
            get
            {
                return FViewTypeChangedCommand;
            }
            set
            {
                if (FViewTypeChangedCommand != value)
                {
                    FViewTypeChangedCommand = value;
                    RaisePropertyChanged(() => ViewTypeChangedCommand);
                }
            }
        }
    }
}
