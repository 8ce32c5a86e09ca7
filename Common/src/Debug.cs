/*
 * Empty internal class; in this namespace, unqualified Debug resolves here, not
 * System.Diagnostics.Debug.
 */
using System.Diagnostics;
using ZenmeMex.Common;

namespace ZenmeMex.Common
{
    internal class Debug
    {
        public Debug()
        {
        }
    }
}
