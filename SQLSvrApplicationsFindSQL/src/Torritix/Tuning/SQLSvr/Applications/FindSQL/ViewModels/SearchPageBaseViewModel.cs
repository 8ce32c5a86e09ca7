/*
 * Defines the shared state of a Find SQL search page: the list of sets, the selected set, a flag
 * for the description page, and the commands for creating, opening, renaming and deleting sets.
 * The class is abstract and is not exported itself. Each subclass supplies SourceType and
 * HelpTopic and is exported under its own contract name against this base type, so importers pick
 * a page by name. No command is created here: callers assign every ICommand, and each setter
 * raises change notification under its name constant only when the reference changes.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using System.Collections.Generic;
using System.Waf.Applications;
using System.Windows.Input;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    abstract class SearchPageBaseViewModel : ViewModel<ISearchPageBaseView>
    {
        #region Properties
        //This property will bind to listbox which records all sets of all servers. So there will be All Source data in list.
        private const string C_Prop_SelectSetDataModel = "SelectSetDataModel";

        //This property will bind to listbox which records all sets of current server. 
        private const string C_Prop_SetList = "SetList";

        /// <summary>
        /// Each constant value matches its property name exactly, which bindings need for
        /// notifications to reach them.
        /// </summary>
        private const string C_Prop_NewSetCommand = "NewSetCommand";
        private const string C_Prop_DeleteSetCommand  = "DeleteSetCommand";
        private const string C_Prop_ShowRenameCommand = "ShowRenameCommand";
        private const string C_Prop_OpenSetCommand = "OpenSetCommand";
        private const string C_Prop_IsShowDescPage = "IsShowDescPage";
        private const string C_Prop_ContextMenuOpenCommand = "ContextMenuOpenCommand";
        private const string C_Prop_ShowAllSessionsOfCurrentGroup = "ShowAllSessionsOfCurrentGroup";

        /// <summary>
        /// Typed as IEnumerable, and the SetList notification fires only when a different sequence
        /// is assigned.
        /// </summary>
        private IEnumerable<SetDataModel> FSetList;
        private SetDataModel FSelectSetDataModel;

        private ICommand FNewSetCommand;
        private ICommand FShowRenameCommand;
        private ICommand FDeleteSetCommand;
        private ICommand FOpenSetCommand;
        private ICommand FContextMenuOpenCommand;
        /// <summary>
        /// Every command field stays null until a caller assigns it.
        /// </summary>
        private ICommand FShowAllSessionsOfCurrentGroup;

        /// <summary>
        /// Defaults to false, so the description page starts hidden.
        /// </summary>
        private bool FIsShowDescPage;

        /// <summary>
        /// Abstract so that each concrete page returns its own fixed topic name.
        /// </summary>
        public abstract string HelpTopic { get; }


        /// <summary>
        /// Tells callers which data source the page searches; each subclass returns one fixed
        /// SourceType value.
        /// </summary>
        public abstract SourceType SourceType { get; }

        #endregion

        /// <summary>
        /// Carries no ImportingConstructor attribute; the derived classes mark their own
        /// constructors and pass the view up.
        /// </summary>
        public SearchPageBaseViewModel(ISearchPageBaseView aView)
            : base(aView)
        {
        }

        #region Command functions

        public ICommand NewSetCommand
        {
            get { return FNewSetCommand; }
            set
            {
                if (FNewSetCommand != value)
                {
                    FNewSetCommand = value;
                    RaisePropertyChanged(C_Prop_NewSetCommand);
                }
            }
        }

        /// <summary>
        /// Assigned by the caller like the other commands; this class never invokes it.
        /// </summary>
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

        //Use open command to call related command when right click it and click menu command.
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

        //Flag for show or hidden the desc page.
        public bool IsShowDescPage
        {
            get { return FIsShowDescPage; }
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



        /// <summary>
        /// Holds a command rather than data and follows the same assign-and-notify rule as the
        /// other commands.
        /// </summary>
        public ICommand ShowAllSessionsOfCurrentGroup
        {
            get { return FShowAllSessionsOfCurrentGroup; }
            set
            {
                if (FShowAllSessionsOfCurrentGroup != value)
                {
                    FShowAllSessionsOfCurrentGroup = value;
                    RaisePropertyChanged(C_Prop_ShowAllSessionsOfCurrentGroup);
                }
            }
        }
        #endregion

        #region All Source and By Source Data

        //This
        //    - Is the datamodel for binding to All Source page.

        public SetDataModel SelectSetDataModel
        {
            get { return FSelectSetDataModel; }
            set
            {
                // Reference comparison: reassigning the same SetDataModel raises nothing, even if
                // its contents have changed.
                if (FSelectSetDataModel != value)
                {
                    FSelectSetDataModel = value;
                    RaisePropertyChanged(C_Prop_SelectSetDataModel);
                }
            }
        }

        public IEnumerable<SetDataModel> SetList
        {
            get { return FSetList; }
            set
            {
                // Same rule for SetList: only a different sequence instance triggers notification.
                if (FSetList != value)
                {
                    FSetList = value;
                    RaisePropertyChanged(C_Prop_SetList);
                }
            }
        }
 
        #endregion
    }
}
