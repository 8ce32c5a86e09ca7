/*
 * Accumulates a running count per command, where commands that
 * ConcurrentProcessor.ObjectEqualityKey maps to the same key for the given match style share one
 * entry. Each entry keeps the first command seen under its key, the summed count and a
 * matched-group flag.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business.Concurrent
{
    public class ConcurrentSummary
    {
        private readonly Dictionary<object, OneActionCount> FAllCommandsCount = new Dictionary<object, OneActionCount>(0);
        /// <summary>
        /// Returns the live dictionary itself, so callers read and can change the same entries this
        /// class updates.
        /// </summary>
        public Dictionary<object, OneActionCount> ActionCount
        {
            get { return FAllCommandsCount; }
        }

        /// <summary>
        /// The first call for a key fixes Command and MatchedGroup. Later calls only add to Count
        /// and ignore Matched. For example, adding 2 and then 3 under one key gives Count 5.
        /// </summary>
        public void UpdateActionCount(object aCommand, int aCountToAdd, bool Matched, TObjectMatchStyle aObjectMatchStyle)
        {

            object key = ConcurrentProcessor.ObjectEqualityKey(aCommand, aObjectMatchStyle);
            if (!FAllCommandsCount.ContainsKey(key))
            {
                FAllCommandsCount.Add(key, new OneActionCount(aCommand, aCountToAdd, Matched));
            }
            else
                FAllCommandsCount[key].Count = FAllCommandsCount[key].Count + aCountToAdd;
        }
        /// <summary>
        /// Same accumulation as the overload above, but a new entry keeps MatchedGroup at its
        /// default of true.
        /// </summary>
        public void UpdateActionCount(object aCommand, int aCountToAdd, TObjectMatchStyle aObjectMatchStyle)
        {
            object key = ConcurrentProcessor.ObjectEqualityKey(aCommand, aObjectMatchStyle);
            if (!FAllCommandsCount.ContainsKey(key))
            {
                FAllCommandsCount.Add(key, new OneActionCount(aCommand, aCountToAdd));
            }
            else
                FAllCommandsCount[key].Count = FAllCommandsCount[key].Count + aCountToAdd;
        }

        public class OneActionCount
        {
            private object FCommand;
            private int FCount;
            /// <summary>
            /// Stays true unless the three-argument constructor or the setter changes it.
            /// </summary>
            private bool FMatchedGroup = true;

            public object Command
            {
                get { return FCommand; }
                set { FCommand = value; }
            }
            public int Count
            {
                get { return FCount; }
                set { FCount = value; }
            }
            public bool MatchedGroup
            {
                get { return FMatchedGroup; }
                set { FMatchedGroup = value; }
            }

            public OneActionCount(object aCommand, int aCount)
            {
                FCommand = aCommand;
                FCount = aCount;
            }

            public OneActionCount(object aCommand, int aCount, bool Matched)
            {
                FCommand = aCommand;
                FCount = aCount;
                FMatchedGroup = Matched;
            }
        }
    }

}
