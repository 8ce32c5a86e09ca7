// ZenmeMex.Common.Applications.Tab.TabService (the program's own, written from its callers in 012): a host of tabs.
// Selecting a tab runs the hide action of the tab left and the show action of the tab selected, telling it whether
// it is shown for the first time.
using System;
using System.Collections.ObjectModel;
using System.Waf.Foundation;

namespace ZenmeMex.Common.Applications.Tab
{
    public class TabService : Model, ITabService
    {
        private ITabItem FSelectedTabItem;

        public ObservableCollection<ITabItem> TabItems { get; } = new ObservableCollection<ITabItem>();

        public ITabItem SelectedTabItem
        {
            get { return FSelectedTabItem; }
            set
            {
                if (ReferenceEquals(FSelectedTabItem, value)) return;
                (FSelectedTabItem as TabItem)?.HideAction?.Invoke();
                FSelectedTabItem = value;
                if (value is TabItem lTab)
                {
                    bool lFirst = !lTab.WasShown;
                    lTab.WasShown = true;
                    lTab.ShowAction?.Invoke(lFirst);
                }
                RaisePropertyChanged(nameof(SelectedTabItem));
            }
        }

        public ITabItem AddTabItem(string aHeader, DTabShowAction aShow, DTabHideAction aHide, int aImageIndex, Enum aModule, bool aVisible, bool aSelected, string aToolTip = null)
        {
            var lTab = new TabItem(aHeader, aShow, aHide, aImageIndex, aModule, aVisible, aToolTip);
            TabItems.Add(lTab);
            if (aSelected) SelectedTabItem = lTab;
            return lTab;
        }

        public void SetModuleVisibility(Enum aModule, bool aVisible)
        {
            foreach (var lTab in TabItems)
                if (lTab is TabItem t && Equals(t.Module, aModule)) t.IsVisible = aVisible;
        }
    }
}
