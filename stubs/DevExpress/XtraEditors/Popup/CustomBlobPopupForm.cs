// Stand-in for DevExpress.XtraEditors.Popup.CustomBlobPopupForm (DevExpress, not served): a popup form with a bottom
// bar holding an OK button (accept) and a close button (cancel), as SetupButtons decides.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class CustomBlobPopupForm : PopupBaseSizeableForm
    {
        protected bool fShowOkButton;
        protected BlobCloseButtonStyle fCloseButtonStyle = BlobCloseButtonStyle.Glyph;
        private readonly FlowLayoutPanel FBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };

        public CustomBlobPopupForm(PopupBaseEdit ownerEdit) : base(ownerEdit)
        {
            OkButton = new SimpleButton { Text = "OK", AutoSize = true };
            CloseButton = new SimpleButton { Text = "Cancel", AutoSize = true };
            OkButton.Click += (s, e) => OwnerEdit.ClosePopupCore(PopupCloseMode.Normal);
            CloseButton.Click += (s, e) => OwnerEdit.ClosePopupCore(PopupCloseMode.Cancel);
            FBar.Controls.Add(CloseButton);
            FBar.Controls.Add(OkButton);
            Controls.Add(FBar);
        }

        public SimpleButton OkButton { get; private set; }
        public SimpleButton CloseButton { get; private set; }

        protected virtual void SetupButtons()
        {
            fShowOkButton = false;
            fCloseButtonStyle = OwnerEdit.Properties.ShowPopupCloseButton ? BlobCloseButtonStyle.Glyph : BlobCloseButtonStyle.None;
        }

        public override void ShowPopupForm()
        {
            SetupButtons();
            OkButton.Visible = fShowOkButton;
            CloseButton.Visible = fCloseButtonStyle != BlobCloseButtonStyle.None;
            // The glyph close style shows as an "x" caption in this stub, where DevExpress paints
            // a close glyph.
            CloseButton.Text = fCloseButtonStyle == BlobCloseButtonStyle.Glyph ? "x" : "Cancel";
            FBar.Visible = OkButton.Visible || CloseButton.Visible;
            base.ShowPopupForm();
        }
    }
}
