// ZenmeMex.Common.Applications.WPFCommandStructure (the program's own, written from its callers in 012): a command
// sent to a WPF module's engine controller: how to build its XML request, where replies go, and whether it runs as a
// dispatcher task (once per connection) or on the calling thread.
using System;
using System.Collections.Generic;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.Applications
{
    public class WPFCommandStructure<T> : WPFCommandData<T>
    {
        public bool IsDispatcher { get; set; }
        public List<string> Connections { get; set; }
        public Func<T, object, string> GetXML { get; set; }
        public Action<WPFCommandData<T>, string[], TMessageType> EngineRequest { get; set; }
    }
}
