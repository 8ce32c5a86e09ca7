/*
 * Holds the bindable state for the all-sessions view: the session sequence, the focused and
 * multi-selected sessions, the header and help texts, and two commands. MEF injects the view and
 * creates a separate instance for each import. Setters for object values compare by reference,
 * while the two string setters compare by value. Each setter raises PropertyChanged only when its
 * comparison finds a change.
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
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    internal class FindSQLAllSessionsViewModel : ViewModel<IFindSQLAllSessionsView>
    {
        [ImportingConstructor]
        public FindSQLAllSessionsViewModel(IFindSQLAllSessionsView aView)
            : base(aView)
        {
        }

        public IEnumerable<SetDataModel> AllSessions
        {
            get { return FAllSessions; }
            set
            {
                // The view refreshes only when a new sequence object is assigned; changing the
                // current one and assigning it again does nothing.
                if (!ReferenceEquals(FAllSessions, value))
                {
                    FAllSessions = value;
                    RaisePropertyChanged(C_Prop_AllSessions);
                }
            }
        }

        public ObservableCollection<SetDataModel> SelectSetDataModels
        {
            get { return FSelectSetDataModels; }
            set
            {
                // The literal below has no constant and must match the property name. Items added
                // to or removed from the collection are reported by the collection itself, not by
                // this notification.
                if (!ReferenceEquals(FSelectSetDataModels, value))
                {
                    FSelectSetDataModels = value;
                    RaisePropertyChanged("SelectSetDataModels");
                }
            }
        }

        public SetDataModel FocusSetDataModel
        {
            get { return FFocusSetDataModel; }
            set
            {
                if (!ReferenceEquals(FFocusSetDataModel, value))
                {
                    FFocusSetDataModel = value;
                    RaisePropertyChanged(C_Prop_FocusSetDataModel);
                }
            }
        }

        public string HeaderTitle
        {
            get { return FHeaderTitle; }
            set
            {
                // String inequality compares text, so assigning a different string object with the
                // same characters raises no notification.
                if (FHeaderTitle != value)
                {
                    FHeaderTitle = value;
                    RaisePropertyChanged(C_Prop_HeaderTitle);
                }
            }
        }

        public string HelpTopic
        {
            get { return FHelpTopic; }
            set
            {
                if (FHelpTopic != value)
                {
                    FHelpTopic = value;
                    RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }

        public ICommand DeleteSelectedSession
        {
            get { return FDeleteSelectedSession; }
            set
            {
                // Commands are assigned from outside, and the getter returns null until one is
                // set.
                if (!ReferenceEquals(FDeleteSelectedSession, value))
                {
                    FDeleteSelectedSession = value;
                    RaisePropertyChanged(C_Prop_DeleteSelectedSession);
                }
            }
        }

        public ICommand OpenSelectedSession
        {
            get { return FOpenSelectedSession; }
            set
            {
                if (!ReferenceEquals(FOpenSelectedSession, value))
                {
                    FOpenSelectedSession = value;
                    RaisePropertyChanged(C_Prop_OpenSelectedSession);
                }
            }
        }

        private const string C_Prop_DeleteSelectedSession = "DeleteSelectedSession";

        private const string C_Prop_OpenSelectedSession = "OpenSelectedSession";

        private const string C_Prop_AllSessions = "AllSessions";

        private const string C_Prop_FocusSetDataModel = "FocusSetDataModel";

        private const string C_Prop_HeaderTitle = "HeaderTitle";

        private const string C_Prop_HelpTopic = "HelpTopic";

        private ICommand FDeleteSelectedSession;

        private ICommand FOpenSelectedSession;

        /// <summary>
        /// Starts empty so the selection binding has a target from construction; a later set
        /// replaces the whole collection rather than its items.
        /// </summary>
        private ObservableCollection<SetDataModel> FSelectSetDataModels = new ObservableCollection<SetDataModel>();

        private IEnumerable<SetDataModel> FAllSessions;

        private SetDataModel FFocusSetDataModel;

        private string FHeaderTitle;

        private string FHelpTopic;
    }
}
