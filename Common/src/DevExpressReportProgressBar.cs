/*
 * A report control that prints a bar filled in proportion to Position over MaxValue, either
 * left-to-right or bottom-up. CreateBrick produces a panel brick for the control. PutStateToBrick
 * then adds a child brick sized to that fraction, inset by a fixed margin and filled with the
 * control's fore colour. The setters silently ignore out-of-range values instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraPrinting;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Represents a DevExpress report progress bar control.
    /// </summary>
    [DefaultBindableProperty("Position")]
    public class DevExpressReportProgressBar : XRControl
    {
        private float FMaxVal = 100;
        /// <summary>
        /// Get or set the MaxValue.
        /// </summary>
        [Category("Quest")]
        [Description("Define the MaxValue property.")]
        [DefaultValue(100)]
        [Bindable(true)]
        public float MaxValue
        {
            get { return FMaxVal; }
            set
            {
                // Zero and negative values are ignored and the old maximum stays, which keeps the
                // division in PutStateToBrick away from zero.
                if (value <= 0)
                    return;

                FMaxVal = value;
            }
        }

        private float FPos = 0;
        /// <summary>
        /// Get or set the position.
        /// </summary>
        [Category("Quest")]
        [Description("Define the Position property.")]
        [DefaultValue(0)]
        [Bindable(true)]
        public float Position
        {
            get { return FPos; }
            set
            {
                // Values below zero or above the current maximum are dropped and the previous
                // position is kept. Lowering MaxValue afterwards does not clip an existing
                // Position.
                if (value < 0 || value > FMaxVal)
                    return;

                FPos = value;
            }
        }

        private BorderSide FProgressBorder;
        /// <summary>
        /// get or set the progress bar visible border sides.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the visible borders of the progress bar.")]
        [DefaultValue(BorderSide.None)]
        public BorderSide ProgressBorder
        {
            get { return FProgressBorder; }
            set { FProgressBorder = value; }
        }

        private Color FProgressBorderColor = SystemColors.ControlText;
        /// <summary>
        /// get or set the progress bar border color.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the border color of the progress bar.")]
        [DefaultValue(typeof(SystemColors), "ControlText")]
        public Color ProgressBorderColor
        {
            get { return FProgressBorderColor; }
            set { FProgressBorderColor = value; }
        }

        private bool FShowProgressBarWhenPosZero = true;
        /// <summary>
        /// get or set a value whether show the Progress bar when the Position is Zero.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets the value whether show the Progress bar when the position is zero.")]
        [DefaultValue(true)]
        public bool ShowProgressBarWhenPosZero
        {
            get { return FShowProgressBarWhenPosZero; }
            set { FShowProgressBarWhenPosZero = value; }
        }

        private bool FHorizontalProgressbBar = true;
        /// <summary>
        /// get or set a value indicating draw horizontal or vertival progress bar.
        /// default is horizontal
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value indicating draw horizontal or vertical progress bar.")]
        [DefaultValue(true)]
        public bool HorizontalProgressbBar
        {
            get { return FHorizontalProgressbBar; }
            set { FHorizontalProgressbBar = value; }
        }

        public DevExpressReportProgressBar()
        {
            // The fore colour becomes the bar's fill, read back from the brick style when
            // printing.
            ForeColor = SystemColors.Highlight;
        }

        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            return new PanelBrick(this);
        }
        /// <summary>
        /// Margin kept on each side of the bar. C_SpaceDouble covers both sides of one axis.
        /// </summary>
        const int C_Space = 5;
        const int C_SpaceDouble = 10;
        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            base.PutStateToBrick(brick, ps);

            // At position zero a zero-length bar brick is still added, unless
            // ShowProgressBarWhenPosZero is false.
            if (ShowProgressBarWhenPosZero || Position > 0)
            {
                PanelBrick vBrick = (PanelBrick)brick;
                VisualBrick progressBrick = new VisualBrick();

                progressBrick.Sides = ProgressBorder;
                progressBrick.BorderStyle = BrickBorderStyle.Outset;
                progressBrick.BorderColor = ProgressBorderColor;
                progressBrick.BackColor = vBrick.Style.ForeColor;

                // The fraction is capped at 1 because Position can exceed a MaxValue that was
                // lowered after Position was set.
                float tmpPercent = ((float)Position) / ((float)MaxValue);
                if (tmpPercent > 1)
                    tmpPercent = 1;

                if (HorizontalProgressbBar)
                {
                    // Example: a panel 110 wide and 30 high with Position 25 of 100 gives a width
                    // of (110-10)*0.25 = 25, so the bar spans x 5..30 and y 5..25.
                    float tmpWidth = (vBrick.Rect.Width - C_SpaceDouble) * tmpPercent;
                    progressBrick.Rect = new RectangleF(C_Space, C_Space, tmpWidth, vBrick.Rect.Height - C_SpaceDouble);
                }
                else
                {
                    // Vertical bars grow upward: the top is placed so the bottom stays C_Space
                    // above the panel's bottom. Example: panel height 110 at 50% gives a bar
                    // height of 50 and a top of 110-50-5 = 55.
                    float tmpHeight = (vBrick.Rect.Height - C_SpaceDouble) * tmpPercent;
                    progressBrick.Rect = new RectangleF(C_Space, vBrick.Rect.Height - tmpHeight - C_Space, vBrick.Rect.Width - C_SpaceDouble, tmpHeight);
                }

                vBrick.Bricks.Add(progressBrick);
            }
        }
    }
}
