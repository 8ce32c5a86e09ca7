using System;
using System.Collections.Generic;
using System.DirectoryServices;
using log4net;
using System.Collections;

namespace GroupAuthentication
{
    /// <summary>
    /// Checks membership in the local groups of one machine through the WinNT directory provider.
    /// </summary>
    class GroupAuthenticator
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(GroupAuthenticator));
        private string _serverName = Environment.MachineName;

        public GroupAuthenticator()
        {
        }

        public GroupAuthenticator(string serverName)
        {
            // Null, empty or "localhost" in any case all select this machine's own name.
            if (serverName == null || serverName == "" || serverName.ToLower() == "localhost")
            {
                serverName = Environment.MachineName;
            }

            _serverName = serverName;
        }

        /// <summary>
        /// Returns an integer bit field that contains flags indicating 
        /// which of the groups in the 'groups' argument that the 'account' argument is a member of.
        /// </summary>
        /// <param name="account"></param>
        /// <param name="groups"></param>
        /// <returns></returns>
        public int IsAccountInGroup(string account, params string[] groups)
        {
            if (log.IsDebugEnabled)
            {
                string groupNames = "";
                foreach (string group in groups)
                {
                    groupNames = groupNames + group + ", ";
                }

                log.Debug("IsAccountInGroup() Account: \"" + account + "\"    Groups: \"" + groupNames + "\"");
            }

            // Groups are walked from last to first, shifting before each test, so groups[0] ends
            // in bit 0. Example: groups A, B, C with membership in A and C gives binary 101, which
            // is 5.
            int isMemberOfGroups = 0;
            for(int i=groups.Length - 1; i>=0; i--)
            {
                string groupName = groups[i];
                isMemberOfGroups = isMemberOfGroups << 1;

                List<DirectoryEntry> members = GetGroupMembers(groupName);
                foreach (DirectoryEntry member in members)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("IsAccountInGroup() Account From Argument: \"" + account + "\" member.Name.ToLower() From Program: \"" + member.Name.ToLower() + "\" member.Path.ToLower() From Program: \"" + member.Path.ToLower() + "\".");
                    }

                    // A backslash in the account becomes a slash, so "DOMAIN\bob" matches a path
                    // ending in "/domain/bob", case-insensitively. Only entries of class user
                    // count, so a nested group holding the account does not set the bit.
                    if (member.Path.ToLower().EndsWith("/" + account.Replace('\\', '/').ToLower()) && member.SchemaClassName.ToLower() == "user")
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("IsAccountInGroup() Account \"" + account + "\" is in Group \"" + groupName + "\".");
                        }
                        // The bit can only be set once per group, because the loop stops at the
                        // first match.
                        isMemberOfGroups++; // 'account' is a member of 'group', so update bit field
                        break;
                    }
                }
            }
            return isMemberOfGroups;
        }

        /// <summary>
        /// Get the list of entries in the passed in group name. These entries can be AD accounts or Windows Local accounts
        /// as well as group names. Calling function needs to filter out the entries that are groups.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private List<DirectoryEntry> GetGroupMembers(string groupName)
        {
            List<DirectoryEntry> members = new List<DirectoryEntry>();

            string target = string.Format("WinNT://{0},computer", _serverName);

            try
            {
                using (DirectoryEntry directoryEntry = new DirectoryEntry(target))
                {
                    string pathName = string.Format("WinNT://{0}/{1},group", _serverName, groupName);
                    // A group that does not exist throws here and is caught below.
                    using (DirectoryEntry group = directoryEntry.Children.Find(groupName, "Group"))
                    {
                        object members2 = group.Invoke("members", null);
                        foreach (object member in (IEnumerable)members2)
                        {
                            DirectoryEntry member2 = new DirectoryEntry(member);
                            members.Add(member2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged and an empty list is returned, so that group's bit
                // stays 0.
                log.Error("GetGroupMembers() Find Group \"" + groupName + "\" failed.", ex);
            }

            return members;
        }
    }
}
