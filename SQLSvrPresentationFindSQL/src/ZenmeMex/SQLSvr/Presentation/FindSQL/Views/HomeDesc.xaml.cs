using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Waf.Applications;

using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Interaction logic for FindSQLDesc.xaml
    /// </summary>
    [Export(typeof(IHomeDesc))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FindSQLDesc : UserControl, IHomeDesc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FindSQLDesc"/> class.
        /// </summary>
        [ImportingConstructor]
        public FindSQLDesc()
        {
            // Exported as IHomeDesc under the FindSQLDesc class name. Each import receives a
            // separate instance of this otherwise empty control.
            InitializeComponent();
        }
    }
}
