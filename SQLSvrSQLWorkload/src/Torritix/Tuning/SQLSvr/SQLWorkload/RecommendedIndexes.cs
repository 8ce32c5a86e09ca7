/*
 * Holds recommended indexes, passing each item of a sequence to Store with Found.Ignore and
 * NotFound.Add.
 */
using System.Collections.Generic;
using Torritix.Tuning.Common;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
	public class RecommendedIndexes : IListDictionary<RecommendedIndex>
	{
		public void AddRange(IEnumerable<RecommendedIndex> indexes)
		{
			foreach (RecommendedIndex index in indexes)
			{
				Store(index, Found.Ignore, NotFound.Add);
			}
		}
	}
}
