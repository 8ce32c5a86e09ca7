/*
 * Checks from the command line which of the named groups an account belongs to, taking the first
 * argument as the account and the rest as groups, and returns the membership bit field as the exit
 * code.
 */
using System;
using log4net;

namespace GroupAuthentication
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // Load log4net configuration.
            LogHelper.LoadLoggingConfiguration(LogHelper.GROUP_AUTHENTICATION_CONFIG_LOCATION);
            ILog log = LogManager.GetLogger(typeof(GroupAuthenticator));

            if (args.Length < 2)
            {
                string arguments = "";
                foreach (string arg in args)
                {
                    arguments = arguments + "\"" + arg + "\" ";
                }

                log.Error("Main() Invalid arguments. args: " + arguments);
                // With fewer than two arguments no check runs, and the exit code is 0.
                return 0;
            }

            GroupAuthenticator groupAuthenticator = new GroupAuthenticator();
            string[] groups = new string[args.Length - 1];
            Array.Copy(args, 1, groups, 0, groups.Length);
            // Bit 0 stands for the first group, so for groups "Admins Users" with membership only
            // in Users the result is 2.
            return groupAuthenticator.IsAccountInGroup(args[0], groups);
        }
    }
}
