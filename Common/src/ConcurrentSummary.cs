using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    /// <summary>
    /// This is used to calculate the summary for commands with specific concurrent.
    /// </summary>
    /// <remarks>Two commands are counted together when <see cref="BaseUserControl.ObjectEqualityKey" /> returns the same key for them
    /// under the given <see cref="BaseUserControl.TObjectMatchStyle" />.</remarks>
    public class ConcurrentSummary
    {
        /// <summary>
        /// 實做保存狀態
        /// </summary>
        private Dictionary<object, OneActionCount> FAllCommandsCount = new Dictionary<object, OneActionCount>(0);

        /// <summary>
        /// Get command and count collection. use command (a object) as the key to find count.
        /// </summary>
        /// <value>A collection.</value>
        public Dictionary<object, ConcurrentSummary.OneActionCount> ActionCount
        {
            // This is the live dictionary, not a copy. Changes made by callers show up directly in
            // later summaries.
            get { return FAllCommandsCount; }
        }

        /// <summary>
        /// 計算命令執行次數，指定命令與計算數目
        /// </summary>
        /// <param name="aCommand">The command</param>
        /// <param name="aCountToAdd">The count add to</param>
        /// <param name="Matched">Define whether this command is used in matched executions group.</param>
        public void UpdateActionCount(object aCommand, int aCountToAdd, bool Matched, BaseUserControl.TObjectMatchStyle aObjectMatchStyle)
        {
            // Counts are merged by equality key, not by object identity. Two distinct command
            // objects with the same key under the style share one entry.
            object Key = BaseUserControl.ObjectEqualityKey(aCommand, aObjectMatchStyle);
            // On the first sight of a key, the command and the Matched flag are stored. Later
            // calls only add to Count, so a later Matched value never changes MatchedGroup, and
            // the stored Command stays the first one seen.
            if (this.FAllCommandsCount.ContainsKey(Key) == false)
                this.FAllCommandsCount.Add(Key, new OneActionCount(aCommand, aCountToAdd, Matched));
            else
                this.FAllCommandsCount[Key].Count = this.FAllCommandsCount[Key].Count + aCountToAdd;
        }

        /// <summary>
        /// 計算命令執行次數，指定命令與計算數目
        /// </summary>
        /// <param name="aCommand">The command</param>
        /// <param name="aCountToAdd">The count to add.</param>
        public void UpdateActionCount(object aCommand, int aCountToAdd, BaseUserControl.TObjectMatchStyle aObjectMatchStyle)
        {
            // This has the same key rule as the overload above. A new entry takes MatchedGroup's
            // default of true.
            object Key = BaseUserControl.ObjectEqualityKey(aCommand, aObjectMatchStyle);
            // Counts simply add up. A negative aCountToAdd lowers the total, and int overflow
            // wraps in the default unchecked context.
            if (this.FAllCommandsCount.ContainsKey(Key) == false)
                this.FAllCommandsCount.Add(Key, new OneActionCount(aCommand, aCountToAdd));
            else
                this.FAllCommandsCount[Key].Count = this.FAllCommandsCount[Key].Count + aCountToAdd;
        }

        /// <summary>
        /// Represent action count in the concurrent executions.
        /// </summary>
        /// <remarks>Contains informations about command and its count.</remarks>
        public class OneActionCount
        {
            /// <summary>
            /// An action. (e.g. database or profile, sql statement, database object ...)
            /// </summary>
            private object FCommand;

            /// <summary>
            /// The execution count
            /// </summary>
            private int FCount;

            /// <summary>
            /// A command. (e.g. get current database, get statement text, get lock information ...)
            /// </summary>
            /// <value>The command.</value>
            public object Command
            {
                get { return FCommand; }
                set { FCommand = value; }
            }

            /// <summary>
            /// The execution count
            /// </summary>
            /// <value>The count.</value>
            public int Count
            {
                get { return FCount; }
                set { FCount = value; }
            }

            /// <summary>
            /// Represent whether command was used to as a part of matched statement group or not, true means matched group
            /// </summary>
            /// <value>true if [matched group]; otherwise, false.</value>
            public bool MatchedGroup
            {
                get { return FMatchedGroup; }
                set { FMatchedGroup = value; }
            }
            /// <summary>
            /// This defaults to true, so the two-argument constructor marks an entry as part of the
            /// matched group.
            /// </summary>
            private bool FMatchedGroup = true;

            /// <summary>
            /// Initializes a new instance of the <see cref="OneActionCount"/> class.
            /// </summary>
            /// <param name="aCommand">The command.</param>
            /// <param name="aCount">A count.</param>
            public OneActionCount(object aCommand, int aCount)
            {
                this.FCommand = aCommand;
                this.FCount = aCount;
            }

            public OneActionCount(object aCommand, int aCount, bool Matched)
            {
                this.FCommand = aCommand;
                this.FCount = aCount;
                FMatchedGroup = Matched;
            }
        } // end of class <OneActionCount>
    } // end of class <ConcurrentSummary>
}
