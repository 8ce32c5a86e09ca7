/*
 * Collection contract for IGroup items addressed by integer index, with add and remove reporting
 * success as bool.
 */
using System;

namespace ZenmeMex.SQLSvr.Common
{
    public interface IGroups
    {
        bool AddGroup(IGroup aNewGroup);
        bool RemoveGroup(IGroup aGroup);
        IGroup GetGroup(int Index);
        IGroup GetNewGroup();
        IGroup GetaCloneGroupWithoutJobs(int Index);
        int Count { get; }
    }

}
