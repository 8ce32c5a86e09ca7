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
        public ImageAlignToText ImageAlignToText { get; set; }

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
