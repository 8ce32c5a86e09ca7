// ZenmeMex.Common.Presentation.DevexpressControls.DXGridControl (written from 015's callers): the product's grid,
// which can carry the default context menu (copy the focused cell).
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace ZenmeMex.Common.Presentation.DevexpressControls
{
    public class DXGridControl : GridControl
    {
        public void AttachDefautContextMenuItem()
        {
            if (ContextMenu == null) ContextMenu = new ContextMenu();
            var lCopy = new MenuItem { Header = "Copy" };
            lCopy.Click += (s, e) => Clipboard.SetText(System.Convert.ToString(GetFocusedValue()));
            ContextMenu.Items.Add(lCopy);
        }
    }
}
