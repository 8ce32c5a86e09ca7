/*
 * Adds a TimeSpan extension that counts whole hours across days.
 */
using System;

namespace ZenmeMex.Common.Foundation.Utils
{
    public static class TimeUtils
    {
        #region TimeSpan

        public static Int32 TotalHours(this TimeSpan aTimeSpan)
        {
            // Minutes and seconds are dropped, so 1 day 3 hours 59 minutes gives 27.
            return aTimeSpan.Days * 24 + aTimeSpan.Hours;
        }
        #endregion

    }
}
