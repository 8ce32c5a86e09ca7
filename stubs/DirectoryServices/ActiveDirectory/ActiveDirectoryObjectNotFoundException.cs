// Stand-in for System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectNotFoundException (Active Directory,
// which Mono lacks): no such directory object (such as the current domain) was found.
namespace System.DirectoryServices.ActiveDirectory
{
    public class ActiveDirectoryObjectNotFoundException : Exception
    {
        public ActiveDirectoryObjectNotFoundException(string message) : base(message) { }
    }
}
