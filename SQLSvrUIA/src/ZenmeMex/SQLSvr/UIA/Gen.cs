using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// One result generation: its SQLs, recommended indexes, per-table indexes and user
    /// customisations.
    /// </summary>
    public class Gen : BaseGeneration, IUpdate<Gen>
    {
        public WorkloadSQLs SQLs;
        public RecommendedIndexes Indexes;
        public TableIndexes TableIndexes;        
        public ScriptUserData ScriptUserData;   // UI user designated dataset, moving out of Set to Gen. the logic need not to change as it is a long live option. 

        /// <summary>
        /// Returns a bare generation carrying only the ID.
        /// </summary>
        public Gen IDCopy()
        {
            Gen item = new Gen();
            item.ID = this.ID;
            return item;
        }

        /// <summary>
        /// all or nothing, means only when the target has value, we update it.
        /// </summary>
        /// <param name="aGen"></param>
        public void Update(Gen aGen)
        {
            if (aGen != null)
            {
                if (aGen.Counters != null)
                {
                    this.Counters = aGen.Counters;
                }
                if (aGen.Stat != null)
                {
                    this.Stat = aGen.Stat;
                }
                if (aGen.Indexes != null)
                {
                    this.Indexes = aGen.Indexes;
                }
                if (aGen.TableIndexes != null)
                {
                    this.TableIndexes = aGen.TableIndexes;
                }
                if (aGen.SQLs != null)
                {
                    this.SQLs = aGen.SQLs;
                }
                if (aGen.ScriptUserData != null)
                {
                    this.ScriptUserData = aGen.ScriptUserData;
                }
                if (aGen.ProjectionStats != null)
                {
                    this.ProjectionStats = aGen.ProjectionStats;
                }
                if (aGen.DetailsPurged)
                {
                    this.DetailsPurged = aGen.DetailsPurged;
                }
            }
        }
    }

    /// <summary>
    /// A set of recommended indexes belonging to one schema and table.
    /// </summary>
    public class TableIndexes : RecommendedIndexes
    {
        public string Schema;
        public string Table;
    }
}
