// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress, not served): a WinForms Button with an appearance, a
// DevExpress border style, an image list that may be an ImageCollection, and a view info that follows the mouse state.
using System;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private BaseButtonViewInfo FViewInfo;
        private BorderStyles FButtonStyle;
        private object FImageList;

        public SimpleButton() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public ToolTipController ToolTipController { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }

        /// <summary>The text shown while the mouse rests on the button.</summary>
        public string ToolTip
        {
            get { return FToolTip; }
            set { FToolTip = value ?? string.Empty; (FTip ?? (FTip = new System.Windows.Forms.ToolTip())).SetToolTip(this, FToolTip); }
        }
        private string FToolTip = string.Empty;
        private System.Windows.Forms.ToolTip FTip;

        protected BaseButtonViewInfo ViewInfo { get { return FViewInfo ?? (FViewInfo = new BaseButtonViewInfo()); } }

        public BorderStyles ButtonStyle
        {
            get { return FButtonStyle; }
            set { FButtonStyle = value; FlatStyle = value == BorderStyles.NoBorder || value == BorderStyles.UltraFlat || value == BorderStyles.HotFlat ? FlatStyle.Flat : FlatStyle.Standard; }
        }

        /// <summary>An ImageList or an ImageCollection (copied into an ImageList).</summary>
        public new object ImageList
        {
            get { return FImageList; }
            set
            {
                FImageList = value;
                if (value is ImageCollection ic)
                {
                    var list = new System.Windows.Forms.ImageList { ImageSize = ic.ImageSize };
                    for (int i = 0; i < ic.Images.Count; i++) if (ic.Images[i] != null) list.Images.Add(ic.Images[i]);
                    base.ImageList = list;
                }
                else base.ImageList = value as System.Windows.Forms.ImageList;
                ApplyImageIndex();
            }
        }

        /// <summary>The image of ImageList shown; an index past the list's end shows none (as .NET's button, unlike Mono's, does).</summary>
        public new int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; ApplyImageIndex(); } }
        private int FImageIndex = -1;

        private void ApplyImageIndex()
        {
            int count = base.ImageList?.Images.Count ?? 0, i = FImageIndex >= 0 && FImageIndex < count ? FImageIndex : -1;
            if (base.ImageIndex != i) base.ImageIndex = i;
        }

        // Images may be added to the list after the index was set.
        protected override void OnPaint(PaintEventArgs pevent)
        {
            ApplyImageIndex();
            base.OnPaint(pevent);
            // Mono's button leaves out a caption whose line does not fit its text area (a DevExpress button is often
            // 19 px high); the caption is then drawn on the face here.
            if (ClientSize.Height - 8 < Font.Height && Image == null)
                TextRenderer.DrawText(pevent.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        /// <summary>The smallest size that shows the whole text, as WinForms measures the button.</summary>
        public virtual Size CalcBestSize() { return GetPreferredSize(Size.Empty); }

        protected override void Dispose(bool disposing) { if (disposing) FTip?.Dispose(); base.Dispose(disposing); }

        protected override void OnMouseEnter(EventArgs e) { ViewInfo.State = ObjectState.Hot; base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { ViewInfo.State = ObjectState.Normal; base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs mevent) { ViewInfo.State = ObjectState.Pressed; base.OnMouseDown(mevent); }
        protected override void OnMouseUp(MouseEventArgs mevent) { ViewInfo.State = ObjectState.Hot; base.OnMouseUp(mevent); }
    }
}
