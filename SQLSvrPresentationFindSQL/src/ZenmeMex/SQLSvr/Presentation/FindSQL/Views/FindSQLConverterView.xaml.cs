// Written from its caller: 012's FindSQLConverterViewModel imports IFindSQLConverterView and no view implemented it; its screen did not ship, so this
// is the plainest view that MEF can hand the view model.
using System.ComponentModel.Composition;
using System.Windows.Controls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(IFindSQLConverterView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class FindSQLConverterView : UserControl, IFindSQLConverterView
    {
        public FindSQLConverterView()
        {
            InitializeComponent();
        }
    }
}
