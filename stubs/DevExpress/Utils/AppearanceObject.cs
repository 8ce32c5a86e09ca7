// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress, not served): the font, colours, image and text layout
// a control or a grid element draws with. Setting one raises Changed, and the owning stand-in control copies it onto
// its WinForms properties; grid and tree stand-ins draw their cells with it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private Font FFont;
        private Color FForeColor = Color.Empty, FBackColor = Color.Empty, FBorderColor = Color.Empty, FBackColor2 = Color.Empty;
        private Image FImage;

        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>The font set, else DefaultFont (as DevExpress, never null).</summary>
        public Font Font { get { return FFont ?? DefaultFont; } set { FFont = value; Options.UseFont = value != null; OnChanged(); } }
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
        /// <summary>The font set (null when none).</summary>
        internal Font FontSet { get { return FFont; } }
        public Color ForeColor { get { return FForeColor; } set { FForeColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get { return FBackColor; } set { FBackColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get { return FBackColor2; } set { FBackColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return FBorderColor; } set { FBorderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public Image Image { get { return FImage; } set { FImage = value; Options.UseImage = value != null; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        /// <summary>An image of ImageList (an ImageList or an ImageCollection) by ImageIndex, shown by a label at ImageAlign.</summary>
        public ContentAlignment ImageAlign { get { return FImageAlign; } set { FImageAlign = value; OnChanged(); } }
        public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; OnChanged(); } }
        public object ImageList { get { return FImageList; } set { FImageList = value; OnChanged(); } }
        private ContentAlignment FImageAlign = ContentAlignment.MiddleCenter;
        private int FImageIndex = -1;
        private object FImageList;

        public TextOptions GetTextOptions() { return TextOptions; }

        public StringFormat GetStringFormat(TextOptions options) { return GetStringFormat(); }

        /// <summary>The size text takes in this appearance's font, wrapped at maxWidth (0: no limit).</summary>
        public SizeF CalcTextSize(Graphics g, StringFormat format, string text, int maxWidth)
        {
            return g.MeasureString(text ?? string.Empty, FFont ?? Control.DefaultFont, maxWidth > 0 ? maxWidth : int.MaxValue, format);
        }

        /// <summary>A string format that follows the text options.</summary>
        public StringFormat GetStringFormat()
        {
            var f = new StringFormat { LineAlignment = StringAlignment.Center };
            f.Trimming = TextOptions.Trimming == Trimming.Default ? StringTrimming.EllipsisCharacter : (StringTrimming)((int)TextOptions.Trimming - 1);
            f.Alignment = TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            if (TextOptions.VAlignment == VertAlignment.Top) f.LineAlignment = StringAlignment.Near;
            else if (TextOptions.VAlignment == VertAlignment.Bottom) f.LineAlignment = StringAlignment.Far;
            if (TextOptions.WordWrap != WordWrap.Wrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            return f;
        }

        /// <summary>Draws text inside bounds in this appearance's font, colour and alignment.</summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var b = new SolidBrush(FForeColor.IsEmpty ? SystemColors.ControlText : FForeColor))
            using (StringFormat f = GetStringFormat())
                cache.Graphics.DrawString(text ?? string.Empty, FFont ?? Control.DefaultFont, b, bounds, f);
        }

        /// <summary>Draws text inside bounds in this appearance's font and alignment with brush.</summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
        {
            using (StringFormat f = GetStringFormat()) cache.Graphics.DrawString(text ?? string.Empty, FFont ?? Control.DefaultFont, brush, bounds, f);
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int maxWidth) { return CalcTextSize(cache.Graphics, text, maxWidth); }

        public SizeF CalcTextSize(Graphics g, string text, int maxWidth) { using (StringFormat f = GetStringFormat()) return CalcTextSize(g, f, text, maxWidth); }

        /// <summary>Fills bounds with the back colour (a gradient to BackColor2 when set).</summary>
        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            if (FBackColor.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0) return;
            using (Brush b = FBackColor2.IsEmpty ? (Brush)new SolidBrush(FBackColor) : new LinearGradientBrush(bounds, FBackColor, FBackColor2, GradientMode))
                cache.Graphics.FillRectangle(b, bounds);
        }

        /// <summary>Copies every value of source.</summary>
        public void Assign(AppearanceObject source)
        {
            FFont = source.FFont; FForeColor = source.FForeColor; FBackColor = source.FBackColor; FBackColor2 = source.FBackColor2;
            FBorderColor = source.FBorderColor; FImage = source.FImage; GradientMode = source.GradientMode;
            TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap; TextOptions.Trimming = source.TextOptions.Trimming;
            OnChanged();
        }

        /// <summary>Copies the values that are set onto a WinForms control.</summary>
        internal void ApplyTo(Control c)
        {
            if (FFont != null) c.Font = FFont;
            if (!FForeColor.IsEmpty) c.ForeColor = FForeColor;
            // A control that cannot show a see-through background (a TextBox) keeps its own.
            if (!FBackColor.IsEmpty) try { c.BackColor = FBackColor; } catch (ArgumentException) { }
            if (c is Label l && (FImageList != null || FImageIndex >= 0))
            {
                l.ImageAlign = FImageAlign;
                ImageList images = FImageList as ImageList;
                if (images == null && FImageList is ImageCollection ic)
                {
                    images = new ImageList { ImageSize = ic.ImageSize };
                    for (int i = 0; i < ic.Images.Count; i++) if (ic.Images[i] != null) images.Images.Add(ic.Images[i]);
                }
                l.ImageList = images;
                l.ImageIndex = images != null && FImageIndex < images.Images.Count ? FImageIndex : -1;
            }
        }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}
