/*
 * A flow layout panel that adds nothing to MsgBoxFlowLayoutPanel and only forwards its
 * parameterless and container constructors.
 */
using System.Windows.Forms;
using System.ComponentModel;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Represents a flow layout panel.
    /// </summary>
    public class VSFlowLayoutPanel : MsgBoxFlowLayoutPanel
    {
        public VSFlowLayoutPanel()
            : base()
        {
        }

        public VSFlowLayoutPanel(System.ComponentModel.IContainer container)
            : base(container)
        {
        }
    }
}
