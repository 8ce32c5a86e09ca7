/*
 * Carries a settable Cancel flag, false unless a constructor is given a value, which handlers can
 * set to stop an action.
 */
using System.Diagnostics;

namespace ZenmeMex.Common.Foundation.Argument
{
    [DebuggerDisplay("{GetType().Name,nq}: {Cancel}")]
    public class CancelActionArgs
    {
        public CancelActionArgs()
        {
            Cancel = false;
        }

        public CancelActionArgs(bool aCancel)
        {
            Cancel = aCancel;
        }

        public bool Cancel { get; set; }
    }
}
