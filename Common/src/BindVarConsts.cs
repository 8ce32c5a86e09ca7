/*
 * Holds the file names, SQL fragments and type names shared by the bind-variable code. The SQL
 * pieces are format strings and space-padded keywords that fit directly into query text.
 */
using System;
using System.Drawing.Drawing2D;

namespace ZenmeMex.Common
{
    public static class BindVarConsts
    {
        public const string BindVars_TablesLookupXml = "BindVars_TablesLookup.xml";        

        public const string BindVars_GridViewXml     = "BindVars_GridView.xml";       
        public const string BindVars_DockManagerXml  = "BindVars_DockManager.xml";

        /// <summary>
        /// The leading and trailing spaces let this sit between clauses without extra padding;
        /// Where is built the same way.
        /// </summary>
        public const string OrderBy                  = " order By ";
        public const string Where                    = " where ";
        /// <summary>
        /// The column list fills {0} and the table fills {1}, so ("*", "T1") gives select * from
        /// T1.
        /// </summary>
        public const string Select0From1             = "select {0} from {1}";
        /// <summary>
        /// This is the dash that BitConverter.ToString puts between hex bytes, as in AB-CD.
        /// </summary>
        public const string ByteToHexBitConv         = @"-";
        public const string RAW                      = "RAW";
        public const string CLOB                     = "CLOB";
        public const string BLOB                     = "BLOB";

        public const string Timestamp                = "timestamp";
        public const string Varbinary                = "varbinary";
        public const string Binary                   = "binary";

        public const string ColSelectedSeparater     = ".";

        /// <summary>
        /// Doubling a single quote escapes it inside an SQL string literal. O'Brien becomes
        /// O''Brien, which BrowDataColumns can then wrap as NAME = 'O''Brien'.
        /// </summary>
        public const string CharaForRepl             = "''";
        public const string CharaToRepl              = "'";
        public const string BrowDataColumns          = @"{0} = '{1}'";

        public const string TmpSampleString          = "tmpSampleString";
        public const string EditorFunctionIndex      = "EditorFunctionIndex";

        public const string IS_CUSTOM_VALUE          = "IS_CUSTOM_VALUE";
        public const string COLUMN_NAME              = "COLUMN_NAME";

        public const string AllColumns               = "*";
        public const string CommaSeparator           = ", ";

        public const string DateTimeDDMONYYYYHH24MISS  = "DateTime (DD-MON-YYYY HH24:MI:SS)";
        public const string DateTimeDDMMYYYYHH24MISS   = "DateTime (DD-MM-YYYY HH24:MI:SS)";
    }
}
