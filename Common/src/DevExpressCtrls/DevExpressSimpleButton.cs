/*
 * Adds nothing to MsgBoxDevExpressSimpleButton beyond an empty constructor.
 */
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class DevExpressSimpleButton : MsgBoxDevExpressSimpleButton
    {
        public DevExpressSimpleButton()
        {
        }
    }
}
