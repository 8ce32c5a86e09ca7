/*
 * Holds stop settings: an overall Enable flag plus separate flags for a percent goal, a process
 * duration and a stagnant duration, each with its value.
 */
using System;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class StopCondition
    {
        public bool Enable;
        public bool EnablePercentGoal;
        public bool EnableProcessDuration;
        public bool EnableStagnantDuration;
        public int PercentGoal;
        public TimeSpan ProcessDuration;
        public TimeSpan StagnantDuration;
    }
}
