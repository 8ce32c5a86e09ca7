using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using DevExpress.XtraCharts;


namespace ZenmeMex.Common.DevExpressCtrls
{
	/// <summary>
	/// This class inherts from DevExpress XRChart for adding some functionalities and working easier.
	/// </summary>
    public class DevExpressReportChart : XRChart
    {
	    /// <summary>
	    /// Constant string as a PaletteName for NODATA Chart
	    /// </summary>
	    private const string C_NODATA_COLOR_NAME = "NoDataColor";
	    /// <summary>
	    /// Constant string to be set as a SeriesName when the "Show Empty Chart" has been called.
	    /// </summary>
	    private const string C_NODATA_SERIE_NAME = "SerNoData";
	    /// <summary>
	    /// Constant string to be set as a SeriesPointName when the "Show Empty Chart" has been called.
	    /// </summary>
	    private const string C_NODATA_POINT = "NO Data";

        private LabelControl FLabDrawString;
	    private string FOriginalColor;
	    private string FOriginalTitle;
	    private StringFormat FDrawFormat = new StringFormat();
	    private bool FLegendVisible;
	    private bool FEmptyShown;
	    private PaletteEntry FPaletteNoData;

		#region ChartName

	    private IContainer Fcontainer;

	    /// <summary>Container must be set if IComponent is added in constructor
	    /// otherwise design mode will not generete "this.Name"  settings</summary>
	    public DevExpressReportChart(IContainer container)
	    {
		    this.Fcontainer = container;
		    InitializeComponent();
		    this.FLabDrawString = new LabelControl();
		    // A single silver entry, so every point of a chart using this palette is drawn grey.
		    this.FPaletteNoData = new PaletteEntry(Color.Silver, Color.Silver);
			Palette fPalette = new Palette(DevExpressReportChart.C_NODATA_COLOR_NAME, PaletteScaleMode.Repeat,
				new PaletteEntry[] { FPaletteNoData });
			// Registered under the same name as the palette constant, so setting PaletteName to
			// that constant selects the grey look.
			this.PaletteRepository.Add(DevExpressReportChart.C_NODATA_COLOR_NAME, fPalette);
		}

	    /// <summary>
	    /// Hides the base Name so that a chart made with a container is also added to that
	    /// container under the new name, which the designer needs to write out its name setting.
	    /// </summary>
	    new public string Name
		{
			get { return base.Name; }
			set 
			{
				if(Fcontainer != null)
				{
					Fcontainer.Add(this, value);
				}
				base.Name = value;
			}
		}
#endregion

		public string OriginalColor
		{
			set { this.FOriginalColor = value; }
			get {return this.FOriginalColor;}
		}

		public int DrawStringX
		{
			// Centre of the chart bounds; for a width of 400 this gives 200.
			get { return this.Bounds.Width/2; }
		}

		public int DrawStringY
		{
			get { return this.Bounds.Height/2; }
		}

		/// <summary>
		/// Hides every series except the no-data one and the legend, and replaces the first title
		/// when a non-empty title is given.
		/// </summary>
		public void ShowEmptyChart(string aChartTitle)
		{
			// The legend state is saved before anything is hidden so that RestoreChart can put it
			// back; a second call before RestoreChart keeps the state saved by the first.
			if (!this.FEmptyShown)
			{
				this.FLegendVisible = this.Legend.Visible;
			}
			if (!this.FEmptyShown && this.Titles.Count > 0)
			{
				// The title text is copied before it may be replaced below, so RestoreChart can
				// bring it back; with no titles nothing is saved or changed.
				this.FOriginalTitle = (string) ((Title) this.Titles[0]).Text.Clone();
			}
			if (!string.IsNullOrEmpty(aChartTitle) && this.Titles.Count > 0)
			{
				((Title) this.Titles[0]).Text = aChartTitle;
			}
			// The no-data series is left untouched here; ShowDisableChart makes it visible after
			// this call.
			foreach (Series series in this.Series)
			{
				if (series != this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME))
				{
					series.Visible = false;
				}
			}
			this.Legend.Visible = false;
			this.FEmptyShown = true;
		}

		/// <summary>
		/// Any failure while building the no-data view is shown to the user as an error message and
		/// not thrown.
		/// </summary>
		public void ShowDisableChart(string aChartTitle, string aLableText,ViewType aViewType)
		{
			try
			{
				Font font = CustomFontUtil.GetFont(type: CustomFontUserType.DataGrid);
				this.ShowEmptyChart(aChartTitle);
				// The no-data series is created only once and reused on later calls, so its view
				// type stays as it was on the first call.
				if (this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME) == null)
				{
					this.Series.Add(DevExpressReportChart.C_NODATA_SERIE_NAME, aViewType);
					// One point whose single value is zero, so the series is drawn only to carry
					// the custom label text.
					this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME).Points.Add(new SeriesPoint(DevExpressReportChart.C_NODATA_POINT, new double[1]));
				}
				this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME).Visible = true;
				this.LableStyleSettingBySeries(this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME), true, false, Color.Silver, Color.Black, font);
				
				// setting Text with custom string

				this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME).PointOptions.Pattern = aLableText;
				// The label is cast to a pie label only for pie views; for other view types the
				// position is left as it is.
				if (aViewType == ViewType.Pie)
				{
					((PieSeriesLabel) this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME).Label).Position = PieSeriesLabelPosition.Inside;
				}
			}
			catch (Exception exception)
			{
				ShowMessage.Error(exception.Message, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Rearrange all needed Label's setting by a series
		/// </summary>
		/// <param name="aSeries">given series</param>
		/// <param name="aVisible">control visibility by bool</param>
		/// <param name="aBorderVisible">if a border is needed to add set it bool's true</param>
		/// <param name="aBackColor">Color type as a backcolor</param>
		/// <param name="aTextColor">Color type as a textcolor</param>
		/// <param name="aTextFont">Font type as a text font</param>
		public void LableStyleSettingBySeries(Series aSeries, bool aVisible, bool aBorderVisible, Color aBackColor, Color aTextColor, Font aTextFont)
		{
			aSeries.Label.Visible = aVisible;
			aSeries.Label.Border.Visible = aBorderVisible;
			aSeries.Label.BackColor = aBackColor;
			aSeries.Label.TextColor = aTextColor;
			aSeries.Label.Font = aTextFont;
		}

		/// <summary>
		/// Reverses ShowEmptyChart: every ordinary series is shown again and the no-data series is
		/// hidden. The palette is switched only when OriginalColor holds a name.
		/// </summary>
		public void RestoreChart()
		{
			this.Legend.Visible = this.FLegendVisible;
			this.FEmptyShown = false;
			if (!string.IsNullOrEmpty(this.FOriginalColor))
			{
				this.PaletteName = this.FOriginalColor;
			}
			if (!string.IsNullOrEmpty(this.FOriginalTitle))
			{
				((Title) this.Titles[0]).Text = this.FOriginalTitle;
			}
			foreach (Series series in this.Series)
			{
				if (series != this.GetSeriesByName(DevExpressReportChart.C_NODATA_SERIE_NAME))
				{
					series.Visible = true;
				}
				else
				{
					series.Visible = false;
				}
			}
		}

		/// <summary>
		/// The label is given the text only to get a size, and that size is used to offset the text
		/// so it sits around the chart centre.
		/// </summary>
		public void DrawString(Graphics aFormGraphics, string aSourceString)
		{
			using (SolidBrush brush = new SolidBrush(Color.Black))
			{
				this.FLabDrawString.Text = aSourceString;
				aFormGraphics.DrawString(aSourceString, TCommon.DefaultFontBold.ToSize(10), brush,
					(float)(this.DrawStringX - this.FLabDrawString.Width/2), (float)(this.DrawStringY - this.FLabDrawString.Height/2), this.FDrawFormat);
			}
		}

		private void DevExpressReportChart_Draw(object sender, DrawEventArgs e)
		{
		}

		public void ChangePiePointColor(PieDrawOptions drawOptions, Color aColor)
		{
			if (drawOptions == null)
			{
				return;
			}
			// Gradient mode is set first so the fill options can be read as gradient options
			// below; if they are not, only the fill mode has changed.
			drawOptions.FillStyle.FillMode = FillMode.Gradient;
			PolygonGradientFillOptions backGroundStyle = drawOptions.FillStyle.Options as PolygonGradientFillOptions;
			if (backGroundStyle == null)
			{
				return;
			}
			backGroundStyle.Color2 = aColor;
			drawOptions.Color = aColor;
			drawOptions.Border.Color = aColor;
		}

		public void ChangeBarPointColor(BarDrawOptions drawOptions, Color aColor)
		{
			if (drawOptions == null)
			{
				return;
			}
			// Unlike the pie version, the main and border colours are set even when the fill is
			// not a gradient.
			drawOptions.Color = aColor;
			drawOptions.Border.Color = aColor;
			RectangleGradientFillOptions backGroundStyle = drawOptions.FillStyle.Options as RectangleGradientFillOptions;
			if (backGroundStyle == null)
			{
				return;
			}
			backGroundStyle.Color2 = aColor;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (this.components != null) )
			{
				this.components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		public DevExpressReportChart()
		{
			InitializeComponent();
			this.FLabDrawString = new LabelControl();
		}
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

			this.ParentStyleUsing.UseBackColor = false;
			this.ParentStyleUsing.UseBorderColor = false;
			this.ParentStyleUsing.UseBorders = false;
			this.SeriesSerializable = new DevExpress.XtraCharts.Series[] {};
			this.SeriesTemplate.PointOptionsTypeName = "PointOptions";
			this.Draw += new DrawEventHandler(this.DevExpressReportChart_Draw);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion
	}
}
