using System;

namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>
    /// A session could not be had for a profile. CancelledCheckProfile tells a profile check the user cancelled
    /// from a failure; this layer asks no user, so its own exceptions carry false.
    /// </summary>
    public class ConnException : Exception
    {
        public ConnException(string aMessage, Exception aInner = null, bool aCancelledCheckProfile = false)
            : base(aMessage, aInner)
        {
            CancelledCheckProfile = aCancelledCheckProfile;
        }

        public bool CancelledCheckProfile { get; private set; }
    }
}
