/*
 * Panel that paints its own border, either a plain rectangle or one with rounded corners, and
 * fills it with a content color. The outline is a cached GraphicsPath built from the current size
 * and corner settings. Property setters and resizing call Refresh, which rebuilds that path if it
 * already exists and then repaints. OnPaint builds the path on first use and creates the pen
 * lazily. Init sets fields directly, so construction triggers no repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    public class VSPanel : Panel
    {
        #region Private fields
        private CornerStyle FCornerStyle;
        private Color FBorderColor;
        private SolidBrush FContentBackColor;
        private int FCornerSquare;
        private GraphicsPath FBorderGraphicPath;
        private Pen FBorderPen;
        private IContainer components;
        #endregion
        #region Public property
        /// <summary>
        /// Diameter of each corner arc, with negative values stored as 0. The change check runs on
        /// the raw value, so setting -5 while 0 is stored still refreshes.
        /// </summary>
        [Category("Quest")]
        [Description("Gets or sets a value indicating how to create the rectangular for the ellipse of the border.")]
        [DefaultValue(20)]
        public int CornerSquare
        {
            get { return FCornerSquare; }
            set
            {
                if (FCornerSquare != value)
                {
                    FCornerSquare = value;
                    if (FCornerSquare < 0)
                    {
                        FCornerSquare = 0;
                    }
                    Refresh();
                }
            }
        }

        [Category("Quest")]
        [Description("Gets or sets the border color of panel.")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color BorderColor
        {
            get { return FBorderColor; }
            set
            {
                if(FBorderColor !=value)
                {
                    FBorderColor = value;
                    // A new pen replaces the cached one, so the next paint uses the new color.
                    FBorderPen = new Pen(FBorderColor);
                    Refresh();
                }

            }
        }

        [Category("Quest")]
        [Description("Gets or sets the style used for rendering the corners.")]
        [DefaultValue(CornerStyle.Rounded)]
        public CornerStyle CornerStyle
        {
            get { return FCornerStyle; }
            set
            {
                if (FCornerStyle != value)
                {
                    FCornerStyle = value;
                    Refresh();
                }
            }
        }

        [Category("Quest"),Description("Gets or sets the content back color."), DefaultValue(typeof(Color), "Transparent")]
        public Color ContentBackColor
        {
            get { return FContentBackColor.Color; }
            set
            {
                if(FContentBackColor.Color!=value)
                {
                    // The single brush is recolored in place rather than replaced. The default
                    // Transparent fill leaves whatever was painted underneath unchanged.
                    FContentBackColor.Color = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Re-declared only to give the designer a default of 6 on every side, which matches the
        /// value set in Init.
        /// </summary>
        [Localizable(true)]
        [Description("Gets or sets padding within the control. A System.Windows.Forms.Padding representing the control's internal spacing characteristics.")]
        [DefaultValue(typeof(Padding), "6, 6, 6, 6")]
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                base.Padding = value;
            }
        }
        #endregion

        #region Init & Dispose
        public VSPanel()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // User painting, with all painting done in WM_PAINT and double buffering, lets OnPaint
            // draw off-screen, which avoids flicker when the path is redrawn.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer |
                          ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            FCornerStyle = CornerStyle.Rounded;
            FCornerSquare = 20;
            FBorderColor = Color.Gray;
            FContentBackColor = new SolidBrush(Color.Transparent);
            Padding = new Padding(6);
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
        #endregion

        /// <summary>
        /// Rebuilds the outline from the current Width and Height. It uses Width-1 and Height-1 so
        /// the right and bottom edges fall on the last visible pixel.
        /// </summary>
        private void InitializeGraphicPath()
        {
            if (FBorderGraphicPath != null)
            {
                FBorderGraphicPath.Dispose();
                FBorderGraphicPath = null;
            }
            FBorderGraphicPath = new GraphicsPath();
            switch (FCornerStyle)
            {
                case CornerStyle.Normal:
                    FBorderGraphicPath.AddLine(0, 0, this.Width - 1, 0);
                    FBorderGraphicPath.AddLine(this.Width - 1, 0, this.Width - 1, this.Height - 1);
                    FBorderGraphicPath.AddLine(this.Width - 1, this.Height - 1, 0, this.Height - 1);
                    FBorderGraphicPath.AddLine(0, this.Height - 1, 0, 0);
                    break;
                case CornerStyle.Rounded:
                    // Example with CornerSquare 20, Width 100 and Height 50: the top-left arc box
                    // is at (0,0) and the top line runs from x 10 to 89. The top-right arc box is
                    // at x 79 and the right line runs from y 10 to 40. The bottom-right arc box is
                    // at (79,29) and the bottom line runs from x 10 to 90. The bottom-left arc box
                    // is at (0,29) and the left line runs from y 10 to 40. FCornerSquare / 2 uses
                    // integer division, so 21 gives a line offset of 11.
                    FBorderGraphicPath.AddArc(0, 0, FCornerSquare, FCornerSquare, 180, 90);
                    FBorderGraphicPath.AddLine(FCornerSquare - FCornerSquare / 2, 0, this.Width - FCornerSquare + FCornerSquare / 2 - 1, 0);
                    FBorderGraphicPath.AddArc(this.Width - FCornerSquare - 1, 0, FCornerSquare, FCornerSquare, -90, 90);
                    FBorderGraphicPath.AddLine(this.Width - 1, FCornerSquare - FCornerSquare / 2, this.Width - 1, this.Height - FCornerSquare + FCornerSquare / 2);
                    FBorderGraphicPath.AddArc(this.Width - FCornerSquare - 1, this.Height - 1 - FCornerSquare, FCornerSquare, FCornerSquare, 0, 90);
                    FBorderGraphicPath.AddLine(FCornerSquare - FCornerSquare / 2, this.Height - 1, this.Width - FCornerSquare + FCornerSquare / 2, this.Height - 1);
                    FBorderGraphicPath.AddArc(0, this.Height - FCornerSquare - 1, FCornerSquare, FCornerSquare, 90, 90);
                    FBorderGraphicPath.AddLine(0, FCornerSquare - FCornerSquare / 2, 0, this.Height - FCornerSquare + FCornerSquare / 2);
                    break;
                default:
                    // Any CornerStyle other than Normal and Rounded throws here, and the exception
                    // surfaces from OnPaint or Refresh.
                    throw new Exception(string.Format(rcCommon.InitializeGraphicPathExcption, FCornerStyle));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;
            // Builds the path lazily on the first paint, because Refresh only rebuilds a path that
            // already exists.
            if (FBorderGraphicPath == null)
                InitializeGraphicPath();
            FBorderPen = FBorderPen ?? new Pen(FBorderColor);
            g.DrawPath(FBorderPen, FBorderGraphicPath);
            g.FillPath(FContentBackColor, FBorderGraphicPath);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Calling Refresh rebuilds the path, so the border follows the new size.
            Refresh();
        }

        public override void Refresh()
        {
            // Before the first paint the path is null and is left for OnPaint to build. Otherwise
            // it is disposed and rebuilt from the current settings before the repaint.
            if (FBorderGraphicPath != null)
            {
                FBorderGraphicPath.Dispose();
                InitializeGraphicPath();
            }
            base.Refresh();
        }
    }
}
