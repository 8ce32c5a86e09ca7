// Written for the build: no copy came with the source. The argument of RequestChildListEventHandler: the breadcrumb
// item (by index) whose drop-down list is asked for; the handler sets ChildList and Handled.
using System;
using System.Collections;

namespace ZenmeMex.Common
{
    public class RequestChildListArgs : EventArgs
    {
        public readonly int Index;
        public bool Handled;
        public IList ChildList;

        public RequestChildListArgs(int aIndex) { Index = aIndex; }
    }
}
