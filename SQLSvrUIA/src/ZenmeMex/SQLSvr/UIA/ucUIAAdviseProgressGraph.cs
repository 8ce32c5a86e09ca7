// Written from its callers (ucUIABaseUI.LinkChartRegistryEvent, ucUIAAdvise); no file held it. The index search's
// progress chart: the improvement of each goal by generation. Its goal colours and shown goals are kept in the
// registry through the static events the module base links.
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAAdviseProgressGraph : XtraUserControl
    {
        public delegate Color GetGoalColorFromRegistryHandler(Goal aGoal);
        public delegate string[] GetGoalCustomColorFromRegistryHandler(Goal aGoal);
        public delegate void SetGoalColorToRegistryHandler(Goal aGoal, Color aColor);
        public delegate void SetGoalCustomColorToRegistryHandler(Goal aGoal, string aRGB);
        public delegate void SetGoalCheckBoxStateToRegistryHandler(Goal aGoal, bool aIsCheck);
        public delegate bool GetGoalCheckBoxStateFromRegistryHandler(Goal aGoal, bool aDefaultValue);

        public static event GetGoalColorFromRegistryHandler OnGetGoalColorFromRegistry;
        public static event GetGoalCustomColorFromRegistryHandler OnGetGoalCustomColorFromRegistry;
        public static event SetGoalColorToRegistryHandler OnSetGoalColorToRegistry;
        public static event SetGoalCustomColorToRegistryHandler OnSetGoalCustomColorToRegistry;
        public static event SetGoalCheckBoxStateToRegistryHandler OnSetGoalCheckBoxStateToRegistry;
        public static event GetGoalCheckBoxStateFromRegistryHandler OnGetGoalCheckBoxStateFromRegistry;

        private static readonly Goal[] FGoals = { Goal.Cost, Goal.CPU, Goal.IO };
        public readonly ChartControl Chart = new ChartControl { Dock = System.Windows.Forms.DockStyle.Fill };

        public ucUIAAdviseProgressGraph()
        {
            Controls.Add(Chart);
        }

        /// <summary>Draws the improvement (%) of each shown goal for each generation of aSet.</summary>
        public void Show(Set aSet)
        {
            Chart.Series.Clear();
            if (aSet == null || aSet.Gens == null)
                return;
            foreach (Goal g in FGoals)
            {
                if (OnGetGoalCheckBoxStateFromRegistry != null && !OnGetGoalCheckBoxStateFromRegistry(g, true))
                    continue;
                Series vSeries = new Series(g.ToString(), ViewType.Line);
                if (OnGetGoalColorFromRegistry != null)
                    vSeries.View.Color = OnGetGoalColorFromRegistry(g);
                foreach (Gen gen in aSet.Gens)
                    vSeries.Points.Add(new SeriesPoint(gen.ID, gen.GetChangeValue(g)));
                Chart.Series.Add(vSeries);
            }
        }
    }
}
