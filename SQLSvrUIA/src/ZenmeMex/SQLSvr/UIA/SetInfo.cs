/*
 * Plain timestamps and a NumGen count that the date properties of Set read.
 */
using System;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    public class SetInfo
    {
        public int NumGen;
        public DateTime CreateTime;
        public DateTime ModifiedTime;
        public DateTime RecentSorting;
    }
}
