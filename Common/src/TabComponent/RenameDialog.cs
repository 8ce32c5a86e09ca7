/*
 * Modal dialog that edits a name: a label above a text box, with OK returning DialogResult.OK and
 * Cancel returning Cancel as set in the designer. OK stays enabled only while the trimmed text is
 * non-empty, and the form takes the RenameDialog custom font from subscription until disposal.
 */
using DevExpress.XtraEditors;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;
using System;
using System.Windows.Forms;

namespace ZenmeMex.Common.TabComponent
{
    public partial class RenameDialog : BaseXtraForm
    {
        public RenameDialog()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            CustomFontUtil.Subscribe(CustomFontUserType.RenameDialog, this);
        }
        public RenameDialog(string text, string label, string renameText):this()
        {
            Text = text;
            Label = label;
            RenameText = renameText;
            CustomFontUtil.Subscribe(CustomFontUserType.RenameDialog, this);
        }

        public string Label
        {
            get { return this.labelEditBox.Text; }
            set { this.labelEditBox.Text = value; }
        }

        public string RenameText
        {
            get { return this.textEdit.Text; }
            set { this.textEdit.Text = value; }
        }

        private void RenameDialog_Shown(object sender, EventArgs e)
        {
            // Selects the whole current name so that typing replaces it.
            this.textEdit.SelectAll();
        }

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces, such as "  ", count as empty, so OK is
            // disabled for it.
            this.buttonOk.Enabled = !string.IsNullOrEmpty(this.textEdit.Text.Trim());
        }

        public override void UseCustomFont(CustomFontUserType type, System.Drawing.Font font)
        {
            if (!this.IsDisposed)
            {
                this.textEdit.Font = this.labelEditBox.Font = font;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first stops font updates from reaching this form while it is torn
            // down.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
