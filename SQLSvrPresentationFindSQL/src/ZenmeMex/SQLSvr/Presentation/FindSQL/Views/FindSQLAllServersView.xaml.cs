using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Waf.Applications;
using DevExpress.Xpf.Grid;

using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Interaction logic for FindSQLAllServersView.xaml
    /// </summary>
    [Export(typeof(IFindSQLAllServersView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FindSQLAllServerView : UserControl, IFindSQLAllServersView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FindSQLAllServerView"/> class.
        /// </summary>
        [ImportingConstructor]
        public FindSQLAllServerView()
        {
            // Builds the server grid, its columns and the delete menu item. Each import gets its
            // own instance because the part is NonShared.
            InitializeComponent();
        }
    }
}
