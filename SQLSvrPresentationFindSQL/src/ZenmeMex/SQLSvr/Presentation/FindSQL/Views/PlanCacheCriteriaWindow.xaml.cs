/*
 * Exports the plan cache criteria window to MEF as IPlanCacheCriteriaWindow, non-shared so each
 * import creates a separate Window whose constructor only loads the XAML.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Interop;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.Common.Presentation;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof (IPlanCacheCriteriaWindow))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class PlanCacheCriteriaWindow : Window, IPlanCacheCriteriaWindow
    {
        [ImportingConstructor]
        public PlanCacheCriteriaWindow()
        {
            InitializeComponent();

        }

	}
}
