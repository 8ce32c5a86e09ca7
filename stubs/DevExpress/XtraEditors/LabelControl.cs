// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress, not served): a WinForms Label that sizes to its text
// (AutoSizeMode None keeps its size), with an appearance and a DevExpress border style.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private LabelAutoSizeMode FAutoSizeMode = LabelAutoSizeMode.Default;
        private BorderStyles FBorderStyle;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>The rich tooltip, shown as the label's tooltip text.</summary>
        public SuperToolTip SuperTip { get { return FSuperTip; } set { FSuperTip = value; ToolTip = value?.ToString(); } }
        private SuperToolTip FSuperTip;
        private System.Windows.Forms.ToolTip FToolTip;
        /// <summary>The hint shown when the mouse rests on the label.</summary>
        public string ToolTip { get { return FToolTip == null ? null : FToolTip.GetToolTip(this); } set { (FToolTip ?? (FToolTip = new System.Windows.Forms.ToolTip())).SetToolTip(this, value); } }
        public ImageAlignToText ImageAlignToText { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        /// <summary>Where a horizontal line runs: at the top, the bottom, or (by default) the middle.</summary>
        public LineLocation LineLocation { get { return FLineLocation; } set { FLineLocation = value; Invalidate(); } }
        private LineLocation FLineLocation;

        /// <summary>Draws a line (beside the text, or down the middle when vertical).</summary>
        public bool LineVisible { get { return FLineVisible; } set { FLineVisible = value; Invalidate(); } }
        public LabelLineOrientation LineOrientation { get { return FLineOrientation; } set { FLineOrientation = value; Invalidate(); } }

        private bool FLineVisible;
        private LabelLineOrientation FLineOrientation;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!FLineVisible) return;
            if (FLineOrientation == LabelLineOrientation.Vertical) { ControlPaint.DrawBorder3D(e.Graphics, Width / 2 - 1, 0, 2, Height, Border3DStyle.Etched, Border3DSide.Left); return; }
            int x = Text.Length == 0 ? 0 : TextRenderer.MeasureText(Text, Font).Width + 2;
            int y = FLineLocation == LineLocation.Top ? 0 : FLineLocation == LineLocation.Bottom ? Height - 2 : Height / 2 - 1;
            if (x < Width) ControlPaint.DrawBorder3D(e.Graphics, x, y, Width - x, 2, Border3DStyle.Etched, Border3DSide.Top);
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return FAutoSizeMode; }
            set { FAutoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        public new BorderStyles BorderStyle
        {
            get { return FBorderStyle; }
            set { FBorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }
}
