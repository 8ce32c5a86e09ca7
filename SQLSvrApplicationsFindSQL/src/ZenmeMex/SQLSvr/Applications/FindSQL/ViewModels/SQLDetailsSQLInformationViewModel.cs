/*
 * Holds the SQL information shown in the SQL details area as a dictionary from HtmlPageID to a
 * string, and raises a change notification when a different dictionary is assigned. MEF creates a
 * new instance for each import.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using ZenmeMex.Common.Applications.DataModels;
    using ZenmeMex.Common.Applications.ViewModels;

    using ZenmeMex.SQLSvr.Domain.Common;

    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class SQLDetailsSQLInformationViewModel : WorkspaceViewModel<ISQLDetailsSQLInformationView>
    {
        #region Consts
        private const string C_Prop_SQLInformation = "SQLInformation";

        #endregion

        #region Data members
        private Dictionary<HtmlPageID, string> FSQLInformation;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SQLDetailsSQLInformationViewModel(ISQLDetailsSQLInformationView aView) : base(aView) { }
        #endregion

        #region Method Overrides
        protected override WorkspaceDataModel CreateWorkspace()
        {
            // Name matches the class name; DisplayName comes from rcString.
            return new WorkspaceDataModel() { Name = "SQLDetailsSQLInformationViewModel",  DisplayName = rcString.SQLDetail_SQLInformation };
        }
        #endregion

        #region Properties
        public Dictionary<HtmlPageID, string> SQLInformation
        {
            get { return this.FSQLInformation; }
            set
            {
                // This compares references, so changing entries inside the current dictionary
                // raises no notification; assign a new dictionary for the view to refresh. Null is
                // accepted and is the starting value.
                if (this.FSQLInformation != value)
                {
                    this.FSQLInformation = value;
                    this.RaisePropertyChanged(C_Prop_SQLInformation);
                }
            }
        }
        #endregion
    }
}
