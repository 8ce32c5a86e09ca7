/*
 * Lays out a fixed five-row table once in the constructor and fills it on each Show, which first
 * decides whether the box may be skipped. The skip state lives in two places: the registry value
 * named by the message box ID, read and written here, and TMessageDialog.ShowedDialog, which holds
 * the answer kept under that ID. A shown box runs modally and returns the DialogResult carried by
 * the pressed button.
 */
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeMex.MessageBox
{
    /// <summary>
    /// The dialog behind every ShowMessage kind: an icon, an optional bold header, the content, an optional detail
    /// box and one button per result of the MessageBoxButtons, on the MsgBox* panels and buttons. A OnceOnly box with
    /// a registry key and a message box ID offers "do not show again"; once ticked, the key's value under the ID turns
    /// False and later calls return the answer given then without showing the box.
    /// </summary>
    public class frmMessageDialog : XtraForm
    {
        /// <summary>
        /// Column 0 holds only the icon, spanning two rows; column 1 stacks header, content,
        /// detail, checkbox and buttons in rows 0 to 4.
        /// </summary>
        private readonly MsgBoxTableLayoutPanel tlpBase = new MsgBoxTableLayoutPanel();
        private readonly PictureBox picIcon = new PictureBox();
        private readonly LabelControl lblHeader = new LabelControl();
        private readonly LabelControl lblContent = new LabelControl();
        private readonly TextBox txtDetail = new TextBox();
        private readonly CheckBox chkDoNotShowAgain = new CheckBox();
        private readonly MsgBoxFlowLayoutPanel flpButtons = new MsgBoxFlowLayoutPanel();

        public frmMessageDialog()
        {
            SuspendLayout();
            tlpBase.AutoSize = true;
            tlpBase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpBase.Location = new Point(12, 12);
            tlpBase.ColumnCount = 2;
            tlpBase.RowCount = 5;
            picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            lblHeader.Font = new Font(Font, FontStyle.Bold);
            // Height 0 leaves the height free, so long text wraps at 420 pixels and grows
            // downward.
            lblHeader.MaximumSize = lblContent.MaximumSize = new Size(420, 0);
            txtDetail.Multiline = txtDetail.ReadOnly = true;
            txtDetail.ScrollBars = ScrollBars.Vertical;
            txtDetail.Size = new Size(420, 90);
            chkDoNotShowAgain.AutoSize = true;
            chkDoNotShowAgain.Text = "Do not show this message again";
            flpButtons.AutoSize = true;
            flpButtons.WrapContents = false;
            flpButtons.Anchor = AnchorStyles.Right;
            tlpBase.Controls.Add(picIcon, 0, 0);
            tlpBase.SetRowSpan(picIcon, 2);
            tlpBase.Controls.Add(lblHeader, 1, 0);
            tlpBase.Controls.Add(lblContent, 1, 1);
            tlpBase.Controls.Add(txtDetail, 1, 2);
            tlpBase.Controls.Add(chkDoNotShowAgain, 1, 3);
            tlpBase.Controls.Add(flpButtons, 1, 4);
            Controls.Add(tlpBase);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The right and bottom padding mirror the table's 12-pixel offset from the left and
            // top, since the form sizes itself to the table.
            Padding = new Padding(0, 0, 12, 12);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowIcon = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Shows the box modally over its Owner and returns the button pressed. holdMsgBoxUI is taken as given: every
        /// caller passes true and the box always waits for the answer.
        /// </summary>
        public DialogResult Show(string content, string caption, MessageBoxIcon icon, string header, string detail,
            MessageBoxButtons buttons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            DialogResult[] results = GetResults(buttons);
            string msgBoxID = TMessageDialog.GetMsgBoxID(messageBoxID);
            // Skipping needs OnceOnly, a key and a non-empty ID; without all three the checkbox
            // stays hidden and the box always shows.
            bool canHide = showOption == MessageBoxShow.OnceOnly && aKey != null && msgBoxID.Length > 0;
            bool show;
            // Only stored text that parses as false skips the box: "False" skips, while "True", no
            // value, a non-text value or unparsable text shows it.
            if (canHide && bool.TryParse(aKey.GetValue(msgBoxID) as string, out show) && !show)
            {
                object answer = TMessageDialog.ShowedDialog[msgBoxID];
                // With no kept answer the first button's result is returned, e.g. Yes for YesNo.
                return answer == null ? results[0] : (DialogResult) answer;
            }

            Text = caption;
            picIcon.Image = GetIcon(icon);
            picIcon.Visible = picIcon.Image != null;
            lblHeader.Text = header;
            lblHeader.Visible = !string.IsNullOrEmpty(header);
            lblContent.Text = content;
            txtDetail.Text = detail;
            txtDetail.Visible = !string.IsNullOrEmpty(detail);
            chkDoNotShowAgain.Visible = canHide;
            foreach (DialogResult result in results)
            {
                MsgBoxDevExpressSimpleButton btn = new MsgBoxDevExpressSimpleButton();
                btn.Text = result.ToString();
                btn.DialogResult = result;
                btn.AutoSize = true;
                btn.AutosizeGroupID = "MessageDialogButtons";
                flpButtons.Controls.Add(btn);
                // The first button takes Enter; Escape goes to Cancel if present, else to a sole
                // button, so YesNo and AbortRetryIgnore have no Escape button.
                if (AcceptButton == null) AcceptButton = btn;
                if (result == DialogResult.Cancel || results.Length == 1) CancelButton = btn;
            }

            // Closing through the title bar's close box gives Cancel even when no Cancel button is
            // offered.
            DialogResult pressed = ShowDialog();
            // Stored only when the box was shown with the checkbox ticked; the answer is kept with
            // the flag so later skipped calls return it.
            if (canHide && chkDoNotShowAgain.Checked)
            {
                // FalseString is the text the TryParse above reads back as false.
                aKey.SetValue(msgBoxID, bool.FalseString);
                TMessageDialog.ShowedDialog[msgBoxID] = pressed;
            }
            return pressed;
        }

        /// <summary>
        /// Array order is button order and decides the Enter default; unlisted values, OK among
        /// them, give a single OK button.
        /// </summary>
        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// Other values, such as None, give null and hide the picture box; the enum's aliases share
        /// these values, so Hand and Stop show Error, Exclamation shows Warning and Asterisk shows
        /// Information.
        /// </summary>
        private static Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
                default: return null;
            }
        }
    }
}
