// Written from its callers (ucUIABaseUI: StartStatusBar, SetDisplayText, SetProgressbarVisible); no
// file held it. The module's status bar: three texts and a progress bar in the panel the host gives.
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAStatusBar : XtraUserControl
    {
        private readonly Label[] FTexts = { new Label { AutoSize = true }, new Label { AutoSize = true }, new Label { AutoSize = true } };
        private readonly ProgressBar FProgress = new ProgressBar { Style = ProgressBarStyle.Marquee, Width = 120, Visible = false };

        public ucUIAStatusBar()
        {
            FlowLayoutPanel vRow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            vRow.Controls.AddRange(FTexts);
            vRow.Controls.Add(FProgress);
            Controls.Add(vRow);
        }

        /// <summary>Shows the status bar in aPanel.</summary>
        public void On(PanelControl aPanel)
        {
            aPanel.Controls.Add(this);
        }

        public void SetDisplayText(TStatusBarID aID, string aText)
        {
            FTexts[(int)aID].Text = aText;
        }

        public string GetDisplayText(TStatusBarID aID)
        {
            return FTexts[(int)aID].Text;
        }

        public void SetProgressbarVisible(bool aVisible)
        {
            FProgress.Visible = aVisible;
        }
    }
}
