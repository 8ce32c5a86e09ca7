// Stand-in for DevExpress.XtraCharts.SeriesLabelBase (DevExpress, not served): the labels drawn at a series' points;
// TextPattern (else the series' point options) gives their text.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class SeriesLabelBase : System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, which holds back
        /// updates until EndInit.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        public bool Visible { get; set; } = true;
        public BorderBase Border { get; } = new BorderBase();
        public BarFillStyle FillStyle { get; } = new BarFillStyle();
        public Color BackColor { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Font Font { get; set; }
        public string TextPattern { get; set; } = string.Empty;
        public PointOptions PointOptions { get; } = new PointOptions();
        public DefaultBoolean LineVisibility { get; set; } = DefaultBoolean.Default;
        public bool LineVisible { get { return LineVisibility == DefaultBoolean.True; } set { LineVisibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }
    }
}
