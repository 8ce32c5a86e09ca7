/*
 * Sends XML messages to another window through WM_COPYDATA and can watch that window with a
 * periodic heartbeat. SendXml encodes the message as UTF-16, pins both the bytes and the
 * COPYDATASTRUCT, and passes them to SendMessageTimeout once IsTargetReady agrees. The timer's
 * OnTimedEvent reuses SendXml for heartbeats; when one fails, it flags the engine as not
 * responding and raises OnLostCommunication. FSyncPoint is shared between the timer thread and the
 * code that turns the heartbeat off, so a tick in progress finishes before the heartbeat counts as
 * stopped. HandshakeStatus starts at hsWaiting and must be changed before any send can succeed.
 */
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Xml;

namespace ZenmeMex.Common.Business {
   public class TBaseCopyData : BaseDispose {
      #region private fields

      /// <summary>
      /// Heartbeat gate shared with the timer thread: 0 means idle, 1 means a heartbeat send is in
      /// progress, and -1 means the heartbeat has been switched off. Claims on it go through
      /// Interlocked.CompareExchange.
      /// </summary>
      private int FSyncPoint;

      /// <summary>
      /// Once true, IsTargetReady returns false without asking the window again and heartbeats
      /// stop; nothing in this class sets it back to false after the constructor.
      /// </summary>
      private bool FEngineNotResponse;

      private IntPtr FSelfHandle;

      private IntPtr FTargetHandle;

      private TInitialHandshake FHandshakeStatus;

      private TDispatchQueue FMessageQueue;

      private System.Timers.Timer FTimer;
      #endregion

      #region public fields
      private object SynLock;

      public EngineEventHandler OnProgress;

      public EngineEventHandler OnComplete;

      public EngineEventHandler OnLostCommunication;

      public ExecuteNonDispatchEventHandler OnExecuteNonDispatch;

      #endregion

      #region private methods

      /// <summary>
      /// hsWaiting or an earlier failure blocks sending, hsNone allows it without checking the
      /// window, and any other status asks TWin32API.IsTargetReady and records a negative answer in
      /// FEngineNotResponse.
      /// </summary>
      private bool IsTargetReady() {
         if (FHandshakeStatus == TInitialHandshake.hsWaiting || FEngineNotResponse) {
            return false;
         }

         if (FHandshakeStatus == TInitialHandshake.hsNone) {
            return true;
         }

         bool isTargetReady = TWin32API.IsTargetReady(this.FTargetHandle);
         FEngineNotResponse = !isTargetReady;
         return isTargetReady;
      }

      /// <summary>
      /// Only ever creates a queue: false, or true when a queue already exists, leaves
      /// FMessageQueue as it is.
      /// </summary>
      private void CreateMessageQueue(bool aValue) {
         if (aValue && FMessageQueue == null) {
            FMessageQueue = new TDispatchQueue(this);
         }
      }


      /// <summary>
      /// The handle is written by IntPtr.ToString in decimal, so a handle of 0x10 appears as 16
      /// inside EngineHandle.
      /// </summary>
      private string ConstructHeartbeatXml(IntPtr aHandle, int aErrorCode) {
         StringBuilder lXmlStrBld = new StringBuilder();

         using (XmlWriter writer = XmlWriter.Create(lXmlStrBld, TBaseXMLOperator.InterWriteSettings)) {
            writer.WriteStartDocument();

            writer.WriteStartElement("Heartbeat");
            TBaseXMLOperator.WriteNode(writer, "EngineHandle", aHandle.ToString(), false);
            TBaseXMLOperator.WriteNode(writer, "ErrorCode", aErrorCode.ToString(), false);
            writer.WriteEndDocument();
            writer.Close();
         }
         return lXmlStrBld.ToString();
      }

      /// <summary>
      /// The timer is stopped first so ticks cannot overlap while a send waits up to one interval
      /// for the reply.
      /// </summary>
      private void OnTimedEvent(Object source, ElapsedEventArgs e) {
         FTimer.Stop();
         // Claims the gate by moving it from 0 to 1; if another tick holds it or the heartbeat is
         // off, the else branch only restarts the timer.
         if (Interlocked.CompareExchange(ref FSyncPoint, 1, 0) == 0) {
            // After a failure the timer is left stopped, so heartbeats end here.
            if (FEngineNotResponse) {
               FSyncPoint = 0;
               return;
            }
            TXmlMessage lXml = new TXmlMessage(TMsgType.mtHeartbeat, "<Heartbeat/>");
            // The interval doubles as the send timeout; this overload takes no lock on SynLock.
            int result = this.SendXml(lXml, (uint)FTimer.Interval);
            // When SendMessageTimeout fails, SendXml returns 0, which lands here. With no handler
            // subscribed, the failure is not recorded and the timer keeps running.
            if (result < 1 && OnLostCommunication != null) {
               FEngineNotResponse = true;
               FSyncPoint = 0;
               OnLostCommunication(ConstructHeartbeatXml(FSelfHandle, result));
            } else {
               FSyncPoint = 0;
               FTimer.Start();
            }
         } else {
            FTimer.Start();
         }
      }

      /// <summary>
      /// A positive value creates the timer without starting it, or changes its interval. Zero
      /// stops the timer, then sleeps 1 ms at a time until the gate moves from 0 to -1, which waits
      /// out a heartbeat already in progress. The loop also ends if the gate is already -1.
      /// </summary>
      private void SetHeartbeatInterval(uint aValue) {
         if (aValue > 0) {
            if (FTimer == null) {
               FTimer = new System.Timers.Timer(aValue);
               FTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
               FTimer.AutoReset = true;
            } else {
               FTimer.Interval = aValue;
            }
         } else {
            if (FTimer != null) {
               FTimer.Stop();
               while (Interlocked.CompareExchange(ref FSyncPoint, -1, 0) != 0) {
                  System.Threading.Thread.Sleep(1);
                  if (FSyncPoint == -1) {
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Uses a 3000 ms interval when no timer exists yet; disabling goes through
      /// SetHeartbeatInterval(0).
      /// </summary>
      private void SetHeartbeat(bool aValue) {
         if (aValue) {
            if (FTimer == null) {
               SetHeartbeatInterval(3000);
            }

            // Only reopens a gate at -1, so enabling while a heartbeat is sending does not disturb
            // it.
            Interlocked.CompareExchange(ref FSyncPoint, 0, -1);
            FTimer.Start();
         } else {
            SetHeartbeatInterval(0);
         }
      }

      #endregion

      #region public properties

      public IntPtr SelfHandle {
         get {
            return FSelfHandle;
         }

         set {
            FSelfHandle = value;
         }
      }

      public IntPtr TargetHandle {
         get {
            return FTargetHandle;
         }

         set {
            FTargetHandle = value;
         }
      }

      public TInitialHandshake HandshakeStatus {
         get {
            return FHandshakeStatus;
         }

         set {
            FHandshakeStatus = value;
         }
      }

      public TDispatchQueue MessageQueue {
         get {
            return FMessageQueue;
         }

         set {
            FMessageQueue = value;
         }
      }

      public bool EngineNotResponse {
         get {
            return FEngineNotResponse;
         }
      }

      public bool WithQueue {
         set {
            CreateMessageQueue(value);
         }
      }

      /// <summary>
      /// A positive value only prepares the timer; EnableHeartbeat starts it.
      /// </summary>
      public uint HBInterval {
         set {
            SetHeartbeatInterval(value);
         }
      }

      public bool EnableHeartbeat {
         set {
            SetHeartbeat(value);
         }
      }
      #endregion

      #region public methods

      /// <summary>
      /// Waits up to 10000 ms and serializes callers of this overload on SynLock.
      /// </summary>
      public int SendXml(TXmlMessage aXml) {
         lock (SynLock) {
            return SendXml(aXml, 10000);
         }
      }

      /// <summary>
      /// Returns the receiver's reply for mtExecute and mtExecuteNonDispatch on success, 0 when
      /// SendMessageTimeout fails, ecRetCopyDataTargetHandleErr when IsTargetReady refuses, and
      /// otherwise SendMessageTimeout's own result.
      /// </summary>
      public int SendXml(TXmlMessage aXml, uint aTimeout) {
         IntPtr hndl = IntPtr.Zero;
         IntPtr ptrSendMessageResult = IntPtr.Zero;

         TWin32API.COPYDATASTRUCT cd = new TWin32API.COPYDATASTRUCT();
         cd.dwData = (IntPtr)(int)aXml.MsgType;

         Encoding lEncoding = Encoding.Unicode;
         byte[] lBytes = lEncoding.GetBytes(aXml.Xml);

         // cbData is a byte count: UTF-16 uses two bytes per char, so a ten-character XML without
         // surrogate pairs gives 20.
         cd.cbData = lEncoding.GetByteCount(aXml.Xml);
         GCHandle hLPData = GCHandle.Alloc(lBytes, GCHandleType.Pinned);
         cd.lpData = hLPData.AddrOfPinnedObject();

         // The struct is pinned because lParam points at it for the whole call; both handles are
         // freed in the finally block, also after the early return below.
         GCHandle hCD = GCHandle.Alloc(cd, GCHandleType.Pinned);
         IntPtr sCPData = hCD.AddrOfPinnedObject();

         try {
            if (!IsTargetReady()) {
               TBaseLogMessage.SendWarning(LogCategory.CopyData, "IsTargetReady return false in SendXml");
               return (int)TErrorCode.ecRetCopyDataTargetHandleErr;
            }

            // Only mtCopyDataHandle puts the sender's own handle in wParam; every other type sends
            // zero.
            if (aXml.MsgType == TMsgType.mtCopyDataHandle) {
               hndl = FSelfHandle;
            }
            UIntPtr lRet = UIntPtr.Zero;
            // SMTO_ABORTIFHUNG gives up at once on a hung target, and SMTO_NOTIMEOUTIFNOTHUNG lets
            // a responsive target take longer than aTimeout.
            ptrSendMessageResult = TWin32API.SendMessageTimeout(FTargetHandle, 0x004A /* WM_COPYDATA */, hndl, sCPData,
               TWin32API.SendMessageTimeoutFlags.SMTO_ABORTIFHUNG | TWin32API.SendMessageTimeoutFlags.SMTO_NOTIMEOUTIFNOTHUNG,
               aTimeout, out lRet);

            // A zero result is only logged; the method then falls through and returns 0.
            if (ptrSendMessageResult == IntPtr.Zero) {
               int errorCode = Marshal.GetLastWin32Error();
               if (errorCode == (int)TWindsowsErrorCode.WaitTimeout) {
                  //The message times out.
                  TBaseLogMessage.SendLog(DebugLog.LogCategory.CopyData, "Send message timeout in SendXml.");
               }
               else if (errorCode == (int)TWindsowsErrorCode.InvalidWindowHandle) {
                  //Invalid window handle.
                  TBaseLogMessage.SendLog(DebugLog.LogCategory.CopyData, "Invalid window handle in SendXml.");
               }
               else {
                  //Unhandle error, leave it.
                  TBaseLogMessage.SendLog(DebugLog.LogCategory.CopyData, "Unhandle error in SendXml.");
               }
            }
            else {
               if (aXml.MsgType == TMsgType.mtExecute || aXml.MsgType == TMsgType.mtExecuteNonDispatch) {
                  // The reply value is truncated to 32 bits.
                  return unchecked((int)lRet.ToUInt64());
               }
            }
         }
         finally {
            hCD.Free();
            hLPData.Free();
         }

         return ptrSendMessageResult.ToInt32();
      }
      #endregion

      #region Constructor and Destructor

      public TBaseCopyData() {
         FSyncPoint = 0;
         FEngineNotResponse = false;

         FSelfHandle = IntPtr.Zero;
         FTargetHandle = IntPtr.Zero;

         // Starting at hsWaiting makes every send return ecRetCopyDataTargetHandleErr until
         // HandshakeStatus is changed.
         FHandshakeStatus = TInitialHandshake.hsWaiting;

         FMessageQueue = null;
         FTimer = null;

         SynLock = new object();
      }

      ~TBaseCopyData() {
         Dispose(false);
      }
      #endregion

      internal void Detach() {
         if (MessageQueue != null) {
            MessageQueue.Detach();
         }
      }

      /// <summary>
      /// The heartbeat is disabled before the timer is closed so that a tick already sending
      /// finishes first.
      /// </summary>
      protected override void Dispose(bool disposing) {

         // Check to see if Dispose has already been called.
         if (!disposed) {
            // If disposing equals true, dispose all managed 
            // and unmanaged resources.
            if (disposing) {
               // Dispose managed resources.
               SetHeartbeatInterval(0);
               if (FTimer != null) {
                  FTimer.Close();
                  FTimer.Dispose();
                  FTimer = null;
               }
               if (FMessageQueue != null) {
                  FMessageQueue.StopDispatchQueue();
                  FMessageQueue.Dispose();
                  FMessageQueue = null;
               }

            }
            // Note disposing has been done.
            disposed = true;
         }
      }
      private delegate void TGetCDHandle();
   }
}
