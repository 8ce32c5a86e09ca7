/*
 * Keeps a static registry of message locations, each paired by list index with a string and an
 * object flush handler. AddMessageEvent appends to all three lists together and refuses a location
 * already present, deleteMessageEvent removes the location's entries, and the two getters find a
 * handler by the location's index, returning null when the location is not registered. The lists
 * stay aligned only while every change goes through these methods.
 */
using System.Collections.Generic;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common.Business
{
    public static class MessageEventLink
    {
        public static List<TMessageLocation> MessageLocation = new List<TMessageLocation>(0);
        public static List<TMessageFlushOut1> stringMessageSendEvent = new List<TMessageFlushOut1>(0);
        public static List<TMessageFlushOut2> ObjectMessageSendEvent = new List<TMessageFlushOut2>(0);

        public static bool IsMessageHandlerExists(TMessageLocation aMessageLoc)
        {
            //保证模块是正常启动的
            int i = MessageLocation.IndexOf(aMessageLoc);
            return (i >= 0 && i <= MessageLocation.Count - 1);
        }

        //在模块启动时调用，将Message Event函数保存到静态变量里
        internal static void AddMessageEvent(TMessageLocation aSendlocation, TMessageFlushOut1 aMsgEvent1, TMessageFlushOut2 aMsgEvent2)
        {
            // A location already present is logged as an error and keeps its first handlers; the
            // new pair is dropped.
            if (MessageLocation.IndexOf(aSendlocation) >= 0)
            {
                TBaseLogMessage.SendError(LogCategory.MessageQueue, "Message Event has already added :" + aSendlocation.ToString());
                return;//已经添加了
            }
            MessageLocation.Add(aSendlocation);
            // Both handlers are stored at the location's index in the parallel lists, and the
            // getters rely on that index.
            stringMessageSendEvent.Add(aMsgEvent1);
            ObjectMessageSendEvent.Add(aMsgEvent2);
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Message Event Location " + aSendlocation.ToString() + "added.");
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Message Event1 " + aMsgEvent1.ToString() + "added.");
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Message Event2 " + aMsgEvent2.ToString() + "added.");
        }

        //在用户或程序决定关闭某模块时调用，将对应模块的Message Event函数删除
        internal static void deleteMessageEvent(TMessageLocation aSendlocation)
        {
            int i = MessageLocation.IndexOf(aSendlocation);
            if (i >= 0)
            {
                MessageLocation.Remove(MessageLocation[i]);
                stringMessageSendEvent.Remove(stringMessageSendEvent[i]);
                ObjectMessageSendEvent.Remove(ObjectMessageSendEvent[i]);
            }
            // The drop is logged even when the location was never registered.
            TBaseLogMessage.SendLog(LogCategory.MessageQueue, "Message Event " + aSendlocation.ToString() + " droped.");
        }

        //返回指定模块的Message Flush Event函数
        internal static TMessageFlushOut1 GetStringMessageFlushEvent(TMessageLocation aSendlocation)
        {
            // A location that never registered, or was dropped, gets null, so callers must check
            // before invoking.
            int i = MessageLocation.IndexOf(aSendlocation);
            if (i >= 0)
                return stringMessageSendEvent[i];
            else
                return null;
        }

        //返回指定模块的Message Flush Event函数
        internal static TMessageFlushOut2 GetObjectMessageFlushEvent(TMessageLocation aSendlocation)
        {
            int i = MessageLocation.IndexOf(aSendlocation);
            if (i >= 0)
                return ObjectMessageSendEvent[i];
            else
                return null;
        }
    }
}
