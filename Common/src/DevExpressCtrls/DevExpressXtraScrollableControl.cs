/*
 * Scrollable container that first passes each command key to VPAT.HandleKeyScroll. Normal key
 * processing runs only when that call reports the key as unhandled. Disposal releases the
 * components container created in InitializeComponent.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors;
using ZenmeMex.MessageBox;
using System.ComponentModel;


namespace ZenmeMex.Common.DevExpressCtrls
{
    public class DevExpressXtraScrollableControl : XtraScrollableControl
    {
        private IContainer components;

        public DevExpressXtraScrollableControl()
        {
            InitializeComponent();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // Because the helper runs first, any key it reports as handled never reaches the base
            // processing.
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

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
    
}
