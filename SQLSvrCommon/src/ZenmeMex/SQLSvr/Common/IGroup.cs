using System;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// A named group of jobs whose name and description the user may edit, while its ID and modify
    /// time are read only.
    /// </summary>
    public interface IGroup
    {
        string GroupName { get; set; }        //user can edit
        string GroupID { get; }
        DateTime ModifyDT { get; }
        string Description { get; set; }    //user can edit
        /// <summary>
        /// Returns a copy of the group that carries no jobs.
        /// </summary>
        IGroup CloneWithoutJobs();
    }
}
