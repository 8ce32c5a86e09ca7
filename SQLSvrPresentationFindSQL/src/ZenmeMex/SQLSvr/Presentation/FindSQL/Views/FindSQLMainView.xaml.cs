/*
 * Supplies the main FindSQL view as a WPF user control, exported through MEF under its view
 * interface, with a new instance for each import.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Interaction logic for FindSQLMainView.xaml
    /// </summary>
    [Export(typeof(IFindSQLMainView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FindSQLMainView : UserControl, IFindSQLMainView
    {
        #region Default Construction and destruction
        [ImportingConstructor]
        public FindSQLMainView()
        {
            // Loads the XAML-defined content, so it must run before any named element of the
            // control is used.
            this.InitializeComponent();        
        }	
        #endregion
    }
}
