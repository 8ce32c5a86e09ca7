using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Transparent panel sharing the same key-scroll hook as ActiproToolWindow.
	/// </summary>
	public class BasePanel : System.Windows.Forms.Panel
	{
        private System.ComponentModel.IContainer components;

		public BasePanel() : base()
		{
			//This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
		}

    protected override bool ProcessCmdKey(ref Message m, Keys keyData)
    {
      // A key consumed here returns true and stops, and any other key goes to the base panel.
      if (VPAT.HandleKeyScroll(this, keyData))
        return true;
      else
        return base.ProcessCmdKey(ref m, keyData); //you know you want to.  defer to super
    }
      #region Component Designer generated code

      /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Transparent;
            this.ResumeLayout(false);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
	}
}
