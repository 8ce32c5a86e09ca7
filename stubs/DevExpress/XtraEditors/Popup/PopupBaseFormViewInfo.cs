// Stand-in for DevExpress.XtraEditors.Popup.PopupBaseFormViewInfo (DevExpress, not served): the layout of a popup form
// (which side its size grip is on).
namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseFormViewInfo
    {
        public PopupBaseFormViewInfo(PopupBaseForm form) { Form = form; }

        public PopupBaseForm Form { get; private set; }

        /// <summary>The size grip at the bottom corner (left or right, as IsLeftSizeGrip says).</summary>
        public System.Drawing.Rectangle SizeGripRect
        {
            get { var c = Form.ClientSize; return new System.Drawing.Rectangle(IsLeftSizeGrip ? 0 : c.Width - 12, c.Height - 12, 12, 12); }
        }

        /// <summary>The close button at the top right corner.</summary>
        public System.Drawing.Rectangle CloseButtonRect { get { return new System.Drawing.Rectangle(Form.ClientSize.Width - 18, 2, 16, 16); } }

        protected virtual bool IsLeftSizeGrip { get { return false; } }

        public bool IsLeftSizeGripProperty { get { return IsLeftSizeGrip; } }
    }
}
