// Written for the build: no copy came with the source (written from the main page, which shows it while a set is at
// the source stage, and from the criteria page's CollectCriteriaStartingSource). The choice of where the analysis's SQL
// comes from: the SGA, AWR, Foglight PA or manual input (typed or scanned SQL); choosing one opens the criteria page.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMChooseSource : AIMPageMidLvl
    {
        private readonly RichTextBox FDesc = new RichTextBox { Dock = DockStyle.Top, Height = 60, ReadOnly = true, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private readonly FlowLayoutPanel FButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

        public ucAIMChooseSource()
        {
            FDesc.Text = rcAIM.CollectSource;
            AddSource("SGA", CollectSource.SGA);
            AddSource("AWR", CollectSource.AWR);
            AddSource("Foglight Performance Analysis", CollectSource.PA);
            AddSource("Manual input", CollectSource.Manual);
            Controls.Add(FButtons);
            Controls.Add(FDesc);
        }

        private void AddSource(string aText, CollectSource aSource)
        {
            Button button = new Button { Text = aText, Width = 260, Height = 28, Name = "btn" + aSource };
            button.Click += (s, e) => ChooseSource(aSource);
            FButtons.Controls.Add(button);
        }

        /// <summary>Opens the criteria page on the chosen source, its connection the analysis's validation connection.</summary>
        public void ChooseSource(CollectSource aSource)
        {
            if (CurrentSet == null)
                return;
            // The set goes on to its criteria stage with the source (the criteria page loads its charts at that stage).
            Set set = CurrentSet.IDCopy();
            set.CollectCriteria = new CollectCriteria { Source = aSource };
            SaveCollectCriteria(set, SetState.SetupCriteria);
            Navigate(AIMControl.CollectCriteria);
            BaseExecuteUIToUI(UIToUI.CollectCriteriaStartingSource, AIMControl.CollectCriteria, aSource);
            BaseExecuteUIToUI(UIToUI.CollectCriteriaDefaultConnection, AIMControl.CollectCriteria, null);
        }

        public void SetRichTextEditBackColor(Color aColor)
        {
            FDesc.BackColor = aColor;
        }
    }
}
