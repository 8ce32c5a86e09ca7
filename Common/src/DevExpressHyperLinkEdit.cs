// Written for the build: no copy came with the source. The program's hyperlink editor: a DevExpress HyperLinkEdit
// whose text (its Caption, else its link) is shown by an inner label (InnerLable) placed after the link image, the
// editor itself drawing only the image. FontLineStyle decides the
// underline (AutoUnderline: while the mouse is over it; UserFont: as the font says; Underline: always); a press or
// click on the label acts as one on the editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public class DevExpressHyperLinkEdit : HyperLinkEdit
    {
        private TFontLineStyle FFontLineStyle = TFontLineStyle.UserFont;
        private bool FHover;
        private int FImageSpace;

        public DevExpressHyperLinkEdit()
        {
            InnerLable = new LabelControl { AutoSizeMode = LabelAutoSizeMode.None, BackColor = Color.Transparent };
            InnerLable.Click += (s, e) => OnLinkClicked(new LinkLabelLinkClickedEventArgs(Links.Count > 0 ? Links[0] : null));
            // A press on the label is a press on the editor, which takes the focus (the recent browser's head buttons act on MouseDown).
            InnerLable.MouseDown += (s, e) => { Focus(); OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + InnerLable.Left, e.Y + InnerLable.Top, e.Delta)); };
            InnerLable.MouseEnter += (s, e) => SetHover(true);
            InnerLable.MouseLeave += (s, e) => SetHover(false);
            Controls.Add(InnerLable);
            SyncLabel();
        }

        public DevExpressHyperLinkEdit(IContainer aContainer) : this()
        {
            if (aContainer != null) aContainer.Add(this);
        }

        [Browsable(false)]
        public LabelControl InnerLable { get; private set; }
        public TDisplayMode DisplayMode { get; set; }
        public bool ShowUnderLineWhenEdit { get; set; } = true;
        public Color UnderLineForeColor { get; set; }
        public bool UseParentColorIfTransparent { get; set; }
        public bool ShowHighlightColorInLable { get; set; }
        public bool ToolTipOnlyWhenTextEllipsis { get; set; }
        public string ActualDisplayText { get { return InnerLable.Text; } }
        public int ImageWidth { get { return Properties.Image != null ? Properties.Image.Width : 0; } }
        public int ImageSpace { get { return FImageSpace; } set { FImageSpace = value; LayoutLabel(); } }

        public TFontLineStyle FontLineStyle
        {
            get { return FFontLineStyle; }
            set { FFontLineStyle = value; SyncLabel(); }
        }

        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (IsDisposed || font == null) return;
            Font = font;
        }

        public EditHitInfo HitInfo(Point aPoint)
        {
            return new EditHitInfo(ClientRectangle.Contains(aPoint) ? EditHitTest.Link : EditHitTest.None, this);
        }

        private void SetHover(bool aHover) { FHover = aHover; SyncLabel(); }

        private void SyncLabel()
        {
            if (InnerLable == null) return;
            InnerLable.Text = string.IsNullOrEmpty(Properties.Caption) ? Text : Properties.Caption;
            bool lUnderline = FFontLineStyle == TFontLineStyle.AutoUnderline ? FHover : FFontLineStyle == TFontLineStyle.Underline || Font.Underline;
            InnerLable.Font = lUnderline == Font.Underline ? Font : new Font(Font, lUnderline ? Font.Style | FontStyle.Underline : Font.Style & ~FontStyle.Underline);
            InnerLable.ForeColor = FHover && !UnderLineForeColor.IsEmpty ? UnderLineForeColor : Enabled ? LinkColor : DisabledLinkColor;
            if (UseParentColorIfTransparent && Parent != null) BackColor = Parent.BackColor;
        }

        private void LayoutLabel()
        {
            if (InnerLable == null) return;
            int lLeft = ImageWidth > 0 ? ImageWidth + FImageSpace : 0;
            InnerLable.SetBounds(lLeft, 0, Math.Max(0, Width - lLeft), Height);
        }

        /// <summary>The text is the inner label's; the editor draws the image only, so the text is not drawn twice.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background: its own colour, or where that is transparent the nearest container's.
            Color lBack = BackColor;
            for (Control p = Parent; lBack.A < 255 && p != null; p = p.Parent)
                lBack = p.BackColor;
            using (SolidBrush lBrush = new SolidBrush(lBack))
                e.Graphics.FillRectangle(lBrush, ClientRectangle);
            if (Properties.Image != null)
                e.Graphics.DrawImage(Properties.Image, 0, (Height - Properties.Image.Height) / 2, Properties.Image.Width, Properties.Image.Height);
        }

        /// <summary>The designer sets the caption after the constructor, before the editor is shown.</summary>
        protected override void OnCreateControl() { base.OnCreateControl(); SyncLabel(); LayoutLabel(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); SyncLabel(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); SyncLabel(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); SyncLabel(); }
        protected override void OnParentBackColorChanged(EventArgs e) { base.OnParentBackColorChanged(e); SyncLabel(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutLabel(); }
    }
}
