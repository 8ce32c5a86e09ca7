/*
 * String constants with no behavior: statistic names that repeat ClassConsts values, error-message
 * prefixes, XML element and attribute names, spellings of true and false, and caption pieces. As
 * const members, their values are copied into callers at compile time, so other assemblies only
 * see a change once they are rebuilt.
 */
using System.Linq;

namespace ZenmeMex.SQLWorkload {
    public static class UtilConsts {

        public const string CheckEdit = "CheckEdit";

        /// <summary>
        /// Same value as ClassConsts.CommaSepater; splitting "a,b" on it yields two entries.
        /// </summary>
        public const string CustomColorSeparator = ",";

        /// <summary>
        /// These hold the same text as the matching ProjStat constants in ClassConsts.
        /// </summary>
        public const string BUFFER_GETS_DELTA = "BUFFER_GETS_DELTA";
        public const string SESSION_LOGICAL_READS = "SESSION_LOGICAL_READS";
        public const string BUFFER_GETS = "BUFFER_GETS";
        public const string CPU_TIME_DELTA = "CPU_TIME_DELTA";
        public const string CPU_USED = "CPU_USED";
        public const string CPU_TIME = "CPU_TIME";
        public const string ELAPSED_TIME_DELTA = "ELAPSED_TIME_DELTA";
        public const string ELAPSED_TIME = "ELAPSED_TIME";

        public const string Reads = "Reads";
        public const string LOGICAL_READS = "LOGICAL_READS";
        public const string PHYSICAL_IO_READS = "PHYSICAL_IO_READS";
        public const string TotalPhysicalReads = "Total physical reads";
        public const string Total_physical_reads = "total_physical_reads";

        public const string Duration = "Duration";
        public const string TotalElapsedTime = "Total elapsed time";
        public const string Total_elapsed_time = "total_elapsed_time";

        public const string CPU = "CPU";
        /// <summary>
        /// TotalWorkTime ("Total work time") and TotalWorkerTime ("Total worker time") differ in
        /// one word, so they don't compare equal.
        /// </summary>
        public const string TotalWorkTime = "Total work time";
        public const string TotalWorkerTime = "Total worker time";
        public const string Total_worker_time = "total_worker_time";


        /// <summary>
        /// Each message ends in a colon and a space so the text that failed to parse can be
        /// appended: GoalPercentParsingError + "abc" gives "Goal percent parsing error: abc".
        /// </summary>
        public const string GoalFigurValueParsingError = "Goal figurValue parsing error: ";
        public const string GoalOriginalValueParsingError = "Goal originalValue parsing error: ";
        public const string GoalPercentParsingError = "Goal percent parsing error: ";

        /// <summary>
        /// XML_Reads equals Reads above. The XML_Total_ values differ from ClassConsts' lowercase
        /// total_ values only in letter case, and XML treats that as a different name.
        /// </summary>
        public const string XML_Writes = "Writes";
        public const string XML_Reads = "Reads";
        public const string XML_PHYSICAL_IO_WRITES = "PHYSICAL_IO_WRITES";
        public const string XML_PHYSICAL_IO_READS = "PHYSICAL_IO_READS";
        public const string XML_Total_Logical_Writes = "Total_Logical_Writes";
        public const string XML_Total_Physical_Reads = "Total_Physical_Reads";
        public const string XML_Total_Elapsed_Time = "Total_Elapsed_Time";
        public const string XML_Total_Logical_Reads = "Total_Logical_Reads";
        public const string XML_Total_Worker_Time = "Total_Worker_Time";


        /// <summary>
        /// XML_Name and XML_ProjName are both "Name", and XML_Stat and XML_ProjStat are both
        /// "Stat", so one name serves in both places.
        /// </summary>
        public const string XML_Name = "Name";
        public const string XML_Statistics = "Statistics";
        public const string XML_Snaps = "Snaps";
        public const string XML_Snap = "Snap";
        /// <summary>
        /// XML2_Id ("Id") and XML1_id ("id") differ only in case. XML names are case-sensitive, so
        /// they match different attributes.
        /// </summary>
        public const string XML2_Id = "Id";
        public const string XML_NumUpdate = "NumUpdate";
        public const string XML_NumSQL = "NumSQL";
        public const string XML_NumMerge = "NumMerge";
        public const string XML_NumSelect = "NumSelect";
        public const string XML_NumInsert = "NumInsert";
        public const string XML_NumDelete = "NumDelete";
        public const string XML_SingleUseSQL = "SingleUseSQL";
        public const string XML_TotalSQL = "TotalSQL";
        public const string XML_DirectWrites = "DirectWrites";
        public const string XML_DiskReads = "DiskReads";
        public const string XML_Enable = "enable";
        public const string XML_To = "to";
        public const string XML_From = "from";
        public const string XML_Num = "num";
        public const string XML_Stat = "Stat";
        public const string XML_Balance = "Balance";
        public const string XML_Time = "Time";
        public const string XML_IO = "IO";
        public const string XML_CPU = "CPU";
        public const string XML_Cost = "Cost";
        public const string XML_Series = "Series";
        public const string XML_FigureValue = "FigureValue";
        public const string XML_OriginalValue = "OriginalValue";
        public const string XML_Percent = "Percent";
        public const string XML_Charts = "Charts";
        public const string XML_Proj = "Proj";
        /// <summary>
        /// The member is named projOrig, but its value is "Orig".
        /// </summary>
        public const string XML_projOrig = "Orig";
        public const string XML_ProjName = "Name";
        public const string XML_ProjStat = "Stat";
        public const string XML_Projection = "Projection";
        public const string XML_Timeslot = "Timeslot";
        public const string XML1_id = "id";

        /// <summary>
        /// A hyphen between two non-breaking spaces (U+00A0), so no line break is placed on either
        /// side of it.
        /// </summary>
        public const string HYPHEN = "\u00A0-\u00A0";


        /// <summary>
        /// Five spellings each of false (f, F, false, False, FALSE) and true (t, T, true, True,
        /// TRUE). A mixed form such as "tRUE" equals none of them.
        /// </summary>
        public const string VagueParseBol0_f = "f";
        public const string VagueParseBol9_F = "F";
        public const string VagueParseBol8_false = "false";
        public const string VagueParseBol7_False = "False";
        public const string VagueParseBol6_FALSE = "FALSE";
        public const string VagueParseBol5_t = "t";
        public const string VagueParseBol4_T = "T";
        public const string VagueParseBol3_true = "true";
        public const string VagueParseBol2_True = "True";
        public const string VagueParseBol1_TRUE = "TRUE";

        public const string Z_Clipboard = "Clipboard";
        public const string Z_DBObject = "DBObject";
        public const string Z_File = "File";

        /// <summary>
        /// string.Format(ProjectStatToStr, "CPU", 10, 8) gives "ProjectionName: CPU  Original: 10
        /// Project: 8", with two spaces between fields.
        /// </summary>
        public const string ProjectStatToStr = "ProjectionName: {0}  Original: {1}  Project: {2}";

        /// <summary>
        /// It has a leading space, so "CPU" + CaptionSuffixPercent gives "CPU (%)".
        /// </summary>
        public const string CaptionSuffixPercent = " (%)";

    }
}
