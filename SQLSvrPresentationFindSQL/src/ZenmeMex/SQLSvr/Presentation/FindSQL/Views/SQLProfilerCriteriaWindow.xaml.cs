/*
 * A MEF-exported criteria window, with a new instance per import, whose IView.DataContext reads
 * and writes the window's own DataContext, so a view model assigned through the interface is what
 * its bindings see.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Interaction logic for SQLProfilerCriteriaWindow.xaml
    /// </summary>
    /// 
    [Export(typeof(ISQLProfilerCriteriaWindow))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SQLProfilerCriteriaWindow : Window, ISQLProfilerCriteriaWindow
    {
        [ImportingConstructor]
        public SQLProfilerCriteriaWindow()
        {
            InitializeComponent();
        }

        #region ISQLProfilerCriteriaView Members

        object IView.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }
        #endregion
    }
}
