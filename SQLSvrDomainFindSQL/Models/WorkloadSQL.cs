// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A collected statement, with its plan and the batch or object it ran in.</summary>
    public class WorkloadSQL : BaseSQL
    {
        public WorkloadSQL() { }

        /// <summary>
        /// Sets only the ID; the plan, classification and reference fields stay null until set or
        /// merged in by Update.
        /// </summary>
        public WorkloadSQL(string aID)
        {
            ID = aID;
        }

        public string XMLPlan { get; set; }
        public string ParsedExplainPlan { get; set; }
        public string Classification { get; set; }
        public string RefBatchID { get; set; }
        public SQLDisplayName RefBatchDisplayName { get; set; }
        public string RefBatchSQLText { get; set; }
        public string RefObjectID { get; set; }
        public string RefDBObjectSQLText { get; set; }
        public SQLDisplayName RefObjectDisplayName { get; set; }
        /// <summary>
        /// True when RefBatchID holds any non-empty text; Update never clears RefBatchID, so once a
        /// merge sets it, this stays true.
        /// </summary>
        public bool IsSQLInBatch => !string.IsNullOrEmpty(RefBatchID);
        public bool IsSQLInObject => !string.IsNullOrEmpty(RefObjectID);

        /// <summary>
        /// Merges another statement into this one, keeping what it already holds where the other
        /// has nothing: for example, an incoming XMLPlan of "" leaves the current plan in place.
        /// </summary>
        public override void Update(BaseSQL aSQL)
        {
            // The base fields are merged first, so they are updated even when aSQL is not a
            // WorkloadSQL and the method returns.
            base.Update(aSQL);
            if (!(aSQL is WorkloadSQL s)) return;
            if (!string.IsNullOrEmpty(s.XMLPlan)) XMLPlan = s.XMLPlan;
            if (!string.IsNullOrEmpty(s.ParsedExplainPlan)) ParsedExplainPlan = s.ParsedExplainPlan;
            if (!string.IsNullOrEmpty(s.Classification)) Classification = s.Classification;
            if (!string.IsNullOrEmpty(s.RefBatchID)) RefBatchID = s.RefBatchID;
            // Display names are tested only for null, unlike the string fields, which also skip
            // empty text.
            if (s.RefBatchDisplayName != null) RefBatchDisplayName = s.RefBatchDisplayName;
            if (!string.IsNullOrEmpty(s.RefBatchSQLText)) RefBatchSQLText = s.RefBatchSQLText;
            if (!string.IsNullOrEmpty(s.RefObjectID)) RefObjectID = s.RefObjectID;
            if (s.RefObjectDisplayName != null) RefObjectDisplayName = s.RefObjectDisplayName;
            if (!string.IsNullOrEmpty(s.RefDBObjectSQLText)) RefDBObjectSQLText = s.RefDBObjectSQLText;
        }
    }
}
