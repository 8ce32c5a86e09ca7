// Written for the build: no copy came with the source. The WinForms side of BaseCustomFontUtil
// (007), named by its callers: it applies a custom font to grid views and dock managers.
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public class CustomFontUtil : BaseCustomFontUtil
    {
        /// <summary>Gives every appearance of the view the new font (rows, headers, groups, footers).</summary>
        public static void GridViewUseCustomFont(GridView aView, Font aFont)
        {
            if (aView == null || aFont == null) return;
            aView.BeginUpdate();
            try
            {
                aView.Appearance.Row.Font = aFont;
                aView.Appearance.HeaderPanel.Font = aFont;
                aView.Appearance.GroupRow.Font = aFont;
                aView.Appearance.FooterPanel.Font = aFont;
                aView.Appearance.GroupFooter.Font = aFont;
                aView.Appearance.Preview.Font = aFont;
            }
            finally
            {
                aView.EndUpdate();
            }
        }

        /// <summary>Gives the dock manager's tool window titles and tabs the new font.</summary>
        public static void SetDockManagerFont(CustomFontUserType aType, Font aFont, ActiproSoftware.UIStudio.Dock.DockManager aDockManager)
        {
            if (aDockManager == null || aFont == null) return;
            foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tw in aDockManager.ToolWindows)
            {
                tw.Font = aFont;
            }
        }
    }
}
