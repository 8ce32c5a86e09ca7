/*
 * Shows a decimal value as an underlined link and swaps it for a spin editor when clicked. It
 * swaps back when the editor loses focus, or when Enter is pressed on an in-range value. The spin
 * editor holds the value and its limits, and the link only mirrors its text. AdjuseWidth resizes
 * the control to whichever child is visible, and the events tell callers about each swap and each
 * committed edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace ZenmeMex.Common
{
    public class HyperLinkSpinEdit : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Width given to the spin editor while it is shown; the control becomes this plus 6, so
        /// the default 60 gives 66.
        /// </summary>
        int FEditorWidth;
        /// <summary>
        /// Set by a left-button press on the link and cleared when the matching release opens the
        /// editor, so other buttons never open it.
        /// </summary>
        bool FMouseClicked;
        private IContainer components;
        private Panel pnlRecords;
        private DevExpressHyperLinkEdit hyperLinkControl;
        private DevExpress.XtraEditors.SpinEdit speEditControl;
        public event EventHandler EditValueChanged;
        public event EventHandler EditorShown;
        public event EventHandler EditorHide;

        public HyperLinkSpinEdit()
        {
            InitializeComponent();
            FEditorWidth = 60;
            FMouseClicked = false;
            // These limits replace the designer's maximum of 10000, so the default range is 1 to
            // 100.
            MaxValue = 100;
            MinValue = 1;
            Increment = 1;

            ShowHyperlink();
        }

        public int EditorWidth
        {
            get { return FEditorWidth; }
            set { FEditorWidth = value; }
        }

        public decimal Value
        {
            get { return speEditControl.Value; }
            set { speEditControl.Value = value; }
        }

        public decimal MaxValue
        {
            get { return speEditControl.Properties.MaxValue; }
            set { speEditControl.Properties.MaxValue = value; }
        }

        public decimal MinValue
        {
            get { return speEditControl.Properties.MinValue; }
            set { speEditControl.Properties.MinValue = value; }
        }

        public decimal Increment
        {
            get { return speEditControl.Properties.Increment; }
            set { speEditControl.Properties.Increment = value; }
        }

        private void ShowHyperlink()
        {
            speEditControl.Visible = false;
            hyperLinkControl.Text = speEditControl.Value.ToString();
            hyperLinkControl.Visible = true;
            hyperLinkControl.BringToFront();
            AdjuseWidth();

            // Handlers receive the spin editor as sender.
            if (EditorHide != null)
                EditorHide(speEditControl, new EventArgs());
        }

        private void ShowSpinEdit()
        {
            hyperLinkControl.Visible = false;
            speEditControl.Text = hyperLinkControl.Text;
            speEditControl.Visible = true;
            speEditControl.BringToFront();
            speEditControl.Focus();
            speEditControl.SelectAll();
            AdjuseWidth();

            if (EditorShown != null)
                EditorShown(speEditControl, new EventArgs());
        }

        private void AdjuseWidth()
        {
            if (speEditControl.Visible)
            {
                speEditControl.Width = FEditorWidth;
                Width = speEditControl.Width + 6;
            }
            else
            {
                speEditControl.Width = 0;
                // The link is sized to its rendered text and the control to the link, so the
                // control grows with the number of digits.
                Size szTextWidth = TextRenderer.MeasureText(hyperLinkControl.Text, hyperLinkControl.Font);
                hyperLinkControl.Width = szTextWidth.Width;
                Width = hyperLinkControl.Width;
            }
        }

        private void UpdateHyperLinkText()
        {
            hyperLinkControl.Text = speEditControl.Value.ToString();
            AdjuseWidth();
        }

        private void speEditControl_Leave(object sender, EventArgs e)
        {
            // Text is clamped into the limits before the link is shown again. With the defaults,
            // "250" becomes 100, and unparsable text falls back to the minimum.
            decimal aValue = -1;
            if (decimal.TryParse(speEditControl.Text, out aValue))
            {
                if ((aValue <= MaxValue) && (aValue >= MinValue))
                    speEditControl.Value = aValue;
                else
                    if (aValue > MaxValue)
                        speEditControl.Value = MaxValue;
                    else
                        if (aValue < MinValue)
                            speEditControl.Value = MinValue;
            }
            else
                speEditControl.Value = MinValue;

            ShowHyperlink();
            // Raised on every leave, even when the value is unchanged.
            RaiseEditValueChange(sender, e);
        }

        private void hyperLinkControl_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Opens the editor when the link raises its own open action, and clears any pending
            // press so the mouse release does not reopen it.
            ShowSpinEdit();
            FMouseClicked = false;
        }

        private void speEditControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter accepts an in-range value and returns to the link. An out-of-range value is
            // clamped, but the editor stays open to show the correction, and unparsable text is
            // left as typed.
            if (e.KeyCode == Keys.Return)
            {
                decimal aValue = -1;
                if (decimal.TryParse(speEditControl.Text, out aValue))
                {
                    if ((aValue <= MaxValue) && (aValue >= MinValue))
                    {
                        ShowHyperlink();
                        RaiseEditValueChange(sender, e);
                    }
                    else
                        if (aValue > MaxValue)
                            speEditControl.Value = MaxValue;
                        else
                            if (aValue < MinValue)
                                speEditControl.Value = MinValue;
                }
            }
        }

        private void speEditControl_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the link's text and width in step with the editor, whose change event the
            // designer sets to buffered firing.
            UpdateHyperLinkText();
        }

        private void RaiseEditValueChange(object sender, EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(sender, e);
        }

        private void hyperLinkControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                FMouseClicked = true;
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
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places both children in a docked panel, starts the editor hidden with value 50, and
        /// wires the Enter, leave and value-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlRecords = new Panel();
            hyperLinkControl = new DevExpressHyperLinkEdit(components);
            speEditControl = new DevExpress.XtraEditors.SpinEdit();
            pnlRecords.SuspendLayout();
            ((ISupportInitialize)(hyperLinkControl.Properties)).BeginInit();
            ((ISupportInitialize)(speEditControl.Properties)).BeginInit();
            SuspendLayout();
            // 
            // pnlRecords
            // 
            pnlRecords.AutoSize = true;
            pnlRecords.Controls.Add(hyperLinkControl);
            pnlRecords.Controls.Add(speEditControl);
            pnlRecords.Dock = DockStyle.Fill;
            pnlRecords.Location = new Point(0, 0);
            pnlRecords.Margin = new Padding(0);
            pnlRecords.Name = "pnlRecords";
            pnlRecords.Size = new Size(20, 20);
            pnlRecords.TabIndex = 38;
            // 
            // hyperLinkControl
            // 
            hyperLinkControl.AutoSize = true;
            hyperLinkControl.Cursor = Cursors.Hand;
            hyperLinkControl.DisplayMode = TDisplayMode.Quest;
            hyperLinkControl.EditValue = "50";
            hyperLinkControl.Location = new Point(0, 0);
            hyperLinkControl.Margin = new Padding(0, 15, 0, 3);
            hyperLinkControl.Name = "hyperLinkControl";
            hyperLinkControl.Properties.Appearance.BackColor = Color.Transparent;
            hyperLinkControl.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            hyperLinkControl.Properties.Appearance.ForeColor = Color.Blue;
            hyperLinkControl.Properties.Appearance.Options.UseBackColor = true;
            hyperLinkControl.Properties.Appearance.Options.UseFont = true;
            hyperLinkControl.Properties.Appearance.Options.UseForeColor = true;
            hyperLinkControl.Properties.BorderStyle = BorderStyles.NoBorder;
            hyperLinkControl.Properties.StartKey = new KeyShortcut(Keys.Space);
            hyperLinkControl.Size = new Size(20, 18);
            hyperLinkControl.TabIndex = 0;
            hyperLinkControl.OpenLink += new OpenLinkEventHandler(hyperLinkControl_OpenLink);
            hyperLinkControl.MouseDown += new MouseEventHandler(hyperLinkControl_MouseDown);
            hyperLinkControl.MouseUp += new MouseEventHandler(hyperLinkControl_MouseUp);
            // 
            // speEditControl
            // 
            speEditControl.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
            speEditControl.Location = new Point(3, 1);
            speEditControl.Margin = new Padding(3, 0, 3, 3);
            speEditControl.Name = "speEditControl";
            speEditControl.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            speEditControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            speEditControl.Properties.IsFloatValue = false;
            speEditControl.Properties.Mask.EditMask = "N00";
            speEditControl.Properties.Mask.MaskType = MaskType.None;
            speEditControl.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            speEditControl.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            speEditControl.Size = new Size(3, 20);
            speEditControl.TabIndex = 4;
            speEditControl.Visible = false;
            speEditControl.EditValueChanged += new EventHandler(speEditControl_EditValueChanged);
            speEditControl.KeyUp += new KeyEventHandler(speEditControl_KeyUp);
            speEditControl.Leave += new EventHandler(speEditControl_Leave);
            // 
            // HyperLinkSpinEdit
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlRecords);
            Margin = new Padding(0);
            Name = "HyperLinkSpinEdit";
            Size = new Size(20, 20);
            pnlRecords.ResumeLayout(false);
            pnlRecords.PerformLayout();
            ((ISupportInitialize)(hyperLinkControl.Properties)).EndInit();
            ((ISupportInitialize)(speEditControl.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
