// Written for the build: no copy came with the source. The font walk UseCustomFont calls for each control of a band:
// a control named in ReportUIComponent_NoCustomFontNeeded keeps its font, every other one and its children take it.
using System.Drawing;
using DevExpress.XtraReports.UI;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.DevExpressCtrls
{
	public partial class DevExpressXtraReport
	{
		private void ProcessFontChangeInBand(CustomFontUserType type, Font newFont, XRControl control)
		{
			if (control == null || ReportUIComponent_NoCustomFontNeeded.Contains(control.Name)) return;
			control.Font = newFont;
			foreach (XRControl lChild in control.Controls)
				ProcessFontChangeInBand(type, newFont, lChild);
		}
	}
}
