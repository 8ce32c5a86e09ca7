// Written for the build: no copy came with the source. The plain (non-DevExpress) base user
// control that mid-level controls register with; it takes custom fonts like BaseXtraUserControl.
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public class BaseUserControl : UserControl, IUseCustomFont
    {
        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
        }
    }
}
