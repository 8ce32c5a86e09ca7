using System;

namespace ZenmeMex.Oracle.ConnectionPoolWrapper
{
    /// <summary>A session for a profile could not be opened.</summary>
    public class ConnException : Exception
    {
        public ConnException(string aMessage, Exception aInner = null) : base(aMessage, aInner) { }
    }
}
