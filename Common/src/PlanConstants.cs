/*
 * Gathers plan-related strings: message pieces, resource and file names, folder names with
 * trailing backslashes, diagnostic label fragments, XML and CSS templates, and key names. Several
 * of them are format strings, and every placeholder in them must be supplied.
 */
using System;

namespace ZenmeMex.Common
{
    public static  class PlanConstants
    {
        public const string YES         = "YES";
        public const string HELPCONTEXT = "HELPCONTEXT";

        public const string TheAIndexNameListListCannotBeNullOrEmpty   = "The aIndexNameList list cannot be null or empty.";

        /// <summary>
        /// Formatting with a prefix appends Temp, so "Plan" gives "PlanTemp".
        /// </summary>
        public const string StrTemp = "{0}Temp";

        /// <summary>
        /// The @ prefix makes this member's name a single underscore; its value is a dash.
        /// </summary>
        public const string @_ = "-";

        /// <summary>
        /// Joined as CanTFind + "columndefs.xml" + ForQExplain, these pieces read "Can't find
        /// columndefs.xml for QExplain!".
        /// </summary>
        public const string ErrorWhenInitialingQExplain = "Error when Initialing QExplain!";

        public const string ForQExplain = " for QExplain!";

        public const string CanTFind = "Can't find ";

        public const string DB2ResourcesDll   = "DB2Resources.dll";
        public const string ColumndefsXml     = "columndefs.xml";
        public const string ExplainMetadataXml = "ExplainMetadata.xml";
        /// <summary>
        /// Folder names carry a trailing backslash so a file name can follow directly; Oracle +
        /// ColumndefsXml gives Oracle\columndefs.xml.
        /// </summary>
        public const string Oracle       = @"Oracle\";

        public const string SqlServerResourcesDll = "SqlServerResources.dll";

        public const string Resfile = "resfile";

        public const string Operations = "Operations";

        /// <summary>
        /// These diagnostic label fragments carry leading or trailing spaces so that numbers can
        /// sit between them without extra padding.
        /// </summary>
        public const string VirtualMemoryDifference = " Virtual Memory Difference - ";

        public const string TheWholeImageLoopForGrey = "The wholeImage Loop for Grey - ";
        public const string Step = "Step ";
        public const string AfterGetImageVirtualMemory = " After Get Image Virtual Memory - ";
        public const string Width = " Width - ";
        public const string ImageHeight = " Image Height - ";
        public const string BeforeGetImageVirtualMemory = " Before Get Image Virtual Memory - ";

        public const string FindSQLExecutionPlanXMLXml = "FindSQLExecutionPlanXML.xml";
        public const string Temp    = @"Temp";
        public const string AboutBlank = "about:blank";

        public const string DB2zOS      = @"DB2zOS\";
        public const string SQLServer   = @"SQLServer\";

        public const string XML_ExplainPlan = "ExplainPlan";
		/// <summary>
		/// All three arguments are joined inside one element, so ("a", "b", "c") gives
		/// &lt;HighlightText&gt;abc&lt;/HighlightText&gt;.
		/// </summary>
		public const string HighlightText012HighlightText   = "<HighlightText>{0}{1}{2}</HighlightText>";

        /// <summary>
        /// Needs six arguments, indexes 0 to 5; with fewer, string.Format throws FormatException.
        /// </summary>
        public const string ColumnName0Color1Style2Expression3DataType4TextCDATA5TextColumn = "<Column name=\"{0}\" color=\"{1}\" Style=\"{2}\" Expression=\"{3}\"  DataType=\"{4}\"><Text><![CDATA[{5}]]></Text></Column>";
        /// <summary>
        /// Takes three arguments: the name, the color and the text for the CDATA section. ("Cost",
        /// "Red", "12") yields &lt;Column name="Cost"
        /// color="Red"&gt;&lt;Text&gt;&lt;![CDATA[12]]&gt;&lt;/Text&gt;&lt;/Column&gt;.
        /// </summary>
        public const string ColumnName0Color1TextCDATA2TextColumn   = "<Column name=\"{0}\" color=\"{1}\"><Text><![CDATA[{2}]]></Text></Column>";

        /// <summary>
        /// Complete CSS declarations that can go straight into a style attribute.
        /// </summary>
        public const string White = "background-color: White";
        public const string AliceBlue = "background-color: AliceBlue";
        public const string MintCream = "background-color: MintCream";

        public const string Sqlplan_directives = "sqlplan_directives";
        public const string Adaptive_plan = "adaptive_plan";
        public const string Cardinality_feedback = "cardinality_feedback";
        public const string OtherXML_h = "OtherXML_h";
        public const string Dynamic_sampling = "dynamic_sampling";

        public const string ErrorHeader = "error_h";

        public const string PlanUserPrefXml     = "PlanUserPref.xml";
        /// <summary>
        /// Has the same value as PathConst.ExplainPlanPath, and differs from XML_ExplainPlan only
        /// by its trailing backslash.
        /// </summary>
        public const string ExplainPlan        = "ExplainPlan\\";
        public const string VirtualExplainPlan_ID     = "VirtualExplainPlan_ID";
        public const string Execute_ID                = "Execute_ID";
        public const string ExplainPlan_ID            = "ExplainPlan_ID";
        public const string AutoAnalyze_ID            = "AutoAnalyze_ID";

        public const string Object                    = "Object";

        public const string db_version = "db_version";
        public const string info = "info";
        public const string type = "type";
    }
}
