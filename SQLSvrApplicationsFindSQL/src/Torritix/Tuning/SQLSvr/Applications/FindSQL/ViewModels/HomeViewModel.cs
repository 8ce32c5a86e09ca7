/*
 * Holds the bindable state of the FindSQL home page: the commands its view invokes, the groups and
 * recent sets it lists, the selected recent set, and whether the recent list shows. The
 * constructor only hands the view to the base class, so every property starts null or false until
 * other code assigns it. Each setter raises PropertyChanged under the property's own name, and
 * only when the new value differs. Nothing here runs logic, so all behavior comes from the
 * commands and collections assigned from outside.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// NonShared means each import creates a separate instance, so two home pages never share this
    /// state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class HomeViewModel:ViewModel<IHomeView>
    {
        #region Prop

        /// <summary>
        /// Each name constant is the string PropertyChanged reports, so its value must match its
        /// property's name exactly; RequestProfileCmd follows this even though its backing field is
        /// FRequestSessionCmd.
        /// </summary>
        private const string C_Prop_RequestProfileCmd = @"RequestProfileCmd";

        private System.Windows.Input.ICommand FRequestSessionCmd;

        public System.Windows.Input.ICommand RequestProfileCmd
        {
            get { return FRequestSessionCmd; }
            set
            {
                // ICommand values compare by reference, so assigning the same command object again
                // raises nothing.
                if (FRequestSessionCmd != value)
                {
                    FRequestSessionCmd = value;
                    RaisePropertyChanged(C_Prop_RequestProfileCmd);
                }
            }
        }

        private const string C_Prop_OpenGroupCommand = @"OpenGroupCommand";

        private ICommand FOpenGroupCommand;
        public ICommand OpenGroupCommand
        {
            get { return FOpenGroupCommand; }
            set
            {
                if (FOpenGroupCommand != value)
                {
                    FOpenGroupCommand = value;
                    RaisePropertyChanged(C_Prop_OpenGroupCommand);
                }
            }
        }

        private const string C_Prop_DeleteSetCommand = @"DeleteSetCommand";
        private ICommand FDeleteSetCommand;

        public ICommand DeleteSetCommand
        {
            get { return FDeleteSetCommand; }
            set
            {
                if (FDeleteSetCommand != value)
                {
                    FDeleteSetCommand = value;
                    RaisePropertyChanged(C_Prop_DeleteSetCommand);
                }
            }
        }

        private const string C_Prop_DeleteGroupCommand = @"DeleteGroupCommand";
        private ICommand FDeleteGroupCommand;

        public ICommand DeleteGroupCommand
        {
            get { return FDeleteGroupCommand; }
            set
            {
                if (FDeleteGroupCommand != value)
                {
                    FDeleteGroupCommand = value;
                    RaisePropertyChanged(C_Prop_DeleteGroupCommand);
                }
            }
        }

        private const string C_Prop_RenameGroupCommand = @"RenameGroupCommand";

        private ICommand FRenameGroupCommand;

        public ICommand RenameGroupCommand
        {
            get { return FRenameGroupCommand; }
            set
            {
                if (FRenameGroupCommand != value)
                {
                    FRenameGroupCommand = value;
                    RaisePropertyChanged(C_Prop_RenameGroupCommand);
                }
            }
        }

        private const string C_Prop_ShowRenameCommand = @"ShowRenameCommand";

        private ICommand FShowRenameCommand;

        public ICommand ShowRenameCommand
        {
            get { return FShowRenameCommand; }
            set
            {
                if (FShowRenameCommand != value)
                {
                    FShowRenameCommand = value;
                    RaisePropertyChanged(C_Prop_ShowRenameCommand);
                }
            }
        }

        /// <summary>
        /// Both the property name and its notification string are OpenSetCommmad, and a binding
        /// must use that exact text.
        /// </summary>
        private const string C_Prop_OpenSetCommmad = @"OpenSetCommmad";

        private ICommand FOpenSetCommmad;
        public ICommand OpenSetCommmad
        {
            get { return FOpenSetCommmad; }
            set
            {
                if (FOpenSetCommmad != value)
                {
                    FOpenSetCommmad = value;
                    RaisePropertyChanged(C_Prop_OpenSetCommmad);
                }
            }
        }

        private const string C_Prop_OpenAllServerCommand = @"OpenAllServerCommand";
        private ICommand FOpenAllServerCommand;

        public ICommand OpenAllServerCommand
        {
            get { return FOpenAllServerCommand; }
            set
            {
                if (FOpenAllServerCommand != value)
                {
                    FOpenAllServerCommand = value;
                    RaisePropertyChanged(C_Prop_OpenAllServerCommand);
                }
            }
        }

        private const string C_Prop_ContextMenuOpenCommand = @"ContextMenuOpenCommand";
        private ICommand FContextMenuOpenCommand;
        public ICommand ContextMenuOpenCommand
        {
            get { return FContextMenuOpenCommand; }
            set
            {
                if (FContextMenuOpenCommand != value)
                {
                    FContextMenuOpenCommand = value;
                    RaisePropertyChanged(C_Prop_ContextMenuOpenCommand);
                }
            }
        }

        /// <summary>
        /// The constant's name differs from its value, but the value matches the property
        /// ServerContextMenuOpeningCommand, and that value is what PropertyChanged reports.
        /// </summary>
        private const string C_Prop_ServerContextMenuOpenCommand = @"ServerContextMenuOpeningCommand";
        private ICommand FServerContextMenuOpeningCommand;

        public ICommand ServerContextMenuOpeningCommand
        {
            get { return FServerContextMenuOpeningCommand; }
            set
            {
                if (FServerContextMenuOpeningCommand != value)
                {
                    FServerContextMenuOpeningCommand = value;
                    RaisePropertyChanged(C_Prop_ServerContextMenuOpenCommand);

                }
            }
        }

        private const string C_Prop_RecentSelectSet = @"RecentSelectSet";

        /// <summary>
        /// The selected recent set is compared by reference, so choosing a different SetDataModel
        /// object with equal contents still notifies.
        /// </summary>
        private SetDataModel FRecentSelectSet;

        public SetDataModel RecentSelectSet
        {
            get { return FRecentSelectSet; }
            set
            {
                if (FRecentSelectSet != value)
                {
                    FRecentSelectSet = value;
                    RaisePropertyChanged(C_Prop_RecentSelectSet);
                }

            }
        }

        private const string C_Prop_Sets = @"Sets";


        private const string C_Prop_Groups = @"Groups";

        private IEnumerable<GroupDataModel> FGroups;

        /// <summary>
        /// Groups and RecentList compare by reference. Changing the contents of the same sequence
        /// object raises no notice for the property, so a view refreshes only when a new sequence
        /// is assigned or when the sequence raises collection events of its own.
        /// </summary>
        public IEnumerable<GroupDataModel> Groups
        {
            get { return FGroups; }
            set
            {
                if (FGroups != value)
                {
                    FGroups = value;
                    RaisePropertyChanged(C_Prop_Groups);
                }
            }
        }


        private const string C_Prop_RecentList = @"RecentList";

        private IEnumerable<SetDataModel> FRecentList;

        public IEnumerable<SetDataModel> RecentList
        {
            get { return FRecentList; }
            set
            {
                if (FRecentList != value)
                {
                    FRecentList = value;
                    RaisePropertyChanged(C_Prop_RecentList);
                }
            }
        }

        private const string C_Prop_IsRecentListVisible = @"IsRecentListVisible";

        /// <summary>
        /// Reads false until some code sets it, since the constructor leaves it untouched.
        /// </summary>
        private bool FIsRecentListVisible;

        public bool IsRecentListVisible
        {
            get { return FIsRecentListVisible; }
            set
            {
                if (FIsRecentListVisible != value)
                {
                    FIsRecentListVisible = value;
                    RaisePropertyChanged(C_Prop_IsRecentListVisible);
                }
            }
        }

        private const string C_Prop_ShowAllRecentSessions = @"ShowAllRecentSessions";
        /// <summary>
        /// Stored as System.Windows.Input.ICommand, the same type the other command properties
        /// reach through the using directive.
        /// </summary>
        private System.Windows.Input.ICommand FShowAllRecentSessions;

        public System.Windows.Input.ICommand ShowAllRecentSessions
        {
            get { return FShowAllRecentSessions; }
            set
            {
                if (FShowAllRecentSessions != value)
                {
                    FShowAllRecentSessions = value;
                    RaisePropertyChanged(C_Prop_ShowAllRecentSessions);
                }
            }
        }
        #endregion


        /// <summary>
        /// MEF supplies the view, which goes only to the base class; every command and list stays
        /// null until assigned.
        /// </summary>
        [ImportingConstructor]
        public HomeViewModel(IHomeView aView)
            : base(aView)
        {
 
        }
    }
}
