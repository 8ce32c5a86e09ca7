// Stand-in for System.DirectoryServices.DirectoryEntry bound through the ADSI WinNT provider (the Windows
// local-group directory), which Mono lacks. It answers from this machine's /etc/group and /etc/passwd:
// "WinNT:" is the root (its children are this machine's domain, see DirectoryEntries), "WinNT://HOST,computer" or
// "WinNT://DOMAIN/HOST,computer" is the machine, its children are the groups, a group's "members" are the users
// named on its line and the users whose primary gid it is; a member that is no user but a group is a "Group".
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntry : Component
    {
        // path: "WinNT://HOST,computer" or "WinNT://HOST/name,class".
        public DirectoryEntry(string path)
        {
            int comma = path.LastIndexOf(',');
            Path = comma < 0 ? path : path.Substring(0, comma);
            SchemaClassName = comma < 0 ? "" : path.Substring(comma + 1);
            Name = Path.Substring(Path.LastIndexOf('/') + 1);
        }

        // ADSI hands the native object of a member; here Invoke("members") hands entries.
        public DirectoryEntry(object adsObject) : this(((DirectoryEntry)adsObject).Path + "," + ((DirectoryEntry)adsObject).SchemaClassName)
        {
        }

        public string Path { get; }
        public string Name { get; }
        public string SchemaClassName { get; }
        public DirectoryEntries Children => new DirectoryEntries(this);

        public object Invoke(string methodName, params object[] args)
        {
            if (!methodName.Equals("members", StringComparison.OrdinalIgnoreCase) || !SchemaClassName.Equals("Group", StringComparison.OrdinalIgnoreCase))
                throw new COMException("Unknown name.", unchecked((int)0x80020006));
            List<string[]> groups = ReadTable("/etc/group"), users = ReadTable("/etc/passwd");
            string[] group = groups.First(g => g[0] == Name);
            string host = Path.Substring(0, Path.LastIndexOf('/') + 1);
            return group[3].Split(',').Where(n => n != "")
                .Concat(users.Where(u => u[3] == group[2]).Select(u => u[0])).Distinct()
                .Select(n => new DirectoryEntry(host + n + (users.Any(u => u[0] == n) || !groups.Any(g => g[0] == n) ? ",User" : ",Group")))
                .ToList();
        }

        /// <summary>This machine's domain: its DNS domain name, or "WORKGROUP" when it has none.</summary>
        internal static string MachineDomain()
        {
            string d = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
            return string.IsNullOrEmpty(d) || d == "(none)" ? "WORKGROUP" : d;
        }

        internal static List<string[]> ReadTable(string file) =>
            File.ReadAllLines(file).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(':')).ToList();
    }
}
