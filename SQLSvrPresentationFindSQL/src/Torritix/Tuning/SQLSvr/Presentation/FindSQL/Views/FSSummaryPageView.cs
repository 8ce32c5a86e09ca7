/*
 * Hosts the summary docking layout and asks its base class to load the layout once. Save and load
 * apply to dockSummary under CustomLayoutName, while restore removes three separately named stored
 * layouts.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using ZenmeMex.Common.Presentation;
using ZenmeMex.Common.Presentation.CommonControls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using DevExpress.Xpf.Docking;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(IFSSummaryPageView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class FSSummaryPageView : FindSQLLayoutUserControl, IFSSummaryPageView
    {

        public FSSummaryPageView()
            : base(LoadLayoutFireTime.Once)
        {
            this.InitializeComponent();
        }

 
        /// <summary>
        /// Returns whatever LayoutHelper reports for saving dockSummary under CustomLayoutName.
        /// </summary>
        protected override bool DoSaveLayout()
        {
            bool lRet = false;

            lRet = LayoutHelper.SaveLayout(this.dockSummary, CustomLayoutName);

            return lRet;
        }

        protected override bool DoLoadLayout()
        {
            bool lRet = false;

            // The rcLayout resource manager is passed along with the custom name.
            lRet = LayoutHelper.LoadLayout(this.dockSummary, rcLayout.ResourceManager, CustomLayoutName);

            return lRet;
        }

        protected override bool DoRestoreLayout()
        {
            bool lRet = false;

            // Deletes the stored batch, object and SQL summary dock layouts by their fixed names
            // rather than by CustomLayoutName, and returns false whatever the deletions do.
            LayoutHelper.DeleteLayout("FindSQL_AllSource_ResourcesConsumption_Summary_Batch_PageViewDock");
            LayoutHelper.DeleteLayout("FindSQL_AllSource_ResourcesConsumption_Summary_Object_PageViewDock");
            LayoutHelper.DeleteLayout("FindSQL_AllSource_ResourcesConsumption_Summary_SQL_PageViewDock");
            return lRet;
        }
    }
}
