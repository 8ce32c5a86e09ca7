// Written for the build: no copy came with the source. The argument of
// SelectionChangedEventHandler: the index of the newly selected item, -1 for none.
using System;

namespace ZenmeMex.Common
{
    public class SelectionChangedArgs : EventArgs
    {
        public readonly int Index;

        public SelectionChangedArgs(int aIndex)
        {
            Index = aIndex;
        }
    }
}
