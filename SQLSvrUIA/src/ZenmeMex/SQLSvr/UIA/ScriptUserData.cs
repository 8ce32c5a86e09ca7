using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// Created this class as a container to store UI User defined data for I/O.
    /// Trying to be generic enough to support possible input from other
    /// components/segments of the application, not just UIA.
    ///
    /// A particular component (e.g. UIA) can choose whether to use this
    /// container and which fields of the container to manipulate. For
    /// example: customized indexes.
    /// </summary>
    public class ScriptUserData
    {
        /// <summary>
        /// Keyed by index ID, so adding an index with an existing ID replaces the earlier
        /// customisation.
        /// </summary>
        private Dictionary<string, ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex> CustomizedIndexes = new Dictionary<string, ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex>();

        /// <summary>
        /// Order follows the dictionary's enumeration, not the order in which indexes were added.
        /// </summary>
        public IEnumerable<ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex> EnumerableIndexes()
        {
            foreach (ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex index in CustomizedIndexes.Values)
            {
                yield return index;
            }
        }

        /// <summary>
        /// Stores a new object holding only ID, Name, Schema and FileGroup, so later changes to
        /// aIndex do not reach the stored customisation and other index fields are not kept.
        /// </summary>
        public void AddIndexCustomValue(ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex aIndex)
        {
            ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex customIndex = new ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex();
            customIndex.ID = aIndex.ID;
            customIndex.Name = aIndex.Name;
            customIndex.Schema = aIndex.Schema;
            customIndex.FileGroup = aIndex.FileGroup;

            CustomizedIndexes[customIndex.ID] = customIndex;
        }

        /// <summary>
        /// Returns null when no customisation exists for the ID rather than throwing.
        /// </summary>
        public ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex GetIndexCustomValue(string ID)
        {
            ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex customIndex;

            CustomizedIndexes.TryGetValue(ID, out customIndex);
            return customIndex;
        }
    }
}
