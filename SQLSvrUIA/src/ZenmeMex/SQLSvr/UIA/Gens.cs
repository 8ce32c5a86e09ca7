/*
 * Keeps a set's generations through IListDictionary.Store: AddRange passes Found.Reject for items
 * already present and Update passes Found.Update, both adding items not yet present, while the
 * getters scan in enumeration order.
 */
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class Gens : IListDictionary<Gen>
    {
        public void AddRange(IEnumerable<Gen> eles)
        {
            foreach (Gen item in eles)
            {
                this.Store(item, Found.Reject, NotFound.Add);
            }
        }

        public void Update(IEnumerable<Gen> eles)
        {
            foreach (Gen item in eles)
            {
                this.Store(item, Found.Update, NotFound.Add);
            }
        }

        /// <summary>
        /// Because the test is &gt;= starting from 0, ties go to the later item: durations of 5, 9
        /// and 9 ticks return the third; an empty store, or only negative durations, returns null.
        /// </summary>
        public Gen GetLatest()
        {
            Gen result = null;
            long maxTicks = 0;
            foreach (Gen item in this)
            {
                if (item.SearchDuration.Ticks >= maxTicks)
                {
                    result = item;
                    maxTicks = item.SearchDuration.Ticks;
                }
            }
            return result;
        }

        public Gen GetPurged()
        {
            foreach (Gen item in this)
            {
                if (item.DetailsPurged)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
