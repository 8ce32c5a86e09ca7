/*
 * Popup form for DevExpressGridLookUpEdit that adds a warning label beside the close button in the
 * footer. The constructor creates the label from the editor's current WarningMessage and
 * ShowWarningMessage, and the editor updates it later through WaringText. The label's position is
 * recomputed whenever the base lays out the popup's controls. Its width is recomputed whenever the
 * form's bounds change, using the close-button and size-grip rectangles from ViewInfo.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace ZenmeMex.Common
{
    public class DevExpressPopupGridLookUpEditForm : PopupGridLookUpEditForm 
    {
        private int FMsgIndent = 5;
        private LabelControl FWaringTextCtl;
        private System.ComponentModel.IContainer components;
        public DevExpressPopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit)
        {
            FWaringTextCtl = new LabelControl();
            FWaringTextCtl.Name = "DevExpressPopupGridLookUpEditForm_WaringTextCtl";

            FWaringTextCtl.AutoSizeMode = LabelAutoSizeMode.None;
            FWaringTextCtl.AutoEllipsis = true;
            FWaringTextCtl.ImageAlignToText = ImageAlignToText.LeftCenter;
            // ActualEdit casts OwnerEdit, so the owner passed in must be a
            // DevExpressGridLookUpEdit or this line throws.
            FWaringTextCtl.Text = ActualEdit.WarningMessage;
            FWaringTextCtl.Visible = ActualEdit.ShowWarningMessage;
            this.Controls.Add(FWaringTextCtl);
        }

        public DevExpressGridLookUpEdit ActualEdit
        {
            get 
            {
                if (this.FActualEdit == null)
                {
                    this.FActualEdit = (DevExpressGridLookUpEdit)this.OwnerEdit;
                }

                return this.FActualEdit;
            }
        }

        public int MessageIndent
        {
            get { return FMsgIndent; }
            set { FMsgIndent = value; }
        }

        public LabelControl WaringText
        {
            get { return FWaringTextCtl; }
        }

        /// <summary>
        /// Base layout runs first so that CloseButtonRect is current before the label is placed.
        /// </summary>
        protected override void UpdateControlPositionsCore()
        {
            base.UpdateControlPositionsCore();

            this.UpdateMessageLocation();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);

            this.UpdateMessageSize();
        }

        private void UpdateMessageSize()
        {
            // The width runs from the label's left edge up to the size grip, minus the indent.
            // Example: grip at X=200, label left 80 and indent 5 give a width of 115.
            FWaringTextCtl.Width = this.ViewInfo.SizeGripRect.X - FWaringTextCtl.Left - MessageIndent;
        }

        private void UpdateMessageLocation()
        {
            // The label sits MessageIndent right of the close button and MessageIndent below its
            // top. Example: indent 5 with close button Right=60 and Y=4 places the label at (65,
            // 9).
            FWaringTextCtl.Location = new System.Drawing.Point(this.ViewInfo.CloseButtonRect.Right + this.MessageIndent, this.ViewInfo.CloseButtonRect.Y + MessageIndent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private DevExpressGridLookUpEdit FActualEdit;
    }
}
