/*
 * A MEF-exported view, with a new instance per import, that reports the SQL-info dock group as its
 * placement target. Writing TargetName always throws.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
   [Export(typeof(ISQLDetailsExplainPlanView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class SQLDetailsExplainPlanView : UserControl, ISQLDetailsExplainPlanView
    {
       public SQLDetailsExplainPlanView()
        {
            InitializeComponent();
        }

        #region ISQLDetailsExplainPlanView Members

        public string TargetName
        {
            get
            {
                return rcFindSQL.SQLDetails_Dock_SQLInfoGroup;
            }
            set { throw new System.NotSupportedException(); }
        }

        #endregion
    }
}
