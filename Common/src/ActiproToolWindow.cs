using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Docked tool window that offers keys to VPAT.HandleKeyScroll before the normal command-key
	/// handling.
	/// </summary>
	public class ActiproToolWindow : ActiproSoftware.UIStudio.Dock.ToolWindow
	{
		public ActiproToolWindow() : base()
		{
			//This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
		}

    protected override bool ProcessCmdKey(ref Message m, Keys keyData)
    {
      // Returning true marks the key handled, so base processing never sees it.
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
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The designer container is disposed before the base class tears down the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#endregion
	}
}
