/*
 * A grid lookup editor whose dropdown is a DevExpressPopupGridLookUpEditForm, so a warning label
 * can appear in the popup footer. The editor itself holds WarningMessage and ShowWarningMessage.
 * The popup reads both values when it is built in CreatePopupForm. Later changes reach the popup's
 * label only while a popup form exists.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using System.ComponentModel;

namespace ZenmeMex.Common
{
    public class DevExpressGridLookUpEdit : GridLookUpEdit 
    {
        private string FWarningMessage = string.Empty;
        [Description("Gers or sets the waring message at the footer.")]
        [Category("Quest")]
        [DefaultValue("")]
        public string WarningMessage
        {
            get { return FWarningMessage; }
            set
            {
                // Only a real change is stored and forwarded. When no popup exists yet, the label
                // picks the value up when the next popup is built.
                if (FWarningMessage != value)
                {
                    FWarningMessage = value;
                    if (this.CustomPopupForm != null)
                    {
                        this.CustomPopupForm.WaringText.Text = FWarningMessage;
                    }
                }
            }
        }

        private bool FShowWarningMessage = false;
        [Description("Gers or sets a value indicating whether showing warning message at the footer.")]
        [Category("Quest")]
        [DefaultValue(false)]
        public bool ShowWarningMessage
        {
            get { return FShowWarningMessage; }
            set
            {
                if (FShowWarningMessage != value)
                {
                    FShowWarningMessage = value;
                    if (this.CustomPopupForm != null)
                    {
                        this.CustomPopupForm.WaringText.Visible = FShowWarningMessage;
                    }
                }
            }
        }

        private DevExpressPopupGridLookUpEditForm FCustomPopupForm;

        [Category("Quest")]
        [Browsable(false)]
        [DefaultValue(null)]
        public DevExpressPopupGridLookUpEditForm CustomPopupForm
        {
            get { return FCustomPopupForm; }
            // When a different form is assigned, the previous popup form is closed and disposed
            // first. DestroyPopupForm then runs on every assignment, even when the value is
            // unchanged.
            private set
            {
                if (FCustomPopupForm != value)
                {
                    if (FCustomPopupForm != null)
                    {
                        FCustomPopupForm.Close();
                        FCustomPopupForm.Dispose();
                    }

                    FCustomPopupForm = value;
                }

                this.DestroyPopupForm();
            }
        }
        
        /// <summary>
        /// The base editor calls this when it needs a popup. The new form goes straight into the
        /// backing field, so the setter's close, dispose and destroy steps do not run.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            FCustomPopupForm = new DevExpressPopupGridLookUpEditForm(this);
            return FCustomPopupForm;
        }
    }
}
