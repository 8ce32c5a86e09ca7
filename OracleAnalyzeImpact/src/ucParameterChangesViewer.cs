/*
 * Shows a session parameter change list in a banded grid, where each record stacks its name,
 * original value, a down-arrow row and its changed value. DisplayChangedList binds the data,
 * CustomDrawCell supplies the text, and the popup menu is attached on load.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucParameterChangesViewer : BaseXtraUserControl
	{
		#region Private Fields
		/// <summary>
		/// Unscaled row height, equal to the designer's RowHeight, used as the base for DPI
		/// rescaling.
		/// </summary>
		private int FDefaultHeight = 16;
        #endregion

        #region Constructor
        public ucParameterChangesViewer()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
		private void grdViewParaChanged_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// Empty original or changed values show a placeholder instead of a blank line.
			if (e.Column == grdColOriginal || e.Column == grdColChanged)
			{
				if (string.IsNullOrEmpty(e.DisplayText))
                    e.DisplayText = rcAIM.NoValue;
				else
					e.DisplayText = DisplayFormat.ToTryParseDisplay(e.CellValue);
			}
			else if (e.Column == grdColSeparate)
			{
				// The separator column has no FieldName, so its text is set only here.
				e.DisplayText = "↓";
			}
		}

		public void DisplayChangedList(TSessionParameterChangesList aChangedList)
		{
			grdParaChanged.DataSource = aChangedList;
		}

		#region Scaling
		protected override void CustomScaleControl(System.Drawing.SizeF aFactor, BoundsSpecified aSpecified)
		{
			// Row height is recomputed from the fixed base each time, so repeated scaling does not
			// compound.
			grdViewParaChanged.RowHeight = ZenmeMex.MessageBox.DPI.Scale(FDefaultHeight, QAutoScaleFactor, ZenmeMex.MessageBox.BoundsScale.Height);
		}
		#endregion
		#endregion
        #region Events
        private void grdViewParaChanged_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumParamChange, System.Windows.Forms.Control.MousePosition, false, false);
        }

		private void ucParameterChangesViewer_Load(object sender, System.EventArgs e)
        {
            TCommonPopupActions.GridView.AttachMenu(barManager1, pumParamChange, grdViewParaChanged);
        }
        #endregion
    }
}
