/*
 * Grid detail options whose EnableMasterViewMode starts false instead of keeping the base value.
 * DefaultValue(false) matches that, so the designer treats false as the unchanged default.
 */
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.Common
{
    public class DevExpressGridOptionsDetail : GridOptionsDetail
    {
        public DevExpressGridOptionsDetail()
            : base()
        {
            EnableMasterViewMode = false;
        }

        [DefaultValue(false)]
        [Description("Gets or sets a value specifying whether the View's details can be displayed.")]
        public override bool EnableMasterViewMode
        {
            get
            {
                return base.EnableMasterViewMode;
            }
            set
            {
                base.EnableMasterViewMode = value;
            }
        }
    }
}
