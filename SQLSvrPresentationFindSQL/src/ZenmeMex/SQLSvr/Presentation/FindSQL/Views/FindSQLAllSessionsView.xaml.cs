using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Waf.Applications;
using DevExpress.Xpf.Grid;

using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Interaction logic for FindSQLAllSessionsView.xaml
    /// </summary>
    [Export(typeof(IFindSQLAllSessionsView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FindSQLAllSessionsView : UserControl, IFindSQLAllSessionsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FindSQLAllSessionsView"/> class.
        /// </summary>
        public FindSQLAllSessionsView()
        {
            // Builds the session grid, its columns and the delete menu item. MEF uses this
            // parameterless constructor and, being NonShared, creates one per import.
            InitializeComponent();
        }
    }
}
