// Stand-in for System.DirectoryServices.ActiveDirectory.Domain (Active Directory, which Mono lacks), answered from
// this machine: the current user belongs to a domain only when it is no local account (/etc/passwd), and the domain
// is then the machine's DNS domain; otherwise GetCurrentDomain throws as the real one does for a security context in
// no domain.
using System.Linq;

namespace System.DirectoryServices.ActiveDirectory
{
    public class Domain
    {
        private Domain(string name) { Name = name; }

        public string Name { get; private set; }

        public static Domain GetCurrentDomain()
        {
            string user = Environment.UserName;
            string dns = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
            bool local = DirectoryEntry.ReadTable("/etc/passwd").Any(u => u[0] == user);
            if (local || string.IsNullOrEmpty(dns) || dns == "(none)")
                throw new ActiveDirectoryObjectNotFoundException("Current security context is not associated with an Active Directory domain or forest.");
            return new Domain(dns);
        }
    }
}
