/*
 * Gives the image combo box an opt-in AutoSize so it grows to fit its text. While AutoSize is on,
 * changes to the switch, the text or the font recompute the size. For each dimension the new size
 * is the largest of the editor's best size, the measured text plus 5 pixels, and MinimumSize.
 * While it is off, Size is never assigned here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class DevExpressImageComboBoxEdit : DevExpress.XtraEditors.ImageComboBoxEdit
    {
        private bool autosize;
        private IContainer components;

        [Browsable(true), DefaultValue(false), EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return autosize; }
            set
            {
                // Setting the same value again does not trigger a recalculation.
                if (autosize != value)
                {
                    autosize = value;
                    UpdateSize();
                }
            }
        }

        public DevExpressImageComboBoxEdit()
        {
            InitializeComponent();
        }

        private void UpdateSize()
        {
            if (autosize)
            {
                Size = CalculateSize();
            }
        }

        private Size CalculateSize()
        {
            Size result = Size;

            if (autosize)
            {
                Size newsize = CalcBestSize();
                SizeF textsize;
                if (Parent != null)
                    textsize = TCommon.MeasureString(Text, Parent.Font);
                else
                   textsize = TCommon.MeasureString(Text, Font);
                // Example: best size 90x22, text 50.2x14 and MinimumSize 0x0 give width max(90, 51
                // + 5, 0) = 90 and height max(22, 14 + 5, 0) = 22.
                result = new Size(Math.Max(Math.Max(newsize.Width, (int)Math.Ceiling(textsize.Width) + 5), MinimumSize.Width),
                                  Math.Max(Math.Max(newsize.Height, (int)Math.Ceiling(textsize.Height) + 5), MinimumSize.Height));
            }
            return result;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Runs after the base handler, so the measurement sees the new text.
            UpdateSize();
        }

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                // The font is stored first, so the measurement uses the new font.
                UpdateSize();
            }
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
            components = new Container();
        }
    }
}
