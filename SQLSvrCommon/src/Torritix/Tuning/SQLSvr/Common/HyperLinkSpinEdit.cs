/*
 * Shows a decimal value as underlined link text that turns into a spin editor when clicked and
 * back into link text when the edit is committed. Value, MinValue, MaxValue and Increment all read
 * and write the spin editor's own properties, so the link is only a display of the editor's value.
 * ShowSpinEdit and ShowHyperlink swap which child is visible, call AdjuseWidth to resize the whole
 * control to that child, and raise EditorShown or EditorHide with the spin editor as sender. A
 * commit happens when the editor loses focus or Enter is pressed; it then raises EditValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Torritix.Tuning.SQLSvr.Common
{
	public class HyperLinkSpinEdit : XtraUserControl
	{
		/// <summary>
		/// Width in pixels given to the spin editor while it is shown. It is read only by
		/// AdjuseWidth, so a new value takes effect on the next swap or value change.
		/// </summary>
		int FEditorWidth;
		/// <summary>
		/// Set on a left mouse-down over the link and consumed on mouse-up, so only a left press
		/// and release on the link opens the editor; OpenLink also clears it.
		/// </summary>
		Boolean FMouseClicked;
		public event EventHandler EditValueChanged;
		public event EventHandler EditorShown;
		public event EventHandler EditorHide;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlRecords;
		private Torritix.Tuning.Common.DevExpressHyperLinkEdit hyperLinkControl;
		private DevExpress.XtraEditors.SpinEdit speEditControl;

		public HyperLinkSpinEdit()
		{
			InitializeComponent();
			FEditorWidth = 60;
			FMouseClicked = false;
			// These limits replace the designer's 1 to 10000 range.
			MaxValue = 100;
			MinValue = 1;
			Increment = 1;
			// The control starts in link mode. EditorHide is raised here too, but no handler can
			// be attached yet.
			ShowHyperlink();
		}

		public int EditorWidth
		{
			get
			{
				return FEditorWidth;
			}
			set
			{
				FEditorWidth = value;
			}
		}

		public decimal Value
		{
			get
			{
				return speEditControl.Value;
			}
			set
			{
				speEditControl.Value = value;
			}
		}

		public decimal MaxValue
		{
			get
			{
				return speEditControl.Properties.MaxValue;
			}
			set
			{
				speEditControl.Properties.MaxValue = value;
			}
		}

		public decimal MinValue
		{
			get
			{
				return speEditControl.Properties.MinValue;
			}
			set
			{
				speEditControl.Properties.MinValue = value;
			}
		}

		public decimal Increment
		{
			get
			{
				return speEditControl.Properties.Increment;
			}
			set
			{
				speEditControl.Properties.Increment = value;
			}
		}

		private void ShowHyperlink()
		{
			this.speEditControl.Visible = false;
			// The link text is refreshed before AdjuseWidth measures it.
			hyperLinkControl.Text = speEditControl.Value.ToString();
			hyperLinkControl.Visible = true;
			hyperLinkControl.BringToFront();
			AdjuseWidth();

			if (EditorHide != null)
			{
				EditorHide(this.speEditControl, new EventArgs());
			}
		}

		private void ShowSpinEdit()
		{
			this.hyperLinkControl.Visible = false;
			// The editor starts from the last shown text, and SelectAll lets typing replace it.
			speEditControl.Text = hyperLinkControl.Text;
			speEditControl.Visible = true;
			speEditControl.BringToFront();
			speEditControl.Focus();
			speEditControl.SelectAll();
			AdjuseWidth();

			if (EditorShown != null)
			{
				EditorShown(this.speEditControl, new EventArgs());
			}
		}

		/// <summary>
		/// With the editor visible, the control is FEditorWidth + 6 wide, so 60 gives 66. Otherwise
		/// the editor collapses to zero and the control takes the link text's measured width in its
		/// font.
		/// </summary>
		private void AdjuseWidth()
		{
			if (this.speEditControl.Visible)
			{
				speEditControl.Width = FEditorWidth;
				this.Width = speEditControl.Width + 6;
			}
			else
			{
				speEditControl.Width = 0;
				Size textSize = TextRenderer.MeasureText(hyperLinkControl.Text, hyperLinkControl.Font);
				hyperLinkControl.Width = textSize.Width ;
				this.Width = hyperLinkControl.Width;
			}
		}

		/// <summary>
		/// Runs on each buffered value change of the spin editor, so the link text stays current
		/// even while the link is hidden.
		/// </summary>
		private void UpdateHyperLinkText()
		{
			hyperLinkControl.Text = speEditControl.Value.ToString();
			AdjuseWidth();
		}

		/// <summary>
		/// Commits on focus loss. Parsed text is clamped into [MinValue, MaxValue], and text that
		/// cannot be parsed resets to MinValue. With range 1–100, "250" becomes 100 and "abc"
		/// becomes 1.
		/// </summary>
		private void speEditControl_Leave(object sender, EventArgs e)
		{
			decimal realValue = -1;
			if (Decimal.TryParse(this.speEditControl.Text, out realValue))
			{
				if (realValue <= MaxValue && realValue >= MinValue)
				{
					speEditControl.Value = realValue;
				}
				else if (realValue > MaxValue)
				{
					speEditControl.Value = MaxValue;
				}
				else if (realValue < MinValue)
				{
					speEditControl.Value = MinValue;
				}
			}
			else
			{
				speEditControl.Value = MinValue;
			}
			ShowHyperlink();
			RaiseEditValueChange(sender, e);
		}

		private void hyperLinkControl_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			ShowSpinEdit();
			FMouseClicked = false;
		}

		/// <summary>
		/// Enter commits only a parsed value already in range. An out-of-range value is clamped
		/// into the editor but edit mode stays on without raising EditValueChanged. Text that
		/// cannot be parsed is ignored.
		/// </summary>
		private void speEditControl_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				decimal realValue = -1;
				if (Decimal.TryParse(this.speEditControl.Text, out realValue))
				{
					if (realValue <= MaxValue && realValue >= MinValue)
					{
						ShowHyperlink();
						RaiseEditValueChange(sender, e);
						return;
					}
					else if (realValue > MaxValue)
					{
						speEditControl.Value = MaxValue;
						return;
					}
					else if(realValue < MinValue)
					{
						speEditControl.Value = MinValue;
						return;
					}
				}
			}
		}

		private void speEditControl_EditValueChanged(object sender, EventArgs e)
		{
			UpdateHyperLinkText();
		}

		private void RaiseEditValueChange(object sender, EventArgs e)
		{
			if (EditValueChanged != null)
			{
				EditValueChanged(sender, e);
			}

		}

		private void hyperLinkControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				FMouseClicked = true;
			}
		}

		private void hyperLinkControl_MouseUp(object sender, MouseEventArgs e)
		{
			if (FMouseClicked)
			{
				ShowSpinEdit();
				FMouseClicked = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlRecords = new System.Windows.Forms.Panel();
			this.hyperLinkControl = new Torritix.Tuning.Common.DevExpressHyperLinkEdit(this.components);
			this.speEditControl = new DevExpress.XtraEditors.SpinEdit();
			this.pnlRecords.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.speEditControl.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlRecords
			// 
			this.pnlRecords.AutoSize = true;
			this.pnlRecords.Controls.Add(this.hyperLinkControl);
			this.pnlRecords.Controls.Add(this.speEditControl);
			this.pnlRecords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRecords.Location = new System.Drawing.Point(0, 0);
			this.pnlRecords.Margin = new System.Windows.Forms.Padding(0);
			this.pnlRecords.Name = "pnlRecords";
			this.pnlRecords.Size = new System.Drawing.Size(20, 20);
			this.pnlRecords.TabIndex = 38;
			// 
			// hyperLinkControl
			// 
			this.hyperLinkControl.AutoSize = true;
			this.hyperLinkControl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hyperLinkControl.DisplayMode = Torritix.Tuning.Common.TDisplayMode.HyperLink;
			this.hyperLinkControl.EditValue = "50";
			this.hyperLinkControl.Location = new System.Drawing.Point(0, 0);
			this.hyperLinkControl.Margin = new System.Windows.Forms.Padding(0, 15, 0, 3);
			this.hyperLinkControl.Name = "hyperLinkControl";
			this.hyperLinkControl.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.hyperLinkControl.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.hyperLinkControl.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.hyperLinkControl.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkControl.Properties.Appearance.Options.UseFont = true;
			this.hyperLinkControl.Properties.Appearance.Options.UseForeColor = true;
			this.hyperLinkControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkControl.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			this.hyperLinkControl.Size = new System.Drawing.Size(20, 18);
			this.hyperLinkControl.TabIndex = 0;
			this.hyperLinkControl.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkControl_OpenLink);
			this.hyperLinkControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hyperLinkControl_MouseDown);
			this.hyperLinkControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.hyperLinkControl_MouseUp);
			// 
			// speEditControl
			// 
			this.speEditControl.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
			this.speEditControl.Location = new System.Drawing.Point(3, 1);
			this.speEditControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.speEditControl.Name = "speEditControl";
			this.speEditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.speEditControl.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.speEditControl.Properties.IsFloatValue = false;
			this.speEditControl.Properties.Mask.EditMask = "N00";
			this.speEditControl.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.speEditControl.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
			this.speEditControl.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.speEditControl.Size = new System.Drawing.Size(3, 20);
			this.speEditControl.TabIndex = 4;
			this.speEditControl.Visible = false;
			this.speEditControl.EditValueChanged += new System.EventHandler(this.speEditControl_EditValueChanged);
			this.speEditControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.speEditControl_KeyUp);
			this.speEditControl.Leave += new System.EventHandler(this.speEditControl_Leave);
			// 
			// HyperLinkSpinEdit
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlRecords);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "HyperLinkSpinEdit";
			this.Size = new System.Drawing.Size(20, 20);
			this.pnlRecords.ResumeLayout(false);
			this.pnlRecords.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.speEditControl.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
