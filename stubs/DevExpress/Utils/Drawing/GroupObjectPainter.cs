// Stand-in for DevExpress.Utils.Drawing.GroupObjectPainter (DevExpress, not served): lays out a group's caption bar (its
// height from the measured caption plus margins; the text placed inside the margins) and draws it.
using System.Drawing;
using DevExpress.XtraEditors;

namespace DevExpress.Utils.Drawing
{
    public class GroupObjectPainter : ObjectPainter
    {
        public GroupObjectPainter(IPanelControlOwner owner) { Owner = owner; }

        public IPanelControlOwner Owner { get; private set; }

        protected virtual Size CalcCaptionTextSize(GroupObjectInfoArgs info)
        {
            return info.AppearanceCaption.CalcTextSize(info.Graphics, info.AppearanceCaption.GetStringFormat(GetTextOptions()), info.Caption, 0).ToSize();
        }

        /// <summary>
        /// Margins are fixed at 4 and 3 pixels here; the DevExpress painter takes them from the
        /// current style.
        /// </summary>
        protected void CalcContentMargins(GroupObjectInfoArgs info, out int left, out int top, out int right, out int bottom) { left = right = 4; top = bottom = 3; }
        protected TextOptions GetTextOptions() { return new TextOptions(); }
        /// <summary>
        /// Always false here, so the caption always lies across the top; DevExpress also draws left
        /// or right captions vertically.
        /// </summary>
        protected bool IsVerticalCaption(GroupObjectInfoArgs info) { return false; }

        protected virtual void CalcCaptionElementsNormal(GroupObjectInfoArgs info, Rectangle caption)
        {
            int l, t, r, b;
            CalcContentMargins(info, out l, out t, out r, out b);
            Size s = CalcCaptionTextSize(info);
            info.TextBounds = new Rectangle(caption.X + l, caption.Y + t, System.Math.Min(s.Width, caption.Width - l - r), s.Height);
        }

        /// <summary>Lays out info's caption bar at the top of its bounds and returns it.</summary>
        public Rectangle CalcCaption(GroupObjectInfoArgs info)
        {
            int l, t, r, b;
            CalcContentMargins(info, out l, out t, out r, out b);
            var caption = new Rectangle(info.Bounds.X, info.Bounds.Y, info.Bounds.Width, CalcCaptionTextSize(info).Height + t + b);
            CalcCaptionElementsNormal(info, caption);
            info.CaptionBounds = caption;
            return caption;
        }

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = (GroupObjectInfoArgs)e;
            using (var back = new SolidBrush(info.AppearanceCaption.BackColor.IsEmpty ? SystemColors.ControlLight : info.AppearanceCaption.BackColor))
                e.Graphics.FillRectangle(back, info.CaptionBounds);
            using (var fore = new SolidBrush(info.AppearanceCaption.ForeColor.IsEmpty ? Owner.GetForeColor() : info.AppearanceCaption.ForeColor))
                e.Graphics.DrawString(info.Caption, info.AppearanceCaption.Font ?? System.Windows.Forms.Control.DefaultFont, fore, info.TextBounds, info.AppearanceCaption.GetStringFormat(GetTextOptions()));
        }
    }
}
