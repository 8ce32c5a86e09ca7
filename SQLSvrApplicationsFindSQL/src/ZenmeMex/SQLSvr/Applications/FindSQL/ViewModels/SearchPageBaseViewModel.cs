/*
 * Holds the state that search pages share as bindable properties: the list of sets and the
 * selected set, the commands for creating, renaming, deleting and opening sets and for the context
 * menu, a flag for the description page, and a help topic. Every setter stores the new value and
 * raises a change notification only when it differs from the old one, so a bound view refreshes
 * once per real change. The class creates none of its commands or data; other code assigns them
 * through the public setters, and a subclass adds only its SourceType.
 */
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System.Waf.Applications;
using System.ComponentModel.Composition;

using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using System.Windows.Input;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// Abstract and carries no Export attribute, so composition never creates it directly. Concrete
    /// pages derive from it and pass their view to the base constructor.
    /// </summary>
    internal abstract class SearchPageBaseViewModel : ViewModel<ISearchPageBaseView>
    {
        #region Constants
        /// <summary>
        /// Each string here must equal the name of the property it announces. A mismatch raises no
        /// error, but the bound view keeps showing the stale value.
        /// </summary>
        private const string C_Prop_SelectSetDataModel = "SelectSetDataModel";
        private const string C_Prop_SetList = "SetList";
        private const string C_Prop_NewSetCommand = "NewSetCommand";
        private const string C_Prop_DeleteSetCommand = "DeleteSetCommand";
        private const string C_Prop_ShowRenameCommand = "ShowRenameCommand";
        private const string C_Prop_OpenSetCommand = "OpenSetCommand";
        private const string C_Prop_IsShowDescPage = "IsShowDescPage";
        private const string C_Prop_ContextMenuOpenCommand = "ContextMenuOpenCommand";
        private const string C_Prop_ShowAllSessionsOfCurrentGroup = "ShowAllSessionsOfCurrentGroup";
        private const string C_Prop_HelpTopic = "HelpTopic";

        #endregion Constants


        #region Variables
        /// <summary>
        /// All fields start at their defaults (null or false), so bindings see no list, no
        /// selection and no commands until other code assigns them.
        /// </summary>
        private IEnumerable<SetDataModel> FSetList;
        private SetDataModel FSelectSetDataModel;
        private ICommand FNewSetCommand;
        private ICommand FShowRenameCommand;
        private ICommand FDeleteSetCommand;
        private ICommand FOpenSetCommand;
        private ICommand FContextMenuOpenCommand;
        private ICommand FShowAllSessionsOfCurrentGroup;
        private bool FIsShowDescPage;
        private string FHelpTopic;

        #endregion Variables

        /// <summary>
        /// Each concrete page reports the kind of source it searches. The base class never reads
        /// this value itself.
        /// </summary>
        public abstract SourceType SourceType { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchPageBaseViewModel(ISearchPageBaseView aView) : base(aView)
        {
        }

        #region Property Implementation
        public string HelpTopic
        {
            get
            {
                return FHelpTopic;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string, even a different
                // instance, raises nothing.
                if(FHelpTopic != value)
                {
                    FHelpTopic = value;
                    RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }
        public ICommand NewSetCommand
        {
            get
            {
                return FNewSetCommand;
            }
            set
            {

                // Commands compare by reference. Assigning the same instance again raises nothing,
                // while a new instance raises a notification even if it behaves the same.
                if (FNewSetCommand != value)
                {
                    FNewSetCommand = value;
                    RaisePropertyChanged(C_Prop_NewSetCommand);
                }

            }
        }
        public ICommand ContextMenuOpenCommand
        {
            get
            {
                return FContextMenuOpenCommand;
            }
            set
            {

                if (FContextMenuOpenCommand != value)
                {
                    FContextMenuOpenCommand = value;
                    RaisePropertyChanged(C_Prop_ContextMenuOpenCommand);
                }

            }
        }

        public ICommand OpenSetCommand
        {
            get
            {
                return FOpenSetCommand;
            }
            set
            {

                if (FOpenSetCommand != value)
                {
                    FOpenSetCommand = value;
                    RaisePropertyChanged(C_Prop_OpenSetCommand);
                }

            }
        }

        /// <summary>
        /// A plain flag with no side effects; showing or hiding the description page is left to
        /// whatever binds to it.
        /// </summary>
        public bool IsShowDescPage
        {
            get
            {
                return FIsShowDescPage;
            }
            set
            {

                if (FIsShowDescPage != value)
                {
                    FIsShowDescPage = value;
                    RaisePropertyChanged(C_Prop_IsShowDescPage);
                }

            }
        }

        public ICommand ShowRenameCommand
        {
            get
            {
                return FShowRenameCommand;
            }
            set
            {

                if (FShowRenameCommand != value)
                {
                    FShowRenameCommand = value;
                    RaisePropertyChanged(C_Prop_ShowRenameCommand);
                }

            }
        }
        public ICommand DeleteSetCommand
        {
            get
            {
                return FDeleteSetCommand;
            }
            set
            {

                if (FDeleteSetCommand != value)
                {
                    FDeleteSetCommand = value;
                    RaisePropertyChanged(C_Prop_DeleteSetCommand);
                }

            }
        }

        /// <summary>
        /// Despite its name this is a command slot like the others, announced under the name
        /// "ShowAllSessionsOfCurrentGroup".
        /// </summary>
        public ICommand ShowAllSessionsOfCurrentGroup
        {
            get
            {
                return FShowAllSessionsOfCurrentGroup;
            }
            set
            {

                if (FShowAllSessionsOfCurrentGroup != value)
                {
                    FShowAllSessionsOfCurrentGroup = value;
                    RaisePropertyChanged(C_Prop_ShowAllSessionsOfCurrentGroup);
                }

            }
        }
        public SetDataModel SelectSetDataModel
        {
            get
            {
                return FSelectSetDataModel;
            }
            set
            {

                // A value is stored and announced only when the != operator treats it as different
                // from the current selection.
                if (FSelectSetDataModel != value)
                {
                    FSelectSetDataModel = value;
                    RaisePropertyChanged(C_Prop_SelectSetDataModel);
                }

            }
        }
        public IEnumerable<SetDataModel> SetList
        {
            get
            {
                return FSetList;
            }
            set
            {

                // Reassigning the same collection instance raises nothing. Because IEnumerable
                // carries no change events, a view sees later additions only if the instance
                // itself reports them or a new instance is assigned.
                if (FSetList != value)
                {
                    FSetList = value;
                    RaisePropertyChanged(C_Prop_SetList);
                }

            }
        }
        #endregion Property Implementation
    }
}
