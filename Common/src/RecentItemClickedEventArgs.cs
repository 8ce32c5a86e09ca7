/*
 * Event data that carries the ISessionItem of a clicked recent item.
 */
using System;

namespace ZenmeMex.Common
{
    public class RecentItemClickedEventArgs : EventArgs
    {
        public readonly ISessionItem Item;
        public RecentItemClickedEventArgs(ISessionItem aItem)
        {
            this.Item = aItem;
        }
    }
}
