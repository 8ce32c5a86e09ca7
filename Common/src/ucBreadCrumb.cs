// Written for the build: no copy came with the source (written from Analyze Impact's result page, its one user). The
// breadcrumb bar: one BreadCrumbButton per item, the current item, a back/forward history of the items shown, and a
// drop-down on an item listing its children (asked of the page through RequestChildList when the item has none).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.Common
{
    public class ucBreadCrumb : XtraUserControl
    {
        private readonly FlowLayoutPanel FPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        /// <summary>
        /// FHistory holds item indexes in visit order, FHistoryPos points at the current entry (-1
        /// when empty), and FChanging counts open BeginChangingCurrentItem calls.
        /// </summary>
        private readonly List<int> FHistory = new List<int>();
        private int FHistoryPos = -1, FChanging;

        public readonly BreadCrumbItemCollection Items = new BreadCrumbItemCollection();
        public int CurrentItemIndex { get; set; } = -1;
        /// <summary>
        /// An index outside Items, including the starting -1, yields null instead of throwing.
        /// </summary>
        public BreadCrumbItem CurrentItem { get { return CurrentItemIndex >= 0 && CurrentItemIndex < Items.Count ? Items[CurrentItemIndex] : null; } }

        public event SelectionChangedEventHandler SelectionChanged;
        public event ItemAddedEventHandler ItemAdded;
        public event EventHandler HistoryActionChanged;
        public event RequestChildListEventHandler RequestChildList;

        public ucBreadCrumb()
        {
            Controls.Add(FPanel);
        }

        public bool CanGoToPreviousHistoryAction { get { return FHistoryPos > 0; } }
        /// <summary>
        /// With an empty history FHistoryPos is -1 and Count - 1 is also -1, so both back and
        /// forward report false.
        /// </summary>
        public bool CanGoToNextHistoryAction { get { return FHistoryPos < FHistory.Count - 1; } }

        public void BeginChangingCurrentItem() { FChanging++; }
        /// <summary>
        /// Pairs may nest, and SelectionChanged stays silent while the count is above zero; extra
        /// End calls cannot push it below zero.
        /// </summary>
        public void EndChangingCurrentItem() { if (FChanging > 0) FChanging--; }

        public void ClearData()
        {
            Items.Clear();
            FHistory.Clear();
            // This raises HistoryActionChanged so the host can refresh back and forward, but it
            // does not raise SelectionChanged.
            FHistoryPos = CurrentItemIndex = -1;
            Rebuild();
            HistoryActionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Puts the items back (a page's saved breadcrumb); the last one becomes current.</summary>
        public void AddRangeItems(BreadCrumbItemCollection aItems)
        {
            Items.AddRange(aItems);
            Rebuild();
            // When both the given items and the existing ones are empty, index -1 is selected and
            // nothing is recorded in history.
            Select(Items.Count - 1, true);
        }

        /// <summary>
        /// Adds an item after the current one (the items after it are dropped). aParentChildList, when given, becomes the
        /// current item's drop-down list with aItemTypeText; aChildList is the new item's own.
        /// </summary>
        public void AddItemWithChangeParentChildList(string aCaption, object aData, BreadCrumbItemCollection aParentChildList, string aItemTypeText, BreadCrumbItemCollection aChildList, bool aAllowShowDropDown)
        {
            // For example, with 5 items and item 1 current, 3 items are removed from index 2,
            // leaving items 0 and 1; with no current item (-1), every item is removed.
            if (CurrentItemIndex < Items.Count - 1)
                Items.RemoveRange(CurrentItemIndex + 1, Items.Count - CurrentItemIndex - 1);
            BreadCrumbItem parent = CurrentItem;
            if (parent != null && aParentChildList != null)
                parent.ChildList = aParentChildList;
            Items.Add(new BreadCrumbItem(aCaption, aData, aChildList, aAllowShowDropDown) { ItemTypeText = aItemTypeText });
            Rebuild();
            int index = Items.Count - 1;
            // ItemAdded fires before Select, so handlers still see the previous CurrentItemIndex;
            // passing a parent list marks the addition as SubItem.
            ItemAdded?.Invoke(this, new ItemAddedArgs(index, aParentChildList != null ? AddItemAction.SubItem : AddItemAction.AddItem));
            Select(index, true);
        }

        public void GoToPreviousHistoryAction()
        {
            // The pre-decrement moves the position before it is read; passing false leaves the
            // history untouched, so going forward stays possible.
            if (CanGoToPreviousHistoryAction)
                Select(FHistory[--FHistoryPos], false);
        }

        public void GoToNextHistoryAction()
        {
            if (CanGoToNextHistoryAction)
                Select(FHistory[++FHistoryPos], false);
        }

        private void Select(int aIndex, bool aRecord)
        {
            CurrentItemIndex = aIndex;
            if (aRecord && aIndex >= 0)
            {
                // Recording drops forward entries first: with history 0,1,2 at position 0,
                // selecting 3 gives 0,3 at position 1.
                FHistory.RemoveRange(FHistoryPos + 1, FHistory.Count - FHistoryPos - 1);
                FHistory.Add(aIndex);
                FHistoryPos = FHistory.Count - 1;
            }
            HistoryActionChanged?.Invoke(this, EventArgs.Empty);
            // HistoryActionChanged always fires, but SelectionChanged fires only when no
            // BeginChangingCurrentItem is open.
            if (FChanging == 0)
                SelectionChanged?.Invoke(this, new SelectionChangedArgs(aIndex));
        }

        private void Rebuild()
        {
            // Every call discards all the buttons and builds one per item again, so the button
            // order always matches Items.
            FPanel.Controls.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                // The copy gives each handler its own index; the for loop variable is shared
                // across iterations, so capturing i would see its final value.
                int index = i;
                BreadCrumbItem item = Items[i];
                BreadCrumbButton button = new BreadCrumbButton { Width = 160, Height = Height };
                button.TextButton.Text = item.Caption;
                button.TextButton.Click += (s, e) => Select(index, true);
                button.SetDataSource(item.ChildList);
                button.DropDownButton.Click += (s, e) => ShowChildren(index, button);
                // Picking a child keeps the button's list (which RequestChildList may have filled)
                // on the item, makes this item current, then adds the child after it, dropping any
                // later items.
                button.ChildChosen += child => { Items[index].ChildList = button.DataSource; CurrentItemIndex = index; AddItemWithChangeParentChildList(child.Caption, child.Data, null, child.ItemTypeText, child.ChildList, child.AllowShowDorpDown); };
                item.OwnerButton = button;
                FPanel.Controls.Add(button);
            }
        }

        private void ShowChildren(int aIndex, BreadCrumbButton aButton)
        {
            // The host is asked only when the button has no children, and its list is used only if
            // it set Handled; the drop-down opens either way.
            if (aButton.DataSource == null || aButton.DataSource.Count == 0)
            {
                RequestChildListArgs args = new RequestChildListArgs(aIndex);
                RequestChildList?.Invoke(this, args);
                if (args.Handled)
                    aButton.SetDataSource(args.ChildList as BreadCrumbItemCollection);
            }
            aButton.ShowDropDown();
        }
    }
}
