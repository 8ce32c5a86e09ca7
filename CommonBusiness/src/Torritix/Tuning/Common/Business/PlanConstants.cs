/*
 * Text constants for the explain-plan code: messages, resource and XML file names, folder names,
 * log labels, XML templates and ID column names.
 */
using System;

namespace Torritix.Tuning.Common.Business
{
    public static class PlanConstants
    {
        public const string YES = "YES";
        public const string HELPCONTEXT = "HELPCONTEXT";

        public const string TheAIndexNameListListCannotBeNullOrEmpty = "The aIndexNameList list cannot be null or empty.";
        public const string _ = "-";
        /// <summary>
        /// The fragments join without extra spaces: CanTFind + "columndefs.xml" + ForQExplain gives
        /// "Can't find columndefs.xml for QExplain!".
        /// </summary>
        public const string ErrorWhenInitialingQExplain = "Error when Initialing QExplain!";
        public const string ForQExplain = " for QExplain!";
        public const string CanTFind = "Can't find ";

        public const string DB2ResourcesDll = "DB2Resources.dll";
        public const string ColumndefsXml = "columndefs.xml";
        public const string ExplainMetadataXml = "ExplainMetadata.xml";
        public const string SqlServerResourcesDll = "SqlServerResources.dll";
        public const string Resfile = "resfile";
        public const string Operations = "Operations";
        /// <summary>
        /// Log labels padded with spaces, most ending in " - ", so a value can be appended
        /// directly; for example, Step + 3 + Width + 800 gives "Step 3 Width - 800".
        /// </summary>
        public const string VirtualMemoryDifference = " Virtual Memory Difference - ";
        public const string TheWholeImageLoopForGrey = "The wholeImage Loop for Grey - ";
        public const string Step = "Step ";
        public const string AfterGetImageVirtualMemory = " After Get Image Virtual Memory - ";
        public const string Width = " Width - ";
        public const string ImageHeight = " Image Height - ";
        public const string BeforeGetImageVirtualMemory = " Before Get Image Virtual Memory - ";
        public const string FindSQLExecutionPlanXMLXml = "FindSQLExecutionPlanXML.xml";
        public const string Temp = "Temp";
        /// <summary>
        /// The standard browser address of an empty page.
        /// </summary>
        public const string AboutBlank = "about:blank";
        /// <summary>
        /// Each holds one trailing backslash, so a file name can follow directly; for example,
        /// Oracle + ColumndefsXml gives Oracle\columndefs.xml.
        /// </summary>
        public const string DB2zOS = "DB2zOS\\";
        public const string SQLServer = "SQLServer\\";
        public const string Oracle = "Oracle\\";
        /// <summary>
        /// Has six slots: {0} to {4} sit in double-quoted attributes and {5} in CDATA. Attribute
        /// values must be XML-escaped before formatting, and the text must not contain "]]&gt;".
        /// </summary>
        public const string ColumnName0Color1Style2Expression3DataType4TextCDATA5TextColumn = "<Column name=\"{0}\" color=\"{1}\" Style=\"{2}\" Expression=\"{3}\"  DataType=\"{4}\"><Text><![CDATA[{5}]]></Text></Column>";
        /// <summary>
        /// Formatting with "Cost", "Red" and "12" gives &lt;Column name="Cost"
        /// color="Red"&gt;&lt;Text&gt;&lt;![CDATA[12]]&gt;&lt;/Text&gt;&lt;/Column&gt;.
        /// </summary>
        public const string ColumnName0Color1TextCDATA2TextColumn = "<Column name=\"{0}\" color=\"{1}\"><Text><![CDATA[{2}]]></Text></Column>";
        /// <summary>
        /// The three slots join with nothing between them.
        /// </summary>
        public const string HighlightText012HighlightText = "<HighlightText>{0}{1}{2}</HighlightText>";

        public const string Sqlplan_directives = "sqlplan_directives";
        public const string Adaptive_plan = "adaptive_plan";
        public const string Cardinality_feedback = "cardinality_feedback";
        public const string Dynamic_sampling = "dynamic_sampling";
        public const string PlanUserPrefXml = "PlanUserPref.xml";
        public const string ExplainPlan = "ExplainPlan\\";
        public const string VirtualExplainPlan_ID = "VirtualExplainPlan_ID";
        public const string Execute_ID = "Execute_ID";
        public const string ExplainPlan_ID = "ExplainPlan_ID";
        public const string Object = "Object";
    }
}
