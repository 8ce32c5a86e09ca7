using System;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// Start and stop times of the last and current search plus the next due time; Set reads
    /// LastStart as its last execution time.
    /// </summary>
    public class SearchTime
    {
        /// <summary>
        /// starting time of last search
        /// </summary>
        public DateTime LastStart;

        /// <summary>
        /// ending time of last search
        /// </summary>
        public DateTime LastStop;

        /// <summary>
        /// starting time of current search
        /// </summary>
        public DateTime CurrentStart;

        /// <summary>
        /// ending time of current search
        /// </summary>
        public DateTime CurrentStop;

        /// <summary>
        /// due time for next search
        /// </summary>
        public DateTime NextStart;
    }
}
