// Stand-in for DevExpress.XtraEditors.GroupControl (DevExpress, not served): a panel with a caption bar showing its
// Text; the painter CreatePainter gives lays the caption out (its height sets where the contents start) and draws it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors
{
    public class GroupControl : PanelControl, IPanelControlOwner
    {
        private bool FShowCaption = true;

        public GroupControl() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public bool ShowCaption { get { return FShowCaption; } set { FShowCaption = value; PerformLayout(); Invalidate(); } }

        protected virtual ObjectPainter CreatePainter() { return new GroupObjectPainter(this); }

        Color IPanelControlOwner.GetForeColor() { return ForeColor; }

        /// <summary>The caption laid out by the painter (empty when no caption shows).</summary>
        private GroupObjectInfoArgs CaptionInfo(Graphics g)
        {
            var info = new GroupObjectInfoArgs { Bounds = ClientRectangle, Caption = Text, Cache = new GraphicsCache(g) };
            info.AppearanceCaption.Assign(AppearanceCaption);
            if (info.AppearanceCaption.FontSet == null) info.AppearanceCaption.Font = Font;
            if (FShowCaption && CreatePainter() is GroupObjectPainter p) p.CalcCaption(info);
            return info;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            using (Graphics g = CreateGraphics()) Padding = new Padding(2, CaptionInfo(g).CaptionBounds.Height + 2, 2, 2);
            base.OnLayout(levent);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (!FShowCaption) return;
            GroupObjectInfoArgs info = CaptionInfo(e.Graphics);
            (CreatePainter() as GroupObjectPainter)?.DrawObject(info);
        }
    }
}
