/*
 * Gathers diagnostic text for a support bundle and sends it. Properties pick support contacts and
 * captions by TBaseCommon.DatabaseType. String builders report environment variables, machine and
 * drive data, assembly identities and culture settings, and return an empty string when they fail.
 * Callers register WriteSupportInfoToDir handlers with file names, and RunSupportInfoHandlers then
 * calls each one with a temp folder so it can write its file there. ZipFolderToFile packs that
 * folder into one zip, and SendEmailMapi attaches the zip to a MAPI message addressed to
 * SupportEmail; two static lists are shared by the registration, run and name-query methods.
 */
namespace ZenmeMex.Common.Business
{
    using ZenmeMex.Common.Business.DebugLog;
    using ICSharpCode.SharpZipLib.Checksum;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;

    public static class TSupport
    {
        /// <summary>
        /// Handlers in registration order; slot i pairs with FFileName[i]. Both lists stay null
        /// until the first AddSupportInfoHandler call.
        /// </summary>
        private static ArrayList FSupportInfoHandlers;
        /// <summary>
        /// File names given with each handler, also used as the duplicate check that keeps one
        /// handler per name.
        /// </summary>
        private static List<string> FFileName;

        /// <summary>
        /// Address used as the MAPI recipient in SendEmailMapi, chosen per database type, with a
        /// fallback for any other value.
        /// </summary>
        public static string SupportEmail
        {
            get
            {
                switch (ZenmeMex.Common.Business.TBaseCommon.DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return "support@vendor.example";

                    case TDatabaseType.SQL_Server:
                        return "support@vendor.example";

                    case TDatabaseType.DB2ZOS:
                        return "support@vendor.example";
                }
                return "support@vendor.example";
            }
        }

        /// <summary>
        /// Resource text picked per database type; None and any unlisted type get the Oracle text.
        /// </summary>
        public static string HelpImprove
        {
            get
            {
                switch (ZenmeMex.Common.Business.TBaseCommon.DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        return ZenmeMex.Common.Business.rcCommonBusiness.HelpImproveSQLOptimizerForOracle;

                    case TDatabaseType.SQL_Server:
                        return ZenmeMex.Common.Business.rcCommonBusiness.HelpImproveSQLOptimizerForSQLServer;

                    case TDatabaseType.DB2ZOS:
                        return ZenmeMex.Common.Business.rcCommonBusiness.HelpImproveSQLOptimizerForDB2ZOS;
                }
                return ZenmeMex.Common.Business.rcCommonBusiness.HelpImproveSQLOptimizerForOracle;
            }
        }

        /// <summary>
        /// Oracle and None share the first case; any type not listed gets an empty string.
        /// </summary>
        public static string SupportWeb
        {
            get
            {
                switch (ZenmeMex.Common.Business.TBaseCommon.DatabaseType)
                {
                    case TDatabaseType.Oracle:
                    case TDatabaseType.None:
                        return "support.vendor.example";

                    case TDatabaseType.SQL_Server:
                        return "support.vendor.example";

                    case TDatabaseType.DB2ZOS:
                        return "support.vendor.example";
                }
                return "";
            }
        }

        public static string SupportWebCaption
        {
            get
            {
                return ZenmeMex.Common.Business.rcCommonBusiness.OnlineSupport;
            }
        }

        /// <summary>
        /// Registers a handler under a file name. A name already registered is ignored, so the
        /// first handler for it stays and the new one is dropped. The two lists grow together,
        /// which keeps their indexes aligned.
        /// </summary>
        public static void AddSupportInfoHandler(TSupport.WriteSupportInfoToDir handleEvent, string aFileName)
        {
            if (FSupportInfoHandlers == null)
            {
                FSupportInfoHandlers = new ArrayList(0);
            }
            if (FFileName == null)
            {
                FFileName = new List<string>();
            }
            if (!FFileName.Contains(aFileName))
            {
                FSupportInfoHandlers.Add(handleEvent);
                FFileName.Add(aFileName);
            }
        }

        /// <summary>
        /// Calls every registered handler with the same temp folder and its own file name, in
        /// registration order, and does nothing if none were ever added. A handler that throws
        /// stops the remaining ones, since no exception is caught here.
        /// </summary>
        public static void RunSupportInfoHandlers(string aTempFolder)
        {
            if (FSupportInfoHandlers != null)
            {
                // The loop is bounded by Capacity rather than Count, so trimming first makes
                // Capacity equal the number of handlers; otherwise the loop could index unfilled
                // slots. Handlers are only stored with a first add, so the list is never empty
                // here.
                FSupportInfoHandlers.TrimToSize();
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "Number of handlers : {0}", new object[] { FSupportInfoHandlers.Capacity });
                for (int i = 0; i < FSupportInfoHandlers.Capacity; i++)
                {
                    TSupport.WriteSupportInfoToDir method = (TSupport.WriteSupportInfoToDir) FSupportInfoHandlers[i];
                    method(aTempFolder, FFileName[i]);
                }
            }
        }

        /// <summary>
        /// Returns a copy, so callers can change the result without touching the registry; before
        /// any registration it is a new empty list.
        /// </summary>
        public static List<string> GetSupportInfoFileNames()
        {
            TBaseLogMessage.SendLog(LogCategory.LogMessage, "GetSupportInfoFileNames");
            return FFileName == null ? new List<string>() : new List<string>(FFileName);
        }

        /// <summary>
        /// Writes each file directly inside aFolderPath (subfolders are not walked) as a flat
        /// entry, named by its file name, into a new zip at aFileName, replacing any existing file.
        /// Returns true with an empty aErrMsg, or logs the exception and returns false with its
        /// message.
        /// </summary>
        public static bool ZipFolderToFile(string aFolderPath, string aFileName, out string aErrMsg)
        {
            bool succeeded;
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "ZipFolderToFile");
                string[] files = Directory.GetFiles(aFolderPath);
                Crc32 crc = new Crc32();
                using (ZipOutputStream stream = new ZipOutputStream(File.Create(aFileName)))
                {
                    // Deflate level 6 on SharpZipLib's 0 to 9 scale, between speed and size.
                    stream.SetLevel(6);
                    foreach (string filePath in files)
                    {
                        using (FileStream fileStream = File.OpenRead(filePath))
                        {
                            // The whole file is read into memory so its CRC and size can be set on
                            // the entry before the data is written.
                            byte[] buffer = new byte[fileStream.Length];
                            fileStream.Read(buffer, 0, buffer.Length);
                            ZipEntry entry = new ZipEntry(Path.GetFileName(filePath)) {
                                DateTime = DateTime.Now,
                                Size = fileStream.Length
                            };
                            fileStream.Close();
                            // One Crc32 instance is reused for all files; Reset clears the value
                            // left from the previous file.
                            crc.Reset();
                            crc.Update(buffer);
                            entry.Crc = crc.Value;
                            // Crc and Size are filled in before PutNextEntry opens the entry;
                            // Write then puts the file bytes into it.
                            stream.PutNextEntry(entry);
                            stream.Write(buffer, 0, buffer.Length);
                        }
                    }
                    // Finish writes the zip's central directory; the archive is not complete until
                    // it runs.
                    stream.Finish();
                    stream.Close();
                }
                aErrMsg = "";
                succeeded = true;
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                aErrMsg = exception.Message;
                succeeded = false;
            }
            return succeeded;
        }

        /// <summary>
        /// Builds the subject and body from per-database resource formats, then sends through a
        /// MAPI client. The subject format gets subjectCaseID; the body format gets the current
        /// time and the caller's body. For an unlisted type the subject stays empty and the body
        /// passes through unchanged. A false Send returns a formatted message carrying the client's
        /// error.
        /// </summary>
        public static bool SendEmailMapi(string subjectCaseID, string aBody, string aZipFile, out string aErrMsg)
        {
            string aStrRecipName = "";
            switch (ZenmeMex.Common.Business.TBaseCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                case TDatabaseType.None:
                    aStrRecipName = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapi_Oracle_Subject, subjectCaseID);
                    // aBody is overwritten here, so the caller's text survives only inside the
                    // formatted body.
                    aBody = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapi_Oracle_Body, DateTime.Now.ToString(), aBody);
                    break;

                case TDatabaseType.SQL_Server:
                    aStrRecipName = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapi_SQLServer_Subject, subjectCaseID);
                    aBody = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapi_SQLServer_Body, DateTime.Now.ToString(), aBody);
                    break;

                case TDatabaseType.DB2ZOS:
                    aStrRecipName = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapi_DB2_Subject, subjectCaseID);
                    aBody = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapi_DB2_Body, DateTime.Now.ToString(), aBody);
                    break;
            }
            try
            {
                string sendError;
                TMapiEmail email = new TMapiEmail();
                email.Logon(IntPtr.Zero);
                // SupportEmail is the only recipient added, and the zip is the single attachment.
                email.AddRecip(SupportEmail, null, false);
                email.Attach(aZipFile);
                bool sent = email.Send(aStrRecipName, aBody, out sendError);
                email.Logoff();
                if (sent)
                {
                    aErrMsg = "";
                    return true;
                }
                aErrMsg = string.Format(ZenmeMex.Common.Business.rcCommonBusiness.SendEmailMapiException, sendError);
                return false;
            }
            catch (Exception exception)
            {
                // Any exception from the MAPI calls logs this fixed line, while aErrMsg keeps the
                // actual exception message.
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "This email cannot be sent because no Mail Client was found.");
                aErrMsg = exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes one formatted line per variable, in the order the enumerator yields them, which
        /// is not sorted. Logs and returns an empty string if reading fails.
        /// </summary>
        public static string GetEnvirVarsInfo()
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "GetEnvirVarsInfo");
                StringBuilder builder = new StringBuilder();
                IDictionary environmentVariables = Environment.GetEnvironmentVariables();
                IDictionaryEnumerator enumerator = environmentVariables.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DictionaryEntry entry = enumerator.Entry;
                    builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetEnvirVarsInfo, entry.Key, entry.Value));
                }
                return builder.ToString();
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                return "";
            }
        }

        /// <summary>
        /// Builds a multi-line report of OS, runtime, user, memory, drive, path-separator and
        /// directory values, one labelled value per line. A failure anywhere outside the drive loop
        /// logs and yields an empty string.
        /// </summary>
        public static string GetMachineInfo()
        {
            string machineInfo;
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "GetMachineInfo");
                StringBuilder builder = new StringBuilder();
                // ComputerInfo comes from the Microsoft.VisualBasic assembly and supplies the OS
                // name, platform, memory totals and installed UI culture.
                Microsoft.VisualBasic.Devices.ComputerInfo computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetMachineInfo_MachineName, Environment.MachineName));
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetMachineInfo_OSVersion, Environment.OSVersion));
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_OSFullName + computerInfo.OSFullName);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_OSPlatform + computerInfo.OSPlatform);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_OSFullVersion + computerInfo.OSVersion);
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetMachineInfo_Version, Environment.Version));
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetMachineInfo_UserName, Environment.UserName));
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_UserDomainName + Environment.UserDomainName);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_UserInteractive + Environment.UserInteractive);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_Is64BitOperatingSystem + Environment.Is64BitOperatingSystem);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_Is64BitProcess + Environment.Is64BitProcess);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_InstalledUICulture + computerInfo.InstalledUICulture);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_ProcessorCount + Environment.ProcessorCount);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_TickCount + Environment.TickCount);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_SystemPageSize + Environment.SystemPageSize);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_WorkingSet + Environment.WorkingSet);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_AvailablePhysicalMemory + computerInfo.AvailablePhysicalMemory);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_AvailableVirtualMemory + computerInfo.AvailableVirtualMemory);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_TotalPhysicalMemory + computerInfo.TotalPhysicalMemory);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_TotalVirtualMemory + computerInfo.TotalVirtualMemory);
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    // Only fixed drives are queried, each in its own try, so a drive that fails to
                    // report free space is logged and skipped without losing the rest of the
                    // report.
                    if (drive.DriveType == DriveType.Fixed)
                    {
                        try
                        {
                            builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_AvailableFreeSpace + drive.Name + ' ' + drive.AvailableFreeSpace);
                        }
                        catch (Exception exception)
                        {
                            TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                        }
                    }
                }
                // The newline string is shown as character codes joined by spaces: "\r\n" becomes
                // "13 10" and "\n" becomes "10".
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_NewLineCharactersInASCII + ConcatElement(Environment.NewLine.ToCharArray().Select<char, int>(delegate (char x) {
                    return x;
                }).ToArray<int>(), ' '));
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_DirectorySeparatorCharacter + Path.DirectorySeparatorChar);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_AltDirectorySeparatorCharacter + Path.AltDirectorySeparatorChar);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_PathSeparator + Path.PathSeparator);
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_VolumeSeparatorCharacter + Path.VolumeSeparatorChar);
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetMachineInfo_SystemDirectory, Environment.SystemDirectory));
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetMachineInfo_CurrentDirectory, Environment.CurrentDirectory));
                builder.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_TempPath + Path.GetTempPath());
                machineInfo = builder.ToString();
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                machineInfo = "";
            }
            return machineInfo;
        }

        /// <summary>
        /// Loads the file with Assembly.LoadFrom, which brings it into the current process, and
        /// reports it through the Assembly overload. A file that is not a loadable .NET assembly
        /// yields an empty string after logging.
        /// </summary>
        public static string GetAssemblyInfo(string aAssembly)
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "GetAssemblyInfo");
                return GetAssemblyInfo(Assembly.LoadFrom(aAssembly));
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                return "";
            }
        }

        /// <summary>
        /// Writes one block: name and version, full name, a header line, the location, another
        /// header, then one line per referenced assembly's full name. It ends with a blank line
        /// that separates blocks when several are joined.
        /// </summary>
        public static string GetAssemblyInfo(Assembly aAssembly)
        {
            string assemblyInfo;
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "GetAssemblyInfo");
                Assembly assembly = aAssembly;
                AssemblyName name = assembly.GetName();
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetAssemblyInfo_Line1, name.Name, name.Version));
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetAssemblyInfo_Line2, name.FullName));
                builder.AppendLine(ZenmeMex.Common.Business.rcCommonBusiness.GetAssemblyInfo_Line3);
                builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetAssemblyInfo_Line4, assembly.Location));
                AssemblyName[] referencedAssemblies = assembly.GetReferencedAssemblies();
                builder.AppendLine(ZenmeMex.Common.Business.rcCommonBusiness.GetAssemblyInfo_Line5);
                foreach (AssemblyName referencedName in referencedAssemblies)
                {
                    // The location line format is reused for each reference, so reference lines
                    // read like the location line.
                    builder.AppendLine(string.Format(ZenmeMex.Common.Business.rcCommonBusiness.GetAssemblyInfo_Line4, referencedName.FullName));
                }
                builder.AppendLine("");
                assemblyInfo = builder.ToString();
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                assemblyInfo = "";
            }
            return assemblyInfo;
        }

        /// <summary>
        /// Reports the entry assembly first, then every *.dll and every *.exe in the application
        /// base directory. It skips the exe whose name matches the entry assembly, ignoring case,
        /// so that one is not listed twice. An exception partway returns what was gathered so far.
        /// </summary>
        public static string GetWorkingDirAssemblyInfo()
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                TBaseLogMessage.SendLog(LogCategory.SupportBundle, "GetWorkingDirAssembly");
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                builder.Append(GetAssemblyInfo(entryAssembly));
                DirectoryInfo baseDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                foreach (FileInfo dllFile in baseDirectory.GetFiles("*.dll"))
                {
                    builder.Append(GetAssemblyInfo(dllFile.FullName));
                }
                foreach (FileInfo exeFile in baseDirectory.GetFiles("*.exe"))
                {
                    if (!exeFile.Name.ToLower().Equals((entryAssembly.GetName().Name + ".exe").ToLower()))
                    {
                        builder.Append(GetAssemblyInfo(exeFile.FullName));
                    }
                }
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Joins the numbers with the separator between them and none at the ends: [3, 2] gives "3
        /// 2", [3] gives "3", and an empty array gives "".
        /// </summary>
        private static string ConcatElement(int[] col, char separator)
        {
            string joined = "";
            for (int i = 0; i < col.Length; i++)
            {
                joined = joined + col[i];
                if (i < (col.Length - 1))
                {
                    joined = joined + separator;
                }
            }
            return joined;
        }

        /// <summary>
        /// Reports the current thread's culture and UI culture, each under its own heading line. A
        /// failure logs and returns an empty string.
        /// </summary>
        public static string GetCultureInfo()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                Thread currentThread = Thread.CurrentThread;
                sb.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_CurrentCulture);
                GetCultureInfo(sb, currentThread.CurrentCulture);
                sb.AppendLine(ZenmeMex.Common.Business.rcSupportInfo.Item_CurrentUICulture);
                GetCultureInfo(sb, currentThread.CurrentUICulture);
                return sb.ToString();
            }
            catch (Exception exception)
            {
                TBaseLogMessage.SendException(LogCategory.SupportBundle, exception);
                return "";
            }
        }

        /// <summary>
        /// Appends one tab-indented, labelled line per culture property to sb: names, date and time
        /// patterns, number and percent formats, code pages and text direction. Group sizes go
        /// through ConcatElement, so a culture grouping by threes shows "3".
        /// </summary>
        private static void GetCultureInfo(StringBuilder sb, CultureInfo ci)
        {
            char ch = '\t';
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_DisplayName + ci.DisplayName);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_Name + ci.Name);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_CompareInfo + ci.CompareInfo.Name);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_DateSeparator + ci.DateTimeFormat.DateSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_FullDateTimePattern + ci.DateTimeFormat.FullDateTimePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_LongDatePattern + ci.DateTimeFormat.LongDatePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_LongTimePattern + ci.DateTimeFormat.LongTimePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_ShortDatePattern + ci.DateTimeFormat.ShortDatePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_ShortTimePattern + ci.DateTimeFormat.ShortTimePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_TimeSeparator + ci.DateTimeFormat.TimeSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_DigitSubstitution + ci.NumberFormat.DigitSubstitution);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NaNSymbol + ci.NumberFormat.NaNSymbol);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NegativeSign + ci.NumberFormat.NegativeSign);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NumberDecimalDigits + ci.NumberFormat.NumberDecimalDigits);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NumberDecimalSeparator + ci.NumberFormat.NumberDecimalSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NumberGroupSeparator + ci.NumberFormat.NumberGroupSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NumberGroupSizes + ConcatElement(ci.NumberFormat.NumberGroupSizes, ' '));
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_NumberNegativePattern + ci.NumberFormat.NumberNegativePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentDecimalDigits + ci.NumberFormat.PercentDecimalDigits);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentDecimalSeparator + ci.NumberFormat.PercentDecimalSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentGroupSeparator + ci.NumberFormat.PercentGroupSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentGroupSizes + ConcatElement(ci.NumberFormat.PercentGroupSizes, ' '));
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentNegativePattern + ci.NumberFormat.PercentNegativePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentPositivePattern + ci.NumberFormat.PercentPositivePattern);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PercentSymbol + ci.NumberFormat.PercentSymbol);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_PerMilleSymbol + ci.NumberFormat.PerMilleSymbol);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_ANSICodePage + ci.TextInfo.ANSICodePage);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_EBCDICCodePage + ci.TextInfo.EBCDICCodePage);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_IsRightToLeft + ci.TextInfo.IsRightToLeft);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_ListSeparator + ci.TextInfo.ListSeparator);
            sb.AppendLine(ch + ZenmeMex.Common.Business.rcSupportInfo.Item_UseUserOverride + ci.UseUserOverride);
        }

        /// <summary>
        /// Hides who made the support bundle: the user name and the domain name, where they stand
        /// as a whole part of a path (between separators, dots or spaces), become %USERNAME% and
        /// %USERDOMAIN%.
        /// </summary>
        public static string ReplaceUserAndDomainFromPath(string aText)
        {
            // Null or empty input is returned as it is.
            if (string.IsNullOrEmpty(aText))
                return aText;
            // The user name is replaced before the domain name. Empty names are skipped, so only
            // non-empty values are searched for.
            string[][] vNames = { new[] { Environment.UserName, "%USERNAME%" }, new[] { Environment.UserDomainName, "%USERDOMAIN%" } };
            // The lookbehind and lookahead need the name at the string's edge or next to a
            // backslash, slash, whitespace or dot. Regex.Escape makes the name literal, and case
            // is ignored. With user name dev, C:\Users\dev\a.txt becomes
            // C:\Users\%USERNAME%\a.txt, while C:\devtools is left unchanged.
            foreach (string[] vName in vNames)
                if (!string.IsNullOrEmpty(vName[0]))
                    aText = System.Text.RegularExpressions.Regex.Replace(aText, @"(?<![^\\/\s.])" + System.Text.RegularExpressions.Regex.Escape(vName[0]) + @"(?![^\\/\s.])",
                        vName[1], System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return aText;
        }

        /// <summary>
        /// Handler signature: it receives the shared temp folder and the file name it was
        /// registered with.
        /// </summary>
        public delegate void WriteSupportInfoToDir(string aTempFolder, string aFileName);
    }
}
