/*
 * Hides the tooltip hint when the mouse pointer leaves the trace-file warning picture.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        private void picTraceFileWarn_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }
    }
}
