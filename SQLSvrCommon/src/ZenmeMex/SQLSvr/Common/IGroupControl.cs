/*
 * Delegates for group-control callbacks; the edit callback returns success and hands back a result
 * through ref.
 */
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
    public delegate bool IGroupCtrlIsAllowEventHandler();
    public delegate void IGroupCtrlEnterEventHandler();
    public delegate void IGroupCtrlEventHandler(IGroup aGroup);
    public delegate bool IGroupIUDEventHandler(IGroup aGroup, ref object aReturnObject);

}
