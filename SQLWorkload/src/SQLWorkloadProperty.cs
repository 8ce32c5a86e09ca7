/*
 * Small holders for chart and editor settings, plus a controller that maps a key of type T to the
 * DevExpress chart series, labels, check edit and colour editor shown for one goal.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
	public class ColorArg
	{
        public CriteriaChartColorType ChartColorType;
		public Color Color;        
	}
	public class CriteriaGraphDataCheckEditArg
	{
		public Control Parent;
		public string Caption;
		public bool Checked;
		public List<CriteriaGraphData> CriteriaGraphDatas = new List<CriteriaGraphData>();
	}

	public class GoalUIItem
	{
		public Series Series;
		public LabelControl DataCaption;
		public LabelControl DataValue;
		public CheckEdit ColorCaption;
		public DevExpressColorEdit ColorValue;
	}
	public class GoalUIController<T>
	{
		/// <summary>
		/// The dictionary is created once and exposed directly, so callers add and remove entries
		/// on it.
		/// </summary>
		Dictionary<T, GoalUIItem> FUIList = new Dictionary<T, GoalUIItem>();
		public Dictionary<T, GoalUIItem> UIList { get { return FUIList; } }
	}
	
}
