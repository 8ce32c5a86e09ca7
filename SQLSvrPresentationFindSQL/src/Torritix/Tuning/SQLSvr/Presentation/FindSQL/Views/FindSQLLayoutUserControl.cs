using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Presentation.CommonControls;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views
{
    /// <summary>
    /// Base for find-SQL layout controls: it reports support for the FindSQL product module only,
    /// and its constructors pass the optional layout load timing on to LayoutUserControl.
    /// </summary>
    public abstract class FindSQLLayoutUserControl : LayoutUserControl
    {
        #region Constructors

        public FindSQLLayoutUserControl() { }

        public FindSQLLayoutUserControl(LoadLayoutFireTime aLoadLayoutFireTime) : base(aLoadLayoutFireTime) { }

        #endregion

        public override bool IsSupportedModule(TBaseCommon.ProductModule aModule)
        {
            return aModule == TBaseCommon.ProductModule.FindSQL;
        }
    }
}
