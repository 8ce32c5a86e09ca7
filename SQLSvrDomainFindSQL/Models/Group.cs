// Written from 012's callers (Find SQL's own domain): only the members they use.
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A server (a connection profile) and the searches made on it; equal by ID.</summary>
    public class Group : BaseUniqueID
    {
        public Group() { }

        /// <summary>A server known by its connection profile (also its ID).</summary>
        public Group(string aConnectionProfile)
        {
            ID = aConnectionProfile;
            ConnecitonProfile = aConnectionProfile;
        }

        public string ConnecitonProfile { get; set; }
        public string DisplayConnecitonProfile { get; set; }
        public string ServerName { get; set; }
        public string LoginDatabase { get; set; }
        public string LoginName { get; set; }
        public string AuthMode { get; set; }
        public SourceType LoadGroupSetType { get; set; }
        public GroupCounter GroupCounter { get; set; }
        private GroupLoadedInfo FLoadedInfo;
        public GroupLoadedInfo LoadedInfo => FLoadedInfo ?? (FLoadedInfo = new GroupLoadedInfo());

        /// <summary>A copy for a request; it shares the loaded searches of this server.</summary>
        public Group Clone() { var g = (Group)MemberwiseClone(); g.FLoadedInfo = LoadedInfo; return g; }

        public void MergeGroupCounter(Group aGroup)
        {
            if (aGroup?.GroupCounter != null) GroupCounter = aGroup.GroupCounter;
        }
    }
}
