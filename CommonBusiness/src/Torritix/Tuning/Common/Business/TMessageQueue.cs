/*
 * Queues messages for loaded modules and delivers them on a separate thread, through handler lists
 * in MessageEventLink where one index links a location to its string and object handlers.
 * InsertMessageToQueue appends under the instance mutex and starts an STA flush thread when none
 * is draining; FlushMsg pops until the list is empty, broadcasting to every index or resolving one
 * target through GetMessageEventID, which can ask the Main module to open a missing one. Results
 * land in the public MessageReturn and MessagesReturn fields. The immediate send methods skip the
 * queue and call handlers on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Torritix.Tuning.Common.Business.DebugLog;
using System.Xml;

namespace Torritix.Tuning.Common.Business
{
    public class TMessageQueue
    {
        protected bool disposed;
        /// <summary>
        /// Result of the last targeted message that ran a handler; each later one overwrites it, so
        /// a caller that waited sees whatever the final message of that flush set.
        /// </summary>
        public object MessageReturn;
        /// <summary>
        /// One slot per handler index from the last broadcast of an object command; string
        /// broadcasts leave it untouched.
        /// </summary>
        public object[] MessagesReturn;
        private Thread thdFlushMsg;
        /// <summary>
        /// True from the insert that starts a flush thread until FlushMsg finds the list empty or
        /// the thread fails; read and written only while mut is held.
        /// </summary>
        private bool bolFlushing;
        /// <summary>
        /// A queued message: a non-empty strTheMessage selects the string handler, otherwise a
        /// non-null objTheCommand selects the object handler.
        /// </summary>
        public class AMessage
        {
            #region Fields
            public string strTheMessage = "";
            public object objTheCommand;
            public object objTheMessage;
            public TMessageLocation MessageTo;
            public bool bolWaitForReturn;
            /// <summary>
            /// Link to the following queued message; Pop clears it on the message it returns.
            /// </summary>
            public AMessage NextMessage = null;
            #endregion
        }
        /// <summary>
        /// Singly linked FIFO with no locking of its own; only the head is stored, so LastMessage,
        /// Add and MsgCount each walk the whole chain.
        /// </summary>
        public class AMessages
        {
            #region Fields
            private AMessage _FirstMessage = null;
            #endregion

            #region Properties
            public AMessage FirstMessage
            {
                get { return _FirstMessage; }
                set { _FirstMessage = value; }
            }

            public AMessage LastMessage
            {
                get
                {
                    if (_FirstMessage == null)
                        return null;
                    AMessage LastMsg = _FirstMessage;
                    while (LastMsg.NextMessage != null)
                        LastMsg = LastMsg.NextMessage;
                    return LastMsg;
                }
            }

            #endregion


            #region Methods
            /// <summary>
            /// Appends at the tail and keeps the new message's own NextMessage, so a message that
            /// still links onward appends its whole chain.
            /// </summary>
            public void Add(AMessage aNewMessage)
            {
                if (LastMessage == null)
                    _FirstMessage = aNewMessage;
                else
                    LastMessage.NextMessage = aNewMessage;
            }

            /// <summary>
            /// Removes and returns the head, or null when empty; clearing the returned message's
            /// link stops it from holding on to the rest of the list.
            /// </summary>
            public AMessage Pop()
            {
                if (_FirstMessage == null)
                    return null;
                else
                {
                    AMessage tmp1 = this._FirstMessage.NextMessage;
                    AMessage Result = _FirstMessage;
                    Result.NextMessage = null;
                    _FirstMessage = tmp1;
                    return Result;
                }
            }
            public int MsgCount
            {
                get
                {
                    int intReturn = 0;
                    AMessage aMessage = this._FirstMessage;
                    while (aMessage != null)
                    {
                        intReturn++;
                        aMessage = aMessage.NextMessage;
                    }
                    return intReturn;
                }
            }
            #endregion
        }

        /// <summary>
        /// Pending messages. FlushMsg locks on this instance, and both FlushMsg and
        /// InsertMessageToQueue guard the list itself with the mutex.
        /// </summary>
        private AMessages SendMessage = new AMessages();


        #region TMessageQueue Methods
        /// <summary>
        /// Registers this queue's location and its two flush callbacks with MessageEventLink, so
        /// messages sent to aSelfLocation are dispatched to them by index.
        /// </summary>
        public TMessageQueue(TMessageLocation aSelfLocation
                            , TMessageFlushOut1 aSelfEvent1
                            , TMessageFlushOut2 aSelfEvent2)
        {
            MessageEventLink.AddMessageEvent(aSelfLocation, aSelfEvent1, aSelfEvent2);
        }

        #region IDisposable Members
        /// <summary>
        /// After Dispose the message list and mutex are null, so a later InsertMessageToQueue or
        /// FlushMsg throws NullReferenceException; the instance must not be used again.
        /// </summary>
        public void Dispose()
        {
            // Disposable object.Dispose of all fields.
            Dispose(true);

            // Unregister object for finalization.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)     // disposing indicates if the Dispose was called explicitly (true), or by the finalizer (false).
        {
            // Explicit Dipose(disposing = true) could be called multiple times. (e.g. by using another locker statement)
            if (!this.disposed)
            {
                if (disposing)
                {
                    // If disposing == true, dispose all NET managed and native references. Managed object reference could be null
                    MessageReturn = null;

                    thdFlushMsg = null;

                    SendMessage = null;

                    if (mut != null)
                    {
                        mut.Close();
                        mut = null;
                    }
                }
                // If disposing == false, don't access any NET managed objects, and don't dispose native resources.
            }
            // Indicate that this instance has been disposed.
            this.disposed = true;
        }

        ~TMessageQueue()
        {
            Dispose(false);
        }

        #endregion

        public void FlushMsg()
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start to flusg message out.");

            // A second FlushMsg on the same queue waits here until the first has emptied the list.
            lock (this.SendMessage)
            {
                while (true)
                {
                    AMessage aMsg;
                    // mut is held only around each Pop, so other threads can keep inserting while
                    // a handler runs. Clearing bolFlushing in the same hold that finds the list
                    // empty means a concurrent insert is either popped by this loop or sees the
                    // flag cleared and starts its own thread.
                    mut.WaitOne();
                    try
                    {
                        aMsg = this.SendMessage.Pop();
                        if (aMsg == null)
                            bolFlushing = false;
                    }
                    finally
                    {
                        mut.ReleaseMutex();
                    }
                    if (aMsg == null)
                        break;
                    if (aMsg != null)
                    {
                        if (aMsg.MessageTo == TMessageLocation.Broadcast)
                        {
                            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Broadcast message to every loaded modules.");
                            // A string broadcast goes out only when the command is null, and its
                            // results are discarded; an object broadcast only when the string is
                            // empty, with one result per index. A message with both or neither set
                            // is dropped.
                            if (aMsg.strTheMessage != "" && aMsg.objTheCommand == null)
                            {
                                for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
                                {
                                    FlushStringMsgToModule(i, aMsg.objTheCommand, aMsg.objTheMessage, aMsg.strTheMessage);
                                }
                            }
                            else if (aMsg.objTheCommand != null && aMsg.strTheMessage == "")
                            {
                                MessagesReturn = new object[MessageEventLink.stringMessageSendEvent.Count];
                                for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
                                {
                                    MessagesReturn[i] = FlushObjectMsgToModule(i, aMsg.objTheCommand, aMsg.objTheMessage);
                                }
                            }
                        }
                        else
                        {
                            // Only the log line is skipped for None; the message is still routed
                            // through GetMessageEventID below.
                            if (aMsg != null && aMsg.MessageTo != TMessageLocation.None)
                            {
                                TBaseLogMessage.SendLog(LogCategory.MessageQueue, string.Format("Send message to module : {0}", ((TMessageLocation)aMsg.MessageTo).ToString()));
                            }

                            // Can open the target module first; -1 means it could not be opened,
                            // and the throw ends this flush and leaves later messages queued.
                            int i = GetMessageEventID(aMsg.MessageTo);
                            if (i < 0)
                            {
                                Exception ex = new Exception(rcCommonBusiness.StartModuleFromMainIsNullOrUnableToOpenModule);
                                throw ex;
                            }

                            // A non-empty string takes precedence over a command; a message with
                            // neither leaves MessageReturn unchanged.
                            if (aMsg.strTheMessage != "")
                                this.MessageReturn = FlushStringMsgToModule(i, aMsg.objTheCommand, aMsg.objTheMessage, aMsg.strTheMessage);
                            else if (aMsg.objTheCommand != null)
                                this.MessageReturn = FlushObjectMsgToModule(i, aMsg.objTheCommand, aMsg.objTheMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Body of the flush thread. Errors are logged so they do not end the process.
        /// </summary>
        private void FlushMsgThread()
        {
            try
            {
                FlushMsg();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged.
                TBaseLogMessage.SendError(LogCategory.MessageQueue, ex.Message);
                // Clearing bolFlushing after a failure lets the next InsertMessageToQueue start a
                // fresh thread; without it the flag would stay set and no thread would drain the
                // remaining messages.
                mut.WaitOne();
                bolFlushing = false;
                mut.ReleaseMutex();
            }
        }

        /// <summary>
        /// Maps a location to an OpenModule request and sends it synchronously to the Main module's
        /// string handler; success needs the reply to be exactly
        /// &lt;OpenModule&gt;Complete&lt;/OpenModule&gt;. SQLab, SingleSQLab and DB2_TuningLab
        /// share one request, and any unlisted location, Main included, returns false without
        /// sending.
        /// </summary>
        private bool OpenModulePage(TMessageLocation aSendlocation)
        {
            string tmpPara = "";
            #region select
            switch (aSendlocation)
            {
                case TMessageLocation.BatchOptimizer:
                    tmpPara = @"<OpenModule>BatchOptimizer</OpenModule>";
                    break;
                case TMessageLocation.SQLab:
                case TMessageLocation.SingleSQLab:
                case TMessageLocation.DB2_TuningLab:
                    tmpPara = @"<OpenModule>SQLLab</OpenModule>";
                    break;
                case TMessageLocation.Outlines:
                    tmpPara = @"<OpenModule>Outlines</OpenModule>";
                    break;
                case TMessageLocation.Analyzer:
                    tmpPara = @"<OpenModule>Analyzer</OpenModule>";
                    break;
                case TMessageLocation.Inspector:
                    tmpPara = @"<OpenModule>Inspector</OpenModule>";
                    break;
                case TMessageLocation.Scanner:
                    tmpPara = @"<OpenModule>Scanner</OpenModule>";
                    break;
                case TMessageLocation.Queue:
                    tmpPara = @"<OpenModule>Queue</OpenModule>";
                    break;
                case TMessageLocation.UIA:
                    tmpPara = @"<OpenModule>UIA</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_Scanner:
                    tmpPara = @"<OpenModule>ScannerMS</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_TuningLab:
                    tmpPara = @"<OpenModule>SQLLabMS</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_ManagePlanGuides:
                    tmpPara = @"<OpenModule>MgrPlanGuidesMS</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_UIA:
                    tmpPara = @"<OpenModule>UIAMS</OpenModule>";
                    break;
                default:
                    return false;
            }
            #endregion
            // If Main itself has no handler, GetMessageEventID for Main gets false from this
            // method's default case and SendMessageImmediately throws, so the exception rather
            // than false reaches the caller.
            return (string)this.SendMessageImmediately(TMessageLocation.Main, null, null, tmpPara) == "<OpenModule>Complete</OpenModule>";
        }

        /// <summary>
        /// Calls the object handler at index aLoc; a negative index is logged and a missing handler
        /// is skipped, both giving null.
        /// </summary>
        private object FlushObjectMsgToModule(int aLoc, object aCommand, object aMessageObject)
        {
            object objResult = null;
            if (aLoc < 0)
            {
                TBaseLogMessage.SendError(LogCategory.MessageQueue, "FlushObjectMsgToModule with incorrect index loc.");
                return objResult;
            }
            if (MessageEventLink.ObjectMessageSendEvent[aLoc] != null)
            {
                TBaseLogMessage.SendLog(LogCategory.MessageQueue, String.Format("Execute ObjectMessageSendEvent {0}", MessageEventLink.ObjectMessageSendEvent[aLoc].ToString()));
                objResult = MessageEventLink.ObjectMessageSendEvent[aLoc](aCommand, aMessageObject);
            }
            return objResult;
        }

        /// <summary>
        /// Same as FlushObjectMsgToModule for the string handler, giving an empty string when
        /// nothing runs; aMessageReturn is passed as the handler's third argument.
        /// </summary>
        private string FlushStringMsgToModule(int aLoc, object aCommand, object aMessageSend, string aMessageReturn)
        {
            string strResult = "";
            if (aLoc < 0)
            {
                TBaseLogMessage.SendError(LogCategory.MessageQueue, "FlushObjectMsgToModule with incorrect index loc.");
                return strResult;
            }
            if (MessageEventLink.stringMessageSendEvent[aLoc] != null)
            {
                TBaseLogMessage.SendLog(LogCategory.MessageQueue, String.Format("Execute ObjectMessageSendEvent {0}", MessageEventLink.stringMessageSendEvent[aLoc].ToString()));
                strResult = MessageEventLink.stringMessageSendEvent[aLoc](aCommand, aMessageSend, aMessageReturn);
            }
            return strResult;
        }

        /// <summary>
        /// A location counts as loaded when it is listed and at least one of its handlers is set.
        /// Otherwise Main is asked to open it and the index is looked up again, which is still -1
        /// if the module did not register.
        /// </summary>
        private int GetMessageEventID(TMessageLocation aLocation)
        {
            int intMsgID = MessageEventLink.MessageLocation.IndexOf(aLocation);
            if (intMsgID < 0 || (MessageEventLink.stringMessageSendEvent[intMsgID] == null && MessageEventLink.ObjectMessageSendEvent[intMsgID] == null))
            {
                TBaseLogMessage.SendLog(LogCategory.MessageQueue, String.Format("Module load up : {0}", aLocation.ToString()));
                if (!OpenModulePage(aLocation))
                {
                    intMsgID = -1;
                    TBaseLogMessage.SendError(LogCategory.MessageQueue, "Unable to start module from main form.");
                }
                else
                {
                    intMsgID = MessageEventLink.MessageLocation.IndexOf(aLocation);
                }
            }
            return intMsgID;
        }

        /// <summary>
        /// One mutex per queue instance, guarding its own SendMessage. Dispose closes it and sets
        /// it to null.
        /// </summary>
        private Mutex mut = new Mutex();

        /// <summary>
        /// Enqueues the message and, when aBolWaitForReturn is set, blocks by polling every 100 ms
        /// until the flush thread has stopped, after which MessageReturn or MessagesReturn hold the
        /// results.
        /// </summary>
        public void InsertMessageToQueue(TMessageLocation aMsgTo, string aStrMsg, object aCommand, object aObjMsg, bool aBolWaitForReturn)
        {
            AMessage aMessage = new AMessage();
            aMessage.MessageTo = aMsgTo;
            aMessage.strTheMessage = aStrMsg;
            aMessage.objTheCommand = aCommand;
            aMessage.objTheMessage = aObjMsg;
            aMessage.bolWaitForReturn = aBolWaitForReturn;

            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Lock 2");
            bool bolStartFlush = false;
            try
            {
                mut.WaitOne();

                SendMessage.Add(aMessage);
                // Only the insert that finds bolFlushing clear starts a thread, and it sets the
                // flag in the same mutex hold, so two racing inserts cannot both start one.
                bolStartFlush = !bolFlushing;
                bolFlushing = true;
            }
            finally
            {
                mut.ReleaseMutex();
            }
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Unlock 2");

            // A new flush thread starts only when no flush thread is still draining the queue.
            if (bolStartFlush)
            {
                TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start a new thread to flush message queue.");
                thdFlushMsg = new Thread(this.FlushMsgThread);
                // The flush thread takes the caller's UI culture and an STA apartment, so handlers
                // run with the caller's culture and can use components that need a single-threaded
                // apartment.
                thdFlushMsg.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thdFlushMsg.SetApartmentState(ApartmentState.STA);
                thdFlushMsg.Start();
            }

            // When no thread was started here, the wait is on the thread already draining, which
            // also flushes earlier messages and any later inserts before it stops.
            if (aBolWaitForReturn && Thread.CurrentThread != thdFlushMsg)
            {
                // This waits for whichever thread is stored in the field. It returns once that
                // thread ends, including when the thread ends by throwing. The flush thread
                // itself does not wait for its own end.
                while (thdFlushMsg.ThreadState != ThreadState.Stopped)
                {
                    Thread.Sleep(100);
                }
            }
            return;
        }

        /// <summary>
        /// Calls every object handler directly on the caller's thread, bypassing the list and
        /// mutex; slot i matches index i in MessageEventLink and is null where no object handler is
        /// set.
        /// </summary>
        public object[] BroadcastMsgImmediately(object aCommand, object aMessageObjectToSend)
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start BroadcastMsgImmediately.");

            object[] strReturn = new object[MessageEventLink.stringMessageSendEvent.Count];
            for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
            {
                strReturn[i] = FlushObjectMsgToModule(i, aCommand, aMessageObjectToSend);
            }
            return strReturn;
        }

        /// <summary>
        /// Synchronous string send that may first open the target and throws when it cannot; the
        /// reply is the handler's string, or empty when the slot has no string handler.
        /// </summary>
        public object SendMessageImmediately(TMessageLocation aMsgTo, object aCommand, object aMessageSend, string aMessageReturn)
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start SendMessageImmediately.");
            int i = GetMessageEventID(aMsgTo);
            if (i < 0)
            {
                Exception ex = new Exception(rcCommonBusiness.StartModuleFromMainIsNullOrUnableToOpenModule);
                throw ex;
            }
            return FlushStringMsgToModule(i, aCommand, aMessageSend, aMessageReturn);
        }

        /// <summary>
        /// Object counterpart of the overload above, returning the object handler's result, or null
        /// when the slot has none.
        /// </summary>
        public object SendMessageImmediately(TMessageLocation aMsgTo, object aCommand, object aMessageSend)
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start SendMessageImmediately.");
            int i = GetMessageEventID(aMsgTo);
            if (i < 0)
            {
                Exception ex = new Exception(rcCommonBusiness.StartModuleFromMainIsNullOrUnableToOpenModule);
                throw ex;
            }
            return FlushObjectMsgToModule(i, aCommand, aMessageSend);
        }

        /// <summary>
        /// Stricter than GetMessageEventID: both handlers must be set for true, where one is enough
        /// there, and it never tries to open the module.
        /// </summary>
        public bool IsModuleOpened_MessageQueue(TMessageLocation aLocation)
        {
            int i = MessageEventLink.MessageLocation.IndexOf(aLocation);
            return (i >= 0
                            && MessageEventLink.stringMessageSendEvent[i] != null
                            && MessageEventLink.ObjectMessageSendEvent[i] != null);
        }

        /// <summary>
        /// True if any RequestAction element before the closing Status element, or the end of the
        /// text, holds AnalyzeObject, OpenScript or RunScript. Empty input gives false, and
        /// malformed XML makes the reader throw XmlException out of this method.
        /// </summary>
        private bool IsQAITRequest(string aXML)
        {
            bool isQA = false;
            // <RequestAction>OpenScript</RequestAction>
            // <RequestAction>RunScript</RequestAction>
            if (aXML.Length == 0) return isQA;
            using (StringReader theReader = new StringReader(aXML))
            {
                using (XmlReader XMLconfigReader = XmlReader.Create(theReader))
                {
                    string operationItem = "";
                    do
                    {
                        if (XMLconfigReader.NodeType == XmlNodeType.Element && XMLconfigReader.Name == "RequestAction")
                        {
                            operationItem = Torritix.Tuning.Common.Foundation.TBaseXMLOperator.readNodeValue(XMLconfigReader);
                            if (operationItem == "AnalyzeObject"
                                || operationItem == "OpenScript"
                                || operationItem == "RunScript")
                            {
                                isQA = true;
                            }
                        }
                    }
                    while (XMLconfigReader.Read()
                           && !(XMLconfigReader.Name == "Status" && XMLconfigReader.NodeType == XmlNodeType.EndElement));
                }
            }
            return isQA;
        }
        #endregion TMessageQueue Methods
    }
}
