/*
 * The SQL details main view is a layout-aware user control that saves, loads and resets the
 * docking layout of dmMain. The base class is given LoadLayoutFireTime.PopupActivated and calls
 * the Do* overrides. Saving and loading use CustomLayoutName, with loading skipped when that name
 * is empty. A restore deletes three fixed stored layouts and reports false.
 */
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Waf.Applications.Services;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using ZenmeMex.Common.Presentation;
using ZenmeMex.Common.Presentation.CommonControls;
using ZenmeMex.SQLSvr.Applications.FindSQL;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISQLDetailsMainView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class SQLDetailsMainView : FindSQLLayoutUserControl, ISQLDetailsMainView
    {
        [ImportingConstructor]
        public SQLDetailsMainView()
            : base(LoadLayoutFireTime.PopupActivated)
        {
            InitializeComponent();
        }
        protected override bool DoSaveLayout()
        {
            bool result = false;
            // Unlike DoLoadLayout, this does not check CustomLayoutName before handing it to
            // LayoutHelper.
            result = LayoutHelper.SaveLayout(dmMain, CustomLayoutName);
            return result;
        }

        protected override bool DoLoadLayout()
        {
            bool result = false;
            if (!string.IsNullOrEmpty(CustomLayoutName))
            {
                result = LayoutHelper.LoadLayout(dmMain, rcLayout.ResourceManager, CustomLayoutName);
            }
            return result;
        }

        protected override bool DoRestoreLayout()
        {
            //delete frameworkLayout file stream
            LayoutHelper.DeleteLayout("FindSQLSQLDetailsMainViewBatchDock");
            LayoutHelper.DeleteLayout("FindSQLSQLDetailsMainViewObjectDock");
            LayoutHelper.DeleteLayout("FindSQLSQLDetailsMainViewSQLDock");
            return false;
        }
    }
}
