// Stand-in for System.DirectoryServices.DirectoryEntries, the children of an ADSI WinNT entry, answered from this
// machine: the "WinNT:" root holds this machine's domain (its DNS domain, else the workgroup "WORKGROUP"), the domain
// holds this computer, and the computer holds its groups (/etc/group). Find looks a group up in /etc/group and throws
// as ADSI does when there is none.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntries : IEnumerable
    {
        private readonly DirectoryEntry _parent;

        internal DirectoryEntries(DirectoryEntry parent)
        {
            _parent = parent;
        }

        public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

        private IEnumerable<DirectoryEntry> Children()
        {
            string cls = _parent.SchemaClassName;
            if (_parent.Path.TrimEnd('/') == "WinNT:")
                return new[] { new DirectoryEntry("WinNT://" + DirectoryEntry.MachineDomain() + ",Domain") };
            if (cls.Equals("Domain", StringComparison.OrdinalIgnoreCase))
                return _parent.Name.Equals(DirectoryEntry.MachineDomain(), StringComparison.OrdinalIgnoreCase)
                    ? new[] { new DirectoryEntry(_parent.Path + "/" + Environment.MachineName + ",Computer") } : new DirectoryEntry[0];
            if (cls.Equals("Computer", StringComparison.OrdinalIgnoreCase) && _parent.Name.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return DirectoryEntry.ReadTable("/etc/group").Select(g => new DirectoryEntry(_parent.Path + "/" + g[0] + ",Group")).ToList();
            return new DirectoryEntry[0];
        }

        public DirectoryEntry Find(string name, string schemaClassName)
        {
            // Only this machine's own directory is at hand.
            if (!_parent.Name.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new COMException("The network path was not found.", unchecked((int)0x80070035));
            string[] group = DirectoryEntry.ReadTable("/etc/group").FirstOrDefault(g => g[0].Equals(name, StringComparison.OrdinalIgnoreCase));
            if (group == null || !schemaClassName.Equals("Group", StringComparison.OrdinalIgnoreCase))
                throw new COMException("The group name could not be found.", unchecked((int)0x800708AC));
            return new DirectoryEntry(_parent.Path + "/" + group[0] + ",Group");
        }
    }
}
