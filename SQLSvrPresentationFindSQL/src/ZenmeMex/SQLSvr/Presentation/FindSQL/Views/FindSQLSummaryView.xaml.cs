/*
 * Code-behind for the FindSQL summary view, exported through MEF as its view interface; the
 * non-shared policy gives each import a fresh instance.
 */
namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    using System.ComponentModel.Composition;
    using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

    [Export(typeof(IFindSQLSummaryView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class FindSQLSummaryView : IFindSQLSummaryView
    {
        [ImportingConstructor]
        public FindSQLSummaryView()
        {
            // Builds the controls declared in the XAML.
            this.InitializeComponent();
        }
    }
}
