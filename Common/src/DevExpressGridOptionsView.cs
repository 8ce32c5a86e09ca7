/*
 * Grid view options that start with the group panel hidden and with columns keeping their own
 * widths. Each override only forwards to the base property, so it can declare a false default that
 * matches the constructor.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.Common
{
    //詳閱原生DevExpress GridOption屬性設定。
    public class DevExpressGridOptionsView : GridOptionsView
    {
        public DevExpressGridOptionsView()
            : base()
        {
            ShowGroupPanel = false;
            ColumnAutoWidth = false;
        }

        /// <summary>
        /// The attribute default has to equal the value set in the constructor, or the designer
        /// would write or reset the property against the wrong baseline.
        /// </summary>
        [DefaultValue(false), XtraSerializableProperty]
        [Description("Gets or sets a value specifying whether the group panel is displayed.")]
        public override bool ShowGroupPanel
        {
            get
            {
                return base.ShowGroupPanel;
            }
            set
            {
                base.ShowGroupPanel = value;
            }
        }

        [DefaultValue(false), XtraSerializableProperty]
        [Description("Gets or sets a value specifying whether column widths are automatically modified so that the total columns' width matches the View's width.")]
        public override bool ColumnAutoWidth
        {
            get
            {
                return base.ColumnAutoWidth;
            }
            set
            {
                base.ColumnAutoWidth = value;
            }
        }
    }
}
