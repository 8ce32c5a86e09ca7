// Written for the build: no copy came with the source. The COM class that WindowsTaskbarInterfaceWrapper creates as
// its ITaskbarList3: the Windows shell's TaskbarList (CLSID_TaskbarList).
using System.Runtime.InteropServices;

namespace ZenmeMex.Common
{
    internal static partial class WindowsTaskbarWrapper
    {
        static partial class WindowsTaskbarInterfaceWrapper
        {
            [ComImport]
            [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
            [ClassInterface(ClassInterfaceType.None)]
            class TaskbarInstance
            {
            }
        }
    }
}
