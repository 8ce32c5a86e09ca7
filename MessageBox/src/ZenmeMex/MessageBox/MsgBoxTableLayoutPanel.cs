/*
 * A table layout panel in which Ctrl+arrow keys scroll its contents by one small step before
 * normal command-key handling runs.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenmeMex.MessageBox
{
    #region VPAT
    public class MsgBoxTableLayoutPanel : System.Windows.Forms.TableLayoutPanel
    {
        public MsgBoxTableLayoutPanel()
        {
            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // If neither scrollbar moved, the key falls through to base handling; returning true
            // marks the key as consumed.
            bool translated = VPAT.HandleKeyScroll(this, keyData);
            if (!translated) translated = base.ProcessCmdKey(ref msg, keyData);
            return translated;
        }

        private System.ComponentModel.IContainer components;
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
            this.components = new System.ComponentModel.Container();
        }
    }
    #endregion VPAT
}
