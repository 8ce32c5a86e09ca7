/*
 * Extends the chart control with a "no data" display mode and helpers for drawing centered text
 * and recoloring points. Init registers a palette under a fixed name that holds a single silver
 * entry. ShowEmptyChart hides every series except the one with the reserved no-data name and hides
 * the legend. On its first call it also saves the legend visibility and the first title.
 * RestoreChart puts those back and makes the ordinary series visible again while hiding the
 * no-data series. OnResize keeps the text anchor at half the control's width and height, and
 * DrawString places its text around that anchor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class DevExpressChartControl : ChartControl
    {
        /// <summary>
        /// Name under which Init adds the no-data palette to the palette repository.
        /// </summary>
        private const string C_NODATA_COLOR_NAME = "NoDataColor";
        /// <summary>
        /// Series name that ShowEmptyChart and RestoreChart compare against. That series is left
        /// alone when the others are hidden, and it is hidden on restore.
        /// </summary>
        private const string C_NODATA_SERIE_NAME = "SerNoData";
        private const string C_NODATA_POINT = "NO Data";

        private Font TextFont = TCommon.DefaultFontBold.ToSize(10);
        /// <summary>
        /// Stays true until ShowEmptyChart saves the chart's state. RestoreChart sets it back, so
        /// the next empty display saves the state again.
        /// </summary>
        private bool IsFirstShowEmptyChart = true;

        private LabelControl FLabDrawString;
        private string FSerNameForNoData;
        private string FColorForNoData;
        private string FOriginalColor;
        private bool IsDisableChart;
        private string FOriginalTitle;
        private bool FLegendVisible;
        /// <summary>
        /// Anchor point for DrawString, reset to the middle of the control on every resize.
        /// </summary>
        private int FDrawStringX;
        private int FDrawStringY;
        /// <summary>
        /// Format that DrawString uses for every call. It can be replaced through DrawFormat.
        /// </summary>
        private StringFormat FDrawFormat = new StringFormat();
        private PaletteEntry FPaletteNoData;
        private IContainer components;

        public DevExpressChartControl()
        {
            InitializeComponent();

            // Init adds to the palette repository and creates a label, so it is skipped when any
            // design-time check holds: DesignMode, a designer host service, or design-time license
            // usage.
            if (!DesignMode && (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) && (LicenseManager.UsageMode != LicenseUsageMode.Designtime))
            {
                Init();
            }
        }

        public DevExpressChartControl(IContainer container)
        {
            // This constructor always calls Init, without the design-time checks.
            container.Add(this);
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            FPaletteNoData = new PaletteEntry(Color.Silver, Color.Silver);
            // With Repeat scale mode, the single silver entry is reused for every point.
            Palette pal = new Palette(C_NODATA_COLOR_NAME, PaletteScaleMode.Repeat, new PaletteEntry[] { FPaletteNoData });
            PaletteRepository.Add(C_NODATA_COLOR_NAME, pal);
            FLegendVisible = Legend.Visible;
            FLabDrawString = new LabelControl();
            FOriginalColor = null;
        }

        /// <summary>
        /// Palette name that RestoreChart applies when it is not empty. Init resets it to null.
        /// </summary>
        public string OriginalColor
        {
            get
            {
                return FOriginalColor;
            }
            set
            {
                FOriginalColor = value;
            }
        }

        public string SerNameForNoData
        {
            get
            {
                return FSerNameForNoData;
            }
            set
            {
                FSerNameForNoData = value;
            }
        }

        public string ColorForNoData
        {
            get
            {
                return FColorForNoData;
            }
            set
            {
                FColorForNoData = value;
            }
        }

        public int DrawStringX
        {
            get
            {
                return FDrawStringX;
            }
            set
            {
                FDrawStringX = value;
            }
        }

        public int DrawStringY
        {
            get
            {
                return FDrawStringY;
            }
            set
            {
                FDrawStringY = value;
            }
        }

        public StringFormat DrawFormat
        {
            get
            {
                return FDrawFormat;
            }
            set
            {
                FDrawFormat = value;
            }
        }

        public void ShowEmptyChart(string aChartTitle)
        {
            // Nothing happens until the control has been created.
            if (Created)
            {
                // Legend visibility and title are captured only on the first call since the last
                // restore, so repeated calls do not overwrite the saved values with the "no data" state.
                if (IsFirstShowEmptyChart)
                {
                    FLegendVisible = Legend.Visible;
                    if (Titles.Count > 0)
                    {
                        FOriginalTitle = (string)Titles[0].Text.Clone();
                    }
                    // Only the first title is replaced. A null or empty argument keeps the current
                    // title.
                    if (!string.IsNullOrEmpty(aChartTitle))
                    {
                        Titles[0].Text = aChartTitle;
                    }
                    IsFirstShowEmptyChart = false;
                }

                // Each series is compared with the result of looking up the no-data name. The
                // matching series keeps whatever visibility it had.
                foreach (Series s in Series)
                {
                    if (s != GetSeriesByName(C_NODATA_SERIE_NAME))
                    {
                        s.Visible = false;
                    }
                }
                Legend.Visible = false;
            }
        }

        public void RestoreChart()
        {
            if (Created)
            {
                IsDisableChart = false;
                Legend.Visible = FLegendVisible;
                // When no palette name was saved, the current palette stays in place.
                if (!string.IsNullOrEmpty(FOriginalColor))
                {
                    PaletteName = FOriginalColor;
                }
                // The captured title is put back, and a later ShowEmptyChart captures the state
                // again.
                if (!string.IsNullOrEmpty(FOriginalTitle))
                {
                    Titles[0].Text = FOriginalTitle;
                }
                IsFirstShowEmptyChart = true;
                // After this loop every ordinary series is visible, including one that was hidden
                // before ShowEmptyChart. The no-data series is hidden.
                foreach (Series s in Series)
                {
                    if (s != GetSeriesByName(C_NODATA_SERIE_NAME))
                    {
                        s.Visible = true;
                    }
                    else
                    {
                        s.Visible = false;
                    }
                }
            }
        }

        public void DrawString(Graphics aFormGraphics, string aSourceString)
        {
            using (SolidBrush TextBrush = new SolidBrush(Color.Black))
            {
                SizeF TSz = aFormGraphics.MeasureString(aSourceString, TextFont);
                // Example: anchor (200, 100) and text measuring 80x20 give X = 200 - 40 + 5 = 165
                // and Y = 100 - 10 = 90.
                int X = FDrawStringX - TSz.ToSize().Width / 2 + 5;
                int Y = FDrawStringY - TSz.ToSize().Height / 2;
                // When IsDisableChart is set, the text is centered vertically on the anchor.
                // Otherwise it is raised 5 pixels, or 15 pixels when the control is no wider than
                // its preferred size. RestoreChart clears the flag.
                if (IsDisableChart)
                {
                    aFormGraphics.DrawString(aSourceString, TextFont, TextBrush, X, Y, FDrawFormat);
                }
                else
                {
                    if (Bounds.Width > PreferredSize.Width)
                    {
                        aFormGraphics.DrawString(aSourceString, TextFont, TextBrush, X, Y - 5, FDrawFormat);
                    }
                    else
                    {
                        aFormGraphics.DrawString(aSourceString, TextFont, TextBrush, X, Y - 15, FDrawFormat);
                    }
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Example: a 400x300 control gives an anchor of (200, 150).
            FDrawStringX = Bounds.Width / 2;
            FDrawStringY = Bounds.Height / 2;
        }

        public void ChangePiePointColor(PieDrawOptions drawOptions, Color aColor)
        {
            if (drawOptions == null)
            {
                return;
            }

            // The fill mode is switched to gradient before Options is read. If Options is then not
            // polygon gradient options, the method returns with only the fill mode changed.
            drawOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
            PolygonGradientFillOptions options = drawOptions.FillStyle.Options as PolygonGradientFillOptions;
            if (options == null)
            {
                return;
            }
            // The second gradient color, the point color and the border all receive the same
            // color.
            options.Color2 = aColor;
            drawOptions.Color = aColor;
            drawOptions.Border.Color = aColor;
        }

        /// <summary>
        /// Follows the same steps as ChangePiePointColor, for bar points with rectangle gradient
        /// options.
        /// </summary>
        public void ChangeBarPointColor(BarDrawOptions drawOptions, Color aColor)
        {
            if (drawOptions == null)
            {
                return;
            }
            drawOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
            RectangleGradientFillOptions options = drawOptions.FillStyle.Options as RectangleGradientFillOptions;
            if (options == null)
            {
                return;
            }
            options.Color2 = aColor;
            drawOptions.Color = aColor;
            drawOptions.Border.Color = aColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
