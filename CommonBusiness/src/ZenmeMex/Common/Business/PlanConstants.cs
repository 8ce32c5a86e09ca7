/*
 * Holds text for building and showing execution plans: error and diagnostic message pieces,
 * resource and file names, database folder names, XML templates for plan columns, and plan feature
 * and id names.
 */
using System;

namespace ZenmeMex.Common.Business
{
	// TuningPlan.BuildPlanModule

	// This is the constant declaration for BuildPlanModule.
	public static class PlanConstants
	{
		public const string YES = "YES";
		public const string HELPCONTEXT = "HELPCONTEXT";
		public const string TheAIndexNameListListCannotBeNullOrEmpty = "The aIndexNameList list cannot be null or empty.";
		public const string _ = "-";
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
		/// The memory and image labels carry leading or trailing spaces so they can be joined with
		/// numbers into one diagnostic line; Step + 3 + Width + 800 gives Step 3 Width - 800.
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
		public const string AboutBlank = "about:blank";
		/// <summary>
		/// Folder names end in a backslash so a file name can follow directly; Oracle +
		/// ExplainMetadataXml gives Oracle\ExplainMetadata.xml.
		/// </summary>
		public const string DB2zOS = "DB2zOS\\";
		public const string SQLServer = "SQLServer\\";
		public const string Oracle = "Oracle\\";
		/// <summary>
		/// Takes six placeholders: {0} to {4} fill double-quoted attributes, and {5} goes inside
		/// CDATA, so text with &lt; or &amp; needs no escaping there. The shorter template below
		/// takes {0} to {2} the same way.
		/// </summary>
		public const string ColumnName0Color1Style2Expression3DataType4TextCDATA5TextColumn = "<Column name=\"{0}\" color=\"{1}\" Style=\"{2}\" Expression=\"{3}\"  DataType=\"{4}\"><Text><![CDATA[{5}]]></Text></Column>";
		public const string ColumnName0Color1TextCDATA2TextColumn = "<Column name=\"{0}\" color=\"{1}\"><Text><![CDATA[{2}]]></Text></Column>";
		/// <summary>
		/// Joins three pieces inside one element with nothing between them.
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
