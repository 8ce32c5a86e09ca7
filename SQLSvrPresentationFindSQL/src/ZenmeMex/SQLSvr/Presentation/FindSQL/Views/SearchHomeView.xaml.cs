/*
 * Exports the search home view to MEF as ISearchHomeView; being non-shared, each import gets its
 * own UserControl, and construction does nothing beyond loading the XAML.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using ZenmeMex.Common.Presentation;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISearchHomeView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SearchHomeView : UserControl, ISearchHomeView
    {
        [ImportingConstructor]
        public SearchHomeView()
        {
            this.InitializeComponent();
        }
    }
}
