/*
 * Builds a report base that drops its detail band, passes each band control to a font handler with
 * the data-grid font, and raises its own OnBeforePrint and OnAfterPrint events around printing.
 * FMenu holds a popup menu copied from toolbar items, taken either from the bar given to
 * InitContextMenu or from the preview bar in ShowPreviewDialogCustom. Right-click and Apps-key
 * handlers, hooked on view controls anywhere below a given control, show that menu. In the preview
 * path the handlers are hooked when the preview form loads and unhooked after the dialog closes.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrintingLinks;
using System.Globalization;
using System.Threading;
using ZenmeMex.Common.Business;
using System.Collections.Generic;


namespace ZenmeMex.Common.DevExpressCtrls
{
	public partial class DevExpressXtraReport : XtraReport, IUseCustomFont
	{
		private PopupMenu FMenu;
		private Control FOutsideControl;
		protected CultureInfo ReportCurrentUICulture;
		/// <summary>
		/// Captured once at construction; ShowPreviewDialogCustom sets the thread's UI culture back
		/// to this value both before and after showing the preview.
		/// </summary>
		protected CultureInfo SystemCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
		public static List<string> ReportUIComponent_NoCustomFontNeeded = new List<string>();

		public DevExpressXtraReport()
		{
			InitializeComponent();
			// Detail is created and added by InitializeComponent and then removed here, so a new
			// report keeps only the top and bottom margin bands.
			this.Bands.Remove(this.Detail);
			UseCustomFont(CustomFontUserType.DataGrid, CustomFontUtil.GetFont(CustomFontUserType.DataGrid));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Unsubscribing sits inside the components check, so it runs only when that
				// container exists.
				CustomFontUtil.Unsubscribe(this);
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void UseCustomFont(CustomFontUserType type, Font newFont)
		{
			if (Bands != null)
			{
				foreach (Band band in Bands)
				{
					if (band != null)
					{
						// Only the controls directly inside each band are handed on; nested
						// children are reached only if ProcessFontChangeInBand handles them.
						foreach (XRControl control in band)
						{
							ProcessFontChangeInBand(type, newFont, control);
						}
					}
				}
			}
		}

		private void DevExpressXtraReport_BeforePrint(object sender, PrintEventArgs e)
		{
			if (OnBeforePrint != null)
			{
				OnBeforePrint();
			}
		}

		private void DevExpressXtraReport_AfterPrint(object sender, EventArgs e)
		{
			if (OnAfterPrint != null)
			{
				OnAfterPrint();
			}
			if (FOutsideControl != null)
			{
				// After each print, the menu handlers are attached to view controls under the
				// control that InitContextMenu stored.
				this.SubscribeAllChild(FOutsideControl);
			}
		}

		/// <summary>
		/// This is not fully accurate as there is extra spacing calculation when printing
		/// that gives the string a large width than its measure width.
		/// </summary>
		public SizeF GetSizeOftheFontText(Font aFont, string aText)
		{
			// A null font, or null or empty text, returns SizeF.Empty without measuring.
			if (aFont != null && aText != null && aText != String.Empty)
			{
				using (PrintingSystem system = new PrintingSystem())
				{
					// The font is set on a short-lived printing system's graph, so the text is
					// measured with print-side graphics rather than screen graphics.
					system.Graph.Font = aFont;
					using (BrickGraphics graph = system.Graph)
					{
						return graph.MeasureString(aText);
					}
				}
			}
			return SizeF.Empty;
		}

		public void InitContextMenu(Control aControl, Bar aBar)
		{
			FOutsideControl = aControl;
			FMenu = new PopupMenu(aBar.Manager);
			foreach (BarItemLink link in aBar.ItemLinks)
			{
				FMenu.AddItem(link.Item);
			}
		}

		public void ShowPreviewDialogCustom()
		{
			Thread.CurrentThread.CurrentUICulture = this.SystemCurrentUICulture;
			ReportPrintTool printTool = new ReportPrintTool(this);
			printTool.Report.CreateDocument(true);
			printTool.PreviewForm.Load += new EventHandler(PreviewForm_Load);
			// Replaces any menu built by InitContextMenu with one holding the preview bar's items.
			FMenu = new PopupMenu(printTool.PreviewForm.PrintBarManager);
			foreach (BarItemLink link in printTool.PreviewForm.PrintBarManager.PreviewBar.ItemLinks)
			{
				FMenu.AddItem(link.Item);
			}
			printTool.ShowPreviewDialog();
			if (OnAfterPrint != null)
			{
				OnAfterPrint();
			}
			Thread.CurrentThread.CurrentUICulture = this.SystemCurrentUICulture;

			// Removes the handlers that PreviewForm_Load attached to the preview form's view
			// controls.
			this.UnsubscribeAllChild(printTool.PreviewForm);
		}

		private void Handle_KeyUp(object sender, KeyEventArgs e)
		{
			Control obj = sender as Control;
			// Only the Apps key with no modifier opens the menu, placed at the control's top-left
			// corner in screen coordinates.
			if (((obj != null) && (FMenu != null)) && ((e.Modifiers == Keys.None) && (e.KeyCode == Keys.Apps)))
			{
				FMenu.ShowPopup(obj.PointToScreen(new Point(0, 0)));
			}
		}

		private void Handle_MouseUp(object sender, MouseEventArgs e)
		{
			Control obj = sender as Control;
			if (((obj != null) && (FMenu != null)) && (e.Button == MouseButtons.Right))
			{
				// e.Location is relative to the control, so it is converted to screen coordinates
				// to open the menu under the cursor.
				FMenu.ShowPopup(obj.PointToScreen(e.Location));
			}
		}

		private void PreviewForm_Load(object sender, EventArgs e)
		{
			PrintPreviewFormEx ex = sender as PrintPreviewFormEx;
			if (ex != null)
			{
				this.SubscribeAllChild(ex);
			}
		}

		private void SubscribeAllChild(Control c)
		{
			// Only ViewControl instances get handlers, but the recursion walks every child so view
			// controls nested at any depth are reached.
			if (c is DevExpress.DocumentView.Controls.ViewControl)
			{
				c.KeyUp += Handle_KeyUp;
				c.MouseUp += Handle_MouseUp;
			}
			foreach (Control control in c.Controls)
			{
				this.SubscribeAllChild(control);
			}
		}

		public void UnsubscribeAllChild(Control c)
		{
			// A null control ends this branch of the walk without doing anything.
			if (c != null)
			{
				if (c is DevExpress.DocumentView.Controls.ViewControl)
				{
					c.KeyUp -= Handle_KeyUp;
					c.MouseUp -= Handle_MouseUp;
				}
				foreach (Control control in c.Controls)
				{
					this.UnsubscribeAllChild(control);
				}
			}
		}

		public delegate void delegate_OnBeforeAfterPrintReport();
		public event delegate_OnBeforeAfterPrintReport OnBeforePrint;
		public event delegate_OnBeforeAfterPrintReport OnAfterPrint; 

		#region "Component Designer generated code "

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		private DevExpress.XtraReports.UI.DetailBand Detail;

		//NOTE: The following procedure is required by the Windows Forms Designer
		//It can be modified using the Windows Forms Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			Detail = new DevExpress.XtraReports.UI.DetailBand();
			TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
			BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// TopMargin
			// 
			this.TopMargin.Name = "TopMargin";
			this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// BottomMargin
			// 
			this.BottomMargin.Name = "BottomMargin";
			this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// DevExpressXtraReport
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.Detail, this.TopMargin, this.BottomMargin });
			this.Version = "10.2";
			this.AfterPrint += new EventHandler(DevExpressXtraReport_AfterPrint);
			this.BeforePrint += new PrintEventHandler(DevExpressXtraReport_BeforePrint);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion
	}
}
