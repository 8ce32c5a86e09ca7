// Written from its callers (ucUIAMainMidUI: the SQL tab of a set still in setup opens here); no file held it. One button
// per SQL source; the one chosen starts the criteria page on that source.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAChooseSource : UIAPageMidLvl
    {
        private static readonly CollectSource[] FSources =
            { CollectSource.Manual, CollectSource.SSPlanCache, CollectSource.SSSQLProfiler, CollectSource.SSPA, CollectSource.SSSoSSE };

        public ucUIAChooseSource()
        {
            FlowLayoutPanel vButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (CollectSource c in FSources)
            {
                CollectSource vSource = c;
                SimpleButton b = new SimpleButton { Text = c == CollectSource.Manual ? "Manual input and scan" : UIAString.TextFrom(c), Tag = c, Width = 200 };
                b.Click += (s, e) => Choose(vSource);
                vButtons.Controls.Add(b);
            }
            Controls.Add(vButtons);
        }

        /// <summary>The set moves on to its criteria page, which starts on aSource.</summary>
        public void Choose(CollectSource aSource)
        {
            if (CurrentSet == null)
                return;
            BaseExecuteUIToUI(UIToUI.EnsureCollectCriteriaMidUIExists, UIAControl.MainMid, null);
            CurrentSet.State = SetState.SetupCriteria;
            // Opened first: opening the page loads it from the set (its Clear resets the source), then it starts on aSource.
            Navigate(UIAControl.CollectCriteria);
            BaseExecuteUIToUI(UIToUI.CollectCriteriaStartingSource, UIAControl.CollectCriteria, aSource);
        }
    }
}
