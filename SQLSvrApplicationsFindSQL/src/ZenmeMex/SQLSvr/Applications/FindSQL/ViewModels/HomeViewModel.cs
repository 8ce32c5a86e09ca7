/*
 * Exposes the home screen's data and commands to IHomeView bindings: recent sets, groups, the
 * selected recent set, a visibility flag, and command slots for opening, renaming and deleting
 * groups and sets and for context menus. It holds no behaviour of its own; everything is assigned
 * from outside. Each setter stores the value and raises PropertyChanged under the property's own
 * name only when the new value differs. MEF creates a new instance for each import around the
 * injected view.
 */
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class HomeViewModel : ViewModel<IHomeView>
    {
        #region Member Data

        /// <summary>
        /// Each literal must match its property's name exactly, because that is the name bindings
        /// listen for. C_Prop_ServerContextMenuOpenCommand holds "ServerContextMenuOpeningCommand",
        /// which is the name of the property it serves, not the constant's own name.
        /// </summary>
        private const String C_Prop_RequestProfileCmd = "RequestProfileCmd";
        private const String C_Prop_OpenGroupCommand = "OpenGroupCommand";
        private const String C_Prop_RenameGroupCommand = "RenameGroupCommand";
        private const String C_Prop_DeleteGroupCommand = "DeleteGroupCommand";
        private const String C_Prop_DeleteSetCommand = "DeleteSetCommand";
        private const String C_Prop_ShowRenameCommand = "ShowRenameCommand";
        private const String C_Prop_OpenSetCommmad = "OpenSetCommmad";
        private const String C_Prop_OpenAllServerCommand = "OpenAllServerCommand";
        private const String C_Prop_ContextMenuOpenCommand = "ContextMenuOpenCommand";
        private const String C_Prop_ServerContextMenuOpenCommand = "ServerContextMenuOpeningCommand";
        private const String C_Prop_RecentSelectSet = "RecentSelectSet";
        private const String C_Prop_Sets = "Sets";
        private const String C_Prop_Groups = "Groups";
        private const String C_Prop_RecentList = "RecentList";
        private const String C_Prop_IsRecentListVisible = "IsRecentListVisible";
        private const String C_Prop_ShowAllRecentSessions = "ShowAllRecentSessions";

        /// <summary>
        /// Backing field of RequestProfileCmd, not of a property named after this field.
        /// </summary>
        private ICommand FRequestSessionCmd;
        private ICommand FOpenGroupCommand;
        private ICommand FDeleteSetCommand;
        private ICommand FDeleteGroupCommand;
        private ICommand FRenameGroupCommand;
        private ICommand FShowRenameCommand;
        private ICommand FOpenSetCommmad;
        private ICommand FContextMenuOpenCommand;
        private ICommand FServerContextMenuOpeningCommand;
        private ICommand FOpenAllServerCommand;
        private ICommand FShowAllRecentSessions;

        /// <summary>
        /// Defaults to false until a caller sets IsRecentListVisible.
        /// </summary>
        private Boolean FIsRecentListVisible;
        private IEnumerable<SetDataModel> FRecentList;
        private SetDataModel FRecentSelectSet;
        private IEnumerable<GroupDataModel> FGroups;

        #endregion

        /// <summary>
        /// The view is passed to the WAF ViewModel base and nothing else is initialised, so every
        /// command and list starts out null.
        /// </summary>
        [ImportingConstructor]
        public HomeViewModel(IHomeView aView) : base(aView) { }
        /// <summary>
        /// IEnumerable is compared by reference. Changing items inside the same sequence raises
        /// nothing; only assigning a different instance refreshes bindings.
        /// </summary>
        public IEnumerable<SetDataModel> RecentList {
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
        /// <summary>
        /// Boolean values compare by value, so setting the current value again raises no
        /// notification.
        /// </summary>
        public Boolean IsRecentListVisible {
            get { return FIsRecentListVisible; }
            set {
                if (FIsRecentListVisible != value) {
                    FIsRecentListVisible = value; 
                    RaisePropertyChanged(C_Prop_IsRecentListVisible);
                }
            }
        }
        /// <summary>
        /// Notifies through a constant whose identifier differs from the property name, though its
        /// value matches.
        /// </summary>
        public ICommand ServerContextMenuOpeningCommand {
            get { return FServerContextMenuOpeningCommand; }
            set
            {
                if (FServerContextMenuOpeningCommand != value) {
                    FServerContextMenuOpeningCommand = value;
                    RaisePropertyChanged(C_Prop_ServerContextMenuOpenCommand);
                }
            }
        }
        /// <summary>
        /// Command slots are compared by reference, so assigning the same command object twice is a
        /// no-op.
        /// </summary>
        public ICommand ContextMenuOpenCommand {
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
        /// Groups follows the same reference rule as RecentList: assign a new sequence to make
        /// bindings reread the groups.
        /// </summary>
        public IEnumerable<GroupDataModel> Groups {
            get { return FGroups; }
            set {
                if (FGroups != value) {
                    FGroups = value;
                    RaisePropertyChanged(C_Prop_Groups);
                }
            }
        }
        /// <summary>
        /// Nothing checks that the chosen set belongs to RecentList.
        /// </summary>
        public SetDataModel RecentSelectSet {
            get { return FRecentSelectSet; }
            set {
                if (FRecentSelectSet != value) {
                    FRecentSelectSet = value;
                    RaisePropertyChanged(C_Prop_RecentSelectSet);
                }
            }
        }
        /// <summary>
        /// The property name is spelled with three m's and its constant matches it, so a binding
        /// must use that exact spelling.
        /// </summary>
        public ICommand OpenSetCommmad {
            get { return FOpenSetCommmad; }
            set {
                if (FOpenSetCommmad != value) {
                    FOpenSetCommmad = value;
                    RaisePropertyChanged(C_Prop_OpenSetCommmad);
                }
            }
        }
        public ICommand OpenAllServerCommand {
            get { return FOpenAllServerCommand; }
            set {
                if (FOpenAllServerCommand != value) {
                    FOpenAllServerCommand = value;
                    RaisePropertyChanged(C_Prop_OpenAllServerCommand);
                }
            }
        }
        /// <summary>
        /// DeleteGroupCommand and DeleteSetCommand are independent slots; setting one leaves the
        /// other unchanged.
        /// </summary>
        public ICommand DeleteGroupCommand {
            get { return FDeleteGroupCommand; }
            set {
                if (FDeleteGroupCommand != value) {
                    FDeleteGroupCommand = value;
                    RaisePropertyChanged(C_Prop_DeleteGroupCommand);
                }
            }
        }
        /// <summary>
        /// ShowRenameCommand and RenameGroupCommand are separate slots and are assigned separately.
        /// </summary>
        public ICommand ShowRenameCommand {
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
        public ICommand RenameGroupCommand {
            get { return FRenameGroupCommand; }
            set {
                if (FRenameGroupCommand != value)
                {
                    FRenameGroupCommand = value;
                    RaisePropertyChanged(C_Prop_RenameGroupCommand);
                }
            }
        }
        public ICommand OpenGroupCommand {
            get { return FOpenGroupCommand; }
            set {
                if (FOpenGroupCommand != value) {
                    FOpenGroupCommand = value; 
                    RaisePropertyChanged(C_Prop_OpenGroupCommand);
                }
            }
        }
        public ICommand DeleteSetCommand {
            get { return FDeleteSetCommand; }
            set {
                if (FDeleteSetCommand != value) {
                    FDeleteSetCommand = value;
                    RaisePropertyChanged(C_Prop_DeleteSetCommand);
                }
            }
        }
        /// <summary>
        /// Exposed as RequestProfileCmd but stored in FRequestSessionCmd; the notification uses the
        /// property name.
        /// </summary>
        public ICommand RequestProfileCmd {
            get { return FRequestSessionCmd; }
            set {
                if (FRequestSessionCmd != value) {
                    FRequestSessionCmd = value;
                    RaisePropertyChanged(C_Prop_RequestProfileCmd);
                }
            }
        }
        /// <summary>
        /// Despite its name, this holds a command, not a flag or a list.
        /// </summary>
        public ICommand ShowAllRecentSessions {
            get { return FShowAllRecentSessions; }
            set {
                if (FShowAllRecentSessions != value) {
                    FShowAllRecentSessions = value;
                    RaisePropertyChanged(C_Prop_ShowAllRecentSessions);
                }
            }
        }
    }
}
