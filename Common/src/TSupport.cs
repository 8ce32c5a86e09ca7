/*
 * Gathers material for a support bundle and sends it. Other modules register callbacks with
 * AddSupportInfoHandler; RunSupportInfoHandlers calls each with a temporary folder and the file
 * name given at registration, and GetSupportInfoFileNames reports those names. ZipFolderToFile
 * packs the folder's files into one zip, and SendEmailMapi mails it through MAPI to the support
 * address. The remaining methods return text about the environment, machine and assemblies,
 * logging failures and then returning empty or partial text. Several strings depend on
 * TCommon.DatabaseType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using ZenmeMex.Common.DebugLog;

namespace ZenmeMex.Common
{
    public static class TSupport
    {
        /// <summary>
        /// Parallel to FFileName: handler i writes the file named FFileName[i]. Both lists are
        /// created on the first registration and are added to together.
        /// </summary>
        private static ArrayList FSupportInfoHandlers = null;

        // Adding new Support Info file name list.
        private static List<String> FFileName = null;

        /// <summary>
        /// Called with the temporary folder and the file name given at registration.
        /// </summary>
        public delegate void WriteSupportInfoToDir(string aTempFolder, string aFileName);

        public static String SupportEmail
        {
            get { return "support@veltrano.example"; }
        }

        /// <summary>
        /// Text chosen by database type; any type without its own case gets the default text.
        /// </summary>
        public static String HelpImprove
        {
            get
            {
                switch (TCommon.DatabaseType)
                {
                    case TDatabaseType.SQL_Server:
                        return "Help improve SQL Optimizer for SQL Server";
                    case TDatabaseType.DB2ZOS:
                        return "Help improve SQL Optimizer for DB2 z/OS";
                    default:
                        return "Help improve SQL Optimizer for Oracle";
                }
            }
        }

        /// <summary>
        /// A database type without a case returns String.Empty.
        /// </summary>
        public static String SupportWeb
        {
            get
            {
                switch (TCommon.DatabaseType)
                {
                    case TDatabaseType.None:
                    case TDatabaseType.Oracle:
                        return "support.veltrano.example";
                    case TDatabaseType.SQL_Server:
                        return "support.veltrano.example";
                    case TDatabaseType.DB2ZOS:
                        return "support.veltrano.example";
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// A delegate equal to one already registered, meaning the same target and method, is
        /// ignored together with its file name, so the first name given for a handler is kept.
        /// </summary>
        public static void AddSupportInfoHandler(WriteSupportInfoToDir handleEvent, String aFileName)
        {
            if (FSupportInfoHandlers == null)
            {
                FSupportInfoHandlers = new ArrayList(0);
            }

            if (FFileName == null)
            {
                FFileName = new List<String>();
            }

            // Avoid duplicated add into the handlers list.
            if (FSupportInfoHandlers.Contains(handleEvent) == false)
            {
                FSupportInfoHandlers.Add(handleEvent);

                //Add new Support Info file name.
                FFileName.Add(aFileName);
            }
        }

        /// <summary>
        /// After TrimToSize, Capacity matches the number of registered handlers, so it serves as
        /// both the loop bound and the logged count. A handler that throws ends the loop, and the
        /// handlers after it do not run.
        /// </summary>
        public static void RunSupportInfoHandlers(String aTempFolder)
        {
            if (FSupportInfoHandlers == null)
            {
                return;
            }
            FSupportInfoHandlers.TrimToSize();
            TLogMessage.SendLog(LogCategory.SupportBundle, "Number of handlers : {0}", FSupportInfoHandlers.Capacity);            
            
            // Run all handlers.
            for (int i = 0; i < FSupportInfoHandlers.Capacity; i++)
            {
                WriteSupportInfoToDir handler = (WriteSupportInfoToDir)FSupportInfoHandlers[i];
                handler(aTempFolder, FFileName[i]);
            }
        }

        /// <summary>
        /// Returns a copy so callers cannot change the registered names. It is empty if no handler
        /// was ever registered.
        /// </summary>
        public static List<String> GetSupportInfoFileNames()
        {
            TLogMessage.SendLog(LogCategory.LogMessage, "GetSupportInfoFileNames");

            List<String> tempFileList = FFileName == null ? new List<string>() : new List<string>(FFileName);

            return tempFileList;
        }

        /// <summary>
        /// Only files directly in aFolderPath are added, without subfolders, each under its bare
        /// file name and read whole into memory. On any exception the error is logged, aErrMsg gets
        /// its message and the method returns false; on success aErrMsg is empty.
        /// </summary>
        public static Boolean ZipFolderToFile(string aFolderPath, string aFileName, out string aErrMsg)
        {
            try
            {
                TLogMessage.SendLog(LogCategory.SupportBundle, "ZipFolderToFile");

                String[] filenames = Directory.GetFiles(aFolderPath);

                Crc32 crc = new Crc32();
                using (ZipOutputStream s = new ZipOutputStream(File.Create(aFileName)))
                {
                    s.SetLevel(6); // 0 - store only to 9 - means best compression

                    foreach (string file in filenames)
                    {
                        using (FileStream fs = File.OpenRead(file))
                        {
                            byte[] buffer = new byte[fs.Length];
                            fs.Read(buffer, 0, buffer.Length);
                            ZipEntry entry = new ZipEntry(Path.GetFileName(file));

                            entry.DateTime = DateTime.Now;

                            // Setting the Size provides a small boost in 
                            // creating large zip files, but must be accurate
                            entry.Size = fs.Length;
                            fs.Close();

                            // The CRC is computed over the whole buffer and set, together with the
                            // size, before PutNextEntry writes the entry header.
                            crc.Reset();
                            crc.Update(buffer);

                            entry.Crc = crc.Value;

                            s.PutNextEntry(entry);
                            s.Write(buffer, 0, buffer.Length);
                        }
                    }
                    // Finish writes the zip's central directory, and the using block then disposes
                    // the stream.
                    s.Finish();
                    s.Close();
                }

                aErrMsg = "";

                return true;
            }
            catch (Exception e)
            {
                TLogMessage.SendException(LogCategory.SupportBundle, e);

                aErrMsg = e.Message;

                return false;
            }
        }

        /// <summary>
        /// The subject and the body prefix depend on the database type. For DB2ZOS the subject
        /// carries the creation time instead of subjectCaseID and the body is left as given. For
        /// any type without a case, the subject stays empty.
        /// </summary>
        public static Boolean SendEmailMapi(String subjectCaseID, String aBody, String aZipFile,  out String aErrMsg)
        {
            String subject = "";
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.None:
                case TDatabaseType.Oracle:
                    subject = "Veltrano SQL Optimizer for Oracle Support Bundle - " + subjectCaseID;
                    aBody = "SQL Optimizer for Oracle - Support Log Created at " + DateTime.Now.ToString() + System.Environment.NewLine +
                        System.Environment.NewLine + aBody;
                    break;
                case TDatabaseType.SQL_Server:
                    subject = "Veltrano SQL Optimizer for SQL Server Support Bundle - " + subjectCaseID;
                    aBody = "SQL Optimizer for SQL Server - Support Log Created at " + DateTime.Now.ToString() + System.Environment.NewLine +
                        System.Environment.NewLine + aBody;
                    break;
                case TDatabaseType.DB2ZOS:
                    subject = "SQL Optimizer for DB2 z/OS - Support Log Created at " + DateTime.Now.ToString();
                    break;
            }
            try
            {
                // Logs on, addresses the support address, attaches the zip and sends. An exception
                // from any of these steps skips Logoff and is logged as a missing mail client.
                TMapiEmail email = new TMapiEmail();
                email.Logon(IntPtr.Zero);
                email.AddRecip(TSupport.SupportEmail, null, false);
                email.Attach(aZipFile);
                Boolean bResult = email.Send(subject, aBody, out aErrMsg);
                email.Logoff();

                if (bResult)
                {
                    aErrMsg = "";
                    return true;
                }
                else
                {
                    // The message from Send is kept and prefixed.
                    aErrMsg = "This email cannot be sent because " + aErrMsg;
                    return false;
                }
            }
            catch (Exception e)
            {
                TLogMessage.SendLog(LogCategory.SupportBundle, "This email cannot be sent because no Mail Client was found.");

                aErrMsg = e.Message;

                return false;
            }
        }


        /// <summary>
        /// Returns one "name: value" line per environment variable of this process, in the
        /// dictionary's enumeration order.
        /// </summary>
        public static String GetEnvirVarsInfo()
        {
            try
            {
                TLogMessage.SendLog(LogCategory.SupportBundle, "GetEnvirVarsInfo");

                StringBuilder envPath = new StringBuilder();
                IDictionary environmentVariables = Environment.GetEnvironmentVariables();

                // Get a list of all system environment variables
                IDictionaryEnumerator itEnVar = environmentVariables.GetEnumerator();
                while (itEnVar.MoveNext())
                {
                    DictionaryEntry item = itEnVar.Entry;
                    envPath.AppendLine(item.Key + ": " + item.Value);
                }
                return envPath.ToString();
            }
            catch (Exception e)
            {
                TLogMessage.SendException(LogCategory.SupportBundle, e);
                return String.Empty;
            }
        }

        /// <summary>
        /// One labelled line per value; Version is the runtime version from Environment.Version.
        /// </summary>
        public static String GetMachineInfo()
        {
            try
            {
                TLogMessage.SendLog(LogCategory.SupportBundle, "GetMachineInfo");

                StringBuilder machineInfo = new StringBuilder();
                machineInfo.AppendLine("Machine Name: " + Environment.MachineName);
                machineInfo.AppendLine("OS Version: " + Environment.OSVersion);
                machineInfo.AppendLine("System Directory: " + Environment.SystemDirectory);
                machineInfo.AppendLine("User Name: " + Environment.UserName);
                machineInfo.AppendLine("Version: " + Environment.Version);
                machineInfo.AppendLine("Current Directory: " + Environment.CurrentDirectory);

                return machineInfo.ToString();
            }
            catch (Exception e)
            {
                TLogMessage.SendException(LogCategory.SupportBundle, e);
                return String.Empty;
            }
        }


        /// <summary>
        /// Get Assemblies Information, including file location.
        /// </summary>
        public static String GetAssemblyInfo(String aAssembly)
        {
            // LoadFrom loads the assembly into this process to read its name, location and
            // references, and a relative aAssembly is resolved from the current directory. Any
            // failure is logged and yields an empty string.
            try
            {
                TLogMessage.SendLog(LogCategory.SupportBundle, "GetAssemblyInfo");

                Assembly assembly = Assembly.LoadFrom(aAssembly);
                AssemblyName asmName = assembly.GetName();
                StringBuilder sbAsmDetails = new StringBuilder();
                sbAsmDetails.AppendLine("Support Bundle for " + asmName.Name + " " + asmName.Version);
                sbAsmDetails.AppendLine("  " + asmName.FullName);
                sbAsmDetails.AppendLine("  Location:");
                sbAsmDetails.AppendLine("    " + assembly.Location);

                //Add Referenced Assemblies
                AssemblyName[] referencedAssemblies = assembly.GetReferencedAssemblies();
                sbAsmDetails.AppendLine("  Referenced assemblies:");
                foreach(AssemblyName refAsmName in referencedAssemblies)
                {
                    sbAsmDetails.AppendLine("    " + refAsmName.FullName);
                }
                sbAsmDetails.AppendLine("");
                return sbAsmDetails.ToString();
            }
            catch (Exception e)
            {
                TLogMessage.SendException(LogCategory.SupportBundle, e);
                return "";
            }
            
        }

        /// <summary>
        /// Collects GetAssemblyInfo text for the process name plus ".exe" and then for each .dll in
        /// the current directory. A file that fails to load adds nothing, because GetAssemblyInfo
        /// catches its own errors. A failure in this method keeps the text gathered so far.
        /// </summary>
        public static String GetWorkingDirAssemblyInfo()
        {
            StringBuilder assemblyList = new StringBuilder();
            try
            {
                TLogMessage.SendLog(LogCategory.SupportBundle, "GetWorkingDirAssembly");

                // Get Application Executable Assembly Information
                Process curProcess = Process.GetCurrentProcess();
                String executableAssemblyName = curProcess.ProcessName + ".exe";
                assemblyList.Append(GetAssemblyInfo(executableAssemblyName));

                //Get Current Directory
                DirectoryInfo directoryInfo = new DirectoryInfo(Directory.GetCurrentDirectory());
                FileInfo[] fileInfos = directoryInfo.GetFiles("*.dll");
                foreach (FileInfo fileinfo in fileInfos)
                {
                    //Get Dll assembly
                    assemblyList.Append(GetAssemblyInfo(fileinfo.Name));
                }
            }
            catch (Exception e)
            {
                TLogMessage.SendException(LogCategory.SupportBundle, e);
            }
            return assemblyList.ToString();
        }
    }
}
