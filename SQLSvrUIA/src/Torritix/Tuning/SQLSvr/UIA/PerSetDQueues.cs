/*
 * Maps each set ID to its own three dispatch queues, created lazily through the add-queue delegate
 * the owner passes in. ChooseDQueue picks one of a set's queues by command. DiscardDQ forgets a
 * set's mapping.
 */
using System.Collections.Generic;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    internal class PerSetDQueues
    {
        internal static readonly int CommonDQueueIdx = 0;

        Dictionary<string, PerSetDQueue> FDict = new Dictionary<string, PerSetDQueue>();
        public delegate int delegate_int_void();

        /// <summary>
        /// Called three times for each new set; each return value is kept as a queue index.
        /// </summary>
        delegate_int_void FAddQueue;
        public PerSetDQueues(delegate_int_void aAddQueueMethod)
        {
            FAddQueue = aAddQueueMethod;
        }

        class PerSetDQueue
        {
            int CollectDQueueIdx = -1, UIAMainDQueueIdx = -1, OtherDQueueIdx = -1;
            public PerSetDQueue(int aCollectIdx, int aUIAIdx, int aOtherIdx)
            {
                CollectDQueueIdx = aCollectIdx;
                UIAMainDQueueIdx = aUIAIdx;
                OtherDQueueIdx = aOtherIdx;
            }

            /// <summary>
            /// StartCollect goes to the collect queue, and Resume, StartIndex, StartSchedule and
            /// SchedulerStartIndex share the main queue. Any other command falls through to the
            /// third queue.
            /// </summary>
            internal int ChooseDQueue(UIACommand aCommand)
            {
                
                    switch (aCommand)
                    {
                        case UIACommand.StartCollect:                                          
                            return CollectDQueueIdx;                            

                        case UIACommand.Resume:
                        case UIACommand.StartIndex:
                        case UIACommand.StartSchedule:
                        case UIACommand.SchedulerStartIndex:                            
                            return UIAMainDQueueIdx;
                            
                        default:
                            return OtherDQueueIdx;
                    }
                
            }

            public override string ToString()
            {
                return CollectDQueueIdx + " " + UIAMainDQueueIdx + " " + OtherDQueueIdx;
            }
        }

        internal int ChooseDQueue(string aSetID, UIACommand aCommand)
        {
            if (!FDict.ContainsKey(aSetID))
            {
                // Arguments are evaluated left to right, so the first new queue becomes the
                // collect queue, the second the main one and the third the other.
                FDict[aSetID] = new PerSetDQueue(FAddQueue(), FAddQueue(), FAddQueue());
            }

            return FDict[aSetID].ChooseDQueue(aCommand);
        }

        /// <summary>
        /// Only the mapping is dropped; calling ChooseDQueue again for the same ID adds three more
        /// queues through the delegate.
        /// </summary>
        internal void DiscardDQ(string aSetID)
        {
            if (FDict.ContainsKey(aSetID))
            {
                FDict.Remove(aSetID);
            }
        }

        public override string ToString()
        {
            return FDict.Count.ToString();
        }        
    }
}
