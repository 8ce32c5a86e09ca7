/*
 * Event signature for connection validation that takes a sender and ValidateConnectionEventArgs.
 */
using System;

namespace ZenmeMex.SQLSvr.Common
{
    public delegate void ValidateConnectionEventHandler(Object sender, ValidateConnectionEventArgs e);
}
