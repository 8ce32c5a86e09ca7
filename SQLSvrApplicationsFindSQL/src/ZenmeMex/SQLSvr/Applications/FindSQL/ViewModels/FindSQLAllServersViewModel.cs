/*
 * Holds the bindable state for the all-servers view: the group list, the focused group, the
 * multi-selection and the two commands the view binds to. MEF injects the view through the
 * constructor. The NonShared creation policy gives each import its own instance, with its own
 * view. Each setter stores the value and raises PropertyChanged only when a different instance is
 * assigned. The commands are supplied from outside and are not created here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    internal class FindSQLAllServersViewModel : ViewModel<IFindSQLAllServersView>
    {
        [ImportingConstructor]
        public FindSQLAllServersViewModel(IFindSQLAllServersView aView)
            : base(aView)
        {
        }

        public IEnumerable<GroupDataModel> Groups
        {
            get { return FGroups; }
            set
            {
                // Because the comparison is by reference, assigning the same sequence again after
                // changing its contents raises no notification; bindings refresh only when a new
                // sequence object is assigned.
                if (!ReferenceEquals(FGroups, value))
                {
                    FGroups = value;
                    RaisePropertyChanged(C_Prop_Groups);
                }
            }
        }

        public GroupDataModel FocusGroupDataModel
        {
            get { return FFocusGroupDataModel; }
            set
            {
                if (!ReferenceEquals(FFocusGroupDataModel, value))
                {
                    FFocusGroupDataModel = value;
                    RaisePropertyChanged(C_Prop_FocusGroupDataModel);
                }
            }
        }

        public ObservableCollection<GroupDataModel> SelectGroupDataModels
        {
            get { return FSelectGroupDataModels; }
            set
            {
                // The string passed below has no constant and must stay equal to the property
                // name. Adding or removing items is reported by the collection's own
                // CollectionChanged, not by this property change.
                if (!ReferenceEquals(FSelectGroupDataModels, value))
                {
                    FSelectGroupDataModels = value;
                    RaisePropertyChanged("SelectGroupDataModels");
                }
            }
        }

        public ICommand DeleteSelectedGroup
        {
            get { return FDeleteSelectedGroup; }
            set
            {
                if (!ReferenceEquals(FDeleteSelectedGroup, value))
                {
                    FDeleteSelectedGroup = value;
                    RaisePropertyChanged(C_Prop_DeleteSelectedGroup);
                }
            }
        }

        public ICommand OpenSelectedGroupFromAllServersView
        {
            get { return FOpenSelectedGroupFromAllServersView; }
            set
            {
                if (!ReferenceEquals(FOpenSelectedGroupFromAllServersView, value))
                {
                    FOpenSelectedGroupFromAllServersView = value;
                    RaisePropertyChanged(C_Prop_OpenSelectedGroupFromAllServersView);
                }
            }
        }

        /// <summary>
        /// Each name passed to RaisePropertyChanged must match its property's name exactly, or
        /// bound controls will not refresh.
        /// </summary>
        private const string C_Prop_DeleteSelectedGroup = "DeleteSelectedGroup";

        private const string C_Prop_OpenSelectedGroupFromAllServersView = "OpenSelectedGroupFromAllServersView";

        private const string C_Prop_Groups = "Groups";

        private const string C_Prop_FocusGroupDataModel = "FocusGroupDataModel";

        private ICommand FDeleteSelectedGroup;

        private ICommand FOpenSelectedGroupFromAllServersView;

        /// <summary>
        /// Starts as an empty collection so the view has something to bind to before any selection
        /// is made, though the setter still accepts null.
        /// </summary>
        private ObservableCollection<GroupDataModel> FSelectGroupDataModels = new ObservableCollection<GroupDataModel>();

        private IEnumerable<GroupDataModel> FGroups;

        private GroupDataModel FFocusGroupDataModel;
    }
}
