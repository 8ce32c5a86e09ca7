// Written for the build: no copy came with the source. The base of the program's dialogs, the
// form counterpart of BaseXtraUserControl: an XtraForm that takes custom fonts.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public class BaseXtraForm : XtraForm, IUseCustomFont
    {
        public BaseXtraForm()
        {
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>Subclasses that subscribe to CustomFontUtil apply the font here.</summary>
        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return ZenmeMex.MessageBox.VPAT.HandleKeyScroll(this, keyData) || base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
