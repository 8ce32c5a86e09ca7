/*
 * Exports the loading view to MEF as ILoadingView; the non-shared policy gives each import a new
 * control, which only loads its XAML.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ILoadingView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]

    internal partial class LoadingView : UserControl, ILoadingView
    {
        [ImportingConstructor]
        public LoadingView()
        {
            InitializeComponent();
        }
    }
}
