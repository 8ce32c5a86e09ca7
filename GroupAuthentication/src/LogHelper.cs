using System;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace GroupAuthentication
{
    /// <summary>
    /// Helps set-up log4net.
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Standard location for the log4net.groupauthentication.xml configuration file
        /// </summary>
        public const string GROUP_AUTHENTICATION_CONFIG_LOCATION = @"..\conf\log4net.groupauthentication.xml";

        /// <summary>
        /// Load the logging configuration file and sets up some default stuff for watching the configuration file for changes.
        /// </summary>
        /// <param name="filenameSuffix">
        /// Log4net configuration filename suffix. eg Debug-File-Trace-Example\conf\log4net.Debug-File-Trace-Example.xml
        /// It is expected that the caller know the name of their configuration file.
        /// </param>
        public static void LoadLoggingConfiguration(string filenameSuffix)
        {
            // A null or empty suffix skips the file lookup and logs through the basic console
            // configuration.
            if (string.IsNullOrEmpty(filenameSuffix))
            {
                BasicConfigurator.Configure();
                return;
            }

            // The path is resolved against the assembly's folder, not the working directory, so it
            // does not depend on where the program is started from.
            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + filenameSuffix;
            FileInfo file = new FileInfo(configFile);
            if (file.Exists)
            {
                // Watching the file means edits to it take effect while the program runs.
                XmlConfigurator.ConfigureAndWatch(new FileInfo(configFile));
            }
            else
            {
                // If the file is missing, logging falls back to the basic configuration and the
                // console message names the suffix that was looked for.
                BasicConfigurator.Configure();
                Console.WriteLine("Unable to find logging configuration: " + filenameSuffix + ". Using basic configurator instead.");
            }
        }
    }
}
