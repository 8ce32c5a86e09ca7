/*
 * Event arguments that hand a list of TIndexObject entries to event handlers.
 */
namespace ZenmeMex.SQLSvr.Common.CommonCtrls
{
    using System.Collections.Generic;

    public class UserDefineIndexEventArgs:System.EventArgs
    {
        public List<TIndexObject> Indexes { get; private set; }

        public UserDefineIndexEventArgs(List<TIndexObject> aIndexes)
        {            
            // Keeps the caller's list itself rather than a copy; a null argument is stored
            // unchanged.
            Indexes = aIndexes;
        }
    }
}
