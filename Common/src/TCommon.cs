/*
 * Shared static helpers for a WinForms/DevExpress desktop program. They resolve folders: HTML,
 * help and assistant folders hang off the executable's directory, while per-user data, log and
 * explain-plan folders come mostly from TBaseCommon. DatabaseType, which is stored in TBaseCommon,
 * decides which path source GetApplicationPathFromRegedit and GetExplanPlanXMLDirectory use, so it
 * must be set before either is called. Culture-aware parse and format helpers return fixed
 * sentinel values instead of throwing. The remaining helpers measure and ellipsize text, cascade
 * layout suspension and size controls. Some static state is shared by every caller: the cached
 * product icon, the cached Graphics used for measuring, and the OnGetApplicationPath event.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Numerics;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Microsoft.Win32;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation.Utils;


namespace ZenmeMex.Common
{
    public static class TCommon
    {
        #region Constants

        //Assistant path
        private static string HTMLFOLDER = "HTML\\";
        private static string DATAFOLDER = "DATA\\";
        private static string ASSISTANTFOLDER = "Assistant\\";
        private static string HELPFOLDER = "Documentation\\";
        private static string PRIVILEGESFOLDER = "Privileges\\";

        /// <summary>
        /// The folder constants mix Path.DirectorySeparatorChar and literal backslashes; each one
        /// already ends with a separator, so callers append them directly after a folder path that
        /// also ends with one.
        /// </summary>
        public static string c_Scanner_dir = "Scan SQL Data" + System.IO.Path.DirectorySeparatorChar;
        public static string c_Inspector_dir = "Inspect SGA Data\\";
        public static string c_Analyzer_dir = "Analyze Impact Data\\";
        public static string c_Queue_dir = "Batch Optimize SQL Data\\";
        public static string c_SQLab_dir = "Optimize SQL Data" + System.IO.Path.DirectorySeparatorChar;
		public static string C_D_PLANGUIDES_DIR = "Manage Plan Guides Data" + System.IO.Path.DirectorySeparatorChar;
		public static string c_Home_dir = "Home Page\\";
        public static string c_UIA_dir = "Optimize Indexes Data" + System.IO.Path.DirectorySeparatorChar;
        public static string c_FindSQL_dir = "Find SQL Data" + System.IO.Path.DirectorySeparatorChar;
        public static string c_Log_dir = "logfiles\\";
        public static string c_Welcome_dir = "Welcome\\";

        /// <summary>
        /// File name of the product icon, looked up next to the executable by GetProductIcon.
        /// </summary>
        private const string LOGO = "SQLOptimizerLogo_x64.ico";

        /// <summary>
        /// Parsed through StrToDateTimeWithConversion by GetDelphiMinDateTime, which gives the
        /// cutoff used in DateTimeToStrWithConversion.
        /// </summary>
        private const double DelphiMinDateTime = -657434;
        /// <summary>
        /// Number of days DateTimeToStrWithConversion shifts a date forward before ToOADate and
        /// then subtracts from the resulting number.
        /// </summary>
        private const int MutualValue = 36600;
        private const string C_EllipsisChars = "...";

        /// <summary>
        /// These description folder names have no trailing separator, unlike the public folder
        /// constants above, so the paths built from them end without one.
        /// </summary>
        private static string c_QueueDesc_dir = "Batch Optimizer";
        private static string c_ScannerDesc_dir = "Scanner";
        private static string c_TuningLab_dir = "Tuning Lab";
        private static string c_GlobalIndexing_dir = "Global Indexing";
        private static string c_OutlineManager_dir = "Outline Manager";

        private const string c_QSOWorkflowTask_dir_Oracle = "ZenmeMex.Oracle.Main.QSOOTaskListXML";
        private const string c_QSOWorkflowTask_dir_SQLSvr = "ZenmeMex.SQLSvr.Main.QSOSSTaskListXML";
        private const string c_QSOWorkflowTask_FileName = "QSOTaskList";

        /// <summary>
        /// Static field initializers run in textual order, so DefaultFont must stay declared above
        /// the three derived fonts or they would be built from a null font.
        /// </summary>
        public static readonly Font DefaultFont = new Font("Tahoma", 8.25f);
        public static readonly Font DefaultFontBold = DefaultFont.ToBold(false);
        public static readonly Font DefaultFontItalic = DefaultFont.ToItalic(false);
        public static readonly Font DefaultFontUnderline = DefaultFont.ToUnderline(false);

        /// <summary>
        /// Plain mutable static string; any assignment changes the format for every later reader.
        /// </summary>
        public static string DefaultTimeFormat = @"HH:mm:ss.ff";

        #endregion
        #region Variables

        /// <summary>
        /// Lazily filled by GetProductIcon and then shared by all callers of that method.
        /// </summary>
        private static Icon FProductIcon;
        private static string FVersion = string.Empty;
        #endregion

        #region Events

        /// <summary>
        /// Consulted only by GetApplicationPathFromRegedit when DatabaseType is Oracle; if nothing
        /// is subscribed there, the path falls back to GetApplicationData.
        /// </summary>
        public static event delegate_String OnGetApplicationPath;
        #endregion Events

        public static System.Globalization.CultureInfo MyCulture
        {
            get
            {
                return TBaseCommon.MyCulture;
            }
        }

        #region Functions

        /// <summary>
        /// Adds a separator only when the last one is not at the final index, e.g. "C:\App" becomes
        /// "C:\App\" and "C:\App\" is returned unchanged. An empty string is returned as is, but
        /// null passes the empty check and throws on LastIndexOf. Only Path.DirectorySeparatorChar
        /// is looked for, so a path ending in '/' still gets one appended.
        /// </summary>
        public static string AppendDirectorySeparator(string aDirectoryName)
        {
            string result = aDirectoryName;

            if ((aDirectoryName != String.Empty) && (aDirectoryName.LastIndexOf(Path.DirectorySeparatorChar) < (aDirectoryName.Length - 1)))
            {
                result = aDirectoryName + Path.DirectorySeparatorChar;
            }

            return result;
        }

        /// <summary>
        /// These HTML-based getters only build path strings from the executable directory; none of
        /// them creates the folder.
        /// </summary>
        public static string GetHTMLLocation()
        {
            return AppendDirectorySeparator(Path.GetDirectoryName(Application.ExecutablePath)) + HTMLFOLDER;
        }

        public static string GetHelpLocation()
        {
            return AppendDirectorySeparator(Path.GetDirectoryName(Application.ExecutablePath)) + HELPFOLDER;
        }

        public static string GetAssistantFolder()
        {
            return GetHTMLLocation() + ASSISTANTFOLDER;
        }

        public static string GetPrivilegesFolder()
        {
            return GetHTMLLocation() + PRIVILEGESFOLDER;
        }

        /// <summary>
        /// The two task-list path getters return fixed strings and the two file-name getters below
        /// both return the same c_QSOWorkflowTask_FileName.
        /// </summary>
        public static string GetQSOSSTaskListPath()
        {
            return c_QSOWorkflowTask_dir_SQLSvr;
        }

        public static string GetQSOOTaskListPath()
        {
            return c_QSOWorkflowTask_dir_Oracle;
        }

        public static string GetQSOOTaskListFileName()
        {
            return c_QSOWorkflowTask_FileName;
        }

        public static string GetQSOSSTaskListFileName()
        {
            return c_QSOWorkflowTask_FileName;
        }


        public static string GetHomeFolder()
        {
            return GetHTMLLocation() + c_Home_dir;
        }

        public static string GetQueueDescFolder()
        {
            return GetHTMLLocation() + c_QueueDesc_dir;
        }

        public static string GetScannerDescFolder()
        {
            return GetHTMLLocation() + c_ScannerDesc_dir;
        }

        public static string GetTuningLabFolder()
        {
            return GetHTMLLocation() + c_TuningLab_dir;
        }

        public static string GetGlobalIndexingFolder()
        {
            return GetHTMLLocation() + c_GlobalIndexing_dir;
        }

        public static string GetOutlineManagerFolder()
        {
            return GetHTMLLocation() + c_OutlineManager_dir;
        }

        public static string GetLogDirectory()
        {
            return TBaseCommon.GetLogDirectory();
        }

        public static string GetExplanPlanXMLDirectory()
        {
            // Every listed case overwrites this initial value and other types throw, so it never
            // reaches the return.
            string explainPlanDir = GetApplicationData() + "ExplainPlan\\";

            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:

                    string tmpAppDataPath = string.Empty;

                    // For Oracle the path from GetApplicationPathFromRegedit is used if non-empty,
                    // otherwise the per-user application data folder; both are expected to end
                    // with a separator before "ExplainPlan\" is appended.
                    if (!string.IsNullOrEmpty(GetApplicationPathFromRegedit()))
                    {
                        tmpAppDataPath = GetApplicationPathFromRegedit();
                    }
                    else
                    {
                        tmpAppDataPath = GetApplicationData();
                    }
                    explainPlanDir = tmpAppDataPath + "ExplainPlan\\";
                    break;

                case TDatabaseType.SQL_Server:
                    explainPlanDir = GetApplicationPathFromRegedit() + "ExplainPlan\\";
                    break;

                case TDatabaseType.DB2ZOS:
                    explainPlanDir = GetApplicationPathFromRegedit() + "ExplainPlan\\";
                    break;


                // MySQL and any other type not listed throw here, even though
                // GetApplicationPathFromRegedit supports MySQL.
                default:
                    throw new NotImplementedException(string.Format(rcCommon.GetExplanPlanXMLDirectoryException, DatabaseType));
            }

            // The folder is created through TBaseCommon as a side effect, so callers get a path
            // that is ready for writing.
            CheckDirectoryExists(explainPlanDir);

            return explainPlanDir;
        }

		/// <summary>
		/// Builds the application data path plus the plan guides folder and has TBaseCommon check
		/// or create it before returning.
		/// </summary>
		public static string GetPlanGuidesDataDirectory()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(GetApplicationData());
			sb.Append(C_D_PLANGUIDES_DIR);
			CheckDirectoryExists(sb.ToString());
			return sb.ToString();
		}

        public static string GetWelcomeFolder()
        {
            return GetHTMLLocation() + c_Welcome_dir;
        }

        public static void CheckDirectoryExists(string aPath)
        {
            TBaseCommon.CheckDirectoryExists(aPath);
        }

        /// <summary>
        /// Creates an empty file when none exists and leaves an existing file untouched. Any
        /// failure, such as a missing directory or denied access, is shown to the user as a warning
        /// dialog with the full exception text instead of being thrown.
        /// </summary>
        public static void CheckFileExists(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    using (FileStream fs = File.Create(fileName))
                    {
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ZenmeMex.MessageBox.ShowMessage.Warning(ex.ToString(), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Check the .net framework version
        /// </summary>
        public static bool NetFrameworkVersionIsQualified()
        {
            // The warning dialog is modal, so the false result is returned only after the user
            // closes it.
            bool isOK = true;
            if (!TBaseCommon.IsFrameworkInstalled())
            {                
                isOK = false;
                using (frmFrameworkWarning frm = new frmFrameworkWarning())
                {
                    frm.ShowDialog();
                }                      

            }
            
            return isOK;
        }

        /// <summary>
        /// Probes the text by HTML-encoding it and writing it as CDATA into a throwaway XmlWriter
        /// using TXMLOperator.InterWriteSettings. Any exception from the CDATA write or from
        /// closing the element and document counts as invalid, so the result is true exactly when
        /// that write sequence fails.
        /// </summary>
        public static bool CheckStringHasInvalidCharacters(string aStr)
        {
            bool result = false;
            using (XmlWriter w = XmlWriter.Create(new StringBuilder(), TXMLOperator.InterWriteSettings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("Test");
                try
                {
                    w.WriteCData(TXMLOperator.HtmlEncode(aStr));
                    w.WriteEndElement();
                    w.WriteEndDocument();
                }
                catch
                {
                    result = true;
                }
                finally
                {
                    w.Close();
                }
                
            }
            return result;
        }

        public static bool DirectoryCanWrite(string aPath, out string aEorrMsg)
        {
            // GetFullPath resolves a relative aPath against the current directory, and a random
            // file name keeps the probe from colliding with an existing file.
            string tablespacefile = Path.GetFullPath(aPath) + Path.DirectorySeparatorChar + Path.GetRandomFileName();
            try
            {
                // The probe file holds its own path as content. If either the write or the delete
                // fails, the method reports the directory as not writable.
                File.WriteAllText(tablespacefile, tablespacefile);
                File.Delete(tablespacefile);
                aEorrMsg = null;
                return true;
            }
            catch (Exception)
            {
                aEorrMsg = rcCommon.CannotWriteTheDirectoryPleaseChangeOtherPath;
                return false;
            }

        }

        /// <summary>Excludes a trailing path delimiter from a path.</summary>
        public static string ExcludeTrailingPathDelimiter(string path)
        {
            // Strips at most one trailing '/' or '\', e.g. "a\\" becomes "a\". An empty string
            // throws because index -1 is read.
            char endingChar = path[path.Length - 1];
            if ((endingChar == '/') || (endingChar == '\\'))
                return path.Substring(0, (path.Length - 1));
            return path; 
        }

        public static Icon GetProductIcon()
        {
            // The check-then-create is not synchronised, and every caller receives the same Icon
            // instance, so disposing it affects all later users.
            if (FProductIcon == null)
            {
                FProductIcon = new Icon(AppendDirectorySeparator(Path.GetDirectoryName(Application.ExecutablePath)) + LOGO);
            }
            return FProductIcon;
        }

        public static string GetApplicationPathFromRegedit()
        {
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                    // With no subscriber, break leaves the switch and the method returns
                    // GetApplicationData below; the other database types return inside the switch.
                    if (OnGetApplicationPath != null)
                    {
                        return OnGetApplicationPath();
                    }
                    break;
                case TDatabaseType.SQL_Server:
                    return TBaseCommon.GetApplicationPathFromRegedit();
                case TDatabaseType.MySQL:
                    return TBaseCommon.GetApplicationPathFromRegedit();
                case TDatabaseType.DB2ZOS:                                           
                    return TBaseCommon.GetApplicationPathFromRegedit();
                default:
                    // The database type is appended directly to the resource message text.
                    throw new NotImplementedException(rcCommon.PleaseImplementCodeForCommonGetApplicationPathFromRegeditFunctionForDatabaseType + DatabaseType);
            }
            return GetApplicationData();

            
        }

        public static string GetApplicationData()
        {
            return TBaseCommon.GetApplicationData();
        }

        public static string GetLocalApplicationData()
        {
            string localApplicationData;

            string appdata = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

            // Builds LocalApplicationData, a fixed vendor folder and SQLOPTIMIZER, plus the tiny
            // product version as an extra level when that version is not empty; the directory is
            // created if missing.
            if (GetTinyProductVersion().Equals(string.Empty))
            {
                localApplicationData = appdata +
                                                 Path.DirectorySeparatorChar +
                                                 "Quest Software" +
                                                 Path.DirectorySeparatorChar +
                                                 SQLOPTIMIZER +
                                                 Path.DirectorySeparatorChar;
            }
            else
            {
                localApplicationData = appdata +
                                                 Path.DirectorySeparatorChar +
                                                 "Quest Software" +
                                                 Path.DirectorySeparatorChar +
                                                 SQLOPTIMIZER +
                                                 Path.DirectorySeparatorChar +
                                                 GetTinyProductVersion() +
                                                 Path.DirectorySeparatorChar;
            }

            if (!Directory.Exists(localApplicationData))
            {
                Directory.CreateDirectory(localApplicationData);
            }
            return localApplicationData;
        }

        /// <summary>
        /// Picks the folder name from the edition (trial, beta, otherwise the standard name) under
        /// the roaming APPDATA variable. Unlike GetLocalApplicationData it never creates anything:
        /// it returns an empty string when the computed folder does not exist. A null
        /// aVersionNumber throws on Trim.
        /// </summary>
        public static string GetTargetApplicationData(string aVersionNumber, ApplicationType aEdition)
        {
            string applicationName;

            switch (aEdition)
            {
                case ApplicationType.atTrial:
                    applicationName = "Quest SQL Optimizer for Oracle Trial";
                    break;
                case ApplicationType.atBeta:
                    applicationName = "Quest SQL Optimizer for Oracle Beta";
                    break;
                default:
                    applicationName = "Quest SQL Optimizer for Oracle";
                    break;
            }

            string result;

            string appData = Environment.GetEnvironmentVariable("APPDATA");

            // The version level is left out only when both the tiny product version and the
            // trimmed aVersionNumber are empty; otherwise aVersionNumber is appended untrimmed.
            if (GetTinyProductVersion().Equals(string.Empty) && aVersionNumber.Trim().ToString() == string.Empty)
                result = appData + Path.DirectorySeparatorChar + "Quest Software" + Path.DirectorySeparatorChar + applicationName + Path.DirectorySeparatorChar;
            else
                result = appData + Path.DirectorySeparatorChar + "Quest Software" + Path.DirectorySeparatorChar + applicationName + Path.DirectorySeparatorChar + aVersionNumber + Path.DirectorySeparatorChar;

            if (!Directory.Exists(result))
            {
                return string.Empty;
            }

            return result;
        }

        public static string GetTinyProductVersion()
        {
            return TBaseCommon.GetTinyProductVersion();
        }

        public static string GetSideBySideVersionFilename()
        {
            return TBaseCommon.GetSideBySideVersionFilename();
        }

        
        public static string SQLOPTIMIZER
        {
            get { return TBaseCommon.SQLOPTIMIZER; }
        }

        public static string QUESTSQLOPTIMIZER
        {
            get { return TBaseCommon.QUESTSQLOPTIMIZER; }
        }

        public static string SQLOPTIMIZER_PRODUCT_DISPLANYNAME
        {
            get { return TBaseCommon.SQLOPTIMIZER_PRODUCT_DISPLANYNAME; }
        }

        /// <summary>
        /// The setter writes through to TBaseCommon, so the value is process-wide and shared with
        /// everything else that reads TBaseCommon.DatabaseType.
        /// </summary>
        public static TDatabaseType DatabaseType
        {
            get { return TBaseCommon.DatabaseType; }
            set { TBaseCommon.DatabaseType = value; }
        }

        public static string GetProductVersion()
        {
            return TBaseCommon.GetProductVersion();
        }

        public static string GetProductMajorVersion()
        {
            return TBaseCommon.GetProductMajorVersion();
        }

        public static string GetProductMinorVersion()
        {
            return TBaseCommon.GetProductMinorVersion();
        }

        public static string GetProductMinor2Version()
        {
            return TBaseCommon.GetProductMinor2Version();
        }

        public static string GetProductBuildVersion()
        {
            return TBaseCommon.GetProductBuildVersion();
        }

        public static string TryParseStringWithConversion(DateTime aDateTime)
        {
            // Fixed pattern of day, month, four-digit year, a colon, then hours, minutes and
            // seconds with no separators; the output is not culture-dependent except for digits.
            return aDateTime.ToString("ddMMyyyy:HHmmss");
        }

        /// <summary>
        /// Null, empty and unparsable input all give default(DateTime), so callers cannot tell a
        /// failed parse from a real minimum value.
        /// </summary>
        public static DateTime TryParseDateTimeWithConversion(string strDateTime)
        {
            DateTime convertValue;
            convertValue = default(DateTime);
            if (strDateTime == null)
                return convertValue;

            if (strDateTime == "")
                return convertValue;

            if (!DateTime.TryParse(strDateTime, MyCulture.DateTimeFormat, DateTimeStyles.None, out convertValue))
                return convertValue;

            return convertValue;
        }

        public static string DateTimeToStrWithConversion(DateTime aDateTime)
        {
            double result;

            // Dates earlier than GetDelphiMinDateTime are shifted forward MutualValue days,
            // converted with ToOADate, and then MutualValue is subtracted from the number; later
            // dates are converted directly. The number is formatted with MyCulture, so its decimal
            // separator follows that culture.
            if (aDateTime.CompareTo(GetDelphiMinDateTime()) == -1)
            {
                aDateTime = aDateTime.AddDays(MutualValue);
                result = aDateTime.ToOADate() - MutualValue;
            }
            else
            {
                result = aDateTime.ToOADate();
            }

            return result.ToString(MyCulture);
        }

        public static DateTime FloatToDateTimeWithConversion(double aDateTime)
        {
            return TBaseCommon.FloatToDateTimeWithConversion(aDateTime);
        }

        public static DateTime StrToDateTimeWithConversion(string aFloatString)
        {
            return TBaseCommon.StrToDateTimeWithConversion(aFloatString);
        }

        public static string DoubleToStrWithConversion(double aValue)
        {
            return TBaseCommon.DoubleToStrWithConversion(aValue);
        }

        public static DateTime GetDelphiMinDateTime()
        {
            // The constant is turned into a string with the current culture and parsed back on
            // every call; the result is not cached.
            return TCommon.StrToDateTimeWithConversion(DelphiMinDateTime.ToString());
        }

        public static bool IsDelphiMinDateTime(DateTime aDateTime)
        {
            // Exact equality, so a value differing by any tick from the parsed constant returns
            // false.
            DateTime StandDateTime = TCommon.GetDelphiMinDateTime();
            if (aDateTime == StandDateTime)
                return true;
            return false;
        }

        public static double TryParseDoubleWithConversion(string aValue)
        {
            return TBaseCommon.TryParseDoubleWithConversion(aValue);
        }

        public static BigInteger TryParseBigIntegerWithConversion(string aValue)
        {
            return TBaseCommon.TryParseBigIntegerWithConversion(aValue);
        }

        public static float TryParseFloatWithConversion(string aValue)
        {
            float result = (float)0.0;

            // Null, empty input or a null MyCulture give 0 without logging; only an actual format
            // failure is logged, and it also yields 0.
            if (aValue == null || aValue.Equals(string.Empty) || MyCulture == null)
            {
                return result;
            }

            if (!float.TryParse(aValue, NumberStyles.Float, MyCulture, out result))
            {
                TBaseLogMessage.SendError(LogCategory.Common, string.Format("TryParseFloatWithConversion: Input string is incorrect format ({0}).", aValue));
                result = 0;
            }

            return result;
        }

        public static int TryParseIntWithConversion(string aValue)
        {
            // -1 is the sentinel for null, empty and unparsable input, so a parsed "-1" and a
            // failure look the same to the caller.
            int result = -1;
            if (aValue == null || aValue.Equals(string.Empty))
            {
                return result;
            }

            // The first attempt uses the current thread culture; MyCulture is tried only if that
            // fails, and an error is logged only when both attempts fail.
            if (!int.TryParse(aValue, out result))
            {
                if ((MyCulture == null) || (!int.TryParse(aValue, NumberStyles.Integer, MyCulture, out result)))
                {
                    TBaseLogMessage.SendError(LogCategory.Common, string.Format("TryParseIntWithConversion: Input string is incorrect format ({0}).", aValue));
                    result = -1;
                }
            }

            return result;
        }

        public static long TryParseLongWithConversion(string aValue)
        {
            long result = -1;
            if (aValue == null || aValue.Equals(string.Empty))
            {
                return result;
            }

            // Unlike the int version there is no MyCulture fallback; only the current thread
            // culture is used.
            if (!long.TryParse(aValue, out result))
            {
                TBaseLogMessage.SendError(LogCategory.Common, string.Format("TryParseLongWithConversion: Input string is incorrect format ({0}).", aValue));
                result = -1;
            }

            return result;
        }


        public static ApplicationType GetApplicationType()
        {
            return TBaseCommon.GetApplicationType();
        }

        public static long FileSize(string fileName)
        {
            // FileInfo.Length throws if the file does not exist.
            FileInfo fi = new FileInfo(fileName);
            return fi.Length;
        }

        public static bool EnumCompare(Object aEnumExpression)
        {
            return EnumUtils.EnumCompare(aEnumExpression);
        }

        public static string ReadAllText(string aFileFullPath)
        {
            // The file is opened twice: once to sniff the byte order mark and once to read it with
            // the chosen encoding.
            return File.ReadAllText(aFileFullPath, ReadFileEncodingType(aFileFullPath));
        }

        public static Encoding ReadFileEncodingType(string aFileFullPath)
        {
            // Encoding.Default is kept unless the first two bytes match a known byte order mark;
            // an empty or one-byte file leaves the buffer zeroed and so also gets Default.
            Encoding r = Encoding.Default;
            using (FileStream fs = new FileStream(aFileFullPath, FileMode.Open, FileAccess.Read))
            {
                BinaryReader br = new BinaryReader(fs);
                try
                {
                    byte[] buffer = new byte[2];

                    if (fs.CanSeek)
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        br.Read(buffer, 0, 2);

                        // All three recognised marks start with a byte of 0xEF or above: EF BB for
                        // UTF-8, FE FF for big-endian UTF-16 and FF FE for little-endian UTF-16.
                        // Anything below 0xEF skips the comparisons.
                        if (buffer[0] >= 0xEF)
                        {
                            if (buffer[0] == 0xEF && buffer[1] == 0xBB)
                            {
                                r = Encoding.UTF8;
                            }
                            else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                            {
                                r = Encoding.BigEndianUnicode;
                            }
                            else if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                            {
                                r = Encoding.Unicode;
                            }
                        }
                    }
                }
                finally
                {
                    br.Close();
                    fs.Close();
                }
            }
            return r;
        }

        [Flags]
        public enum EllipsisFormat
        {
            None = 0,
            End = 0x0001,             // abcd...
            Start = 0x0002,           // ...wxyz
            /// <summary>
            /// Middle has value 3, so it contains both the End and Start bits; code must test for
            /// Middle before testing Start alone.
            /// </summary>
            Middle = End | Start,   // ab...yz
            Path = 0x0004,
            Word = 0x0008
        }

        /// <summary>
        /// With "...", when whole text was greater than label with.
        /// </summary>
        /// <param name="aText"></param>
        /// <param name="aCtrl">control whose font and width are used for measuring</param>
        /// <param name="aOptions"></param>
        /// <returns></returns>
        public static string StringEllipsis(this string aText, Control aCtrl, EllipsisFormat aOptions)
        {
            using (var g = aCtrl.CreateGraphics())
            {
                Size stringSize = TextRenderer.MeasureText(g, aText, aCtrl.Font);
                if (stringSize.Width <= aCtrl.Width)
                {
                    return aText;
                }

                // Binary search for the longest kept prefix length iMin whose ellipsized form
                // still fits the control width. With a 10-character text the steps try 5, then 5+3
                // or 0+3 depending on fit, and so on while iMax halves towards 1.
                int iMin = 0;
                int iMax = aText.Length;
                string result = "";
                while (iMax > 1)
                {
                    iMax -= (iMax / 2);
                    int midStart = iMin + iMax;
                    int len = aText.Length;
                    if (midStart <= len)
                    {
                        // Middle splits the kept characters between head and tail: midStart 5 on a
                        // 10-character text keeps 3 head and 2 tail ("abc...ij"). Start keeps only
                        // the last midStart characters ("...fghij"). Otherwise End keeps the first
                        // midStart characters ("abcde...").
                        if ((aOptions & EllipsisFormat.Middle) == EllipsisFormat.Middle)
                        {
                            len -= midStart / 2;
                            midStart -= midStart / 2;
                        }
                        else if ((aOptions & EllipsisFormat.Start) != EllipsisFormat.None)
                        {
                            len -= midStart;
                            midStart = 0;
                        }
                        string s = aText.Substring(0, midStart) + C_EllipsisChars + aText.Substring(len);
                        stringSize = TextRenderer.MeasureText(g, s, aCtrl.Font);
                        if (stringSize.Width <= aCtrl.Width)
                        {
                            iMin += iMax;
                            result = s;
                        }
                    }
                }
                // If no candidate fit, not even one kept character, only the ellipsis is returned.
                if (iMin == 0)
                {
                    return C_EllipsisChars;
                }
                return result;
            }
        }



        /// <summary>
        /// Always disposes the first child; this loop relies on Dispose removing the child from
        /// con.Controls, otherwise the count would never drop.
        /// </summary>
        public static void DisposeChildControls(Control con)
        {
            if (con != null)
            {
                while (con.Controls.Count > 0)
                {
                    con.Controls[0].Dispose();
                }
            }
        }


        public static bool HasElement(ICollection list)
        {
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// The separator goes only between items, e.g. ["a","b","c"] with "," gives "a,b,c"; an
        /// empty list gives "" and a null item throws on ToString.
        /// </summary>
        public static string ConcatElement(IList stringList, string separator)
        {
            StringBuilder result = new StringBuilder();
            int i;
            for (i = 0; i < stringList.Count; i++)
            {
                result.Append((stringList[i]).ToString());
                if (i < stringList.Count - 1)
                {
                    result.Append(separator);
                }
            }
            return result.ToString();
        }

        public static IEnumerable<T> EnumValues<T>()
        {
            // Because this is an iterator, a T that is not an enum throws only when enumeration
            // starts, not at the call.
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                yield return item;
            }
        }

        public static bool ParseHandle(string s, out IntPtr rtn)
        {
            return TBaseCommon.ParseHandle(s, out rtn);
        }

        /// <summary>
        /// Picks the largest power of 1000 below the absolute value. For example 1234567 with "0.0"
        /// fails at i=0 and i=1, matches at i=2 and gives "1.2M". Negative values keep their sign
        /// since only the comparison uses Math.Abs.
        /// </summary>
        public static string ShortNumberString(double value, string fomatString)
        {
            string[] units = { "", "K", "M", "G", "T", "P", "E", "Z", "Y" };
            double n = Math.Pow(10, 3);
            double nValue = Math.Abs(value);
            for (int i = 0; i < units.Length; ++i)
            {
                var nLevel = Math.Pow(n, i);
                if (nValue < nLevel * n)
                {
                    string s;
                    if (fomatString == FormatConst.Number_Float_Optional)
                    {
                        s = DisplayFormat.ToDisplayFloatOptional(value / nLevel);
                    }
                    else
                    {
                        s = (value / nLevel).ToString(fomatString);
                    }

                    return s + units[i];
                }
            }
            // Reached only for magnitudes of 1000^9 and above, which past the last unit fall back
            // to scientific notation.
            return value.ToString("E0");
        }
        /// <summary>
        /// Gets the output area taken by the string passed 
        /// by measuring it (using a Graphics object created 
        /// from the control that the text will be rendered 
        /// into (using e.Graphics is safest);
        /// </summary>
        /// <param name="s">string to measure</param>
        /// <param name="font">font to measure</param>
        /// <returns>Sizef object (use .height and .width)</returns>
        private static Graphics FGraphicsObjectForMeasure;
        public static SizeF MeasureString(this string s, Font font)
        {
            if (ZenmeMex.MessageBox.ShowMessage.OwnerForm != null)
            {
                // The Graphics is created once from whichever OwnerForm exists at the first call
                // and is reused afterwards even if OwnerForm changes.
                FGraphicsObjectForMeasure = FGraphicsObjectForMeasure != null ? FGraphicsObjectForMeasure : ZenmeMex.MessageBox.ShowMessage.OwnerForm.CreateGraphics();
                return FGraphicsObjectForMeasure.MeasureString(s, font);
            }
            else
            {
                // With no owner form, GDI-based TextRenderer sizes are used instead of GDI+
                // Graphics.MeasureString, so the two branches can return slightly different widths
                // for the same text.
                Size size = TextRenderer.MeasureText(s, font);
                return new SizeF(size.Width, size.Height);
            }
        }
        /// <summary>
        /// Sets the width of the label to the measured width of its text
        /// </summary>
        /// <param name="lbl"></param>
        public static void ManualAutosize(DevExpress.XtraEditors.LabelControl lbl)
        {
            // The measured width is truncated, not rounded, before padding is added: a 57.8-pixel
            // text with 4 pixels of horizontal padding gives 61.
            lbl.Width = ((int)MeasureString(lbl.Text, lbl.Font).Width) + lbl.Padding.Horizontal;
        }

        public static void ManualAutosize(System.Windows.Forms.Label lbl)
        {
            lbl.Width = ((int)MeasureString(lbl.Text, lbl.Font).Width) + lbl.Padding.Horizontal;
        }

        public static void ManualAutosize(DevExpress.XtraEditors.TextEdit lbl)
        {
            lbl.Width = ((int)MeasureString(lbl.Text, lbl.Font).Width) + lbl.Padding.Horizontal;
        }

        public static void ShowTimeForDateColumnInGridTable(GridControl aGridTable, GridView aGridView)
        {
            foreach (GridColumn item in aGridView.Columns)
            {
                // Each DateTime or nullable DateTime column gets its own new text repository item
                // as its cell editor; other columns are left untouched.
                if (item.ColumnType == typeof(DateTime) || item.ColumnType == typeof(DateTime?))
                {
                    item.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                }
            }
        }

        /// <summary>
        /// Suspends the parent before its descendants; ResumeLayoutCascade resumes in the reverse
        /// order, so calls must be paired on the same control tree.
        /// </summary>
        public static void SuspendLayoutCascade(this System.Windows.Forms.Control c)
        {
            c.SuspendLayout();
            foreach (Control item in c.Controls)
            {
                item.SuspendLayoutCascade();
            }
        }
        public static void ResumeLayoutCascade(this System.Windows.Forms.Control c)
        {
            // Children resume first, so the parent's own layout runs after its descendants have
            // settled.
            foreach (Control item in c.Controls)
            {
                item.ResumeLayoutCascade();
            }
            c.ResumeLayout();
        }

        public static void ForcePerformLayout(TableLayoutPanel tlp)
        {
            ForcePerformLayoutCore(tlp);
        }
        public static void ForcePerformLayout(FlowLayoutPanel flp)
        {
            ForcePerformLayoutCore(flp);
        }
        /// <summary>
        /// Only direct children of the three listed DevExpress editor types get the font nudge;
        /// nested controls are only suspended and resumed.
        /// </summary>
        private static void ForcePerformLayoutCore(Control c)
        {
            c.SuspendLayoutCascade();
            foreach (Control item in c.Controls)
            {
                if ((item is DevExpress.XtraEditors.CheckEdit)
                    || (item is DevExpress.XtraEditors.LabelControl)
                    || (item is DevExpress.XtraEditors.ComboBoxEdit))
                {
                    // Changing the font size up by one and back triggers the control's font-change
                    // handling twice while ending on the original size.
                    float nSizeSaving = item.Font.Size;
                    item.Font = item.Font.ToSize(nSizeSaving + 1);
                    item.Font = item.Font.ToSize(nSizeSaving);
                }
            }
            c.ResumeLayoutCascade();
        }

        public static void ManualGrowNoShrink(Control c)
        {
            // Raises MinimumSize to the current size without ever lowering it: a minimum of 0x0 on
            // a 120x30 control becomes 120x30, so later resizes cannot shrink it below that.
            c.MinimumSize = new Size(Math.Max(c.MinimumSize.Width, c.Width), Math.Max(c.MinimumSize.Height, c.Height));
        }

        public static string TimeSpanToString(TimeSpan ts)
        {
            // The time separator comes from the current thread culture, not MyCulture.
            string timeSeparate = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator;
            // The pad character is the first character of 0.ToString() in the current culture.
            char pad0 = 0.ToString()[0];
            // Hours come from TimeUtils.TotalHours, and minutes and seconds are left-padded to two
            // characters, e.g. 5 minutes and 7 seconds become "05" and "07".
            return TimeUtils.TotalHours(ts) + timeSeparate +
                ts.Minutes.ToString().PadLeft(2, pad0) + timeSeparate +
                ts.Seconds.ToString().PadLeft(2, pad0);
        }

        internal static string TimeSpanToStringWithFloat(TimeSpan ts)
        {
            string r = TimeSpanToString(ts);

            var nfi = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Only the part after the culture's decimal separator is kept; it is appended when the
            // formatted value splits into exactly two pieces, otherwise the whole-second string is
            // returned alone.
            var stringSpec = DisplayFormat.ToDisplayTimeInMilliScond(ts.TotalSeconds + ts.Milliseconds)
                .Split(new string[] { nfi.NumberFormat.NumberDecimalSeparator }, StringSplitOptions.RemoveEmptyEntries);

            if (stringSpec.Length == 2)
            {
                r = r + nfi.NumberFormat.NumberDecimalSeparator + stringSpec[1];
            }

            return r;
        }



        /// <summary>
        /// Appends a space after each full-width punctuation character,
        /// so that the text can be wrapped there.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="str"></param>
        public static void InsertBreakOpportunityAfterFullWidthPunctuation(StringBuilder sb, string str)
        {
            string value = str;
            // Each character is copied, and a space follows every character found in
            // FullWidthPunctuation; a null str throws on Length.
            for (int i = 0; i < value.Length; i++)
            {
                var ch = value[i];
                sb.Append(ch);
                if (FullWidthPunctuation.Contains(ch))
                {
                    sb.Append(' ');
                }
            }
        }

        /// <summary>
        /// Convenience overload that collects the result in a fresh StringBuilder.
        /// </summary>
        public static string InsertBreakOpportunityAfterFullWidthPunctuation(string str)
        {
            StringBuilder bui = new StringBuilder();
            InsertBreakOpportunityAfterFullWidthPunctuation(bui, str);
            return bui.ToString();
        }

        public static string Ellipsize(this string value, int count)
        {
            // The result is exactly count characters long, e.g. "abcdefgh" with count 6 gives
            // "abc...". A count below 3 with longer text gives a negative Substring length and
            // throws.
            if (value.Length > count)
            {
                return value.Substring(0, count - C_EllipsisChars.Length) + C_EllipsisChars;
            }
            return value;
        }

        /// <summary>Clamps aValue into [aMin, aMax] (VPAT's scroll keys).</summary>
        public static int Bound(int aValue, int aMin, int aMax)
        {
            // For example, Bound(15, 0, 10) returns 10 and Bound(-2, 0, 10) returns 0; if aMin is
            // greater than aMax, aMin wins.
            return Math.Max(aMin, Math.Min(aMax, aValue));
        }
        #endregion

        #region Const strings

        public static readonly string PrivacyPolicyURL = @"https://www.vendor.example/legal/privacy.aspx";

        public static readonly Color Color_ComparSource = Color.FromArgb(202, 202, 255);
        public static readonly Color Color_ComparWith = Color.FromArgb(199, 234, 159);

        public static readonly Color Color_Original = Color.DarkOrange;
        public static readonly Color Color_BestAlternative = Color.FromArgb(0, 170, 0);
        public static readonly Color Color_WorstAlternative = Color.FromArgb(192, 64, 0);
        public static readonly Color Color_FasterAlternative = Color.Cyan;
        public static readonly Color Color_SlowerAlternative = Color.Silver;
        public static readonly Color Color_NoExStatistic = Color.Black;

        /// <summary>
        /// These four colors are mutable static fields, so reassigning one changes it for every
        /// later reader.
        /// </summary>
        public static Color Color_HighlightColor = SystemColors.Highlight;
        public static Color Color_HighlightTextColor = SystemColors.HighlightText;

        public static Color Color_UnHighlightColor = SystemColors.Highlight;
        public static Color Color_UnHighlightTextColor = SystemColors.HighlightText;
        #endregion

        /// <summary>
        /// Mutable static shortcut bound to the Space key; reassigning it changes the value all
        /// readers see.
        /// </summary>
        public static DevExpress.Utils.KeyShortcut VPATKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);

        /// <summary>
        /// Searched linearly with Contains once per input character by
        /// InsertBreakOpportunityAfterFullWidthPunctuation.
        /// </summary>
        private static List<char> FullWidthPunctuation = new List<char>()
        {
            //IdeographicComma = 0x3001,
            '\u3001',
            //FullWidthComma = 0xFF0C,
            '\uFF0C',
            //FullWidthSemicolon = 0xFF1B,
            '\uFF1B',
            //IdeographicFullstop = 0x3002,
            '\u3002',
            //FullWidthQuestionMark = 0xFF1F,
            '\uFF1F',
            //FullWidthExclamationMark = 0xFF01,
            '\uFF01',
            //FullWidthRightParenthesis = 0xFF09,
            '\uFF09'
        };
    }
}
