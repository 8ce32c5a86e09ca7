/*
 * Runs engine commands through a shared out-of-process host. The constructor sets up the shared
 * UIAHost with a host executable beside the application, the logging settings and the main form,
 * then records the library path. Execute and ExecuteNonDispatch call the base wrapper and turn a
 * result of 0 or -1 into an exception. CreatePRIVILIA gives the base class the same UIAHost.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Business.Common.TParaComm;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Common;

namespace Torritix.Tuning.SQLSvr.UIA
{
    class UIAEngine : TWinSQLTuningBaseCOMWrapper
    {
        // Message thrown when the engine reports an unhandled error.
        private const string NO_ENGINE = "Unhandled Optimize Indexes engine exception.";

        /// <summary>
        /// Both paths come from the running executable's directory, so the host executable and
        /// library must sit next to it.
        /// </summary>
        public UIAEngine()
        {
          ((Torritix.Tuning.Common.Business.TBasePRIVILIA)PRIVILIA.UIAHost).InitOOP(
            Path.GetDirectoryName(Application.ExecutablePath) + @"\Quest_SQL_Optimizer_SQLServer_Optimize_Indexes.exe",
            "Torritix SQL Optimizer SQL Server Optimize Indexes",
            false,
            0,  // no more trace in single engine
            TParaDebug.Instance.LogFilePath,
            TParaDebug.Instance.LogFileName,
            TParaDebug.Instance.LogFileMaxSize,
            TParaDebug.Instance.LogFileTotal,
            MainChildForm.Form,
            TConnectionManager.GetStrParameterValue(Torritix.Tuning.Preferences.TParaBase.SSParameterKey.ConnectionManagerClassID)
           ,"");

          this.FPathedEngine = Path.GetDirectoryName(Application.ExecutablePath) + @"\UIALib.dll";
        }

        public void DetachUIAEngine()
        {
            DetachEngine();
        }

        // Handle return 0 which is unhandled error.
        public override int Execute(string aCommand)
        {
            int ret = base.Execute(aCommand);
            // Any other result, such as 1 or -2, is returned to the caller unchanged.
            if ((ret == -1) || (ret == 0)) // -1 is unhandled exception
                throw new Exception(NO_ENGINE);
            return ret;
        }

        // Handle return 0 which is unhandled error.
        public override int ExecuteNonDispatch(string aCommand)
        {
            int ret = base.ExecuteNonDispatch(aCommand);
            // This is the same check as in Execute, so both entry points reject 0 and -1 alike.
            if ((ret == -1) || (ret == 0)) // -1 is unhandled exception
                throw new Exception(NO_ENGINE);
            return ret;
        }

        /// <summary>
        /// This returns the same shared host the constructor set up, so the base wrapper works with
        /// that configured instance.
        /// </summary>
        protected override Torritix.Tuning.Common.Business.TBasePRIVILIA CreatePRIVILIA()
        {
            return Torritix.Tuning.Common.PRIVILIA.UIAHost;
        }

    }
}
