/*
 * Plain data holders for dispatch requests, with no behaviour of their own. ADispatcher carries a
 * command, context, action and flags. TDispatcher is the base for abort and pause requests; each
 * subclass adds its own command, context, an ID and a wait flag.
 */
using System;

namespace ZenmeMex.Common.Business
{
    [System.Diagnostics.DebuggerDisplay("ADispatcher: {Action} {Command} {Context}")]
    public class ADispatcher
    {
        internal string[] ConnectionProfile;
        public Object Command;
        public Object Context;
        public TActionInDispatcher Action;
        public bool ExecImmediately;
        internal bool ConnectCheckedOK;
        /// <summary>
        /// Starts as an empty string rather than null, as does StatusID in TDispatcher.
        /// </summary>
        internal string StatusID= "";
    }

    public class TDispatcher
    {
        internal string[] ConnectionProfile;
        internal Object Command;
        public Object Context;
        internal string StatusID = "";
    }

    public class TAbortDispatcher : TDispatcher
    {
        internal Object AbortCommand;
        internal Object AbortContext;
        internal int AbortingID;
        internal bool NeedToWait= true;
    }

    public class TPauseDispatcher : TDispatcher
    {
        internal Object PauseCommand;
        internal Object PauseContext;
        /// <summary>
        /// Defaults to -1, while AbortingID keeps the int default of 0.
        /// </summary>
        internal int PauseID = -1;
        internal bool NeedToWait = true;
    }
}
