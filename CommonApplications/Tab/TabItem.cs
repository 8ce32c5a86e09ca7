// ZenmeMex.Common.Applications.Tab.TabItem (the program's own, written from its callers in 012): a tab added to a
// TabService, with its show and hide actions.
using System;
using System.Waf.Foundation;

namespace ZenmeMex.Common.Applications.Tab
{
    public class TabItem : Model, ITabItem
    {
        private bool FIsVisible;

        public TabItem(string aHeader, DTabShowAction aShow, DTabHideAction aHide, int aImageIndex, Enum aModule, bool aVisible, string aToolTip)
        {
            Header = aHeader;
            ShowAction = aShow;
            HideAction = aHide;
            ImageIndex = aImageIndex;
            Module = aModule;
            FIsVisible = aVisible;
            ToolTip = aToolTip;
        }

        public string Header { get; }
        public string ToolTip { get; }
        public int ImageIndex { get; }
        public Enum Module { get; }
        public DTabShowAction ShowAction { get; }
        public DTabHideAction HideAction { get; }
        /// <summary>Set once the tab has been shown.</summary>
        public bool WasShown { get; set; }

        public bool IsVisible
        {
            get { return FIsVisible; }
            set { if (FIsVisible != value) { FIsVisible = value; RaisePropertyChanged(nameof(IsVisible)); } }
        }
    }
}
