/*
 * Defines a contract for a collection of groups: groups are added, removed, fetched by index or
 * created empty, and can be cloned without their jobs. IGroup exposes a read-only ID and
 * modification time beside an editable name and description.
 */
using System;
using System.ComponentModel;
using Torritix.Tuning.SQLSvr.Common ;
using Torritix.Tuning.SQLSvr.Business.Common ;
using Torritix.Tuning.SQLSvr.Domain.Common ;

namespace Torritix.Tuning.SQLSvr.Common
{
    public interface IGroups
    {
        bool AddGroup(IGroup aNewGroup);
        bool RemoveGroup(IGroup aGroup);

        IGroup GetGroup(int Index);
        IGroup GetNewGroup ();
        IGroup GetaCloneGroupWithoutJobs (int Index);


        int Count { get; }
    }

    public interface IGroup
    {
        string GroupName {get; set;}

        string GroupID { get; }

        DateTime ModifyDT { get; }

        string Description { get; set;}

        IGroup CloneWithoutJobs();

    }
}
