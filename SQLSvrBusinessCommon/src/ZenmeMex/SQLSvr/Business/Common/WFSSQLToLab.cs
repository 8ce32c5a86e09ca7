/*
 * Carries SQL text with its connection profile, database, schema, temp-table script, a cursor flag
 * and bind variables, mostly the same fields as WFSSQLTOPlanControl.
 */
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public struct WFSSQLToLab
    {
        public string ConnectionProfile;

        public string SetDatabase;
        public string SetSchema;

        public string SQLText;
        public string TempTableScript;

        public bool                 HasCursorConvestion;

        public List<BindVariables>  BindVarsList;
    }
}
