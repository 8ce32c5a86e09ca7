/*
 * Holds process-wide helpers that turn the static DatabaseType setting into folder paths, product
 * name strings and a help URL, and that parse numbers and dates with a fixed culture. The path
 * helpers chain: GetLogDirectory and GetLayoutDirectory go through GetApplicationPathFromRegedit,
 * which falls back to GetApplicationData, which builds a per-user folder from SQLOPTIMIZER and the
 * version text read once from SBS.dat. SQLOPTIMIZER and the switches throw for types other than
 * Oracle, SQL_Server and DB2ZOS, so DatabaseType must be set before any of these are called.
 * GetApplicationData, GetLayoutDirectory and GetLogDirectory create the folder they return, and
 * only log a failure to create it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Win32;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business
{
    public static class TBaseCommon
    {
        /// <summary>
        /// Values below this bound are shifted before conversion in FloatToDateTimeWithConversion,
        /// and MutualValue is the size of that shift in days.
        /// </summary>
        public const double DelphiMinDateTime = (double)-657434;
        public const int MutualValue = 36600;
        const string HELPFOLDER = @"Documentation\";
        public const string c_Log_dir = @"logfiles\";
        const string c_Layout_dir = @"Layout\";
        const string HTMLFOLDER = @"HTML\";
        const string c_Home_dir = @"Home Page\";
        /// <summary>
        /// Cache of the trimmed SBS.dat text, filled by the first call to GetTinyProductVersion
        /// that finds it blank.
        /// </summary>
        private static string FVersion;

        /// <summary>
        /// Lets the host supply the application folder; sub-folder names are concatenated straight
        /// onto its result, so a supplied path must end with a directory separator.
        /// </summary>
        public static event Func<string> OnGetApplicationPath;

        /// <summary>
        /// Default is -1 and the other members count up from None = 0 in declaration order, so
        /// inserting or reordering a member changes the numeric value of every member after it.
        /// </summary>
        public enum ProductModule
        {
            Default = -1,
            None,
            SQLab,
            GlobalIndexing,
            ManagePlans,
            Analyzer,
            Inspector,
            Scanner,
            Queue,
            UserInput,
            SingleOptimizer,
            SQLFinder,
            TOAD,
            SQLNav,
            QuestCentral,
            PA,
            Spotlight,
            BenchmarkFactory,
            BatchOptimizer,
            SpotlightRAC,                        // RAC
            Unknown,
            Standalone,
            SQLsvr_ManagePlanGuides,
            UIA,
            FindSQL
        }

        /// <summary>
        /// Built lazily by MyCulture and null until first use.
        /// </summary>
        private static CultureInfo FMyCulture = null;
        /// <summary>
        /// Starts at None, for which every DatabaseType switch in this class throws
        /// NotImplementedException.
        /// </summary>
        private static TDatabaseType FDBType = TDatabaseType.None;
        public static TDatabaseType DatabaseType
        {
            get
            {
                return FDBType;
            }
            set
            {
                if (value != FDBType)
                {
                    FDBType = value;
                }
            }
        }

        public static CultureInfo MyCulture
        {
            get
            {
                if (FMyCulture == null)
                {
                    // useUserOverride false ignores the user's regional overrides, and the clone
                    // then pins the decimal point, slash and colon separators, so text written and
                    // read back through this culture has the same form on every machine.
                    CultureInfo MyCulture_EN_US = new CultureInfo(0x409, false);
                    FMyCulture = (CultureInfo)MyCulture_EN_US.Clone();
                    FMyCulture.NumberFormat.NumberDecimalSeparator = ".";
                    FMyCulture.DateTimeFormat.DateSeparator = "/";
                    FMyCulture.DateTimeFormat.FullDateTimePattern = "d/MM/yyyy h:mm:ss";
                    FMyCulture.DateTimeFormat.TimeSeparator = ":";
                }
                return FMyCulture;
            }

        }

        /// <summary>
        /// A failure to create the folder is logged and swallowed, so callers still get their path
        /// back even when the folder does not exist.
        /// </summary>
        public static void CheckDirectoryExists(string aPath)
        {
            if (!Directory.Exists(aPath))
            {
                try
                {
                    Directory.CreateDirectory(aPath);
                }
                catch (Exception exc)
                {
                    TBaseLogMessage.SendException(LogCategory.Common, exc);
                }
            }
        }

        /// <summary>
        /// Asks the host's OnGetApplicationPath handler first; no handler, or a null or whitespace
        /// answer, falls back to the per-user folder from GetApplicationData. With several
        /// subscribers, invoking the multicast delegate returns the last handler's result.
        /// </summary>
        public static String GetApplicationPathFromRegedit()
        {
            if (OnGetApplicationPath != null)
            {
                string path = OnGetApplicationPath();
                if (string.IsNullOrWhiteSpace(path))
                    return GetApplicationData();
                else
                    return path;
            }
            return GetApplicationData();
        }

        /// <summary>
        /// Builds ApplicationData\&lt;fixed folder&gt;\&lt;SQLOPTIMIZER&gt;\ and appends
        /// &lt;version&gt;\ when GetTinyProductVersion returns text, e.g. version text 10.0 ends
        /// the path in \10.0\; at design time the version is empty and the shorter path is used.
        /// </summary>
        public static String GetApplicationData()
        {
            string path;
            string sBaseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (GetTinyProductVersion().Equals(string.Empty))
            {
                path = sBaseDirectory + Path.DirectorySeparatorChar + "Northwind Labs" + Path.DirectorySeparatorChar + SQLOPTIMIZER + Path.DirectorySeparatorChar;
            }
            else
            {
                path = sBaseDirectory + Path.DirectorySeparatorChar + "Northwind Labs" + Path.DirectorySeparatorChar + SQLOPTIMIZER + Path.DirectorySeparatorChar + GetTinyProductVersion() + Path.DirectorySeparatorChar;
            }
            CheckDirectoryExists(path);
            return path;
        }

        /// <summary>
        /// Only the Oracle, SQL_Server and DB2ZOS types have a URL; any other type throws
        /// NotImplementedException.
        /// </summary>
        public static string GetDefaultURL()
        {
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                    return "http://www.northwind.example/products/sql-optimizer-for-oracle/default.aspx";
                case TDatabaseType.SQL_Server:
                    return "http://sqloptimizersqlserver.northwind.example/index.jspa";
                case TDatabaseType.DB2ZOS:
                    return "http://www.northwind.example/products/toad-for-ibm-db2/default.aspx";
                default:
                    throw new NotImplementedException(rcCommonBusiness.GetDefaultURL_not_implement);
            }
        }

        /// <summary>
        /// DB2ZOS takes the per-user folder directly and so ignores the OnGetApplicationPath
        /// handler, while Oracle and SQL_Server go through it.
        /// </summary>
        public static string GetLayoutDirectory()
        {
            string path;
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                    path = GetApplicationPathFromRegedit() + c_Layout_dir;
                    break;
                case TDatabaseType.SQL_Server:
                    path = GetApplicationPathFromRegedit() + c_Layout_dir;
                    break;
                case TDatabaseType.DB2ZOS:
                    path = GetApplicationData() + c_Layout_dir;
                    break;
                default:
                    throw new NotImplementedException(string.Format(rcCommonBusiness.GetLayoutDirectoryException , DatabaseType));
            }
            CheckDirectoryExists(path);

            return path;
        }

        /// <summary>
        /// Based on the executable's base directory rather than DatabaseType, and not created here.
        /// </summary>
        public static String GetHTMLLocation()
        {
            return AppendDirectorySeparator(AppDomain.CurrentDomain.BaseDirectory) + HTMLFOLDER;
        }

        public static String GetHomeFolder()
        {
            return AppendDirectorySeparator(GetHTMLLocation()) + c_Home_dir;
        }
        /// <summary>
        /// File whose text GetTinyProductVersion reads as the version.
        /// </summary>
        public static String GetSideBySideVersionFilename()
        {
            return AppDomain.CurrentDomain.BaseDirectory + "\\" + "SBS.dat";
        }

        public static String GetHelpLocation()
        {
            return AppendDirectorySeparator(AppDomain.CurrentDomain.BaseDirectory) + HELPFOLDER;
        }

        public static String GetLogDirectory()
        {
            // Every supported type ends up at <application path>\logfiles\. This first assignment
            // already calls GetApplicationData, which creates that per-user folder and, for an
            // unsupported type, throws from SQLOPTIMIZER before the switch is reached.
            string path = GetApplicationData() + c_Log_dir;
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                    path = GetApplicationPathFromRegedit() + c_Log_dir;
                    break;
                case TDatabaseType.SQL_Server:
                    path = GetApplicationPathFromRegedit() + c_Log_dir;
                    break;
                case TDatabaseType.DB2ZOS:
                    path = GetApplicationPathFromRegedit() + c_Log_dir;
                    break;
                case TDatabaseType.Sybase:
                case TDatabaseType.DB2UDB:
                default:
                    throw new NotImplementedException(string.Format(rcCommonBusiness.GetLogDirectoryException , DatabaseType));
            }

            CheckDirectoryExists(path);

            return path;
        }

        /// <summary>
        /// Adds a trailing separator unless the string is empty or already ends with one: a\b
        /// becomes a\b\, a\b\ stays as is, and an empty string stays empty. A null argument passes
        /// the empty check and throws NullReferenceException at LastIndexOf.
        /// </summary>
        public static string AppendDirectorySeparator(string aDirectoryName)
        {
            string tmpDirectoryName = aDirectoryName;
            if (aDirectoryName != String.Empty && aDirectoryName.LastIndexOf(Path.DirectorySeparatorChar) < aDirectoryName.Length - 1)
            {
                tmpDirectoryName += Path.DirectorySeparatorChar;
            }
            return tmpDirectoryName;
        }

        /// <summary>
        /// Also names the per-user folder in GetApplicationData, so changing these strings moves
        /// where settings and fallback logs are looked for.
        /// </summary>
        public static String SQLOPTIMIZER
        {
            get
            {
                switch (DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "Northwind SQL Optimizer for Oracle Trial";
                    case TDatabaseType.SQL_Server:
                        return "Northwind SQL Optimizer for SQL Server Trial";
                    case TDatabaseType.DB2ZOS:
                        return "Northwind SQL Optimizer for DB2 zOS Trial";
                    default:
                        throw new NotImplementedException(string.Format(rcCommonBusiness.SQLOPTIMIZERExceptioin , DatabaseType));
                }
            }
        }

        /// <summary>
        /// Same three-way switch as SQLOPTIMIZER with a different name set; other types throw.
        /// </summary>
        public static String DELLSQLOPTIMIZER
        {
            get
            {
                switch (DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "Torritix SQL Optimizer for Oracle Trial";
                    case TDatabaseType.SQL_Server:
                        return "Torritix SQL Optimizer for SQL Server Trial";
                    case TDatabaseType.DB2ZOS:
                        return "Torritix SQL Optimizer for DB2 zOS Trial";
                    default:
                        throw new NotImplementedException(string.Format(rcCommonBusiness.DELLSQLOPTIMIZERExceptioin , DatabaseType));
                }
            }
        }

        public static String SQLOPTIMIZER_PRODUCT_DISPLANYNAME
        {
            get
            {
                switch (DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "SQL Optimizer for Oracle Trial";
                    case TDatabaseType.SQL_Server:
                        return "SQL Optimizer for SQL Server Trial";
                    case TDatabaseType.DB2ZOS:
                        return "SQL Optimizer for IBM DB2 z/OS Trial";
                    default:
                        throw new NotImplementedException(string.Format(rcCommonBusiness.SQLOPTIMIZER_PRODUCT_DISPLANYNAMEException , DatabaseType));
                }
            }
        }


        /// <summary>
        /// True when the lowercased machine name equals one fixed name or the joined domain equals
        /// one of two fixed names; any exception from the lookup is logged and rethrown, so callers
        /// must handle it.
        /// </summary>
        public static bool IsQuestPeople()
        {
            try
            {
                if (Environment.MachineName.ToLower() == "northwindadm")
                    return true;
                string DomainName = TWin32API.GetJoinedDomain();
                if (DomainName == "prod.northwind.example" || DomainName == "prod")
                    return true;
            }
            catch (Exception exc)
            {
                TBaseLogMessage.SendError(LogCategory.UserExperience, "Exception in TParaBase function IsQuestPeople");
                TBaseLogMessage.SendException(LogCategory.UserExperience, exc);
                throw;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string in the designer. Otherwise it reads SBS.dat beside the
        /// executable, trims it, strips newlines and caches the result; a missing file makes
        /// File.ReadAllText throw, and blank text is read again on every call.
        /// </summary>
        public static string GetTinyProductVersion()
        {
            if(LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return String.Empty;
            if (string.IsNullOrWhiteSpace(FVersion))
            {                
                FVersion = File.ReadAllText(TBaseCommon.GetSideBySideVersionFilename()).Trim().Replace(Environment.NewLine, string.Empty);
            }
            return FVersion;
        }

        public static ApplicationType GetApplicationType()
        {
            return ApplicationType.atTrial;
        }

        public static string GetProductMajorVersion()
        {
            string strVersion = "10";
            return strVersion;
        }

        public static string GetProductMinorVersion()
        {
            string strVersion = "0";          
            return strVersion;
        }

        public static string GetProductMinor2Version()
        {
            string strVersion = "0";
            return strVersion;
        }

        /// <summary>
        /// Returns the fourth part of the entry assembly's product version, e.g. product version
        /// 10.0.0.1234 gives 1234.
        /// </summary>
        public static string GetProductBuildVersion()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductPrivatePart.ToString();
        }

        /// <summary>
        /// Joins the fixed major, minor and second minor parts with the build part, e.g. build 1234
        /// gives 10.0.0.1234.
        /// </summary>
        public static string GetProductVersion()
        {
            string strVersion = "";
            strVersion = string.Format("{0}.{1}.{2}.{3}",
                                       GetProductMajorVersion(),
                                       GetProductMinorVersion(),
                                       GetProductMinor2Version(),
                                       GetProductBuildVersion());

            return strVersion;
        }

        /// <summary>
        /// Opens HKLM\Software\Microsoft\NET Framework Setup\NDP\v4\Full\1033 one level at a time;
        /// a missing key leaves the result false. True needs Install "1" and a Version above 4,
        /// above 4.0, or 4.0 with build at least 30319: 4.0.30319 and 4.5.50709 pass, 4.0.30000
        /// fails.
        /// </summary>
        public static bool IsFrameworkInstalled()
        {
            bool isFrameworkInstalled = false;
            RegistryKey regInfo = null;
            regInfo = Registry.LocalMachine.OpenSubKey("Software");
            if (regInfo != null)
                regInfo = regInfo.OpenSubKey("Microsoft");
            if (regInfo != null)
                regInfo = regInfo.OpenSubKey("NET Framework Setup");
            if (regInfo != null)
                regInfo = regInfo.OpenSubKey("NDP");
            if (regInfo != null)
                regInfo = regInfo.OpenSubKey("v4");
            if (regInfo != null)
                regInfo = regInfo.OpenSubKey("Full");
            if (regInfo != null)
                regInfo = regInfo.OpenSubKey("1033");
            if (regInfo != null && regInfo.GetValue("Install") != null)
            {
                string IsInstalled = regInfo.GetValue("Install").ToString();
                if (IsInstalled == "1")
                {
                    IsInstalled = regInfo.GetValue("Version").ToString();
                    Version VersionInstalled = new Version(IsInstalled);
                    if (VersionInstalled.Major > 4)
                        isFrameworkInstalled = true;
                    else if (VersionInstalled.Major == 4)
                    {
                        if (VersionInstalled.Minor > 0)
                            isFrameworkInstalled = true;
                        else if (VersionInstalled.Build >= 30319)
                            isFrameworkInstalled = true;
                    }
                }
            }
            return isFrameworkInstalled;
        }

        /// <summary>
        /// Parses to the width of the process's pointers, so in a 32-bit process a value outside
        /// the Int32 range fails; on any failure rtn stays zero and false is returned.
        /// </summary>
        public static bool ParseHandle(string s, out IntPtr rtn)
        {
            rtn = (IntPtr)0;
            switch (IntPtr.Size)
            {
                case 4:
                    Int32 int32;
                    if (Int32.TryParse(s, out int32))
                    {
                        rtn = new IntPtr(int32);
                        return true;
                    }
                    break;
                case 8:
                    long int64;
                    if (long.TryParse(s, out int64))
                    {
                        rtn = new IntPtr(int64);
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Formats with MyCulture so the decimal separator is a point, matching what
        /// TryParseDoubleWithConversion reads back.
        /// </summary>
        public static String DoubleToStrWithConversion(double aValue)
        {
            return aValue.ToString(MyCulture);
        }

        /// <summary>
        /// Returns 0 for null or empty input and, after logging, for text that does not parse, so a
        /// result of 0 does not tell a valid zero from bad input. NumberStyles.Float allows sign,
        /// point and exponent but no group separators: 1.5e3 gives 1500 while 1,500 gives 0.
        /// </summary>
        public static double TryParseDoubleWithConversion(String aValue)
        {
            double tmpRet = 0;
            if (aValue == null || aValue.Equals(string.Empty) || MyCulture == null)
            {
                return tmpRet;
            }

            if (!double.TryParse(aValue, NumberStyles.Float, MyCulture, out tmpRet))
            {
                TBaseLogMessage.SendError(LogCategory.Common, String.Format("TryParseDoubleWithConversion: Input string is incorrect format ({0}).", aValue));
                tmpRet = 0;
            }
            return tmpRet;
        }

        /// <summary>
        /// Values below DelphiMinDateTime get MutualValue days added before FromOADate and the same
        /// number of days taken off the result, e.g. -700000 is converted as -663400 and then moved
        /// back 36600 days. Other values go to FromOADate unchanged, which throws ArgumentException
        /// outside its accepted range.
        /// </summary>
        public static DateTime FloatToDateTimeWithConversion(double aDateTime)
        {
            if (aDateTime < DelphiMinDateTime)
            {
                aDateTime = aDateTime + MutualValue;
                DateTime result = DateTime.FromOADate(aDateTime);
                return result.Subtract(new TimeSpan(MutualValue, 0, 0, 0));
            }
            else
                return DateTime.FromOADate(aDateTime);
        }

        /// <summary>
        /// Unparsable text becomes 0 and therefore the OLE Automation zero date rather than an
        /// error.
        /// </summary>
        public static DateTime StrToDateTimeWithConversion(String aFloatString)
        {
            return FloatToDateTimeWithConversion(TryParseDoubleWithConversion(aFloatString));
        }

        /// <summary>
        /// Resolves a fixed host, opens an IPv4 TCP connection to port 80 on its first address and
        /// reports whether it connected; any failure, such as a DNS error or an empty address list,
        /// is logged and gives false.
        /// </summary>
        public static Boolean ConnectedToInternet()
        {
            try
            {
                IPHostEntry hostInformation = Dns.GetHostEntry("www.northwind.example");
                IPAddress[] iplocal = hostInformation.AddressList;
                EndPoint serverEP = new IPEndPoint(iplocal[0], 80);
                using (Socket ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    ClientSocket.Connect(serverEP);
                    if (ClientSocket.Connected)
                    {
                        return (true);
                    }
                    else
                    {
                        return (false);
                    }
                }
            }
            catch
            {
                TBaseLogMessage.SendLog(LogCategory.Common, "No internet access - displaying local home page");
                return false;
            }
        }
    }
}
