/*
 * Grid menu options that hide the Show Auto Filter Row item of the column header menu by default.
 * The constructor sets it false, and the override only re-declares that false as its designer
 * default.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.Common
{
    public class DevExpressGridOptionsMenu : GridOptionsMenu
    {
        public DevExpressGridOptionsMenu()
            : base()
        {
            ShowAutoFilterRowItem = false;
        }

        [DefaultValue(false), XtraSerializableProperty]
        [Description("Gets whether the \"Show Auto Filter Row\" check item is displayed within the Column Header Context Menu.")]
        public override bool ShowAutoFilterRowItem
        {
            get
            {
                return base.ShowAutoFilterRowItem;
            }
            set
            {
                base.ShowAutoFilterRowItem = value;
            }
        }
    }
}
