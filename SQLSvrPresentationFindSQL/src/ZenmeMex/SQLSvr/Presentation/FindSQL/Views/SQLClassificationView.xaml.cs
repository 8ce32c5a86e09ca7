// Written from its caller: 012's SQLClassificationViewModel imports ISQLClassificationView and no view implemented it; its screen did not ship, so this
// is the plainest view that MEF can hand the view model.
using System.ComponentModel.Composition;
using System.Windows.Controls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISQLClassificationView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class SQLClassificationView : UserControl, ISQLClassificationView
    {
        public SQLClassificationView()
        {
            InitializeComponent();
        }
    }
}
