// ZenmeMex.Common.Applications.Tab.ITabService (written from its callers in 012): a host of tabs; a module adds its
// tab with the actions run when it is selected (with whether it is the first time) and left, and shows or hides it.
using System;

namespace ZenmeMex.Common.Applications.Tab
{
    public delegate void DTabShowAction(bool aIsFirstTime);
    public delegate void DTabHideAction();

    public interface ITabService
    {
        ITabItem AddTabItem(string aHeader, DTabShowAction aShow, DTabHideAction aHide, int aImageIndex, Enum aModule, bool aVisible, bool aSelected, string aToolTip = null);

        /// <summary>Shows or hides the tabs of the module.</summary>
        void SetModuleVisibility(Enum aModule, bool aVisible);
    }
}
