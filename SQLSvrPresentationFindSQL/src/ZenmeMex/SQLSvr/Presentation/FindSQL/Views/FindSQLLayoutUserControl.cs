/*
 * Ties the shared layout user control to the FindSQL module. Subclasses inherit layout loading
 * from the base and report support only for FindSQL.
 */
namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    using ZenmeMex.Common.Presentation.CommonControls;

    public abstract class FindSQLLayoutUserControl : LayoutUserControl
    {
        public FindSQLLayoutUserControl()
        {
        }

        /// <summary>
        /// Hands the chosen layout load timing to the base unchanged.
        /// </summary>
        public FindSQLLayoutUserControl(LoadLayoutFireTime aLoadLayoutFireTime)
            : base(aLoadLayoutFireTime)
        {
        }

        #region implementation of interfaces
        // ReSharper disable RedundantOverridenMember
        public override bool IsSupportedModule(ZenmeMex.Common.Business.TBaseCommon.ProductModule aModule)
        {
            // Every other module value returns false.
            return aModule == ZenmeMex.Common.Business.TBaseCommon.ProductModule.FindSQL;
        }
        // ReSharper restore RedundantOverridenMember
        #endregion implementation of interfaces
    }
}
