/*
 * Carries a SQL statement with its context for plan control: connection profile, database, schema,
 * object names, batch and temp-table scripts, hints and bind variables; OriginalSQLText is kept
 * alongside SQLText.
 */
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public struct WFSSQLTOPlanControl
    {
        public string ConnectionProfile;
        public string SetDatabase;
        public string SetSchema;
        public string SQLText;
        public string OriginalSQLText;
        public string TempTableScript;
        public string ObjectName;
        public string DatabaseSchemaName;
        public string DatabaseObjectName;
        public string BatchScript;
        public string PGHints;

        public string SQLFromType;

        public List<BindVariables> BindVarsList;
    }
}
