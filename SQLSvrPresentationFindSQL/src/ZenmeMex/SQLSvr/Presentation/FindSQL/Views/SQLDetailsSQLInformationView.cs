/*
 * A WPF user control exported through MEF as ISQLDetailsSQLInformationView, with a new instance
 * for each import because of the NonShared policy. Apart from loading its XAML, it only tells the
 * host which dock group holds it, and that group name is fixed and read from the rcFindSQL
 * resources.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Docking;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.Common.Presentation;
using ZenmeMex.Common.Presentation.CommonControls;
using ZenmeMex.Common.Presentation.DevexpressControls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.Waf.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL;
using System.Windows.Media.Animation;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISQLDetailsSQLInformationView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SQLDetailsSQLInformationView : UserControl, ISQLDetailsSQLInformationView
    {
        public SQLDetailsSQLInformationView()
        {
            InitializeComponent();
        }

        #region ISQLDetailsSQLInformationView Members
        /// <summary>
        /// The dock group this pane is placed into; the setter throws because the target is fixed
        /// by the view.
        /// </summary>
        public string TargetName
        {
            // Unlike SQLDetailsSQLTextEditorView, which picks its group from its view model, this
            // pane always reports the same group.
            get { return rcFindSQL.SQLDetails_Dock_SQLInfoGroup; }
            set { throw new NotSupportedException(); }
        }

        #endregion
    }
}
