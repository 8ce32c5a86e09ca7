/*
 * Backs the SQL information workspace pane. The workspace base calls CreateWorkspace for the
 * pane's identifier and caption, and the view binds to SQLInformation, a set of strings keyed by
 * HtmlPageID.
 */
using Torritix.Tuning.Common.Applications.DataModels;
using Torritix.Tuning.Common.Applications.ViewModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.Common.Translation.Resource;
using System.ComponentModel.Composition;
using System.Collections.Generic;


namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{   
        [PartCreationPolicy(CreationPolicy.NonShared), Export]
        class SQLDetailsSQLInformationViewModel : WorkspaceViewModel<ISQLDetailsSQLInformationView>
        {
        #region Variables

        private const string C_Prop_SQLInformation = "SQLInformation";
        /// <summary>
        /// Stays null until a caller assigns a dictionary.
        /// </summary>
        private Dictionary<HtmlPageID, string> FSQLInformation;

        #endregion

        [ImportingConstructor]
        public SQLDetailsSQLInformationViewModel(ISQLDetailsSQLInformationView aView)
            : base(aView)
        {
        }

        /// <summary>
        /// Returns a new model on every call, with a fixed Name and a caption taken from rcString.
        /// </summary>
        protected override WorkspaceDataModel CreateWorkspace()
        {
            WorkspaceDataModel workspaceDataModel = new WorkspaceDataModel();
            workspaceDataModel.Name = "SQLDetailsSQLInformationViewModel";
            workspaceDataModel.DisplayName = rcString.SQLDetail_SQLInformation;

            return workspaceDataModel;
        }

        public Dictionary<HtmlPageID, string> SQLInformation
        {
            get { return FSQLInformation; }
            set
            {
                // Compares references, so adding entries to a dictionary that is already assigned
                // raises no notification; assign a new dictionary for the view to refresh.
                if (FSQLInformation != value)
                {
                    FSQLInformation = value;
                    RaisePropertyChanged(C_Prop_SQLInformation);
                }
            }
        }

    }
}
