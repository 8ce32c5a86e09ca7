/*
 * Group panel whose caption can wrap onto several lines. InitializeComponent turns on word wrap
 * for the caption appearance. Under a skin, CreatePainter returns MultilineObjectPainter, which
 * measures the caption against the inner width, or the inner height for a vertical caption. That
 * painter then shifts the caption up from the base position. Changes to the caption appearance,
 * the text or the font force a layout pass so the caption area is recalculated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class DevExpressGroupControl : GroupControl
    {
        private IContainer components;

        public DevExpressGroupControl()
        {
            InitializeComponent();

            AppearanceCaption.Changed += AppearanceCaption_Changed;
        }

        void AppearanceCaption_Changed(object sender, EventArgs e)
        {
            // Growing and then shrinking Height by one pixel forces a resize, so the layout is
            // recalculated for the new caption appearance while the size ends up unchanged.
            SuspendLayout();
            Height += 1;
            Height -= 1;
            ResumeLayout();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PerformLayout();
        }

        protected override ObjectPainter CreatePainter()
        {
            // Only skinned drawing uses the multiline painter. Other styles keep the base painter.
            if (LookAndFeel.ActiveStyle == DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Skin)
                return new MultilineObjectPainter(this, LookAndFeel.ActiveLookAndFeel);
            else
                return base.CreatePainter();
        }

        public override Font Font
        {
            set
            {
                base.Font = value;
                PerformLayout();
            }
            get
            {
                return base.Font;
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
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            AppearanceCaption.Options.UseTextOptions = true;
            AppearanceCaption.TextOptions.WordWrap = WordWrap.Wrap;
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }

    public class MultilineObjectPainter : SkinGroupObjectPainter
    {
        public MultilineObjectPainter(IPanelControlOwner owner, DevExpress.Skins.ISkinProvider provider) : base(owner, provider) { }

        protected override System.Drawing.Size CalcCaptionTextSize(GroupObjectInfoArgs info)
        {
            int borderLeftSize, borderTopSize, borderRightSize, borderBottomSize;
            CalcContentMargins(info, out borderLeftSize, out borderTopSize, out borderRightSize, out borderBottomSize);
            // Example: bounds 200 wide with left and right margins of 2 leave 196 pixels for the
            // caption.
            int width = info.Bounds.Width - borderLeftSize - borderRightSize;
            int height = info.Bounds.Height - borderTopSize - borderBottomSize;
            // The limit passed is the inner height for a vertical caption and the inner width
            // otherwise.
            return info.AppearanceCaption.CalcTextSize(info.Graphics, info.AppearanceCaption.GetStringFormat(GetTextOptions()),
                info.Caption, IsVerticalCaption(info) ? height : width).ToSize();
        }

        // Пересчитываем положение уже после рассчёта стандартом для выцентровки
        protected override void CalcCaptionElementsNormal(GroupObjectInfoArgs info, System.Drawing.Rectangle caption)
        {
            int borderLeftSize, borderTopSize, borderRightSize, borderBottomSize;
            CalcContentMargins(info, out borderLeftSize, out borderTopSize, out borderRightSize, out borderBottomSize);
            // The base calculation runs first, and the text bounds it produced are then adjusted.
            base.CalcCaptionElementsNormal(info, caption);

            Rectangle tb = info.TextBounds;
            // Example: caption height 40, top and bottom margins of 2 and text height 20 give (40
            // - 24) / 2 = 8, so the text moves up by 8 pixels.
            int heightOffset = (caption.Height - (borderTopSize + info.TextBounds.Height + borderBottomSize)) / 2;
            tb.Y -= heightOffset;
            // The size is replaced by the width-limited measurement from CalcCaptionTextSize.
            tb.Size = this.CalcCaptionTextSize(info);
            info.TextBounds = tb;
        }
    }
}
