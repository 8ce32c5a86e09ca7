/*
 * Plain data holders for a dispatched command, with no behaviour of their own: each carries a
 * connection profile, a status ID, a command object and a context. The abort and pause variants
 * extend TDispatcher with their own command, context and ID, plus a wait flag that starts true.
 */
using System;

namespace ZenmeMex.Common
{
    [System.Diagnostics.DebuggerDisplay("ADispatcher: {Action} {Command} {Context}")]
    public class ADispatcher
    {
        internal string[]     ConnectionProfile ;
        internal string       StatusID = "" ;
        public object         Command ;
        public object         Context ;
        public TActionInDispatcher  Action ;
        public bool           ExecImmediately ;
        internal bool         ConnectCheckedOK ;
    }

    public class TDispatcher
    {
        internal string[]     ConnectionProfile ;
        internal string       StatusID = "" ;
        internal object       Command ;
        public object         Context ;
    }

    public class TAbortDispatcher : TDispatcher
    {
        internal object       AbortCommand ;
        internal object       AbortContext ;
        internal int          AbortingID ;
        internal bool         NeedToWait = true ;
    }

    public class TPauseDispatcher : TDispatcher
    {
        internal object       PauseCommand ;
        internal object       PauseContext ;
        /// <summary>
        /// Starts at -1, unlike AbortingID, which defaults to zero.
        /// </summary>
        internal int          PauseID = -1 ;
        internal bool         NeedToWait = true ;
    }

}
