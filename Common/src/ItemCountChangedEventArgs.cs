/*
 * Event arguments carrying one integer count, set once at construction and never checked.
 */
using System;

namespace ZenmeMex.Common
{
    public class ItemCountChangedEventArgs: EventArgs
    {
        public readonly int Count;

        public ItemCountChangedEventArgs(int aCount)
        {
            Count = aCount;
        }
    }   
}
