/*
 * Event data that hands a list of index objects to event handlers.
 */
using System;
using System.Collections.Generic;

namespace Torritix.Tuning.SQLSvr.Common.CommonCtrls
{
    public class UserDefineIndexEventArgs : EventArgs
    {
        public List<TIndexObject> Indexes { get; private set; }
        public UserDefineIndexEventArgs(List<TIndexObject> aIndexes)
        {
            // Keeps the caller's own list reference, so the sender and handlers share one list;
            // null is not rejected.
            Indexes = aIndexes;
        }
    }
}
