/*
 * Answer to a terminate request: whether it is allowed, plus the message's source and text.
 */
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
    public struct WFSProgramTerminate
    {
        public bool AllowedToTerminate;
        public TMessageLocation MessageFrom;
        public string Message;
    }
}
