/*
 * Supplies the navigation bar view as a WPF user control, exported through MEF with a new instance
 * for each import, which reaches its view model only on demand.
 */
using System;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Controls;
using ZenmeMex.Common.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Interaction logic for NavigateBarView.xaml
    /// </summary>
    [Export(typeof(INavigateBarView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class NavigateBarView : UserControl, INavigateBarView
    {
        /// <summary>
        /// Fetching the view model is deferred until the first read of Value, so the constructor
        /// does not depend on a view model being reachable yet.
        /// </summary>
        private readonly Lazy<NavigateBarViewModel> FViewModel;

        #region Default Construction and destruction
        [ImportingConstructor]
        public NavigateBarView()
        {
            InitializeComponent();
            this.FViewModel = new Lazy<NavigateBarViewModel>(() => this.GetViewModel<NavigateBarViewModel>());
        }
        #endregion

        /// <summary>
        /// Handles the breadcrumb's item conversion event; its body is empty, so it changes nothing
        /// in the event arguments.
        /// </summary>
        private void OnBreadcrumbConvertItem(object sender, ActiproSoftware.Windows.Controls.Navigation.BreadcrumbConvertItemEventArgs e)
        {
        }
    }
}
