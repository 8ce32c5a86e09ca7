/*
 * Holds process-wide static settings and helpers used across the product: the chosen database
 * type, a fixed formatting culture, folder and file locations, product names and version strings,
 * number and date conversions, and environment checks. DatabaseType is shared state that most path
 * and name members switch on. Those members throw NotImplementedException for any type other than
 * Oracle, SQL_Server or DB2ZOS, so DatabaseType must be set before they run. Several folder
 * helpers build their paths from GetApplicationData or from the host-supplied OnGetApplicationPath
 * handler, and create the folder on demand. The string conversion helpers parse and format through
 * MyCulture, so their results do not depend on the thread's culture.
 */
using Microsoft.Win32;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Reflection;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Static helpers shared by every project: paths, product names, versions and conversions.
    /// </summary>
    public static class TBaseCommon
    {
        /// <summary>
        /// Members after None are numbered implicitly from 1, so SQLab is 1, Scanner 6 and
        /// AnalyzeImpact 27. Inserting or reordering a member renumbers every member after it.
        /// </summary>
        public enum ProductModule
        {
            Default = -1,
            None = 0,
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
            SpotlightRAC,
            Unknown,
            Standalone,
            SQLsvr_ManagePlanGuides,
            UIA,
            FindSQL,
            Foglight,
            // Used by Optimize Indexes (017).
            SQLT, SQLWorkload,
            AnalyzeImpact,
        }

        /// <summary>
        /// Lets the host supply the application folder. GetApplicationPathFromRegedit invokes it,
        /// and when several handlers are attached only the last one's return value is used.
        /// </summary>
        public static event Func<string> OnGetApplicationPath;

        /// <summary>
        /// Lowest value that FloatToDateTimeWithConversion passes straight to DateTime.FromOADate;
        /// smaller values take the shifted path there.
        /// </summary>
        public const double DelphiMinDateTime = -657434.0; // 1-jan-100

        /// <summary>
        /// Number of days FloatToDateTimeWithConversion adds to move a value into the range
        /// FromOADate accepts, then subtracts again from the resulting DateTime.
        /// </summary>
        public const int MutualValue = 36600;

        /// <summary>
        /// Built lazily by MyCulture and reused by every later call.
        /// </summary>
        private static CultureInfo FMyCulture;

        private static string FVersion = null;//Store productversion information.

        /// <summary>
        /// Backing store for DatabaseType, shared by the whole process.
        /// </summary>
        private static TDatabaseType FDBType;

        /// <summary>
        /// The path, URL and product-name members branch on this value, so it must be set to
        /// Oracle, SQL_Server or DB2ZOS before any of them are called.
        /// </summary>
        public static TDatabaseType DatabaseType
        {
            get
            {
                return FDBType;
            }
            set
            {
                FDBType = value;
            }
        }

        public static CultureInfo MyCulture
        {
            get
            {
                // Built on first use from culture 1033 with user overrides disabled, then cloned.
                // Its formats are then fixed: decimal point ".", date separator "/", time
                // separator ":" and its own full date-time pattern.
                if (FMyCulture == null)
                {
                    FMyCulture = (CultureInfo)new CultureInfo(1033, false).Clone();
                    FMyCulture.NumberFormat.NumberDecimalSeparator = ".";
                    FMyCulture.DateTimeFormat.DateSeparator = "/";
                    FMyCulture.DateTimeFormat.FullDateTimePattern = "d/MM/yyyy h:mm:ss";
                    FMyCulture.DateTimeFormat.TimeSeparator = ":";
                }

                return FMyCulture;
            }
        }

        /// <summary>
        /// Check directory
        /// </summary>
        /// <param name="aPath"></param>
        public static void CheckDirectoryExists(string aPath)
        {
            // A creation failure is logged and swallowed, so callers still receive the path even
            // when the folder could not be created.
            if (!Directory.Exists(aPath))
            {
                try
                {
                    Directory.CreateDirectory(aPath);
                }
                catch (Exception e)
                {
                    TBaseLogMessage.SendException(LogCategory.Common, e);
                }
            }
        }

        /// <summary>
        /// Uses the text from OnGetApplicationPath when a handler is attached and returns non-blank
        /// text; otherwise it falls back to GetApplicationData. The handler's text is returned as
        /// given, so callers that append folder names expect it to end with a separator.
        /// </summary>
        public static string GetApplicationPathFromRegedit()
        {
            if (OnGetApplicationPath != null)
            {
                string path = OnGetApplicationPath();

                if (string.IsNullOrWhiteSpace(path))
                {
                    return GetApplicationData();
                }
                else
                {
                    return path;
                }
            }
            else
            {
                return GetApplicationData();
            }
        }

        /// <summary>
        /// Builds the roaming application-data folder, a fixed vendor folder and SQLOPTIMIZER, and
        /// adds a version subfolder when GetTinyProductVersion is non-empty. For example, version
        /// text "9.3" ends the path in SQLOPTIMIZER\9.3\. The result always ends with a separator,
        /// which lets GetLayoutDirectory and GetLogDirectory append their folder names directly.
        /// </summary>
        public static string GetApplicationData()
        {
            string rtn = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (GetTinyProductVersion().Equals(string.Empty))
                rtn = rtn + System.IO.Path.DirectorySeparatorChar + "Northwind Labs" + System.IO.Path.DirectorySeparatorChar + SQLOPTIMIZER + System.IO.Path.DirectorySeparatorChar;
            else
                rtn = rtn + System.IO.Path.DirectorySeparatorChar + "Northwind Labs" + System.IO.Path.DirectorySeparatorChar + SQLOPTIMIZER + System.IO.Path.DirectorySeparatorChar + GetTinyProductVersion() + System.IO.Path.DirectorySeparatorChar;

            // Creates the folder if it is missing. SQLOPTIMIZER throws for an unsupported
            // DatabaseType, and GetTinyProductVersion throws if the version file cannot be read.
            CheckDirectoryExists(rtn);

            return rtn;
        }

        /// <summary>
        /// Returns a fixed web address for each supported database type; any other type throws with
        /// a resource message.
        /// </summary>
        public static string GetDefaultURL()
        {
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                    return "https://www.optimizer-community.example/products/sql-optimizer";

                case TDatabaseType.SQL_Server:
                    return "https://blog.optimizer-community.example/tag/sql-optimizer-for-sql-server";

                case TDatabaseType.DB2ZOS:
                    return "https://blog.optimizer-community.example/tag/sql-optimizer-for-DB2";

                default:
                    throw new NotImplementedException(rcCommonBusiness.GetDefaultURL_not_implement);
            }
        }

        /// <summary>
        /// Relative folder name ending in a backslash, appended to a base path that already ends
        /// with a separator.
        /// </summary>
        private const string c_Layout_dir = "Layout\\";

        /// <summary>
        /// Get layout directory
        /// </summary>
        /// <returns></returns>
        public static string GetLayoutDirectory()
        {
            string dir;
            // Oracle and SQL_Server keep layouts under the host-supplied application path, while
            // DB2ZOS keeps them under GetApplicationData. The folder is created before the path is
            // returned.
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                    dir = TBaseCommon.GetApplicationPathFromRegedit() + TBaseCommon.c_Layout_dir;// "Layout\\";
                    break;
                case TDatabaseType.SQL_Server:
                    dir = TBaseCommon.GetApplicationPathFromRegedit() + TBaseCommon.c_Layout_dir;// "Layout\\";
                    break;
                case TDatabaseType.DB2ZOS:
                    dir = TBaseCommon.GetApplicationData() + TBaseCommon.c_Layout_dir;// "Layout\\";
                    break;
                default:
                    throw new NotImplementedException(String.Format(rcCommonBusiness.GetLayoutDirectoryException, DatabaseType));
            }
            CheckDirectoryExists(dir);
            return dir;
        }

        /// <summary>
        /// Folder names end in a backslash so further names can be appended directly.
        /// </summary>
        private const string HELPFOLDER = "Documentation\\";
        private const string HTMLFOLDER = "HTML\\";
        private const string c_Home_dir = "Home Page\\";

        /// <summary>
        /// Appended by GetLogDirectory to a base path that ends with a separator.
        /// </summary>
        public const string c_Log_dir = "logfiles\\";

        /// <summary>
        /// Folder of HTML files beside the executable: the base directory with a trailing separator
        /// ensured, plus HTML\.
        /// </summary>
        public static string GetHTMLLocation()
        {
            return TBaseCommon.AppendDirectorySeparator((System.AppDomain.CurrentDomain.BaseDirectory)) + TBaseCommon.HTMLFOLDER;
        }

        public static string GetHomeFolder()
        {
            // GetHTMLLocation already ends with a backslash, so AppendDirectorySeparator leaves it
            // unchanged on Windows before Home Page\ is added.
            return TBaseCommon.AppendDirectorySeparator(TBaseCommon.GetHTMLLocation()) + TBaseCommon.c_Home_dir;
        }
        public static string GetSideBySideVersionFilename()
        {
            // SBS.dat in the executable's folder; GetTinyProductVersion reads the version text
            // from it.
            return System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SBS.dat");
        }
        public static string GetHelpLocation()
        {
            return TBaseCommon.AppendDirectorySeparator((System.AppDomain.CurrentDomain.BaseDirectory)) + TBaseCommon.HELPFOLDER;
        }

        /// <summary>
        /// Get log file directory
        /// </summary>
        public static string GetLogDirectory()
        {
            string dir = TBaseCommon.GetApplicationData() + TBaseCommon.c_Log_dir;// "logfiles\\";

            // For all three supported types, the log folder goes under
            // GetApplicationPathFromRegedit and is created if missing; any other type throws.
            switch (DatabaseType)
            {
                case TDatabaseType.Oracle:
                case TDatabaseType.SQL_Server:
                    dir = TBaseCommon.GetApplicationPathFromRegedit() + TBaseCommon.c_Log_dir;
                    break;
                case TDatabaseType.DB2ZOS:
                    dir = TBaseCommon.GetApplicationPathFromRegedit() + TBaseCommon.c_Log_dir;
                    break;

                default:
                    throw new NotImplementedException(String.Format(rcCommonBusiness.GetLogDirectoryException, DatabaseType));
            }

            CheckDirectoryExists(dir);
            return dir;
        }

        /// <summary>
        /// Adds the platform separator unless the string is empty or already ends with one. "Logs"
        /// becomes "Logs\" on Windows, and "a\b" becomes "a\b\" because its last separator is not
        /// at the end. "Logs\" is returned unchanged.
        /// </summary>
        public static string AppendDirectorySeparator(string aDirectoryName)
        {
            string retVal = aDirectoryName;
            if (aDirectoryName != String.Empty && aDirectoryName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) < aDirectoryName.Length - 1)
                retVal = retVal + System.IO.Path.DirectorySeparatorChar;
            return retVal;
        }

        /// <summary>
        /// Full product name for the current DatabaseType, used as a folder name by
        /// GetApplicationData; unsupported types throw.
        /// </summary>
        public static string SQLOPTIMIZER
        {
            get
            {
                switch (DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "Northwind Labs SQL Optimizer for Oracle";

                    case TDatabaseType.SQL_Server:
                        return "Northwind Labs SQL Optimizer for SQL Server";

                    case TDatabaseType.DB2ZOS:
                        return "Northwind Labs SQL Optimizer for DB2 zOS";

                    default:
                        throw new NotImplementedException(String.Format(rcCommonBusiness.SQLOPTIMIZERExceptioin, DatabaseType));
                }
            }
        }

        /// <summary>
        /// Returns the same names as SQLOPTIMIZER and differs only in the resource text of its
        /// exception.
        /// </summary>
        public static string QUESTSQLOPTIMIZER
        {
            get
            {
                switch (DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "Northwind Labs SQL Optimizer for Oracle";

                    case TDatabaseType.SQL_Server:
                        return "Northwind Labs SQL Optimizer for SQL Server";

                    case TDatabaseType.DB2ZOS:
                        return "Northwind Labs SQL Optimizer for DB2 zOS";

                    default:
                        throw new NotImplementedException(String.Format(rcCommonBusiness.QuestSQLOPTIMIZERExceptioin, DatabaseType));
                }
            }
        }

        /// <summary>
        /// Shorter display name for the current DatabaseType; unsupported types throw.
        /// </summary>
        public static string SQLOPTIMIZER_PRODUCT_DISPLANYNAME
        {
            get
            {
                switch (DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "SQL Optimizer for Oracle";
                    case TDatabaseType.SQL_Server:
                        return "SQL Optimizer for SQL Server";
                    case TDatabaseType.DB2ZOS:
                        return "SQL Optimizer for IBM DB2 z/OS";
                    default:
                        throw new NotImplementedException(String.Format(rcCommonBusiness.SQLOPTIMIZER_PRODUCT_DISPLANYNAMEException, DatabaseType));
                }
            }
        }

        //Return true if the user is in-house staff.
        public static bool IsQuestPeople()
        {
            //Return false if no value or the code runs on a machine outside the company.
            try
            {
                // The machine name is compared in lower case with one fixed name, then the joined
                // domain with two fixed values. Any failure is logged under UserExperience and
                // rethrown rather than turned into false.
                if (Environment.MachineName.ToLower() == "northwindadm")
                {
                    return true;
                }

                string strDomain = TWin32API.GetJoinedDomain();

                if (strDomain == "prod.northwind-labs.example" || strDomain == "prod")
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.UserExperience, "Exception in TParaBase function IsQuestPeople");
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
                throw;
            }

            return false;
        }

        /// <summary>
        /// Get product version number from the side-by-side version file.
        /// </summary>
        /// <returns></returns>
        public static string GetTinyProductVersion()
        {
            // In the designer no file is read and empty text is returned, so GetApplicationData
            // adds no version subfolder there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return string.Empty;
            }

            if (string.IsNullOrWhiteSpace(FVersion))
            {
                // The file text is trimmed and its line breaks removed, so "9.3" followed by a
                // newline becomes "9.3". A missing file makes ReadAllText throw to the caller.
                FVersion = System.IO.File.ReadAllText(TBaseCommon.GetSideBySideVersionFilename()).Trim().Replace(Environment.NewLine, string.Empty);
            }
            return FVersion;
        }

        /// <summary>
        /// Get whether it is a production or Eval build
        /// </summary>
        /// <returns></returns>
        public static ApplicationType GetApplicationType()
        {
             return ApplicationType.atProduction;

        } //GetApplicationType

        /// <summary>
        /// Read product version number(major)
        /// </summary>
        /// <returns></returns>
        public static string GetProductMajorVersion()
        {
            // The major, minor and second minor parts are fixed strings; only the build part is
            // read at run time.
            return "9";
        }

        /// <summary>
        /// Read product version number(minor)
        /// </summary>
        /// <returns></returns>
        public static string GetProductMinorVersion()
        {
            return "3";
        }

        /// <summary>
        /// Read product version number(minor_2)
        /// </summary>
        /// <returns></returns>
        public static string GetProductMinor2Version()
        {
            return "4";
        }

        /// <summary>
        /// Read product version number(build) assemply
        /// </summary>
        /// <returns></returns>
        public static string GetProductBuildVersion()
        {
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location)
           .ProductPrivatePart.ToString();
        }

        /// <summary>
        /// Read product version number from assemply
        /// </summary>
        /// <returns></returns>
        public static string GetProductVersion()
        {
            return GetProductMajorVersion() + "." + GetProductMinorVersion() + "." + GetProductMinor2Version() + "." + GetProductBuildVersion();
        }

        /// <summary>
        /// Read product version number for git release branch formated (major.minor.minor2)
        /// </summary>
        /// <returns></returns>
        public static string GetProductVersionWithoutBuildNumber()
        {
            string major = GetProductMajorVersion();

            string minor = GetProductMinorVersion();

            string minor2 = GetProductMinor2Version();

            // Same parts as GetProductVersion without the build, giving "9.3.4".
            return major + "." + minor + "." + minor2;
        }

        /// <summary>
        /// To check if .NET Framework v4 installed or not.
        /// </summary>
        /// <returns></returns>
        public static bool IsFrameworkInstalled()
        {
            //This is the code for United State English version.
            bool bolIsInstalled = false;

            // Walks HKLM Software\Microsoft\NET Framework Setup\NDP\v4\Full\1033 one key at a
            // time. A missing key at any step leaves the reference null, the remaining steps are
            // skipped, and the method returns false.
            RegistryKey regKeyAppRoot = null;

            regKeyAppRoot = Registry.LocalMachine.OpenSubKey("Software");
            if (regKeyAppRoot != null)
            {
                regKeyAppRoot = regKeyAppRoot.OpenSubKey("Microsoft");
            }

            if (regKeyAppRoot != null)
            {
                regKeyAppRoot = regKeyAppRoot.OpenSubKey("NET Framework Setup");
            }

            if (regKeyAppRoot != null)
            {
                regKeyAppRoot = regKeyAppRoot.OpenSubKey("NDP");
            }

            if (regKeyAppRoot != null)
            {
                regKeyAppRoot = regKeyAppRoot.OpenSubKey("v4");
            }

            if (regKeyAppRoot != null)
            {
                regKeyAppRoot = regKeyAppRoot.OpenSubKey("Full");
            }

            if (regKeyAppRoot != null)
            {
                regKeyAppRoot = regKeyAppRoot.OpenSubKey("1033");
            }

            if (regKeyAppRoot != null)
            {
                // Accepted when the major version is above 4, or the version is 4 with a minor
                // version above 6. Otherwise the minor version must be 6 and build at least 1586.
                if (regKeyAppRoot.GetValue("Install") != null && regKeyAppRoot.GetValue("Install").ToString() == "1")
                {
                    // Version "4.8.03761" passes on minor 8 and "4.6.01586" passes on build 1586,
                    // while "4.6.01055" and "4.5.51209" fail.
                    Version coreVersion = new Version(regKeyAppRoot.GetValue("Version").ToString());

                    if (coreVersion.Major > 4)
                    {
                        bolIsInstalled = true;
                    }
                    else if (coreVersion.Major == 4)
                    {
                        if (coreVersion.Minor > 6)
                        {
                            bolIsInstalled = true;
                        }
                        else
                        {
                            //For framworkv4.6.2
                            if (coreVersion.Minor == 6 && coreVersion.Build >= 1586)
                            {
                                bolIsInstalled = true;
                            }
                        }
                    }
                }
            }

            return bolIsInstalled;
        }

        /// <summary>
        /// Parse string to IntPtr(int32 or int64)
        /// </summary>
        /// <param name="s"></param>
        /// <param name="rtn"></param>
        /// <returns></returns>
        public static bool ParseHandle(string s, out IntPtr rtn)
        {
            rtn = default(IntPtr);
            // Parses with the integer width that matches the process pointer size, Int32 for 4 and
            // Int64 for 8. On failure rtn stays IntPtr.Zero and false is returned. For example,
            // "5000000000" fails in a 32-bit process but succeeds in a 64-bit one.
            switch (IntPtr.Size)
            {
                case 4: //Int32
                    {
                        int lrtn;
                        if (Int32.TryParse(s, out lrtn))
                        {
                            rtn = new IntPtr(lrtn);
                            return true;
                        }
                    }
                    break;
                case 8: ////Int64
                    {
                        long lrtn;
                        if (Int64.TryParse(s, out lrtn))
                        {
                            rtn = new IntPtr(lrtn);
                            return true;
                        }
                    }
                    break;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// DoubleToStrWithConversion: Value given is a double. The result is a String value
        /// using the decimal symbol of MyCulture.
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static string DoubleToStrWithConversion(double aValue)
        {
            // Always uses "." as the decimal point, so 1.5 gives "1.5" whatever the thread culture
            // is.
            return aValue.ToString(MyCulture);
        }

        /// <summary>
        /// TryParseDoubleWithConversion: Value given is a String of a float value. The result is 
        /// converting correctly the decimal symbol in the string to the 
        /// symbol used in the current culture.  Parse it in the culture MyCulture
        /// </summary>
        public static double TryParseDoubleWithConversion(string aValue)
        {
            double trueValue = 0d;
            // Null or empty input returns 0 without logging, and unparseable text is logged and
            // also returns 0, so a failure and a real zero look the same. NumberStyles.Float
            // allows a sign, decimal point and exponent but no thousands separator: "1.5e3" gives
            // 1500, while "1,500" fails.
            if (aValue == null || aValue.Equals(string.Empty) || MyCulture == null)
                return trueValue;
            if (!Double.TryParse(aValue, NumberStyles.Float, MyCulture, out trueValue))
            {
                TBaseLogMessage.SendError(LogCategory.Common, string.Format("TryParseDoubleWithConversion: Input string is incorrect format ({0}).", aValue));
                trueValue = 0;
            }

            return trueValue;
        }

        // For BigInteger value - float could not handle the radix number well.
        public static BigInteger TryParseBigIntegerWithConversion(string aValue)
        {
            BigInteger trueValue = (BigInteger)0;
            if (aValue == null || aValue.Equals(string.Empty) || MyCulture == null)
                return trueValue;
            // Parses integers of any length exactly, such as a 30-digit value that a double would
            // round. Null or empty input returns 0, and unparseable input is logged and returns 0.
            if (!BigInteger.TryParse(aValue, NumberStyles.Float, MyCulture, out trueValue))
            {
                TBaseLogMessage.SendError(LogCategory.Common, string.Format("TryParseBigIntegerWithConversion: Input string is incorrect format ({0}).", aValue));
                trueValue = (BigInteger)0;
            }

            return trueValue;
        }

        /// <summary>
        /// FloatToDateTimeWithConversion: Convert float value(aDateTime) to DateTime
        /// </summary>
        /// <param name="aDateTime"></param>
        /// <returns></returns>
        public static DateTime FloatToDateTimeWithConversion(double aDateTime)//double
        {
            // Input -660000 is below the limit, so 36600 is added to give -623400, which
            // FromOADate converts; 36600 days are then subtracted from that DateTime. This path
            // works only for inputs above -694035, where the shifted value is still inside
            // FromOADate's range.
            if (aDateTime < DelphiMinDateTime)
            {
                aDateTime = aDateTime + TBaseCommon.MutualValue;
                return DateTime.FromOADate(aDateTime).Subtract(new TimeSpan(TBaseCommon.MutualValue, 0, 0, 0)); //DelphiValue
            }
            return DateTime.FromOADate(aDateTime);
        }

        /// <summary>
        /// StrToDateTimeWithConversion: Convert float string(aFloatString) to DateTime
        /// </summary>
        /// <param name="aFloatString"></param>
        /// <returns></returns>
        public static DateTime StrToDateTimeWithConversion(string aFloatString)
        {
            // Empty or unparseable text becomes 0 first, so it converts to the OLE Automation zero
            // date instead of failing.
            return FloatToDateTimeWithConversion(TryParseDoubleWithConversion(aFloatString));
        }

        /// <summary>
        /// To check if the machine is connected to internet.
        /// </summary>
        /// <returns></returns>
        public static bool ConnectedToInternet()
        {
            try
            {
                // Resolves a fixed host name, takes its first address and tries a TCP connection
                // to port 80 over an IPv4 socket. Any exception, including a failed lookup, an
                // empty address list or a refused connection, is logged and reported as false.
                EndPoint ep = new IPEndPoint(Dns.GetHostEntry("www.northwind-labs.example").AddressList[0], 80);

                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.Connect(ep);
                    if (socket.Connected)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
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
