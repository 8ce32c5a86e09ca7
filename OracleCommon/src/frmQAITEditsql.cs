/*
 * A dialog that shows SQL text in a read-only editor and lets the user copy all of it to the
 * clipboard or save it to a .sql file. The constructor builds the controls and then loads the
 * text. Save only opens the file dialog; the write happens in its FileOk handler once a name is
 * confirmed. Close sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZenmeMex.Common;

namespace ZenmeMex.Oracle.Common
{
	public class frmQAITEditsql : XtraForm
	{
		private IContainer components = null;
		private SimpleButton btnClose;
		private Label label1;
		private SimpleButton btnCopy;
		private SimpleButton btnSave;
		private SaveFileDialog SaveSQLFileDialog;
		private BarManager bmSQLText;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private PopupMenu pumSQLText;
		private SQLTextEditorCtrl syeSQLTextEditor;

		public frmQAITEditsql(string aSQL)
		{
			this.InitializeComponent();
			// The editor exists only after InitializeComponent has run, so the text is set
			// afterwards.
			this.syeSQLTextEditor.syeSQLText.Document.Text = aSQL;
		}

		private void frmQAITEditsql_Load(object sender, EventArgs e)
		{
			base.Icon = TCommon.GetProductIcon();
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			// Selecting everything first makes the copy take the whole text, whatever was selected
			// before.
			this.syeSQLTextEditor.syeSQLText.SelectedView.Selection.SelectAll();
			this.syeSQLTextEditor.syeSQLText.SelectedView.CopyToClipboard();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			this.SaveSQLFileDialog.ShowDialog();
		}

		private void SaveSQLFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			if (this.SaveSQLFileDialog.FileName.Length > 0)
			{
				this.syeSQLTextEditor.syeSQLText.Document.SaveFile(this.SaveSQLFileDialog.FileName, ActiproSoftware.SyntaxEditor.LineTerminator.Newline);
			}
		}

		private void frmQAITEditsql_Shown(object sender, EventArgs e)
		{
			this.syeSQLTextEditor.AttachCommonPopup(this.syeSQLTextEditor.syeSQLText.Document.ReadOnly);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmQAITEditsql));
			this.btnClose = new SimpleButton();
			this.label1 = new Label();
			this.btnCopy = new SimpleButton();
			this.btnSave = new SimpleButton();
			this.SaveSQLFileDialog = new SaveFileDialog();
			this.bmSQLText = new BarManager(this.components);
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.pumSQLText = new PopupMenu(this.components);
			this.syeSQLTextEditor = new SQLTextEditorCtrl();
			((ISupportInitialize)this.bmSQLText).BeginInit();
			((ISupportInitialize)this.pumSQLText).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(337, 222);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(400, 41);
			this.label1.TabIndex = 2;
			this.label1.Text = "SQL Optimizer is not setup to send the SQL statement to another application. Copy and paste the SQL text into another application or save it to a file.";
			// 
			// btnCopy
			// 
			this.btnCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnCopy.Location = new Point(106, 222);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new Size(75, 23);
			this.btnCopy.TabIndex = 3;
			this.btnCopy.Text = "Copy";
			this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSave.Location = new Point(15, 222);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// SaveSQLFileDialog
			// 
			this.SaveSQLFileDialog.DefaultExt = "sql";
			this.SaveSQLFileDialog.Filter = "SQL files (*.sql)|*.sql";
			this.SaveSQLFileDialog.Title = "Save SQL Text";
			this.SaveSQLFileDialog.FileOk += new CancelEventHandler(this.SaveSQLFileDialog_FileOk);
			// 
			// bmSQLText
			// 
			this.bmSQLText.DockControls.Add(this.barDockControlTop);
			this.bmSQLText.DockControls.Add(this.barDockControlBottom);
			this.bmSQLText.DockControls.Add(this.barDockControlLeft);
			this.bmSQLText.DockControls.Add(this.barDockControlRight);
			this.bmSQLText.Form = this;
			this.bmSQLText.MaxItemId = 0;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Size = new Size(428, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 257);
			this.barDockControlBottom.Size = new Size(428, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 0);
			this.barDockControlLeft.Size = new Size(0, 257);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(428, 0);
			this.barDockControlRight.Size = new Size(0, 257);
			// 
			// pumSQLText
			// 
			this.pumSQLText.Manager = this.bmSQLText;
			this.pumSQLText.Name = "pumSQLText";
			// 
			// syeSQLTextEditor
			// 
			this.syeSQLTextEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.syeSQLTextEditor.Location = new Point(15, 63);
			this.syeSQLTextEditor.Modified = false;
			this.syeSQLTextEditor.Name = "syeSQLTextEditor";
			this.syeSQLTextEditor.ReadOnly = true;
			this.syeSQLTextEditor.ShowMenuBar = false;
			this.syeSQLTextEditor.ShowOpenInSQLInspectorMenuItem = false;
			this.syeSQLTextEditor.ShowOptimizeBatchMenuItem = false;
			this.syeSQLTextEditor.ShowOptimizeGroupMenuItem = false;
			this.syeSQLTextEditor.ShowOptimizeInQueueBtn = false;
			this.syeSQLTextEditor.ShowOptimizeInSQLabBtn = false;
			this.syeSQLTextEditor.ShowSavetoRepositoryBtn = false;
			this.syeSQLTextEditor.ShowToolBar = false;
			this.syeSQLTextEditor.Size = new Size(396, 153);
			this.syeSQLTextEditor.SQLText = "";
			this.syeSQLTextEditor.TabIndex = 5;
			// 
			// frmQAITEditsql
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(428, 257);
			this.Controls.Add(this.syeSQLTextEditor);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmQAITEditsql";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SQL Text";
			this.Load += new EventHandler(this.frmQAITEditsql_Load);
			this.Shown += new EventHandler(this.frmQAITEditsql_Shown);
			((ISupportInitialize)this.bmSQLText).EndInit();
			((ISupportInitialize)this.pumSQLText).EndInit();
			this.ResumeLayout(false);
		}
	}
}
