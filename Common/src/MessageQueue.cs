/*
 * Serialises messages between modules: callers either queue messages that a background thread
 * delivers one at a time, or call a module's handler directly on their own thread. Modules
 * register a location, a string handler and an object handler in MessageEventLink, whose lists are
 * matched by index. An unregistered target makes the queue ask Main, through a synchronous XML
 * request, to open the module, then look it up again. The pending list and bolFlushing are shared
 * between inserting and draining threads under one mutex, and replies are left in MessageReturn
 * and MessagesReturn.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using ZenmeMex.Common.DebugLog;

namespace ZenmeMex.Common
{
    public class MessageQueue
    {
        //消息队列的处理：
        //串型化处理队列消息
        //Message里保存参数很方面，传递消息，可以直接传递
        //模块如果想自己处理消息队列，可以把消息转换为MessageQueue在到其中队列，队列满后，进行消息处理
        //Shell需要的功能：
        //  1.消息队列的串型化处理
        //  2.模块的加载和关闭


        //方法: SendMessage(模块类型，Object、string) 同步方法，直接响应
        //  step2:    异步 消息处理 根据 MessageChain 通过FlushEvent 函数 
        //  step3:    每种类型 FlushEvent的函数在调用静态函数 SendMessageToXXXXX.method(param)
        //                                    
        //异步：  InsertMessageToQueue(加入消息队列) 方法，插入消息队列，内部消息处理器:此方法插入队列后立即返回调用程序
        //  step1:      (依顺序串行化处理消息队列)异步
        //  step2:      通过MessageEventLink 获取 flush消息 response消息 的 method
        //                 再直接  SendMessageImmediately 来处理消息队列同步

        public MessageQueue(TMessageLocation aSelfLocation, TMessageFlushOut1 aSelfEvent1, TMessageFlushOut2 aSelfEvent2)
        {
            //将模块自己处理消息队列串 及 方法 放到 消息响应链对列"MessageResponseChain"里
            MessageEventLink.AddMessageEvent(aSelfLocation, aSelfEvent1, aSelfEvent2);
        }

        /// <summary>
        /// Dispose sets this even when it has already run, so the cleanup block runs only once.
        /// </summary>
        protected bool disposed = false;

        #region Class AMessage
        /// <summary>
        /// One queued entry, which is also its own list node through NextMessage. strTheMessage
        /// defaults to empty because delivery takes the string route only for non-empty text, and
        /// otherwise the object route when objTheCommand is set.
        /// </summary>
        public class AMessage
        {
            public string strTheMessage = "";

            public TMessageLocation MessageTo;
            public object objTheCommand;
            public object objTheMessage;
            public bool bolWaitForReturn;
            public AMessage NextMessage;
            public AMessage()
            {

            }
        }
        #endregion

        #region Class AMessages
        /// <summary>
        /// A FIFO list kept by its head alone: Add walks to the tail each time and Pop detaches the
        /// head, so the cost grows with queue length. It has no locking of its own; MessageQueue
        /// guards it with mut.
        /// </summary>
        public class AMessages
        {
            private AMessage _FirstMessage;
            public AMessage FirstMessage
            {
                get
                {
                    return _FirstMessage;
                }
                set
                {
                    _FirstMessage = value;
                }
            }

            public AMessage LastMessage
            {
                get
                {
                    if (_FirstMessage == null) return null;
                    AMessage mymags = _FirstMessage;
                    while (mymags.NextMessage != null)
                    {
                        mymags = mymags.NextMessage;
                    }
                    return mymags;
                }
            }

            public void Add(AMessage aNewMessage)
            {
                // On a non-empty list, LastMessage is evaluated twice, walking the whole list both
                // times.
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
                if (_FirstMessage == null) return null;
                AMessage tempMessage1 = _FirstMessage.NextMessage;
                AMessage tempMessage2 = _FirstMessage;
                // Clears the popped node's link so it no longer holds the rest of the queue.
                tempMessage2.NextMessage = null;
                _FirstMessage = tempMessage1;
                return tempMessage2;
            }

            public int MsgCount
            {
                get
                {
                    // Counts by walking the list from the head, so an empty list gives 0.
                    int i = 0;
                    AMessage mymags = _FirstMessage;
                    while (mymags != null)
                    {
                        i += 1;
                        mymags = mymags.NextMessage;
                    }
                    return i;
                }
            }
        }
        #endregion


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each instance owns its mutex, so disposing one queue closes only its own.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only a direct Dispose closes the mutex; the finalizer path leaves managed
                // objects alone. Once mut is null, inserting or flushing can no longer run, so the
                // queue must not be used after disposal.
                if (disposing)
                {
                    MessageReturn = null;
                    thdFlushMsg = null;
                    SendMessage = null;

                    mut.Close();
                    mut = null;
                }
            }
            disposed = true;
        }

        ~MessageQueue()
        {
            Dispose(false);
        }

        /// <summary>
        /// The pending messages. The same object is the lock in FlushMsg that keeps drain threads
        /// apart.
        /// </summary>
        AMessages SendMessage = new AMessages();

        /// <summary>
        /// Runs on the background thread and drains the queue until empty. Entries are added and
        /// popped under the mutex; lock(SendMessage) keeps two drain threads apart.
        /// </summary>
        public void FlushMsg()
        {
            TLogMessage.SendLog(LogCategory.MessageQueue, "Start to flusg message out.");
            lock (SendMessage)
            {
                while (true)
                {
                    AMessage tmpMessageFlush;
                    int tmpLoc;
                    try
                    {
                        // Popping and clearing bolFlushing share one critical section with
                        // InsertMessageToQueue's check. A message added just after the last pop
                        // therefore sees bolFlushing false and starts a new drain thread.
                        mut.WaitOne();
                        tmpMessageFlush = SendMessage.Pop();
                        if (tmpMessageFlush == null) bolFlushing = false;
                    }
                    finally
                    {
                        mut.ReleaseMutex();
                    }
                    if (tmpMessageFlush == null) break;

                    // Broadcasts go to every index in MessageEventLink and skip the targeted path
                    // below. Text with no command goes to each string handler, and the replies are
                    // dropped. A command with empty text goes to each object handler, and the
                    // replies are stored in MessagesReturn by index. A broadcast with both or
                    // neither set is consumed without delivery.
                    if (tmpMessageFlush.MessageTo == TMessageLocation.Broadcast)
                    {
                        TLogMessage.SendLog(LogCategory.MessageQueue, "Broadcast message to every loaded module.");
                        if (tmpMessageFlush.strTheMessage != "" && tmpMessageFlush.objTheCommand == null)
                        {
                            for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
                            {
                                FlushStringMsgToModule(i, tmpMessageFlush.objTheCommand,
                                                        tmpMessageFlush.objTheMessage, tmpMessageFlush.strTheMessage);
                            }
                        }
                        else if (tmpMessageFlush.objTheCommand != null && tmpMessageFlush.strTheMessage == "")
                        {
                            MessagesReturn = new object[MessageEventLink.stringMessageSendEvent.Count];
                            for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
                            {
                                MessagesReturn[i] = FlushObjectMsgToModule(i, tmpMessageFlush.objTheCommand,
                                                        tmpMessageFlush.objTheMessage);
                            }
                        }
                        continue;
                    }

                    if (tmpMessageFlush != null && tmpMessageFlush.MessageTo != TMessageLocation.None)
                    {
                        TLogMessage.SendLog(LogCategory.MessageQueue, "Send message to module : " + tmpMessageFlush.MessageTo.ToString());
                    }
                    tmpLoc = -1;
                    // The lookup may open the module through a synchronous request to Main. If
                    // Main itself is unregistered, OpenModulePage returns false because it has no
                    // case for Main, and SendMessageImmediately throws. That exception is caught
                    // here with tmpLoc still -1.
                    try
                    {
                        tmpLoc = GetMessageEventID(tmpMessageFlush.MessageTo);
                    }
                    catch (Exception ex)
                    {
                        TLogMessage.SendError(LogCategory.MessageQueue, ex.Message);
                    }

                    // An unknown or unopenable target is logged and skipped; the rest of the queue
                    // is still delivered.
                    if (tmpLoc < 0)
                    {
                        TLogMessage.SendError(LogCategory.MessageQueue, "StartModuleFromMain is null or unable to open module.");
                        continue;
                    }

                    // Text wins when both text and command are set. A message with neither is
                    // dropped, and MessageReturn keeps its earlier value. Each delivered targeted
                    // message overwrites MessageReturn, so after a drain it holds the last reply.
                    if (tmpMessageFlush.strTheMessage != "")
                    {//处理模式1
                        MessageReturn = FlushStringMsgToModule(tmpLoc, tmpMessageFlush.objTheCommand,
                                                   tmpMessageFlush.objTheMessage,
                                                   tmpMessageFlush.strTheMessage);
                    }
                    else if (tmpMessageFlush.objTheCommand != null)
                    {
                        //处理模式2
                        MessageReturn = FlushObjectMsgToModule(tmpLoc, tmpMessageFlush.objTheCommand,
                                                    tmpMessageFlush.objTheMessage);
                    }
                }
            }
        }

        //插入消息队列，开启线程处理消息队列
        public void InsertMessageToQueue(TMessageLocation aMsgTo, string aStrMsg,
                                object aCommand, object aObjMsg, bool aBolWaitForReturn)
        {
            AMessage msg = new AMessage();
            msg.MessageTo = aMsgTo;
            msg.strTheMessage = aStrMsg;
            msg.objTheCommand = aCommand;
            msg.objTheMessage = aObjMsg;
            msg.bolWaitForReturn = aBolWaitForReturn;

            TLogMessage.SendLog(LogCategory.MessageQueue, "Lock 2");
            bool bolStartFlush;
            try
            {
                mut.WaitOne();
                SendMessage.Add(msg);
                // Only the first message after a finished drain sets bolStartFlush; while a drain
                // is pending, later messages just join the list.
                bolStartFlush = !bolFlushing;
                bolFlushing = true;
            }
            finally
            {
                mut.ReleaseMutex();
            }
            TLogMessage.SendLog(LogCategory.MessageQueue, "Unlock 2");

            // A thread is also started whenever the current one is not exactly Running.
            // ThreadState reads WaitSleepJoin while that thread waits on the mutex or blocks in a
            // handler, so a second thread may start; it then waits on lock(SendMessage).
            if (bolStartFlush || thdFlushMsg == null || thdFlushMsg.ThreadState != ThreadState.Running)
            {
                //启动一个新线程用来处理Message
                TLogMessage.SendLog(LogCategory.MessageQueue, "Start a new thread to flush message queue.");
                thdFlushMsg = new Thread(new ThreadStart(FlushMsg));
                // The drain thread is a single-threaded apartment, so handlers run in an STA, as
                // Windows Forms UI and many COM objects require.
                thdFlushMsg.SetApartmentState(ApartmentState.STA);
                thdFlushMsg.Start();
            }
            //等线程结束
            if (aBolWaitForReturn && Thread.CurrentThread != thdFlushMsg)
            {
                while (thdFlushMsg.ThreadState != ThreadState.Stopped)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public object[] BroadcastMsgImmediately(object aCommand, object aMessageObjectToSend)
        {
            // Runs on the caller's thread, bypassing the queue and mutex. The array is indexed
            // like MessageEventLink, and a module without an object handler gets null.
            TLogMessage.SendLog(LogCategory.MessageQueue, "Start BroadcastMsgImmediately.");
            object[] tempReturn = new object[MessageEventLink.stringMessageSendEvent.Count];
            for (int i = 0; i < MessageEventLink.stringMessageSendEvent.Count; i++)
            {
                tempReturn[i] = FlushObjectMsgToModule(i, aCommand, aMessageObjectToSend);
            }
            return tempReturn;
        }

        public object SendMessageImmediately(TMessageLocation aMsgTo, object aCommand, object aMessageSend, string aMessageReturn)
        {
            // Synchronous string delivery: the module may be opened first, and an unresolvable
            // target throws instead of being skipped as in FlushMsg. aMessageReturn is passed to
            // the handler as its text, for example the XML request from OpenModulePage.
            TLogMessage.SendLog(LogCategory.MessageQueue, "Start SendMessageImmediately.");
            int tmpLoc = GetMessageEventID(aMsgTo);

            if (tmpLoc < 0)
            {
                Exception ex = new Exception("StartModuleFromMain is null or unable to open module.");
                throw ex;
            }

            return FlushStringMsgToModule(tmpLoc, aCommand, aMessageSend, aMessageReturn);
        }

        public object SendMessageImmediately(TMessageLocation aMsgTo, object aCommand, object aMessageSend)
        {
            // The object-handler counterpart, with the same lookup and the same exception for an
            // unresolvable target.
            TLogMessage.SendLog(LogCategory.MessageQueue, "Start SendMessageImmediately.");
            int tmpLoc = GetMessageEventID(aMsgTo);

            if (tmpLoc < 0)
            {
                Exception ex = new Exception("StartModuleFromMain is null or unable to open module.");
                throw ex;
            }

            return FlushObjectMsgToModule(tmpLoc, aCommand, aMessageSend);
        }


        /// <summary>
        /// Maps a location to an OpenModule request for Main. SingleSQLab and SQLab open the same
        /// module. Any other location, Main included, returns false without sending anything.
        /// </summary>
        private bool OpenModulePage(TMessageLocation aSendlocation)
        {
            string tmpOpenModuleString = "";
            switch (aSendlocation)
            {
                case TMessageLocation.BatchOptimizer:
                    tmpOpenModuleString = "<OpenModule>BatchOptimizer</OpenModule>";
                    break;
                case TMessageLocation.SingleSQLab:
                case TMessageLocation.SQLab:
                    tmpOpenModuleString = "<OpenModule>SQLLab</OpenModule>";
                    break;
                case TMessageLocation.Outlines:
                    tmpOpenModuleString = "<OpenModule>Outlines</OpenModule>";
                    break;
                case TMessageLocation.Analyzer:
                    tmpOpenModuleString = "<OpenModule>Analyzer</OpenModule>";
                    break;
                case TMessageLocation.Inspector:
                    tmpOpenModuleString = "<OpenModule>Inspector</OpenModule>";
                    break;
                case TMessageLocation.Scanner:
                    tmpOpenModuleString = "<OpenModule>Scanner</OpenModule>";
                    break;
                case TMessageLocation.Queue:
                    tmpOpenModuleString = "<OpenModule>Queue</OpenModule>";
                    break;
                case TMessageLocation.UIA:
                    tmpOpenModuleString = "<OpenModule>UIA</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_Scanner:
                    tmpOpenModuleString = "<OpenModule>ScannerMS</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_TuningLab:
                    tmpOpenModuleString = "<OpenModule>SQLLabMS</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_ManagePlanGuides:
                    tmpOpenModuleString = "<OpenModule>MgrPlanGuidesMS</OpenModule>";
                    break;
                case TMessageLocation.SQLsvr_UIA:
                    tmpOpenModuleString = "<OpenModule>UIAMS</OpenModule>";
                    break;
                default:
                    return false;
            }

            //启动程序
            string tmpStr = (String)SendMessageImmediately(TMessageLocation.Main, null, null, tmpOpenModuleString);
            // Success requires Main's reply to match this text exactly; any other reply, including
            // an empty one, counts as failure.
            return tmpStr == "<OpenModule>Complete</OpenModule>";
        }

        /// <summary>
        /// Returns null for a negative index or a slot without an object handler, so a null result
        /// also means nothing handled the message.
        /// </summary>
        private object FlushObjectMsgToModule(int aLoc, object aCommand, object aMessageObject)
        {
            object tmpReturn = null;
            if (aLoc < 0)
            {
                TLogMessage.SendError(LogCategory.MessageQueue, "FlushObjectMsgToModule with incorrect index loc.");
                return tmpReturn;
            }

            if (MessageEventLink.ObjectMessageSendEvent[aLoc] != null)
            {
                TLogMessage.SendLog(LogCategory.MessageQueue, "Execute ObjectMessageSendEvent " + MessageEventLink.ObjectMessageSendEvent[aLoc].ToString());
                tmpReturn = MessageEventLink.ObjectMessageSendEvent[aLoc](aCommand, aMessageObject);
            }
            return tmpReturn;
        }

        /// <summary>
        /// Returns an empty string when the index is negative or no string handler is set.
        /// </summary>
        private string FlushStringMsgToModule(int aLoc, object aCommand, object aMessageSend, string aMessageReturn)
        {
            string tmpReturn = "";
            if (aLoc < 0)
            {
                TLogMessage.SendError(LogCategory.MessageQueue, "FlushStringMsgToModule with incorrect index loc.");
                return tmpReturn;
            }

            if (MessageEventLink.stringMessageSendEvent[aLoc] != null)
            {
                TLogMessage.SendLog(LogCategory.MessageQueue, "Execute stringMessageSendEvent " + MessageEventLink.stringMessageSendEvent[aLoc].ToString());
                tmpReturn = MessageEventLink.stringMessageSendEvent[aLoc](aCommand, aMessageSend, aMessageReturn);
            }
            return tmpReturn;
        }

        /// <summary>
        /// A location is usable when it is registered and has at least one handler. Otherwise the
        /// module is opened through Main and looked up again, and if the opened module did not
        /// register, IndexOf still gives -1.
        /// </summary>
        private int GetMessageEventID(TMessageLocation aLocation)
        {
            //得保证启动了程序送入程序信息
            int tmpLoc = MessageEventLink.MessageLocation.IndexOf(aLocation);
            if (tmpLoc < 0 || (MessageEventLink.stringMessageSendEvent[tmpLoc] == null
                && MessageEventLink.ObjectMessageSendEvent[tmpLoc] == null))
            {
                //如果没开，则启动程序
                TLogMessage.SendLog(LogCategory.MessageQueue, "Module load up : " + aLocation.ToString());
                if (OpenModulePage(aLocation) == false)
                {//启动程序
                    tmpLoc = -1;
                    TLogMessage.SendError(LogCategory.MessageQueue, "Unable to start module from main form.");
                }
                else
                {
                    tmpLoc = MessageEventLink.MessageLocation.IndexOf(aLocation);
                }
            }
            return tmpLoc;
        }

        /// <summary>
        /// Returns true when a RequestAction element holds one of the three listed actions, and
        /// returns false for empty input. Reading stops at the closing Status tag. The first pass
        /// runs before any Read, while NodeType is None, so it matches nothing.
        /// </summary>
        private bool IsQAITRequest(string aXML)
        {
            bool tmpReturn = false;
            if (aXML.Length == 0) return tmpReturn;

            using (StringReader tmpSR = new StringReader(aXML))
            {
                using (XmlReader myXmlDoc = XmlReader.Create(tmpSR))
                {
                    string tmpReqestAction = "";
                    do
                    {
                        if (myXmlDoc.NodeType == XmlNodeType.Element)
                        {
                            if (myXmlDoc.Name == "RequestAction")
                            {
                                tmpReqestAction = TXMLOperator.readNodeValue(myXmlDoc);
                                if (tmpReqestAction == "AnalyzeObject" || tmpReqestAction == "OpenScript"
                                    || tmpReqestAction == "RunScript")
                                {//是下面几种操作之一，则为QAIT的Request
                                    tmpReturn = true;
                                }
                            }
                        }
                        if (myXmlDoc.Name == "Status" && myXmlDoc.NodeType == XmlNodeType.EndElement)
                            break;
                    } while (myXmlDoc.Read());
                }
            }
            return tmpReturn;
        }

        //InnerUseOnly*********************************************************************/
        public object MessageReturn;
        /// <summary>
        /// Filled only by object broadcasts in FlushMsg, one entry per registered module;
        /// BroadcastMsgImmediately returns its own array instead.
        /// </summary>
        public object[] MessagesReturn;

        /// <summary>
        /// The most recently started drain thread. InsertMessageToQueue replaces it and, when
        /// asked, waits for it to stop.
        /// </summary>
        private Thread thdFlushMsg = null;

        // used to lock thread
        Mutex mut = new Mutex();

        /// <summary>
        /// True from the first insert until FlushMsg pops an empty queue; it is read and written
        /// only while mut is held.
        /// </summary>
        private bool bolFlushing = false;

        /// <summary>
        /// Stricter than GetMessageEventID: both handlers must be set, and a module that is missing
        /// is not opened.
        /// </summary>
        public bool IsModuleOpened_MessageQueue(TMessageLocation aLocation)
        {
            int temploc = MessageEventLink.MessageLocation.IndexOf(aLocation);
            if (temploc < 0)
                return false;
            return (MessageEventLink.stringMessageSendEvent[temploc] != null
                && MessageEventLink.ObjectMessageSendEvent[temploc] != null);
        }
    }



}
