/*
 * Code-behind for the find-SQL detail view, exported through MEF as IFSDetailView with a new
 * instance per import. Its layout loads once the data context is set, and save, load and restore
 * go through LayoutHelper on dockManager under CustomLayoutName. BeginPageUpdate and EndPageUpdate
 * form nestable pairs that keep contentControlQExplain disabled while any update is open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Waf.Applications;
using System.ComponentModel.Composition;
using DevExpress.Xpf.Charts;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.Common.Presentation;
using ZenmeMex.Common.Presentation.CommonControls;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(IFSDetailView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    partial class FSDetailView : FindSQLLayoutUserControl, IFSDetailView
    {

        /// <summary>
        /// Nesting depth of open page updates; zero means none is open.
        /// </summary>
        private Int32 FPageUpdateCount;

        public FSDetailView() : base(LoadLayoutFireTime.AfterSetDataContext)
        {
            InitializeComponent();
        }

        #region Layout Behavior

        protected override bool DoSaveLayout()
        {
            return LayoutHelper.SaveLayout(dockManager, CustomLayoutName);
        }

        protected override bool DoLoadLayout()
        {
            return LayoutHelper.LoadLayout(dockManager, rcLayout.ResourceManager, CustomLayoutName);
        }

        protected override bool DoRestoreLayout()
        {
            // Restoring deletes the saved custom layout rather than loading one.
            return LayoutHelper.DeleteLayout(CustomLayoutName);
        }

        #endregion

        #region IFSDetailView Members

        public void BeginPageUpdate()
        {
            // Only the outermost Begin disables the control, and nested calls just count. Example:
            // Begin, Begin, End leaves the count at 1 with the control still disabled.
            if (FPageUpdateCount == 0)
            {
                contentControlQExplain.IsEnabled = false;
            }
            FPageUpdateCount++;
        }

        public void EndPageUpdate()
        {
            FPageUpdateCount--;
            if (FPageUpdateCount == 0)
            {
                contentControlQExplain.IsEnabled = true;
            }
            else
                if (FPageUpdateCount < 0)
                    throw new Exception("Must be called BeginInit before EndInit");
        }

        #endregion

        #region General Properties and Behaviors

        /// <summary>
        /// Explicit IView implementation that forwards to the control's own DataContext.
        /// </summary>
        Object IView.DataContext
        {
            get { return base.DataContext; }
            set { base.DataContext = value; }
        }


        #endregion
    }

}
