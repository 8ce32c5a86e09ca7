/*
 * Plain data holder for one progress report: its type, stage and percentage.
 */
using System;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public class Progress
    {
        public string Type;
        public string Stage;
        public double Percent;
    }
}
