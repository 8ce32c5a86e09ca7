/*
 * Routes commands and messages between the application's modules through the shared
 * MessageEventLink registry. Its MessageLocation, stringMessageSendEvent and
 * ObjectMessageSendEvent lists are read as parallel, index-aligned lists, and constructing a queue
 * registers its own location and two handlers there. Messages are delivered either at once on the
 * caller's thread by SendMessageImmediately and BroadcastMsgImmediately, or appended by
 * InsertMessageToQueue and delivered in FIFO order by FlushMsg on a background STA thread. A mutex
 * guards the list and the bolFlushing flag. When a target has no handler yet, GetMessageEventID
 * asks the Main module to open it; results of queued deliveries are stored in MessageReturn and
 * MessagesReturn instead of being returned.
 */
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

namespace ZenmeMex.Common.Business
{
    public class TMessageQueue
    {
        protected bool disposed = false;
        /// <summary>
        /// Guards the message list and bolFlushing between inserting threads and the flush thread.
        /// It is held only around a single add or pop, never while a handler runs.
        /// </summary>
        private Mutex mut = new Mutex();

        /// <summary>
        /// Set by InsertMessageToQueue when it queues a message, and cleared by FlushMsg in the
        /// same mutex hold in which it finds the list empty. A message added after that point
        /// therefore sees false and starts a new flush thread.
        /// </summary>
        private bool bolFlushing = false;

        /// <summary>
        /// A singly linked FIFO. FlushMsg pops from it under lock(SendMessage) and the mutex, and
        /// InsertMessageToQueue appends to it under the mutex.
        /// </summary>
        private AMessages SendMessage = new AMessages();

        /// <summary>
        /// Result of the most recent targeted delivery made by FlushMsg, overwritten by each later
        /// one.
        /// </summary>
        public object MessageReturn;

        /// <summary>
        /// Results of the latest object broadcast made by FlushMsg, one slot per MessageEventLink
        /// index.
        /// </summary>
        public object[] MessagesReturn;

        /// <summary>
        /// Most recently started flush thread; InsertMessageToQueue checks its state to decide
        /// whether to start another, and waits on it.
        /// </summary>
        private Thread thdFlushMsg;

        public class AMessage
        {
            public TMessageLocation MessageTo;

            /// <summary>
            /// Defaults to empty because FlushMsg treats any non-empty text as selecting the string
            /// handler.
            /// </summary>
            public string strTheMessage = "";

            public object objTheCommand;

            public object objTheMessage;

            public bool bolWaitForReturn;

            /// <summary>
            /// Next queued node, or null at the tail.
            /// </summary>
            public AMessage NextMessage;
        }

        public class AMessages
        {
            private AMessage _FirstMessage;

            public AMessage FirstMessage
            {
                get { return _FirstMessage; }
                set { _FirstMessage = value; }
            }

            /// <summary>
            /// Found by walking from the head, so each lookup, and each Add, takes time
            /// proportional to the queue length.
            /// </summary>
            public AMessage LastMessage
            {
                get
                {
                    if (_FirstMessage == null)
                    {
                        return null;
                    }
                    else
                    {
                        AMessage tmpMessage = _FirstMessage;
                        while (tmpMessage.NextMessage != null)
                        {
                            tmpMessage = tmpMessage.NextMessage;
                        }
                        return tmpMessage;
                    }
                }
            }

            public void Add(AMessage aNewMessage)
            {
                if (LastMessage == null)
                {
                    _FirstMessage = aNewMessage;
                }
                else
                {
                    LastMessage.NextMessage = aNewMessage;
                }
            }

            public AMessage Pop()
            {
                // Returns null on an empty list. Otherwise it detaches the head and clears its
                // link, so the returned node no longer keeps the rest of the queue reachable.
                if (_FirstMessage == null)
                {
                    return null;
                }

                AMessage NextMessage = _FirstMessage.NextMessage;
                AMessage ReturMessage = _FirstMessage;
                ReturMessage.NextMessage = null;
                _FirstMessage = NextMessage;
                return ReturMessage;

            }

            public int MsgCount
            {
                get
                {
                    // Counted by walking the whole list on each call.
                    int cnt = 0;
                    AMessage tmpMessage = _FirstMessage;
                    while (tmpMessage != null)
                    {
                        cnt++;
                        tmpMessage = tmpMessage.NextMessage;
                    }
                    return cnt;
                }
            }
        }

        private bool OpenModulePage(TMessageLocation aSendlocation)
        {
            string strCmd = "";
            // Maps a location to the XML command that asks Main to open it, with several locations
            // sharing the SQLLab command. An unlisted location returns false without sending
            // anything.
            switch (aSendlocation)
            {
                case TMessageLocation.BatchOptimizer:
                    strCmd = "<OpenModule>BatchOptimizer</OpenModule>";
                    break;

                case TMessageLocation.SQLab:
                case TMessageLocation.SingleSQLab:
                case TMessageLocation.DB2_TuningLab:
                    strCmd = "<OpenModule>SQLLab</OpenModule>";
                    break;

                case TMessageLocation.Outlines:
                    strCmd = "<OpenModule>Outlines</OpenModule>";
                    break;

                case TMessageLocation.Analyzer:
                    strCmd = "<OpenModule>Analyzer</OpenModule>";
                    break;

                case TMessageLocation.Inspector:
                    strCmd = "<OpenModule>Inspector</OpenModule>";
                    break;

                case TMessageLocation.Scanner:
                    strCmd = "<OpenModule>Scanner</OpenModule>";
                    break;

                case TMessageLocation.Queue:
                    strCmd = "<OpenModule>Queue</OpenModule>";
                    break;

                case TMessageLocation.UIA:
                    strCmd = "<OpenModule>UIA</OpenModule>";
                    break;

                case TMessageLocation.SQLsvr_Scanner:
                    strCmd = "<OpenModule>ScannerMS</OpenModule>";
                    break;

                case TMessageLocation.SQLsvr_TuningLab:
                    strCmd = "<OpenModule>SQLLabMS</OpenModule>";
                    break;

                case TMessageLocation.SQLsvr_ManagePlanGuides:
                    strCmd = "<OpenModule>MgrPlanGuidesMS</OpenModule>";
                    break;

                case TMessageLocation.AIM:
                    strCmd = "<OpenModule>AIM</OpenModule>";
                    break;

                case TMessageLocation.SQLsvr_UIA:
                    strCmd = "<OpenModule>UIAMS</OpenModule>";
                    break;

                default:
                    return false;
            }
            // Sent synchronously to Main, and only the exact Complete reply counts as success. If
            // Main itself cannot be resolved, SendMessageImmediately throws instead of this method
            // returning false.
            return (string)SendMessageImmediately(TMessageLocation.Main, null, null, strCmd) == "<OpenModule>Complete</OpenModule>";
        }

        private object FlushObjectMsgToModule(int aLoc, object aCommand, object aMessageObject)
        {
            object ret = null;
            // A negative index is logged and yields null, and an empty handler slot yields null
            // without logging.
            if (aLoc < 0)
            {
                TBaseLogMessage.SendError(LogCategory.MessageQueue, "FlushObjectMsgToModule with incorrect index loc.");
                return ret;
            }
            else
            {
                if (MessageEventLink.ObjectMessageSendEvent[aLoc] != null)
                {
                    TBaseLogMessage.SendLog(LogCategory.MessageQueue, string.Format("Execute ObjectMessageSendEvent {0}", MessageEventLink.ObjectMessageSendEvent[aLoc].ToString()));
                    ret = MessageEventLink.ObjectMessageSendEvent[aLoc](aCommand, aMessageObject);
                }
                return ret;
            }
        }

        private string FlushStringMsgToModule(int aLoc, object aCommand, object aMessageSend, string aMessageReturn)
        {
            string ret = "";
            // Mirrors the object path but yields "" when the index is negative or the slot has no
            // string handler. The third argument is passed on to the handler unchanged.
            if (aLoc < 0)
            {
                TBaseLogMessage.SendError(LogCategory.MessageQueue, "FlushObjectMsgToModule with incorrect index loc.");
                return ret;
            }
            else
            {
                if (MessageEventLink.stringMessageSendEvent[aLoc] != null)
                {
                    TBaseLogMessage.SendLog(LogCategory.MessageQueue, string.Format("Execute ObjectMessageSendEvent {0}", MessageEventLink.stringMessageSendEvent[aLoc].ToString()));
                    ret = MessageEventLink.stringMessageSendEvent[aLoc](aCommand, aMessageSend, aMessageReturn);
                }
                return ret;
            }
        }

        private int GetMessageEventID(TMessageLocation aLocation)
        {
            int loc = MessageEventLink.MessageLocation.IndexOf(aLocation);
            // Treats the location as not loaded when it is absent or has neither handler, and then
            // asks Main to open it. A module with only one of the two handlers counts as loaded
            // here.
            if (loc < 0 || (MessageEventLink.stringMessageSendEvent[loc] == null && MessageEventLink.ObjectMessageSendEvent[loc] == null))
            {
                TBaseLogMessage.SendLog(LogCategory.MessageQueue, string.Format("Module load up : {0}", aLocation.ToString()));
                if (!OpenModulePage(aLocation))
                {
                    loc = -1;
                    TBaseLogMessage.SendError(LogCategory.MessageQueue, "Unable to start module from main form.");
                }
                else
                {
                    // Looked up again after opening; the result is still -1 if the opened module
                    // did not register itself.
                    loc = MessageEventLink.MessageLocation.IndexOf(aLocation);
                }
            }
            return loc;
        }

        private bool IsQAITRequest(string aXML)
        {
            // Empty text returns false without parsing. Otherwise the XML is scanned until a
            // Status end tag or the end of input, and the result is true if any RequestAction
            // element holds AnalyzeObject, OpenScript or RunScript. The first check runs on the
            // reader's initial node, before the first Read.
            bool qaitRequest = false;
            if (aXML.Length == 0)
            {
                return qaitRequest;
            }

            using (StringReader sReader = new StringReader(aXML))
            {
                using (XmlReader xReader = XmlReader.Create(sReader))
                {
                    string sAction = "";
                    do
                    {
                        if (xReader.NodeType == XmlNodeType.Element && xReader.Name == "RequestAction")
                        {
                            sAction = TBaseXMLOperator.readNodeValue(xReader);
                            if (sAction == "AnalyzeObject" || sAction == "OpenScript" || sAction == "RunScript")
                            {
                                qaitRequest = true;
                            }
                        }
                    }
                    while (xReader.Read() && !((xReader.Name == "Status") && (xReader.NodeType == XmlNodeType.EndElement)));
                }
            }

            return qaitRequest;
        }

        #region Base Dispose Pattern (Dispose/Finalizer)

        /// <summary>
        /// Finalizer
        /// </summary>
        ~TMessageQueue()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Prevent finalizer from being called.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(Boolean dispose)
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Clears references and closes the mutex only when called through Dispose(); the
            // finalizer path only marks the instance as disposed.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.MessageReturn = null;
                    this.thdFlushMsg = null;
                    this.SendMessage = null;
                    if (mut != null)
                    {
                        // Each instance owns its mutex, so this closes only this instance's mutex.
                        mut.Close();
                        mut = null;
                    }
                }
            }
            this.disposed = true;
        }
        #endregion // Dispose

        public TMessageQueue(TMessageLocation aSelfLocation, TMessageFlushOut1 aSelfEvent1, TMessageFlushOut2 aSelfEvent2)
        {
            // Registers this module's location and both handlers in the shared MessageEventLink,
            // so other queues can reach it.
            MessageEventLink.AddMessageEvent(aSelfLocation, aSelfEvent1, aSelfEvent2);
        }

        public void FlushMsg()
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start to flusg message out.");
            // Flush threads for the same queue lock the same list object and so run one after
            // another. A later thread waits here, then usually finds the list empty and exits.
            lock (SendMessage)
            {
                while (true)
                {
                    AMessage theMessage;
                    try
                    {
                        // The mutex is held only for the pop, so other threads can keep inserting
                        // while this message is delivered.
                        mut.WaitOne();
                        theMessage = SendMessage.Pop();
                        if (theMessage == null)
                        {
                            bolFlushing = false;
                        }
                    }
                    finally
                    {
                        mut.ReleaseMutex();
                    }
                    if (theMessage == null)
                    {
                        break;
                    }
                    if (theMessage != null)
                    {
                        // A string broadcast needs text and no command; an object broadcast needs
                        // a command and empty text, and collects its results into MessagesReturn.
                        // A broadcast with both or neither set is dropped.
                        if (theMessage.MessageTo == TMessageLocation.Broadcast)
                        {
                            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Broadcast message to every loaded modules.");
                            if (theMessage.strTheMessage != "" && theMessage.objTheCommand == null)
                            {
                                // Both kinds of broadcast loop over stringMessageSendEvent.Count,
                                // which relies on the registry lists staying the same length.
                                for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
                                {
                                    FlushStringMsgToModule(i, theMessage.objTheCommand, theMessage.objTheMessage, theMessage.strTheMessage);
                                }
                            }
                            else if (theMessage.objTheCommand != null && theMessage.strTheMessage == "")
                            {
                                MessagesReturn = new object[MessageEventLink.stringMessageSendEvent.Count];
                                for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
                                {
                                    MessagesReturn[i] = FlushObjectMsgToModule(i, theMessage.objTheCommand, theMessage.objTheMessage);
                                }
                            }
                        }
                        else
                        {
                            if (theMessage != null && theMessage.MessageTo != TMessageLocation.Main)
                            {
                                TBaseLogMessage.SendLog(LogCategory.MessageQueue, string.Format("Send message to module : {0}", theMessage.MessageTo.ToString()));
                            }
                            int index = -1;
                            // GetMessageEventID throws when Main cannot be reached to open the
                            // module. The error is logged here and the message is treated as
                            // undeliverable.
                            try
                            {
                                index = this.GetMessageEventID(theMessage.MessageTo);
                            }
                            catch (Exception ex)
                            {
                                TBaseLogMessage.SendError(LogCategory.MessageQueue, ex.Message);
                            }
                            if (index < 0)
                            {
                                // The message is logged and skipped on the flush thread, and the
                                // rest of the queue is still delivered.
                                TBaseLogMessage.SendError(LogCategory.MessageQueue, rcCommonBusiness.StartModuleFromMainIsNullOrUnableToOpenModule);
                                continue;
                            }

                            // The string handler wins when both text and a command are set. A
                            // message with neither is dropped, and MessageReturn keeps its
                            // previous value.
                            if (theMessage.strTheMessage != "")
                            {
                                MessageReturn = FlushStringMsgToModule(index, theMessage.objTheCommand, theMessage.objTheMessage, theMessage.strTheMessage);
                            }
                            else if (theMessage.objTheCommand != null)
                            {
                                MessageReturn = FlushObjectMsgToModule(index, theMessage.objTheCommand, theMessage.objTheMessage);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a message and makes sure a flush thread is running. With aBolWaitForReturn set
        /// and the caller not on the flush thread, the call blocks until the queue has drained,
        /// and MessageReturn then holds the result of
        /// the last message delivered, which is not necessarily this one.
        /// </summary>
        public void InsertMessageToQueue(TMessageLocation aMsgTo, string aStrMsg, object aCommand, object aObjMsg, bool aBolWaitForReturn)
        {
            AMessage newMessage = new AMessage();
            newMessage.MessageTo = aMsgTo;
            newMessage.strTheMessage = aStrMsg;
            newMessage.objTheCommand = aCommand;
            newMessage.objTheMessage = aObjMsg;
            newMessage.bolWaitForReturn = aBolWaitForReturn;
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Lock 2");
            // Decided inside the mutex, so only the first inserter after the queue drains sees
            // bolStartFlush as true.
            bool bolStartFlush;
            try
            {
                mut.WaitOne();
                SendMessage.Add(newMessage);
                bolStartFlush = !bolFlushing;
                bolFlushing = true;
            }
            finally
            {
                mut.ReleaseMutex();
            }
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Unlock 2");
            // A new thread is also started when the last one is missing or not in the Running
            // state, for example while it waits on the lock. Extra threads then queue on the lock
            // in FlushMsg.
            if (bolStartFlush || thdFlushMsg == null || thdFlushMsg.ThreadState != System.Threading.ThreadState.Running)
            {
                TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start a new thread to flush message queue.");
                thdFlushMsg = new Thread(this.FlushMsg);
                // The flush thread copies the caller's UI culture and uses a single-threaded
                // apartment, so handlers run with the same resource language and can use STA
                // components.
                thdFlushMsg.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thdFlushMsg.SetApartmentState(ApartmentState.STA);
                thdFlushMsg.Start();
            }

            // Polls every 100 ms until the latest flush thread stops. It is skipped on the flush
            // thread itself, which would otherwise wait forever for its own end.
            if (aBolWaitForReturn && Thread.CurrentThread != thdFlushMsg)
            {
                while (thdFlushMsg.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public object[] BroadcastMsgImmediately(object aCommand, object aMessageObjectToSend)
        {
            // Calls each registered object handler on the caller's thread, bypassing the queue and
            // the mutex. The result array is indexed like MessageEventLink and holds null where a
            // slot has no object handler.
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start BroadcastMsgImmediately.");
            object[] ret = new object[MessageEventLink.stringMessageSendEvent.Count];
            for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
            {
                ret[i] = FlushObjectMsgToModule(i, aCommand, aMessageObjectToSend);
            }
            return ret;
        }

        public object SendMessageImmediately(TMessageLocation aMsgTo, object aCommand, object aMessageSend, string aMessageReturn)
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start SendMessageImmediately.");
            // Opens the module first if needed. It throws when the module cannot be found or
            // opened, and otherwise returns the string handler's result.
            int index = this.GetMessageEventID(aMsgTo);
            if (index < 0)
            {
                throw new Exception(rcCommonBusiness.StartModuleFromMainIsNullOrUnableToOpenModule);
            }
            else
            {
                return FlushStringMsgToModule(index, aCommand, aMessageSend, aMessageReturn);
            }
        }

        public object SendMessageImmediately(TMessageLocation aMsgTo, object aCommand, object aMessageSend)
        {
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Start SendMessageImmediately.");
            // Same lookup as the string overload, but returns the object handler's result.
            int index = this.GetMessageEventID(aMsgTo);
            if (index < 0)
            {
                throw new Exception(rcCommonBusiness.StartModuleFromMainIsNullOrUnableToOpenModule);
            }
            else
            {
                return FlushObjectMsgToModule(index, aCommand, aMessageSend);
            }
        }

        /// <summary>
        /// To confirm if another module is loaded or not.
        /// </summary>
        /// <param name="aLocation"></param>
        /// <returns></returns>
        public bool IsModuleOpened_MessageQueue(TMessageLocation aLocation)
        {
            int loc = MessageEventLink.MessageLocation.IndexOf(aLocation);
            // Requires both handlers, while GetMessageEventID accepts either one. A module with
            // only one handler therefore reports as not opened here, yet still receives messages.
            return loc >= 0 && MessageEventLink.stringMessageSendEvent[loc] != null && MessageEventLink.ObjectMessageSendEvent[loc] != null;
        }
    }
}
