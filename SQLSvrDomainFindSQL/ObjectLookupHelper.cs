// ZenmeMex.SQLSvr.Domain.FindSQL.ObjectLookupHelper (Find SQL's own, written from its callers in 012): finds a
// search's server among the known ones.
using System.Collections.Generic;
using System.Linq;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public static class ObjectLookupHelper
    {
        /// <summary>The server with the connection profile; null when none has it.</summary>
        public static Group GroupLookupByConnectionProfile(IEnumerable<Group> aServers, string aConnectionProfile) =>
            aServers?.FirstOrDefault(g => g.ConnecitonProfile == aConnectionProfile);
    }
}
