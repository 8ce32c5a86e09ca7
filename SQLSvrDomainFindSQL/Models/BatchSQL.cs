// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A collected batch and the statements in it (their IDs, and the statements once loaded).</summary>
    public class BatchSQL : BaseSQL
    {
        public BatchSQL() { }

        public BatchSQL(string aID)
        {
            ID = aID;
        }

        public List<string> SQLsID { get; set; }
        public ObservableCollection<WorkloadSQL> SQLsList { get; set; }
        public bool IsSQLListLoaded { get; set; }

        public override void Update(BaseSQL aSQL)
        {
            base.Update(aSQL);
            if (!(aSQL is BatchSQL b)) return;
            if (b.SQLsID != null) SQLsID = b.SQLsID;
            if (b.SQLsList != null) SQLsList = b.SQLsList;
        }
    }
}
