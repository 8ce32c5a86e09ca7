using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Xml;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Base class for Copy Data.
    /// </summary>
    public class TBaseCopyData : BaseDispose
    {
        #region private member
        #region timer synchronized
        // 0 - ready to response timeout callback.
        // 1 - callback is processed.
        // -1 means stopping timer.
        private Int32 FSyncPoint;
        #endregion
        // TEngine is running, but COM objects is error, 
        // messages cannot be dispatcher, so engine not responses.
        private Boolean FEngineNotResponse;

        private IntPtr FSelfHandle;
        private IntPtr FTargetHandle;

        // Handshake and message queue
        private TInitialHandshake FHandshakeStatus;
        private TDispatchQueue FMessageQueue;

        // heartbeat
        private System.Timers.Timer FTimer;

        // delegate
        private delegate void TGetCDHandle();

        // Syn object
        private Object SynLock;

        // Window message id of WM_COPYDATA
        private const UInt32 C_WMCopyData = 0x004A;

        /// <summary>
        /// get TargetHandle(MedusaEngine/Server's handle) from INI file.
        /// </summary>
        private Boolean IsTargetReady()
        {
            // if COM object is error in Medusa Engine, 
            // it will response to Medusa ClientPlugIn 
            // for initial handshake.
            // 
            // PlugIn is not ready, because Engine is not 
            // successfully created.
            if (FHandshakeStatus == TInitialHandshake.hsWaiting || FEngineNotResponse)
            {
                // Until the handshake finishes, or once the engine was marked as not responding,
                // nothing is sent and the window state is not probed.
                return false;
            }
            else if (FHandshakeStatus == TInitialHandshake.hsLine7) // PlugIn is ready.
            {
                // After the handshake reaches hsLine7 the window is not probed again, so a later
                // loss shows up only as a failed SendMessageTimeout.
                return true;
            }

            // detect Medusa Engine is running or not.
            Boolean IsReady = TWin32API.IsTargetReady(FTargetHandle);

            // After queue processing failed, this function was used 
            // to detect the status of Engine. If Engine is still running, 
            // rebooted message does not launch again. 
            // The following line is set for this purpose.
            FEngineNotResponse = !IsReady;

            // IsReady is false, it will return.
            return IsReady;
        }

        /// <summary>
        /// create Message's queue class
        /// </summary>
        /// <param name="aValue">create queue or not</param>
        /// <returns>no</returns>
        private void CreateMessageQueue(Boolean aValue)
        {
            // Creation is one-way: passing false never destroys an existing queue, and a queue set
            // through MessageQueue is not replaced.
            if (aValue && (FMessageQueue == null))
            {
                FMessageQueue = new TDispatchQueue(this);
            }
        }

        /// <summary>
        /// construct heartbeat XML string.
        /// </summary>
        /// <param name="aHandle">window's handle</param>
        /// <param name="aErrorCode">error code</param>
        /// <returns>heartbeat's XML string format</returns>
        private String ConstructHeartbeatXml(IntPtr aHandle, Int32 aErrorCode)
        {
            StringBuilder XmlStr = new StringBuilder();
            // The builder receives the text only when the writer is flushed, so ToString must run
            // after the using block has closed it.
            using (XmlWriter WriteObj = XmlWriter.Create(XmlStr, TBaseXMLOperator.InterWriteSettings))
            {
                WriteObj.WriteStartDocument();
                WriteObj.WriteStartElement("Heartbeat");
                TBaseXMLOperator.WriteNode(WriteObj, "EngineHandle", aHandle.ToString(), false);
                TBaseXMLOperator.WriteNode(WriteObj, "ErrorCode", aErrorCode.ToString(), false);
                // WriteEndDocument closes Heartbeat and any other open elements, so no explicit
                // WriteEndElement is needed.
                WriteObj.WriteEndDocument();
                WriteObj.Close();
            }

            return XmlStr.ToString();
        }

        /// <summary>
        /// Heartbeat timeout event handler
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            //********Quick Fix -- start500125 ********//
            FTimer.Stop(); 
            //********Quick Fix -- end500125 ********//

            // A call of the timer event handler occurred during execution of a previous call to the timer event handler.
            if (Interlocked.CompareExchange(ref FSyncPoint, 1, 0) == 0)
            {
                // After tuning have some error it is unnecessary to sending heartbeat infinitely
                if (FEngineNotResponse)
                {
                    // The sync point must be released on every exit path, or
                    // SetHeartbeatInterval(0) would spin forever waiting for 0. The timer stays
                    // stopped here, so heartbeats cease after the engine stops responding.
                    FSyncPoint = 0;
                    return;
                }

                TXmlMessage   XmlMessage = new TXmlMessage(TMsgType.mtHeartbeat, "<Heartbeat/>");
                // The timer interval doubles as the send timeout, so a send cannot outlast one
                // heartbeat period; a 3000 ms interval allows 3000 ms for the reply.
                Int32 SendXmlResult = SendXml(XmlMessage, (UInt32)FTimer.Interval);
                // Any result below 1 counts as lost communication, including 0 from a failed
                // SendMessageTimeout and -1879048193 from an unready target. Without a handler
                // attached, the failure is ignored and the timer restarts.
                if (SendXmlResult < 1 && OnLostCommunication != null)
                {
                    FEngineNotResponse = true;
                    // When time is out, heartBeat will send some unusually XmlString with error code.
                    // And the ClientMedusa should do the ReturnResult based on this XmlString.
                    OnLostCommunication(ConstructHeartbeatXml(FSelfHandle, SendXmlResult));
                    // The timer is not restarted, so the loss is reported only once.
                    FSyncPoint = 0;
                    return;
                }

                FSyncPoint = 0;
                //********Quick Fix -- start500125 ********//
                FTimer.Start(); 
                //********Quick Fix -- end500125 ********//
            }
            else
            {
                // When another callback holds the sync point, the timer is restarted so heartbeats
                // continue. When the point is -1 because the heartbeat is stopping, this restarts
                // the timer again.
                FTimer.Start(); 
            }
        }

        /// <summary>
        /// Set heartbeat interval or stop heartbeat
        /// </summary>
        /// <param name="aValue">time span, measured in milliseconds</param>
        private void SetHeartbeatInterval(UInt32 aValue)
        {
            if (aValue > 0)
            {
                if (FTimer == null)
                {
                    FTimer = new System.Timers.Timer(aValue);
                    // Hook up the Elapsed event for the timer. 
                    FTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                    // AutoReset is true, yet OnTimedEvent stops the timer on entry and restarts it
                    // only when it finishes, so elapsed calls do not overlap.
                    FTimer.AutoReset = true;
                }
                else
                {
                    // Changing Interval on a running System.Timers.Timer restarts its countdown.
                    FTimer.Interval = aValue;
                }
            }
            else if (FTimer != null)
            {
                // Previous occurrences of a timeout were accounted.
                FTimer.Stop();

                // stop thread, wait for callback return
                while (Interlocked.CompareExchange(ref FSyncPoint, -1, 0) != 0)
                {
                    // This spins until no callback holds the point, then swaps 0 to -1. The -1
                    // check lets a second stopper return once the first has claimed it.
                    Thread.Sleep(1);
                    if (FSyncPoint == -1)
                    {
                        // FSyncPoint is left at -1, so later elapsed calls fail the 0-to-1
                        // exchange and never send; only that branch's restart touches the timer.
                        return;
                    }
                } 
            }
        }

        /// <summary>
        /// Execute heartbeat or stop heartbeat.
        /// </summary>
        /// <param name="aValue">execute or stop</param>
        private void SetHeartbeat(Boolean aValue)
        {
            if (aValue == true)
            {
                // Default interval is 3 seconds
                if (FTimer == null)
                {
                    // Only the first enable uses the 3000 ms default; an interval set earlier
                    // through HBInterval is kept.
                    SetHeartbeatInterval(3000);
                }

                // A sync point left at -1 by an earlier stop is reset so the callbacks send again.
                Interlocked.CompareExchange(ref FSyncPoint, 0, -1);
                FTimer.Start();
            }
            else
            {
                SetHeartbeatInterval(0);
            }
        }

        #endregion

        /// <summary>
        /// <see cref="ICommonDispose"/>
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                if (disposing)
                {
                    // The heartbeat is stopped and in-flight callbacks are waited out before the
                    // timer is disposed, so no callback touches a disposed timer.
                    SetHeartbeatInterval(0);
                    if (FTimer != null)
                    {
                        FTimer.Close();
                        FTimer.Dispose();
                        FTimer = null;
                    }
                    if (FMessageQueue != null)
                    {
                        // The queue is stopped before it is disposed.
                        FMessageQueue.StopDispatchQueue();
                        FMessageQueue.Dispose();
                        FMessageQueue = null;
                    }
                }
                // The finalizer path releases nothing here; only Dispose(true) stops the timer and
                // the queue.
                disposed = true;
            }
        }

        #region Construct and Destructor
        /// <summary>
        /// <see cref="object"/>
        /// </summary>
        public TBaseCopyData()
        {
            FSyncPoint = 0;
            FEngineNotResponse = false;

            FSelfHandle = IntPtr.Zero;
            FTargetHandle = IntPtr.Zero;

            FHandshakeStatus = TInitialHandshake.hsWaiting;
            FMessageQueue = null;
            FTimer = null;

            SynLock = new object();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TBaseCopyData()
        {
            Dispose(false);
        }
        #endregion
        // When sending event handle, get and set HandShakeHandle.
        #region public member
        /// <summary>
        /// Progress event handler.
        /// </summary>
        public EngineEventHandler OnProgress;

        /// <summary>
        /// Complete event handler.
        /// </summary>
        public EngineEventHandler OnComplete;

        /// <summary>
        /// Called when heartbeat detects that the target does not respond.
        /// </summary>
        public EngineEventHandler OnLostCommunication;

        /// <summary>
        /// Execute non-dispatch event handler.
        /// </summary>
        public ExecuteNonDispatchEventHandler OnExecuteNonDispatch;

        /// <summary>
        /// Window's handle, it is used to send copy data.
        /// </summary>
        public IntPtr SelfHandle
        {
            set { FSelfHandle = value; }
            get { return FSelfHandle; }
        }

        /// <summary>
        /// Send copy data to this window.
        /// </summary>
        public IntPtr TargetHandle
        {
            set { FTargetHandle = value; }
            get { return FTargetHandle; }
        }

        /// <summary>
        /// Initial handshake status.
        /// </summary>
        public TInitialHandshake HandshakeStatus
        {
            set { FHandshakeStatus = value; }
            get { return FHandshakeStatus;}
        }

        /// <summary>
        /// Message's queue
        /// </summary>
        public TDispatchQueue MessageQueue
        {
            set { FMessageQueue = value; }
            get { return FMessageQueue; }
        }

        /// <summary>
        /// TMessageingThread is running, but COM objects is error, 
        /// messages cannot be dispatched and engine not responding.
        /// </summary>
        public Boolean EngineNotResponse
        {
            get { return FEngineNotResponse; }
        }

        /// <summary>
        /// create send message queue.
        /// </summary>
        public Boolean WithQueue
        {
            set { CreateMessageQueue(value); }
        }

        /// <summary>
        /// set heartbeat interval.
        /// </summary>
        public UInt32 HBInterval
        {
            set { SetHeartbeatInterval(value); }
        }

        /// <summary>
        /// set heartbeat start or stop.
        /// </summary>
        public Boolean EnableHeartbeat
        {
            set { SetHeartbeat(value); }
        }
        #endregion
        // Constructor, dispose and other fuctions
        #region public function

        /// <summary>
        /// this function is used to send message, when this message is sent, according to SendMessageTimeout function.
        /// some fixed parameters is set inside, you can do call SendXml(TXmlMessage aXml, UInt32 aTimeout) function to set aTimeout parameter by yourself.
        /// </summary>
        /// <param name="aXml">message's xml, msgType</param>
        /// <returns>wparam(HRESULT or BOOLEAN return type), lparam(IntPtr) is -1</returns>
        public Int32 SendXml(TXmlMessage aXml)
        {
            lock (SynLock)
            {
                // The lock covers only this overload. Heartbeat sends and direct calls to the
                // timeout overload are not serialized with it.
                return SendXml(aXml, 10000);
            }
        }

        /// <summary>
        /// this function is used to send message, when this message is sent, according to SendMessageTimeout function.
        /// </summary>
        /// <param name="aXml">message's xml, msgType</param>
        /// <param name="aTimeout">message timeout parameter in SendMessageTimeout function</param>
        /// <returns>TExecutionResult or -1879048193(when target window shuts down)</returns>
        public Int32 SendXml(TXmlMessage aXml, UInt32 aTimeout)  
        {
            IntPtr TheSelfHandle = IntPtr.Zero;
            IntPtr RetVal = IntPtr.Zero;

            TWin32API.COPYDATASTRUCT csData = new TWin32API.COPYDATASTRUCT();
            csData.dwData = new IntPtr((int)aXml.MsgType);

            // Encoding.Unicode is UTF-16 little-endian despite the variable name. The receiver
            // must decode cbData bytes as UTF-16, for example 2 bytes per character of
            // "<Heartbeat/>".
            Encoding BigEndian = System.Text.Encoding.Unicode;
            Byte[] XmlData = BigEndian.GetBytes(aXml.Xml);

            csData.cbData = BigEndian.GetByteCount(aXml.Xml);
            // Both the byte array and the COPYDATASTRUCT are pinned so that the addresses passed
            // to SendMessageTimeout stay valid during the synchronous call. They are freed in
            // finally on every path.
            GCHandle GCH = GCHandle.Alloc(XmlData, GCHandleType.Pinned);
            csData.lpData = GCH.AddrOfPinnedObject();

            // Alloc boxes the struct, so lpData and cbData must be set before this point; later
            // changes to csData are not seen by the target.
            GCHandle GCHCopy = GCHandle.Alloc(csData, GCHandleType.Pinned);

            try
            {
                if (!IsTargetReady())
                {
                    // Message pending destination is error, for some reason COM Object is error.
                    TBaseLogMessage.SendWarning(LogCategory.CopyData, "IsTargetReady return false in SendXml");
                    // Returned as a failure sentinel that heartbeat treats as less than 1.
                    return -1879048193;
                }

                // CopyData
                if (aXml.MsgType == TMsgType.mtCopyDataHandle)
                {
                    // wParam carries this window's handle only for mtCopyDataHandle messages; all
                    // other types send zero.
                    TheSelfHandle = FSelfHandle;
                }

                UIntPtr OutResult = UIntPtr.Zero;
                // ABORTIFHUNG returns at once if the target is hung, and NOTIMEOUTIFNOTHUNG lets a
                // responsive target take longer than aTimeout.
                TWin32API.SendMessageTimeoutFlags Flags = TWin32API.SendMessageTimeoutFlags.SMTO_ABORTIFHUNG | TWin32API.SendMessageTimeoutFlags.SMTO_NOTIMEOUTIFNOTHUNG;
                RetVal = TWin32API.SendMessageTimeout(FTargetHandle, C_WMCopyData, TheSelfHandle, GCHCopy.AddrOfPinnedObject(),
                    Flags, aTimeout, out OutResult);
                if (RetVal == IntPtr.Zero)
                {
                    //1460 timeout error
                    Int32 ErrorCode = Marshal.GetLastWin32Error();

                    if (ErrorCode == 1460)
                    {
                        TBaseLogMessage.SendLog(LogCategory.CopyData, "Send message timeout in SendXml.");
                    }
                    else if (ErrorCode == 1400)
                    {
                        TBaseLogMessage.SendLog(LogCategory.CopyData, "Invalid window handle in SendXml.");
                    }
                    else
                    {
                        TBaseLogMessage.SendLog(LogCategory.CopyData, "Unhandle error in SendXml.");
                    }
                }
                else if (aXml.MsgType == TMsgType.mtExecute || aXml.MsgType == TMsgType.mtExecuteNonDispatch)
                {
                    // Only execute types return the receiver's reply. The reply's 32 bits are
                    // reinterpreted as a signed value, so an HRESULT keeps its sign.
                    Int32 Code = unchecked((Int32)OutResult.ToUInt64());
                    return Code;
                }
            }
            finally
            {
                GCHCopy.Free();
                GCH.Free();
            }

            // Other types return SendMessageTimeout's own result: 0 on failure and nonzero on
            // success, regardless of the receiver's reply.
            return RetVal.ToInt32();
        }

        /// <summary>
        /// When Plug-Ins are detach, Message Queue is datacted from 
        /// SendCopyData control.
        /// </summary>
        internal void Detach()
        {
            if (MessageQueue != null)
            {
                MessageQueue.Detach();
            }
        }
        #endregion
    }
}
