/*
 * Tracks how many SQL statements were seen, used and ignored, plus used counts per arbitrary key;
 * those counts read as 0 until SetUsedSQL stores one.
 */
using System.Collections.Generic;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    public class SQLCounters
    {
        public int All;
        public int UsedSQL;
        public int IgnoredSQL;

		private Dictionary<object, int> FUsedSQLPerType = new Dictionary<object, int>();
		public int GetUsedSQL(object type)
		{
			if (FUsedSQLPerType.ContainsKey(type))
				return FUsedSQLPerType[type];
			else
				return 0;
		}
		public void SetUsedSQL(object type, int value)
		{
			FUsedSQLPerType[type] = value;
		}
    }
}
