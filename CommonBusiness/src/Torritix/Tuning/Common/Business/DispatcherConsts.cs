/*
 * String constants for the dispatcher: a time format, thread names, XML element names, one-element
 * XML replies and a temp file name template.
 */
using System;
using System.Linq;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The const or not used enum for Dispatcher.
    /// </summary>
    public static class DispatcherConsts
    {
        /// <summary>
        /// In .NET custom formats hh is the 12-hour clock and no AM/PM designator is printed, so
        /// 13:05:07.250 becomes 01:05:07.250.
        /// </summary>
        public const string HhMmSsFff = "hh:mm:ss.fff";
        public const string TAddWorkQueueThread = "TAddWorkQueue.Thread ";
        public const string Status = "Status";
        public const string XMLList = "XMLList";
        public const string StatusID_2 = "-2";
        public const string StatusID_1 = "-1";
        public const string RequestId = "RequestId";
        public const string Type = "Type";
        public const string Pause = "Pause";
        public const string Name = "Name";
        public const string Command = "Command";
        public const string Linkup = "Linkup";
        public const string Abort = "Abort";
        public const string TDispatchEventQueueThread = "TDispatchEventQueue.Thread";
        public const string ErrorNoXMLReturnFromEngineError = "<Error>No XML return from engine.</Error>";
        public const string PauseCompletePause = "<Pause>Complete</Pause>";
        public const string AbortCompleteAbort = "<Abort>Complete</Abort>";
        public const string DispatcherWaitDispatcher = "<Dispatcher>Wait</Dispatcher>";
        public const string ErrorUnableToExecuteCOMServerError = "<Error>Unable To Execute COM Server</Error>";
        public const string DispatcherInvalidDispatcher = "<Dispatcher>Invalid</Dispatcher>";
        /// <summary>
        /// Only an opening fragment: the id value, a closing quote and the rest of the element must
        /// follow it.
        /// </summary>
        public const string StatusId = "<Status id=\"";
        /// <summary>
        /// {0} is joined directly to "qso", so a folder prefix needs its trailing separator; for
        /// example, the prefix Temp\ and 7 give Temp\qso7.tmp.
        /// </summary>
        public const string DispatcherXMLFile = "{0}qso{1}.tmp";
    }
}
