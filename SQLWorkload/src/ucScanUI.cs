/*
 * A user control that lists scan results in a grid next to a read-only SQL editor, with a status
 * label, progress bar, abort button and Back/OK/Cancel buttons. Most grid, check-box and button
 * events are forwarded unchanged to public events, so the host decides what happens. The control
 * itself only draws the REF cell border, turns Source values into display text, applies a bold
 * font to the REF column and maps Enter and Escape to OK and Cancel clicks. Runtime setup happens
 * in the constructor, and the font subscription is removed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraCharts;

namespace ZenmeMex.SQLWorkload
{
	public partial class ucScanUI : ZenmeMex.Common.BaseXtraUserControl
	{
		#region event delefate
		public delegate void delegate_OnGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs  e);
		public delegate void delegate_OnClickButton(object sender, EventArgs e);
		public delegate void delete_OnCustomDrawGridColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e);

		public delegate void delegate_OnMouseEventOnGrid(object sender, MouseEventArgs e);
		public delegate void delegate_OnSelectStatusChanged();
		#endregion
		
		#region events
		public event delegate_OnGridViewFocusedRowChanged OnGridViewFocusedRowChanged ;
		public event delegate_OnClickButton OnClickButton_Abort;
		public event delegate_OnClickButton OnClickButton_Cancel;
		public event delegate_OnClickButton OnClickButton_OK;
		public event delete_OnCustomDrawGridColumnHeader OnCustomDrawGridColumnHeader;
		public event delegate_OnMouseEventOnGrid OnMouseUpOnGrid;
		public event delegate_OnSelectStatusChanged OnSelectStatusChanged;
		public event delegate_OnMouseEventOnGrid OnMouseDownOnGrid;
		public event delegate_OnMouseEventOnGrid OnRpositoryItemCheckEditMouseUp;
		public event EventHandler OnGoBackToDBBrower;
		public event RowCellCustomDrawEventHandler OnCustomDrawCell;
		#endregion

		/// <summary>
		/// Header check-box editor returned by SQLWorkloadDraw.InitGridColumnHeaderCheckBox; it
		/// stays null when the control is built in design mode.
		/// </summary>
		RepositoryItemCheckEdit checkEditAll = null;
		#region property
        /// <summary>
        /// The value is stored in the prompt label's Text rather than in a field; DefaultValue only
        /// guides designer serialization and does not set the text.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value of the prompt message.")]
        [DefaultValue("Choose SQL to include in Workload.")]
        public string PromptMessage
        {
            get { return lblPrompt.Text; }
            set { lblPrompt.Text = value; }
        }
		object CurrentUIScanID = null;
		#endregion
		public ucScanUI()
        {
			InitializeComponent();

			// All runtime wiring is skipped in the designer, including the header check box, popup
			// menus and font subscriptions.
			if (!this.DesignMode)
			{
				checkEditAll = SQLWorkloadDraw.InitGridColumnHeaderCheckBox(gridControl1);
				sqlTextEditorCtrl1.AttachCommonPopup(true); 
				TCommonPopupActions.GridView.AttachMenu(barManager1, popupMenu1, gridView1);
				CustomFontUtil.Subscribe(CustomFontUserType.SQLTextEditor, gridView1);
				CustomFontUtil.Subscribe(CustomFontUserType.SQLTextEditor, this);
			}        
        }		

		
		/// <summary>
		/// The font argument is ignored: the bold SQLTextEditor font is fetched and applied to
		/// every appearance state of the REF spin editor and to the REF cells, then the data is
		/// refreshed so rows repaint with it.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
			if (!this.IsDisposed)
			{
				Font f = CustomFontUtil.GetBoldFont(CustomFontUserType.SQLTextEditor, this);

				gridColumnREF.ColumnEdit.Appearance.Font   = f;
				gridColumnREF.ColumnEdit.AppearanceFocused.Font   = f;
				gridColumnREF.ColumnEdit.AppearanceReadOnly.Font   = f;
				gridColumnREF.ColumnEdit.AppearanceDisabled.Font   = f;				
				
				gridColumnREF.AppearanceCell.Font = f;
	    
				gridView1.RefreshData();
			}
		}

        protected override void Dispose(bool disposing)
        {
			// Runs before the disposing check, so the font subscription is removed on both dispose
			// paths.
			CustomFontUtil.Unsubscribe(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Each relay handler forwards sender and args only when the matching public event has
		/// subscribers; with none, the event is simply dropped.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (this.OnGridViewFocusedRowChanged != null)
			{
				OnGridViewFocusedRowChanged(sender, e);
			}
		}

		private void btnAbort_Click(object sender, EventArgs e)
		{
			if (this.OnClickButton_Abort != null)
			{
				OnClickButton_Abort(sender, e);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (this.OnClickButton_Cancel != null)
			{
				OnClickButton_Cancel(sender, e);
			}
		}

		/// <summary>
		/// The REF border is drawn before the host's OnCustomDrawCell runs, so the host sees the
		/// arguments after DrawCellBorder has used them.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column == gridColumnREF)
			{
				SQLWorkloadDraw.DrawCellBorder(e);
			}

			if (this.OnCustomDrawCell != null)
			{
				this.OnCustomDrawCell(sender, e);
			}
		}

		private void gridView1_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (this.OnCustomDrawGridColumnHeader != null)
			{
				OnCustomDrawGridColumnHeader(sender, e);
			}
		}
		
		private void gridView1_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.OnMouseUpOnGrid != null)
			{
				OnMouseUpOnGrid(sender, e);
			}
		}
		
		private void repositoryItemCheckEdit1_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.OnRpositoryItemCheckEditMouseUp != null)
			{
				OnRpositoryItemCheckEditMouseUp(sender, e);
			}
		}

		private void gridView1_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.OnMouseDownOnGrid != null)
			{
				OnMouseDownOnGrid(sender, e);
			}
		}

		private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			// The grid menu opens at the current mouse position rather than at a point taken from
			// the event args.
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenu1, Control.MousePosition); 
		}
		#region ToViewerMode

		/// <summary>
		/// Hides the bottom button panel, the prompt panel and the REF, selection and Source
		/// columns, and removes those columns from the customization form so users cannot show them
		/// again. The splitter moves 100 on every call, so with the designer's 348 one call gives
		/// 248 and a second call gives 148.
		/// </summary>
		public void ToViewerMode()
		{
			panel1.Visible = false ;
			panelControl2.Visible = false ;
			gridColumnREF.Visible = false;
			gridColumnSelected.Visible = false;
			gridColumnSource.Visible = false ;

			gridColumnREF.OptionsColumn.ShowInCustomizationForm = false;
			gridColumnSelected.OptionsColumn.ShowInCustomizationForm = false;
			gridColumnSource.OptionsColumn.ShowInCustomizationForm = false;

			splitContainerControl1.SplitterPosition -= 100;
		}

		#endregion

		#region ToViewerModeOnlyGrid
		/// <summary>
		/// Hides the same three columns and moves the splitter the same way, but leaves the button
		/// and prompt panels visible; the locals are aliases for the same column objects.
		/// </summary>
		public void ToViewerModeOnlyGrid()
		{
			GridColumn gridColumnSQlType_Scan = gridColumnREF;           
            GridColumn gridColumnSelect = gridColumnSelected;
            GridColumn gridColumnSourceCol = gridColumnSource;

            gridColumnSQlType_Scan.Visible = false;
            gridColumnSelect.Visible = false;
            gridColumnSourceCol.Visible = false;

			gridColumnSQlType_Scan.OptionsColumn.ShowInCustomizationForm = false;            
			gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
			gridColumnSourceCol.OptionsColumn.ShowInCustomizationForm = false;

			splitContainerControl1.SplitterPosition -= 100;
		}
		#endregion
		
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.OnClickButton_OK != null)
			{
				OnClickButton_OK(sender, e);
			}
		}
		#region gridView1_KeyDown
		/// <summary>
		/// This handler and the three after it are attached to the control, the grid, the editor
		/// and its syntax editor. KeyData must equal the bare key, so Ctrl+Enter or Shift+Escape do
		/// not match. PerformClick runs the button's Click handler, which raises the OK or Cancel
		/// event.
		/// </summary>
		private void ucScanUI_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				btnOK.PerformClick();
			}
			else if (e.KeyData == Keys.Escape)
			{
				btnCancel.PerformClick();
			}
		}
		private void gridControl1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				btnOK.PerformClick();
			}
			else if (e.KeyData == Keys.Escape)
			{
				btnCancel.PerformClick();
			}
		}
		private void sqlTextEditorCtrl1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				btnOK.PerformClick();
			}
			else if (e.KeyData == Keys.Escape)
			{
				btnCancel.PerformClick();
			}
		}
		private void sqlTextEditorCtrl1_SyntaxEditor_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				btnOK.PerformClick();
			
			}
			else if (e.KeyData == Keys.Escape)
			{
				btnCancel.PerformClick();
			}
		}
		private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Only the shown text changes, not the cell value; a non-string value reaches
			// ToScanTypeDisplayText as null.
			if (e.Column == gridColumnSource)
			{
				string s = e.Value as string;
				e.DisplayText = SQLWorkloadString.ToScanTypeDisplayText(s);
			}
		}

		#endregion

		private void gridView1_KeyDown(object sender, KeyEventArgs e)
		{
			
		}

		#region [ event handler ] repositoryItemCheckEdit1_EditValueChanged
		/// <summary>
		/// The event carries no arguments, so subscribers have to read the selection state from the
		/// grid themselves.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			if (OnSelectStatusChanged != null)
			{
				OnSelectStatusChanged();
			}
		}
		#endregion
	}
}
