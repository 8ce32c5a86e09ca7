/*
 * A popup container form that takes its look and buttons from its owning
 * DevExpressPopupContainerEdit: back colour, the OK-disable setting, button style and size-grip
 * side are all read from the editor. When the form is shown, the OK button can start disabled.
 * OnEdit_Modified enables it once the edited content changes, unless updates are locked.
 * BeginControlUpdate and EndControlUpdate adjust a counter, so programmatic changes made between a
 * paired call do not enable OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using System.ComponentModel;

namespace ZenmeMex.Common 
{
    /// <summary>
    /// Represents a DevExpress popup container form.
    /// </summary>
    public class DevExpressPopupContainerForm : PopupContainerForm 
    {
        private System.ComponentModel.IContainer components;

        private DevExpressPopupContainerEdit FEdit;
        /// <summary>
        /// Gets the DevExpress PopupContainer edit instance.
        /// </summary>
        public DevExpressPopupContainerEdit Edit
        {
           get 
           {
               // When the cached field is null, the editor is obtained by casting OwnerEdit. The
               // cast throws if the owner is not a DevExpressPopupContainerEdit.
               if (FEdit == null)
               {
                   FEdit = (DevExpressPopupContainerEdit)base.OwnerEdit;
               }

               return FEdit;
           }
        }

        private int fLockControlUpdate = 0;
        /// <summary>
        /// Gets the Control update status.
        /// </summary>
        protected virtual bool IsControlUpdateLocked
        {
            get
            {
                // Any nonzero count means locked, so with nested Begin/End pairs the lock holds
                // until the outermost End.
                return fLockControlUpdate != 0;
            }
        }

        private bool fOkButtonDisableWhenPopup = true;
        /// <summary>
        /// Gets or sets a value indicating whether to disable the OKButton
        /// when the popup form is showing.
        /// </summary>
        public bool OkButtonDisableWhenPopup
        {
            get { return fOkButtonDisableWhenPopup; }
            set { fOkButtonDisableWhenPopup = value; }
        }


        /// <summary>
        /// The field is set before Init because Init reads the editor's settings through Edit.
        /// </summary>
        public DevExpressPopupContainerForm(DevExpressPopupContainerEdit ownerEdit) : base(ownerEdit)
        { 
            FEdit = ownerEdit;
            Init();
        }

        private void Init()
        {
            BackColor = this.Edit.CustomPopupFormBackColor;
            this.OkButtonDisableWhenPopup = this.Edit.OkButtonDisableWhenPopup;
        }

        /// <summary>
        /// Base setup runs first. Then the editor's style overrides OK visibility and the
        /// close-button look: CloseButton gives a glyph close and no OK, OkCancelButton gives OK
        /// plus a captioned close, and None hides both. Any other value keeps the base settings.
        /// </summary>
        protected override void SetupButtons()
        {
            base.SetupButtons();

            switch (this.Edit.CustomPopupFormButtonStyle)
            {
                case PopupFormButtonStyle.CloseButton:
                    fShowOkButton = false;
                    fCloseButtonStyle = BlobCloseButtonStyle.Glyph;
                    break;
                case PopupFormButtonStyle.OkCancelButton:
                    fShowOkButton = true;
                    fCloseButtonStyle = BlobCloseButtonStyle.Caption;
                    break;
                case PopupFormButtonStyle.None:
                    fShowOkButton = false;
                    fCloseButtonStyle = BlobCloseButtonStyle.None;
                    break;
            }
        }

        public override void ShowPopupForm()
        {
            // OK is disabled before the base shows the form, so the user must change something
            // before OK is enabled again by OnEdit_Modified.
            if (fOkButtonDisableWhenPopup)
            {
                OkButton.Enabled = false;
            }

            base.ShowPopupForm();
        }

        protected override PopupBaseFormViewInfo CreateViewInfo()
        {
            // The editor's grip position is passed to the view info, so the resize grip can be
            // forced to either side.
            return new DevExpressPopupFormViewInfo(this, this.Edit.SizeGripPosition);
        }

        public virtual void BeginControlUpdate()
        {
            fLockControlUpdate++;
        }

        public virtual void EndControlUpdate()
        {
            fLockControlUpdate--;
        }

        /// <summary>
        /// Intended as a handler for the editor's modified event. It enables OK only outside a
        /// BeginControlUpdate/EndControlUpdate block.
        /// </summary>
        public virtual void OnEdit_Modified(object sender, EventArgs e)
        {
            if (!IsControlUpdateLocked)
            {
                this.OkButton.Enabled = true;
            }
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "DevExpressPopupContainerForm";
        }
    }
}
