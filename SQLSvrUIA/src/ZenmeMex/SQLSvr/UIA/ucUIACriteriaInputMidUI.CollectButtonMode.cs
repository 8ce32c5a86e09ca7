/*
 * Declares three modes, None, View and Start, for the criteria input page's collect button, as a
 * private nested enum of its partial class.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.MessageBox;



namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        private enum CollectButtonMode
        {
            None,
            View,
            Start
        }
    }
}
