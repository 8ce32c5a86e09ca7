// Written for the build: no copy came with the source (written from its caller, the home page). The dialog that lists
// the saved analyses (ucAIMSetList) to open or delete one, or to close with Cancel.
using System.Windows.Forms;
using ZenmeMex.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class frmOpenSessions : BaseXtraForm
    {
        public readonly ucAIMSetList AIMSetList = new ucAIMSetList { Dock = DockStyle.Fill };

        public frmOpenSessions()
        {
            Text = "Open Analysis";
            Size = new System.Drawing.Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(AIMSetList);
            // Closes the dialog without opening an analysis (Esc too).
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        /// <summary>Hidden while shown modally (a set opened) ends the dialog as closing does; Mono leaves the owner
        /// disabled after a modal dialog that is only hidden.</summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            if (!Visible && Modal)
                DialogResult = DialogResult.OK;
            base.OnVisibleChanged(e);
        }
    }
}
