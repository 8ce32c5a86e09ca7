/*
 * A table layout panel that lets Ctrl+arrow keys scroll its contents one small step before normal
 * command-key processing.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Torritix.Tuning.MessageBox
{
    public class MsgBoxTableLayoutPanel : TableLayoutPanel
    {
        public MsgBoxTableLayoutPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// VPAT goes first. If it moved a scroll position the key counts as handled; otherwise,
        /// e.g. Ctrl+Up already at the top, the base handles it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool handled = VPAT.HandleKeyScroll(this, keyData);
            if (!handled)
            {
                handled = base.ProcessCmdKey(ref msg, keyData);
            }
            return handled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases when disposing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private IContainer components;
    }
}
