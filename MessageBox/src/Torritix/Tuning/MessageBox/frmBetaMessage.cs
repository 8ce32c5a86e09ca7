/*
 * A DevExpress dialog showing a bold message, a link and an OK button, laid out by the designer.
 * The two-argument constructor replaces the label text and caption, and OK closes the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace Torritix.Tuning.MessageBox
{
    public partial class frmBetaMessage : DevExpress.XtraEditors.XtraForm
    {
        public frmBetaMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the designer setup first through this(), so the label exists before its text is
        /// replaced.
        /// </summary>
        public frmBetaMessage(string aMessage, string aCaption) : this()
        {
            lblBetaMessage.Text = aMessage;
            this.Text = aCaption;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
