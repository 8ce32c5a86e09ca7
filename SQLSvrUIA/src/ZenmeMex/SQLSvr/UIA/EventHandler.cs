/*
 * Declares two handler delegates that take a sender and event arguments.
 */
using System;

namespace ZenmeMex.SQLSvr.UIA
{
  public delegate void delegate_ReportRegChange(object sender, EventArgs e);

  public delegate void CurrentSetChangeEventHandler(object sender, CurrentSetChangeEventArgs e);
}
