/*
 * Exchanges XML messages with another window through WM_COPYDATA, using a hidden button as the
 * receiving window. Incoming messages reach WndProc and are decoded in Get_COPYDATA_Message. By
 * the type carried in dwData, they complete the handshake, run OnExecuteNonDispatch, raise
 * OnProgress and OnComplete directly or through a TDispatchQueue worker thread, or close the
 * parent form. Outgoing messages go through SendXml, which refuses to send until IsTargetReady
 * passes. An optional timer sends heartbeats through SendXml and raises OnLostCommunication when
 * one fails, so FSyncPoint, FEngineNotResponse and FHandshakeStatus are shared by the UI thread,
 * the timer thread and these calls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ZenmeMex.Common.DebugLog;

namespace ZenmeMex.Common
{
    // Don't show it in toolbox
    [ToolboxItem(false)]

    public class TCopyData : Button
    {
        /// <summary>
        /// Hands queued progress and completion messages to the owning control's OnProgress and
        /// OnComplete on one worker thread, which the first Push starts, so those handlers run off
        /// the UI thread.
        /// </summary>
        class TDispatchQueue : BaseDispose
        {
            /// <summary>
            /// bStop asks DispatchMessage to leave its loop and bEnded is its answer; both are
            /// volatile because the worker thread and the stopping thread read each other's writes.
            /// </summary>
            private volatile bool bStop = false;
            private volatile bool bEnded = false;
            /// <summary>
            /// A synchronized wrapper, so Push on the UI thread and Dequeue on the worker need no
            /// extra lock.
            /// </summary>
            private Queue SynEventQueue = null;
            private TCopyData FCopyData = null;
            private Thread DispatchThread = null;

            public TDispatchQueue(TCopyData aCopyData) : base()
            {
                bStop = false;
                bEnded = false;
                SynEventQueue = Queue.Synchronized(new Queue());
                FCopyData = aCopyData;
                DispatchThread = null;
            }

            ~TDispatchQueue()
            {
                Dispose(false);
            }

            protected override void Dispose(Boolean disposing)
            {
                if (disposed)
                {
                    if (disposing)
                    {
                        if (SynEventQueue != null)
                        {
                            while(SynEventQueue.Count > 0)
                            {
                                Thread.Sleep(1);
                            }
                            if ((DispatchThread != null) && bStop)
                            {
                                DispatchThread = null;
                            }
                            SynEventQueue = null;
                        }

                        if (FCopyData != null)
                        {
                            FCopyData = null;
                        }

                    }
                    disposed = true;
                }
            }

            /// <summary>
            /// Blocks until the worker has left its loop, pumping the message queue meanwhile so
            /// this thread keeps handling window messages. It returns at once if Push never started
            /// the thread. Messages still queued when bStop is set are not dispatched.
            /// </summary>
            public void StopDispatchQueue()
            {
                if (DispatchThread == null)
                {
                    return;
                }
                bStop = true;
                while (!bEnded)
                {
                    Application.DoEvents();
                    Thread.Sleep(1);
                }
            }

            /// <summary>
            /// Worker loop that polls the queue every millisecond and dispatches one message per
            /// pass by its type; a message of any other type is dequeued and dropped.
            /// </summary>
            public void DispatchMessage()
            {
                while(!bStop)
                {
                    if (SynEventQueue.Count > 0)
                    {
                        TXmlMessage xmlMsg = (TXmlMessage)SynEventQueue.Dequeue();
                        if (xmlMsg.MsgType == TMsgType.mtProgress)
                        {
                            FCopyData.OnProgress(xmlMsg.Xml);
                        }
                        else if (xmlMsg.MsgType == TMsgType.mtComplete)
                        {
                            FCopyData.OnComplete(xmlMsg.Xml);
                        }
                        Application.DoEvents();
                    }
                    Thread.Sleep(1);
                }
                // StopDispatchQueue waits for this flag.
                bEnded = true;
            }

            /// <summary>
            /// Enqueues before starting the thread, so the worker's first pass already finds the
            /// message. The thread is created only on the first push, and the call spins until it
            /// is running.
            /// </summary>
            public void Push(TXmlMessage aXmlMsg)
            {
                SynEventQueue.Enqueue(aXmlMsg);
                if (DispatchThread == null)
                {
                    DispatchThread = new Thread(new ThreadStart(DispatchMessage));
                    DispatchThread.Name = "CopyData.Thread";
                    DispatchThread.Start();
                    while(!DispatchThread.IsAlive)
                    {
                        // Do nothing here
                    }
                }
            }
        }

        private delegate void TGetCDHandle();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Heartbeat gate, changed with Interlocked: 0 means idle, 1 means a tick is sending, and
        /// -1 means heartbeats are stopped until SetHeartbeat(true) resets it.
        /// </summary>
        private int FSyncPoint = 0;
        /// <summary>
        /// Set when a readiness check or heartbeat fails. Nothing in this class clears it after
        /// construction, so from then on SendXml refuses to send.
        /// </summary>
        private Boolean FEngineNotResponse = false;
        private IntPtr FTargetHandle = IntPtr.Zero;
        /// <summary>
        /// Starts at hsWaiting, which makes IsTargetReady fail until a mtCopyDataHandle message
        /// arrives or a caller sets HandshakeStatus.
        /// </summary>
        private TInitialHandshake FHandshakeStatus = TInitialHandshake.hsWaiting;
        private TDispatchQueue FMessageQueue = null;
        private System.Timers.Timer FTimer = null;

        /// <summary>
        /// Serialises the one-argument SendXml calls; the heartbeat calls the two-argument overload
        /// and does not take this lock.
        /// </summary>
        private Object SynLock = null;
        
        public EngineEventHandler OnProgress = null;
        public EngineEventHandler OnComplete = null;
        public EngineEventHandler OnLostCommunication = null;
        public ExecuteNonDispatchEventHandler OnExecuteNonDispatch = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();          
        }

        /// <summary>
        /// hsNone skips the window check entirely, and only other settled states ask TWin32API. A
        /// false answer is cached in FEngineNotResponse, so later calls fail at the first test
        /// without asking again.
        /// </summary>
        private Boolean IsTargetReady()
        {
            if ((FHandshakeStatus == TInitialHandshake.hsWaiting) || FEngineNotResponse)
            {
                return false;
            }

            if (FHandshakeStatus == TInitialHandshake.hsNone)
            {
                return true;
            }

            Boolean target = TWin32API.IsTargetReady(FTargetHandle);
            FEngineNotResponse = !target;
            return target;
        }

        /// <summary>
        /// Only creates a queue: passing false, or passing true when a queue already exists,
        /// changes nothing, so WithQueue cannot remove a queue.
        /// </summary>
        private void CreateMessageQueue(Boolean aValue)
        {
            if (aValue && (FMessageQueue == null))
            {
                FMessageQueue = new TDispatchQueue(this);
            }

            // No need to free queue thread here
        }

        /// <summary>
        /// Builds the XML passed to OnLostCommunication, for example a Heartbeat element holding
        /// this control's window handle and a failing SendXml result such as 0.
        /// </summary>
        private String ConstructHeartbeatXml(IntPtr aHandle, int aErrorCode)
        {
            StringBuilder xmlString = new StringBuilder();

            using (XmlWriter writer = XmlWriter.Create(xmlString, TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Heartbeat");
                TXMLOperator.WriteNode(writer, "EngineHandle", aHandle.ToString(), false);
                TXMLOperator.WriteNode(writer, "ErrorCode", aErrorCode.ToString(), false);
                writer.WriteEndDocument();
                writer.Close();
            }
            return xmlString.ToString();
        }

        /// <summary>
        /// Runs on a timer thread. The timer is stopped first so a slow send cannot overlap the
        /// next tick. The compare-exchange claims FSyncPoint only from 0; when it holds 1 or -1,
        /// the tick does nothing but restart the timer.
        /// </summary>
        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            FTimer.Stop();
            int sync = Interlocked.CompareExchange(ref FSyncPoint, 1, 0);
            if (sync == 0)
            {
                // Stop receiving heartbeat!!!
                if (FEngineNotResponse)
                {
                    // FSyncPoint is set to -1 and the timer stays stopped, so no more heartbeats
                    // are sent after the engine is marked unresponsive.
                    FSyncPoint = -1;
                    return;
                }

                TXmlMessage xmlMsg = new TXmlMessage(TMsgType.mtHeartbeat, "<Heartbeat/>");
                // The timeout equals the interval, so with the default 3000 ms interval a hung
                // target is given 3000 ms. SendXml returns 0 on a failed send and a negative value
                // when the target is not ready, and both are below 1.
                int result = SendXml(xmlMsg, (uint)FTimer.Interval);
                // Without an OnLostCommunication handler, a failed beat takes the else branch and
                // beating continues.
                if ((result < 1) && (OnLostCommunication != null))
                {
                    FEngineNotResponse = true;
                    FSyncPoint = -1;
                    OnLostCommunication(ConstructHeartbeatXml(Handle, result));
                }
                else
                {
                    FSyncPoint = 0;
                    FTimer.Start();
                }
            }
            else
            {
                FTimer.Start();
            }
        }

        /// <summary>
        /// A positive value creates the timer on first use or just changes its interval, without
        /// starting it. A value of 0 stops the timer, marks heartbeats stopped and waits for a tick
        /// that is still sending.
        /// </summary>
        private void SetHeartbeatInterval(uint aValue)
        {
            if (aValue > 0)
            {
                if (FTimer == null)
                {
                    FTimer = new System.Timers.Timer(aValue);
                    // Hook up the Elapsed event for the timer.
                    FTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                    FTimer.AutoReset = true;
                }
                else
                {
                    FTimer.Interval = aValue;
                }
            }
            else
            {
                if (FTimer != null)
                {
                    FTimer.Stop();
                    // This sets -1 from 0 and leaves an existing -1 as it is. It waits only while
                    // a tick holds 1.
                    while (Interlocked.CompareExchange(ref FSyncPoint, -1, 0) == 1)
                    {
                        // Pumps messages while the tick finishes, so this thread keeps processing
                        // window messages during the wait.
                        Application.DoEvents();
                        Thread.Sleep(1);
                    }
                }
            }
        }

        /// <summary>
        /// True creates a 3000 ms timer if none exists, keeping any interval set earlier through
        /// HBInterval, and then starts it; false is the same as setting HBInterval to 0.
        /// </summary>
        private void SetHeartbeat(Boolean aValue)
        {
            if (aValue)
            {
                if (FTimer == null)
                {
                    SetHeartbeatInterval(1000 * 3);
                }
                // A sync point left at -1 by an earlier stop is reset so the ticks send again.
                Interlocked.CompareExchange(ref FSyncPoint, 0, -1);
                FTimer.Start();
            }
            else
            {
                SetHeartbeatInterval(0);
            }
        }

        /// <summary>
        /// Reads the COPYDATASTRUCT from lParam, copies cbData bytes out of the sender's buffer and
        /// picks the decoding from a leading byte-order mark, falling back to UTF-16 little-endian,
        /// which is what SendXml sends. For the types that reply, aMessage.Result is set and
        /// ReplyMessage is called when the message came through SendMessage, so the sender is
        /// released.
        /// </summary>
        private void Get_COPYDATA_Message(ref Message aMessage)
        {
            Int32 Result = 0;
            TWin32API.COPYDATASTRUCT cds = (TWin32API.COPYDATASTRUCT)aMessage.GetLParam(typeof(TWin32API.COPYDATASTRUCT));

            Byte[] buffer = new Byte[cds.cbData];
            Marshal.Copy(cds.lpData, buffer, 0, cds.cbData);
            Encoding codepage;
            String xmlDoc = String.Empty;
            // An empty payload leaves xmlDoc as String.Empty.
            if (cds.cbData > 0)
            {
                if ((buffer[0] == 255) && (buffer[1] == 254))
                {
                    codepage = Encoding.Unicode;
                }
                else if ((buffer[0] == 254) && (buffer[1] == 255))
                {
                    codepage = Encoding.BigEndianUnicode;
                }
                else if ((buffer[0] == 239) && (buffer[1] == 187) && (buffer[2] == 191))
                {
                    codepage = Encoding.UTF8;
                }
                else
                {
                    codepage = Encoding.Unicode;
                }

                xmlDoc = codepage.GetString(buffer);
            }

            TXmlMessage xmlmsg = new TXmlMessage((TMsgType)cds.dwData.ToInt32(), xmlDoc);
            switch (xmlmsg.MsgType)
            {
                // Handshake: replies first, then stores the sender's window handle from wParam,
                // after which IsTargetReady checks that window.
                case TMsgType.mtCopyDataHandle:
                    aMessage.Result = IntPtr.Zero;
                    if (TWin32API.InSendMessage())
                    {
                        TWin32API.ReplyMessage(IntPtr.Zero);
                    }
                    this.FTargetHandle = aMessage.WParam;
                    this.FHandshakeStatus = TInitialHandshake.hsCompleted;
                    break;

                // The handler's return value is both the message result and the reply, and SendXml
                // on the sending side hands it back as an int.
                case TMsgType.mtExecuteNonDispatch:
                    Result = OnExecuteNonDispatch(xmlmsg.Xml);
                    aMessage.Result = new IntPtr(Result);
                    if (TWin32API.InSendMessage())
                    {
                        TWin32API.ReplyMessage(new IntPtr(Result));
                    }
                    break;

                // Both types reply 1, whether queued or handled inline; when handled inline, the
                // handler runs on this thread before the reply.
                case TMsgType.mtProgress:
                case TMsgType.mtComplete:
                    if (FMessageQueue != null)
                    {
                        FMessageQueue.Push(xmlmsg);
                    }
                    else
                    {
                        if (xmlmsg.MsgType == TMsgType.mtProgress)
                        {
                            OnProgress(xmlmsg.Xml);
                        }
                        else
                        {
                            OnComplete(xmlmsg.Xml);
                        }
                    }
                    aMessage.Result = new IntPtr(1);
                    if (TWin32API.InSendMessage())
                    {
                        TWin32API.ReplyMessage(new IntPtr(1));
                    }
                    break;

                // Replies first, then posts Close to the parent window, so the parent closes after
                // this message returns.
                case TMsgType.mtCloseOOP:
                    aMessage.Result = new IntPtr(0);
                    if (TWin32API.InSendMessage())
                    {
                        TWin32API.ReplyMessage(new IntPtr(0));
                    }

                    TWin32API.PostMessage(this.Parent.Handle, TWM.Close, IntPtr.Zero, IntPtr.Zero);
                    break;

                // Execute and heartbeat messages are accepted without handling, and Result is left
                // as it came in.
                case TMsgType.mtExecute:
                    break;

                case TMsgType.mtHeartbeat:
                    break;
            }
        }

        /// <summary>
        /// Order matters: heartbeats are stopped and any running tick is waited for before the
        /// timer is freed, and the dispatch thread is stopped before its queue is disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                SetHeartbeatInterval(0);

                if (FTimer != null)
                {
                    FTimer.Close();
                    FTimer.Dispose();
                    FTimer = null;
                }

                if (FMessageQueue != null)
                {
                    FMessageQueue.StopDispatchQueue();
                    FMessageQueue.Dispose();
                    FMessageQueue = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only WM_COPYDATA is taken over, and it does not reach the base button's handler.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            Int32 msgID = aMessage.Msg;
            if (msgID == TWM.COPYDATA)
            {
                Get_COPYDATA_Message(ref aMessage);
            }
            else
            {
                base.WndProc(ref aMessage);
            }
        }

        /// <summary>
        /// The location at y = -30 and the removal from the tab order keep the button out of sight
        /// while its window handle receives messages.
        /// </summary>
        public TCopyData()
        {
            InitializeComponent();

            FSyncPoint = 0;
            FEngineNotResponse = false;
            FTargetHandle = IntPtr.Zero;
            FHandshakeStatus = TInitialHandshake.hsWaiting;
            FMessageQueue = null;
            FTimer = null;
            this.Location = new System.Drawing.Point(0, -30);
            SynLock = new Object();
            TabStop = false;
        }

        ~TCopyData()
        {
            Dispose(false);
        }

        public IntPtr TargetHandle
        {
            set { FTargetHandle = value; }
            get { return FTargetHandle; }
        }

        public Boolean EngineNotResponse
        {
            get { return FEngineNotResponse; }
        }

        public TInitialHandshake HandshakeStatus
        {
            set { FHandshakeStatus = value; }
            get { return FHandshakeStatus; }
        }

        /// <summary>
        /// Only true has an effect; see CreateMessageQueue.
        /// </summary>
        public Boolean WithQueue
        {
            set { CreateMessageQueue(value); }
        }

        /// <summary>
        /// Value in milliseconds; 0 stops heartbeats.
        /// </summary>
        public uint HBInterval
        {
            set { SetHeartbeatInterval(value); }
        }

        public Boolean EnableHeartbeat
        {
            set { SetHeartbeat(value); }
        }

        /// <summary>
        /// Uses a 10000 ms timeout under SynLock, so concurrent callers of this overload send one
        /// at a time.
        /// </summary>
        public Int32 SendXml(TXmlMessage aXml)
        {
            Int32 msgResult;
            lock (SynLock) 
            {
                msgResult = SendXml(aXml, 10000);
            }
            return msgResult;
        }

        /// <summary>
        /// Encodes the XML as UTF-16 little-endian and pins the bytes and the COPYDATASTRUCT for
        /// the duration of the send; the finally block frees both handles on every path. Returns an
        /// unchecked negative constant when the target is not ready, the reply value for mtExecute
        /// and mtExecuteNonDispatch, and otherwise the SendMessageTimeout result, which is 0 when
        /// the send failed.
        /// </summary>
        public Int32 SendXml(TXmlMessage aXml, uint aTimeout)
        {
            IntPtr handle = IntPtr.Zero;
            IntPtr resultAddress = IntPtr.Zero;
            IntPtr sendResult = IntPtr.Zero;

            TWin32API.COPYDATASTRUCT cds;
            cds = new TWin32API.COPYDATASTRUCT();
            // dwData carries the message type, and the receiver casts it back.
            cds.dwData = new IntPtr((Int32)aXml.MsgType);

            Encoding codepage = Encoding.Unicode;
            Byte[] buffer = codepage.GetBytes(aXml.Xml);

            cds.cbData = codepage.GetByteCount(aXml.Xml);

            GCHandle xmlhc = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            cds.lpData = xmlhc.AddrOfPinnedObject();

            GCHandle cdshc = GCHandle.Alloc(cds, GCHandleType.Pinned);
            IntPtr copyDataStruct = cdshc.AddrOfPinnedObject();

            try
            {
                if (!IsTargetReady())
                {
                    TLogMessage.SendWarning(LogCategory.CopyData, "IsTargetReady return false in SendXml");
                    return unchecked((Int32)0x8FFFFFFF);
                }

                // Only the handshake message passes this window's handle as wParam, which the
                // receiver stores as its target.
                if (aXml.MsgType == TMsgType.mtCopyDataHandle)
                {
                    handle = this.Handle;
                }

                // With these flags the call returns at once if the target appears hung, and a
                // target that is busy but not hung is waited for past the timeout.
                TWin32API.SendMessageTimeoutFlags sendFlags = TWin32API.SendMessageTimeoutFlags.SMTO_ABORTIFHUNG | TWin32API.SendMessageTimeoutFlags.SMTO_NOTIMEOUTIFNOTHUNG;
                UIntPtr returnValue = UIntPtr.Zero;

                sendResult = TWin32API.SendMessageTimeout(FTargetHandle, TWM.COPYDATA, handle, copyDataStruct, sendFlags, aTimeout, out returnValue);
                if (sendResult == IntPtr.Zero)
                {
                    int lastError = Marshal.GetLastWin32Error();
                    if (lastError == 1460)
                    {
                        // This operation returned because the timeout period expired.
                        TLogMessage.SendLog(LogCategory.CopyData, "Send message timeout in SendXml.");
                    }
                    else if (lastError == 1400)
                    {
                        // Invalid window handle.
                        
                        // Suppress this message to avoid its effect on auto-recovery feature.
                        TLogMessage.SendLog(LogCategory.CopyData, "Invalid window handle in SendXml.");
                    }
                    else
                    {
                        // Unhandled Error
                        // Suppress this message to avoid its effect on auto-recovery feature.                        
                        TLogMessage.SendLog(LogCategory.CopyData, "Unhandle error in SendXml.");
                    }
                }
                else if ((aXml.MsgType == TMsgType.mtExecute) || (aXml.MsgType == TMsgType.mtExecuteNonDispatch))
                {
                    // The reply is a pointer-sized value and only its low 32 bits are kept, so
                    // 0xFFFFFFFF becomes -1.
                    int retInt = unchecked((int)returnValue.ToUInt64());
                    return retInt;
                }
            }
            finally
            {
                cdshc.Free();
                xmlhc.Free();
            }
            // Reached for the other message types and for failed sends, where it returns 0.
            return sendResult.ToInt32();
        }
    }
}
