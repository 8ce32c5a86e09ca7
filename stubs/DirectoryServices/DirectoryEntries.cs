// Stand-in for System.DirectoryServices.DirectoryEntries, the children of an ADSI WinNT computer entry: Find
// looks a group up in this machine's /etc/group and throws as ADSI does when there is none.
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntries
    {
        private readonly DirectoryEntry _parent;

        internal DirectoryEntries(DirectoryEntry parent)
        {
            _parent = parent;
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
