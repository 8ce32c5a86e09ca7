/*
 * Holds recommended indexes; AddRange passes each input item, in order, to the inherited Store
 * with Found.Replace and NotFound.Add.
 */
using System.Collections.Generic;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class RecommendedIndexes : IListDictionary<RecommendedIndex>
    {
        public void AddRange(IEnumerable<RecommendedIndex> indexes)
        {
            foreach (var idx in indexes)
            {
                Store(idx, Found.Replace, NotFound.Add);
            }
        }
    }
}
