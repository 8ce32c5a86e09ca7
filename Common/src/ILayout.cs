using ZenmeMex;

namespace ZenmeMex.Common
{
    /// <summary>
    /// LayoutEventArgs resolves inside ZenmeMex.Common or ZenmeMex, not
    /// System.Windows.Forms, which this file does not import.
    /// </summary>
    public delegate void LayoutEventHandler(object sender, LayoutEventArgs e);
}
