/*
 * Holds string constants for the dispatcher: a time format, field names for requests and
 * responses, fixed XML reply fragments and a temp file name pattern. A second class holds names
 * for the disposable assembly loader.
 */
using System;

namespace ZenmeMex.Common.Business
{
	// COMServer.Dispatcher

	// This is the constant declaration for dispatcher module.
	public static class DispatcherConsts
	{
		/// <summary>
		/// In .NET format strings, hh is the 12-hour clock and no AM/PM designator is added, so
		/// 13:05:09.250 formats as 01:05:09.250.
		/// </summary>
		public const string HhMmSsFff = "hh:mm:ss.fff"; // {DateTime:hh:mm:ss.fff}

		#region -- Response message related -- 
		public const string TAddWorkQueueThread = "TAddWorkQueue.Thread ";

		public const string Status = "Status";
		public const string XMLList = "XMLList";

		public const string StatusID_2 = "-2";
		/// <summary>
		/// Negative status ids held as text: StatusID_2 is "-2" and StatusID_1 is "-1", so the
		/// digit in each name gives the magnitude, not the sign.
		/// </summary>
		public const string StatusID_1 = "-1";

		#endregion -- end of "Response message related" -- 

		#region -- Request message related -- 

		public const string RequestId = "RequestId";
		public const string Type = "Type";
		public const string Pause = "Pause";
		public const string Name = "Name";
		public const string Command = "Command";
		public const string Linkup = "Linkup";
		public const string Abort = "Abort";

		public const string TDispatchEventQueueThread = "TDispatchEventQueue.Thread";

		#endregion -- end of "Request message related" -- 

		#region -- Return message related -- 

        public const string ErrorNoXMLReturnFromEngineError = "<Error>No XML return from engine.</Error>";
	    public const string PauseCompletePause = "<Pause>Complete</Pause>";
		public const string AbortCompleteAbort = "<Abort>Complete</Abort>";
        public const string DispatcherWaitDispatcher = "<Dispatcher>Wait</Dispatcher>";
        public const string ErrorUnableToExecuteCOMServerError = "<Error>Unable To Execute COM Server</Error>";
        public const string DispatcherInvalidDispatcher = "<Dispatcher>Invalid</Dispatcher>";

		/// <summary>
		/// This is an open fragment, not a complete element, so a caller must append the id value,
		/// a closing quote and the rest of the tag; StatusId + StatusID_1 gives &lt;Status id="-1.
		/// </summary>
		public const string StatusId = "<Status id=\"";

		#endregion -- end of "Return message related" -- 

		#region -- tmp file related -- 
		/// <summary>
		/// Takes two placeholders for string.Format. {0} sits directly before qso with no
		/// separator, so it must already end in one; Format(DispatcherXMLFile, "dir\\", 7) gives
		/// dir\qso7.tmp.
		/// </summary>
		public const string DispatcherXMLFile = "{0}qso{1}.tmp";
		#endregion  -- end of "tmp file related" -- 
	}


	public static class DisposableAssemblyLoaderConst
	{
		public const string DummyDomainForDisposableAssemblyLoader = "DummyDomainForDisposableAssemblyLoader";
		public const string True = "true";
		public const string Private = "private";
		public const string DummyDomainForDisposableAssemblyTemp = "DummyDomainForDisposableAssemblyTemp";
		
	}
}
