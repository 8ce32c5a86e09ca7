/*
 * Adds nothing to MsgBoxTableLayoutPanel; the support dialog lays out its controls with it.
 */
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    public class BaseTableLayoutPanel : ZenmeMex.MessageBox.MsgBoxTableLayoutPanel
    {
        public BaseTableLayoutPanel()
        {
        }
    }
}
