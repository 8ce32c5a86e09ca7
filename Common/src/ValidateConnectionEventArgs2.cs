// Written for the build: no copy came with the source. The argument of
// ValidateConnectionEventHandler2: the result of validating a connection.
using System;

namespace ZenmeMex.Common
{
    public class ValidateConnectionEventArgs2 : EventArgs
    {
        public bool Validated;
    }
}
