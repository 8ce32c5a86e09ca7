// Written for the build: no copy came with the source. The argument of ItemAddedEventHandler:
// where the item was added and how.
using System;

namespace ZenmeMex.Common
{
    public class ItemAddedArgs : EventArgs
    {
        public readonly int Index;
        public readonly AddItemAction Action;

        public ItemAddedArgs(int aIndex, AddItemAction aAction)
        {
            Index = aIndex;
            Action = aAction;
        }
    }
}
