/*
 * Shows a SQL statement's bind variables in a read-only grid, or, when no list is bound, a header
 * and description in its place. Callers set the list through BindVars or through Display, which
 * first stores custom header and description texts. VariableGridVisable then reads those texts
 * when the list is null, and Clear resets both texts and the list. Two grid events shape the cell
 * text, and the modify button only raises ModifyVariables for the host to handle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;

namespace ZenmeMex.Common.CommonUserCtrls
{
	public class ucBindVariablesInfo : BaseXtraUserControl
	{
		/// <summary>
		/// Header and description texts for the empty state, where null selects the default
		/// resource text. Display sets them and Clear resets them.
		/// </summary>
		private string FCustomHeaderText;
		private string FCustomDescText;
		private IContainer components;
		private PanelControl panTopStats;
		private Panel pnlViewTop;
		private DevExpressRichTextEdit lblCursor;
		private Panel panEmpty;
		private DevExpressGridControl grdVariables;
		private DevExpressGridView grdViewVariables;
		private LabelControl labStatSummary;
		private DevExpress.XtraGrid.Columns.GridColumn grdColVarName;
		private DevExpress.XtraGrid.Columns.GridColumn grdColVarType;
		private DevExpress.XtraGrid.Columns.GridColumn grdColVarNull;
		private DevExpress.XtraGrid.Columns.GridColumn grdColVarValue;
		private DevExpressSimpleButton btnModifyVar;
		private ImageCollection imageCollection1;
		private BarManager barManager;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private PopupMenu emptyPopup;
		private BaseTableLayoutPanel baseTableLayoutPanel1;
		private LabelControl lblDesc;

		public event EventHandler ModifyVariables;

		public ucBindVariablesInfo()
		{
			InitializeComponent();
			CustomFontUtil.Subscribe(CustomFontUserType.SystemInfo, grdViewVariables);
			// In implicit-null mode the IsNull column is hidden, since nulls are shown in the
			// cells themselves.
			grdColVarNull.Visible = !ucBindVars.IsImplicitNull();
		}

		/// <summary>
		/// Reads back Text but writes through LoadText rather than assigning Text.
		/// </summary>
		public string CursorText
		{
			get => lblCursor.Text;
			set => lblCursor.LoadText(value);
		}

		/// <summary>
		/// True hides the whole top panel, which holds the cursor text box, and false shows it
		/// again.
		/// </summary>
		public void DisablCursor(bool bolDisable)
		{
			if (bolDisable)
			{
				panTopStats.Visible = false;
			}
			else
			{
				panTopStats.Visible = true;
			}
		}

		/// <summary>
		/// Write-only; null means no bind variables and switches to the empty-state message.
		/// </summary>
		public object BindVars
		{
			set
			{
				grdVariables.DataSource = value;
				grdVariables.RefreshDataSource();
				VariableGridVisable(value != null);
			}
		}

		public void Clear()
		{
			// Custom texts are reset first so that the null list below shows the default resource
			// messages.
			FCustomHeaderText = null;
			FCustomDescText = null;
			BindVars = null;
		}

		private void VariableGridVisable(bool aVisable)
		{
			// Every call disables the modify button, whether or not a list is bound.
			btnModifyVar.Enabled = false;
			if (!aVisable)
			{
				// Only null falls back to the resource text; an empty string is kept as given.
				if (FCustomHeaderText == null)
				{
					labStatSummary.Text = rcCommon.BindVariable_NoBindVar;
				}
				else
				{
					labStatSummary.Text = FCustomHeaderText;
				}

				labStatSummary.Visible = !string.IsNullOrEmpty(labStatSummary.Text);
				if (FCustomDescText == null)
				{
					lblDesc.Text = rcCommon.BindVariable_YourSQLStatementDoesNotContainAnyBindVariables;
				}
				else
				{
					lblDesc.Text = FCustomDescText;
				}
			}

			// The header table is shown exactly when no list is bound, and the grid and panEmpty
			// exactly when one is.
			labStatSummary.Visible = baseTableLayoutPanel1.Visible = !aVisable;
			panEmpty.Visible = grdVariables.Visible = aVisable;
		}

		public void Display(object list, string desc, string header)
		{
			// Custom texts must be stored before BindVars is set, because its setter reads them to
			// fill the empty-state labels.
			FCustomHeaderText = header;
			FCustomDescText = desc;
			BindVars = list;
		}

		/// <summary>
		/// Forwards the button as sender, so with no subscribers a click does nothing.
		/// </summary>
		private void btnModifyVar_Click(object sender, EventArgs e)
		{
			if (ModifyVariables != null)
			{
				ModifyVariables(sender, e);
			}
		}

		/// <summary>
		/// The popup menu is attached on Load, after InitializeComponent has created the bar
		/// manager and the view.
		/// </summary>
		private void ucBindVariablesInfo_Load(object sender, EventArgs e)
		{
			TCommonPopupActions.GridView.AttachMenu(barManager, emptyPopup, grdViewVariables);
		}

		private void grdVariables_MouseDown(object sender, MouseEventArgs e)
		{
			// MousePosition is the cursor's position in screen coordinates.
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, emptyPopup, grdViewVariables, MousePosition, false, false);
		}

		private void grdVariables_KeyDown(object sender, KeyEventArgs e)
		{
			// The context-menu key opens the same popup as a right click.
			if (e.KeyData == Keys.Apps)
			{
				emptyPopup.ShowPopup(PointToScreen(Location));
			}
		}

		private void grdViewVariables_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, emptyPopup, MousePosition, false, false);
		}

		private void grdViewVariables_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Null values keep the grid's default text; DateTime values go through DisplayFormat.
			if (e.Value != null)
			{
				if (e.Value is DateTime)
				{
					e.DisplayText = DisplayFormat.ToTryParseDisplay(e.Value);
				}
				else
				{
					e.DisplayText = e.Value.ToString();
				}
			}
		}

		private void grdViewVariables_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// In implicit-null mode, an empty cell in a row that has a data type is drawn as NULL
			// in NullColor; rows without a type stay blank.
			if (ucBindVars.IsImplicitNull())
			{
				// String interpolation turns a null DataType into an empty string, which counts as
				// no type. For example, a row whose DataType is null and whose Value is empty
				// stays blank.
				if (!string.IsNullOrWhiteSpace($"{grdViewVariables.GetRowCellValue(e.RowHandle, grdColVarType)}") && string.IsNullOrEmpty(e.DisplayText))
				{
					e.DisplayText = rcCommon.NULL;
					e.Appearance.ForeColor = ucBindVars.NullColor;
				}
			}
		}

		/// <summary>
		/// components owns imageCollection1, barManager and emptyPopup, which were created with it
		/// as their container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Columns bind by FieldName to Name, DataType, IsNull and Value, so the items of a bound
		/// list need those members. The view is not editable, and layout and texts come from the
		/// resource file.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBindVariablesInfo));
			this.panTopStats = new DevExpress.XtraEditors.PanelControl();
			this.pnlViewTop = new System.Windows.Forms.Panel();
			this.lblCursor = new ZenmeMex.Common.DevExpressRichTextEdit();
			this.panEmpty = new System.Windows.Forms.Panel();
			this.grdVariables = new ZenmeMex.Common.DevExpressGridControl();
			this.grdViewVariables = new ZenmeMex.Common.DevExpressGridView();
			this.grdColVarName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdColVarType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdColVarNull = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdColVarValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.labStatSummary = new DevExpress.XtraEditors.LabelControl();
			this.btnModifyVar = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.emptyPopup = new DevExpress.XtraBars.PopupMenu(this.components);
			this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.lblDesc = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panTopStats)).BeginInit();
			this.panTopStats.SuspendLayout();
			this.pnlViewTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdVariables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdViewVariables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).BeginInit();
			this.baseTableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTopStats
			// 
			this.panTopStats.Controls.Add(this.pnlViewTop);
			resources.ApplyResources(this.panTopStats, "panTopStats");
			this.panTopStats.Name = "panTopStats";
			// 
			// pnlViewTop
			// 
			this.pnlViewTop.BackColor = System.Drawing.Color.White;
			this.pnlViewTop.Controls.Add(this.lblCursor);
			this.pnlViewTop.Controls.Add(this.panEmpty);
			resources.ApplyResources(this.pnlViewTop, "pnlViewTop");
			this.pnlViewTop.Name = "pnlViewTop";
			// 
			// lblCursor
			// 
			this.lblCursor.BackColor = System.Drawing.Color.White;
			this.lblCursor.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.lblCursor, "lblCursor");
			this.lblCursor.LinkFontSize = 17;
			this.lblCursor.Name = "lblCursor";
			this.lblCursor.ReadOnly = true;
			// 
			// panEmpty
			// 
			this.panEmpty.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panEmpty, "panEmpty");
			this.panEmpty.Name = "panEmpty";
			// 
			// grdVariables
			// 
			resources.ApplyResources(this.grdVariables, "grdVariables");
			this.grdVariables.MainView = this.grdViewVariables;
			this.grdVariables.Name = "grdVariables";
			this.grdVariables.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewVariables});
			this.grdVariables.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdVariables_MouseDown);
			// 
			// grdViewVariables
			// 
			this.grdViewVariables.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewVariables.Appearance.EvenRow.BackColor")));
			this.grdViewVariables.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewVariables.Appearance.EvenRow.ForeColor")));
			this.grdViewVariables.Appearance.EvenRow.Options.UseBackColor = true;
			this.grdViewVariables.Appearance.EvenRow.Options.UseFont = true;
			this.grdViewVariables.Appearance.EvenRow.Options.UseForeColor = true;
			this.grdViewVariables.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewVariables.Appearance.HorzLine.BackColor")));
			this.grdViewVariables.Appearance.HorzLine.Options.UseBackColor = true;
			this.grdViewVariables.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewVariables.Appearance.OddRow.BackColor")));
			this.grdViewVariables.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewVariables.Appearance.OddRow.ForeColor")));
			this.grdViewVariables.Appearance.OddRow.Options.UseBackColor = true;
			this.grdViewVariables.Appearance.OddRow.Options.UseFont = true;
			this.grdViewVariables.Appearance.OddRow.Options.UseForeColor = true;
			this.grdViewVariables.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewVariables.Appearance.VertLine.BackColor")));
			this.grdViewVariables.Appearance.VertLine.Options.UseBackColor = true;
			this.grdViewVariables.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColVarName,
            this.grdColVarType,
            this.grdColVarNull,
            this.grdColVarValue});
			this.grdViewVariables.GridControl = this.grdVariables;
			this.grdViewVariables.Name = "grdViewVariables";
			this.grdViewVariables.OptionsBehavior.Editable = false;
			this.grdViewVariables.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.grdViewVariables.OptionsView.ColumnAutoWidth = true;
			this.grdViewVariables.OptionsView.EnableAppearanceEvenRow = true;
			this.grdViewVariables.OptionsView.EnableAppearanceOddRow = true;
			this.grdViewVariables.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewVariables_CustomDrawCell);
			this.grdViewVariables.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewVariables_PopupMenuShowing);
			this.grdViewVariables.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grdViewVariables_CustomColumnDisplayText);
			// 
			// grdColVarName
			// 
			resources.ApplyResources(this.grdColVarName, "grdColVarName");
			this.grdColVarName.FieldName = "Name";
			this.grdColVarName.Name = "grdColVarName";
			this.grdColVarName.OptionsColumn.AllowEdit = false;
			this.grdColVarName.OptionsColumn.ReadOnly = true;
			// 
			// grdColVarType
			// 
			resources.ApplyResources(this.grdColVarType, "grdColVarType");
			this.grdColVarType.FieldName = "DataType";
			this.grdColVarType.Name = "grdColVarType";
			this.grdColVarType.OptionsColumn.AllowEdit = false;
			this.grdColVarType.OptionsColumn.ReadOnly = true;
			// 
			// grdColVarNull
			// 
			resources.ApplyResources(this.grdColVarNull, "grdColVarNull");
			this.grdColVarNull.FieldName = "IsNull";
			this.grdColVarNull.Name = "grdColVarNull";
			this.grdColVarNull.OptionsColumn.AllowEdit = false;
			this.grdColVarNull.OptionsColumn.ReadOnly = true;
			// 
			// grdColVarValue
			// 
			resources.ApplyResources(this.grdColVarValue, "grdColVarValue");
			this.grdColVarValue.FieldName = "Value";
			this.grdColVarValue.Name = "grdColVarValue";
			this.grdColVarValue.OptionsColumn.AllowEdit = false;
			this.grdColVarValue.OptionsColumn.ReadOnly = true;
			// 
			// labStatSummary
			// 
			resources.ApplyResources(this.labStatSummary, "labStatSummary");
			this.labStatSummary.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labStatSummary.Appearance.BackColor")));
			this.labStatSummary.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labStatSummary.Appearance.Font")));
			this.labStatSummary.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labStatSummary.Appearance.ForeColor")));
			this.labStatSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.labStatSummary.Name = "labStatSummary";
			// 
			// btnModifyVar
			// 
			resources.ApplyResources(this.btnModifyVar, "btnModifyVar");
			this.btnModifyVar.Appearance.Options.UseFont = true;
			this.btnModifyVar.ImageIndex = 0;
			this.btnModifyVar.ImageList = this.imageCollection1;
			this.btnModifyVar.Name = "btnModifyVar";
			this.btnModifyVar.Click += new System.EventHandler(this.btnModifyVar_Click);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.MaxItemId = 0;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// emptyPopup
			// 
			this.emptyPopup.Manager = this.barManager;
			this.emptyPopup.Name = "emptyPopup";
			// 
			// baseTableLayoutPanel1
			// 
			resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
			this.baseTableLayoutPanel1.Controls.Add(this.labStatSummary, 0, 0);
			this.baseTableLayoutPanel1.Controls.Add(this.btnModifyVar, 2, 0);
			this.baseTableLayoutPanel1.Controls.Add(this.lblDesc, 0, 1);
			this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
			this.baseTableLayoutPanel1.SetColumnSpan(this.lblDesc, 3);
			// 
			// lblDesc
			// 
			resources.ApplyResources(this.lblDesc, "lblDesc");
			this.lblDesc.Name = "lblDesc";
			// 
			// ucBindVariablesInfo
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucBindVariablesInfo.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdVariables);
			this.Controls.Add(this.baseTableLayoutPanel1);
			this.Controls.Add(this.panTopStats);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ucBindVariablesInfo";
			this.Load += new System.EventHandler(this.ucBindVariablesInfo_Load);
			((System.ComponentModel.ISupportInitialize)(this.panTopStats)).EndInit();
			this.panTopStats.ResumeLayout(false);
			this.pnlViewTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdVariables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdViewVariables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).EndInit();
			this.baseTableLayoutPanel1.ResumeLayout(false);
			this.baseTableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
