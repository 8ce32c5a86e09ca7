using System;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Wraps one engine library. The library is loaded on the first command, and its handle is kept
    /// for later commands, unload and detach.
    /// </summary>
    public  abstract class TSQLTuningBaseCOMWrapper
    {
        private IntPtr FEngineHandle;
        public EngineEventHandler OnDispatchProgress;
        public EngineEventHandler OnDispatchComplete;
        public EngineEventHandler OnEngineProgress;
        public EngineEventHandler OnEngineComplete;
        public EngineEventHandler OnLostCommunication;
        public event COMEventHandler OnProgress;
        public event COMEventHandler OnComplete;
        private TBasePRIVILIA FQSOIHost;
        protected string FPathedEngine;
        protected TBaseCommon.ProductModule FModule;
        public TSQLTuningBaseCOMWrapper()
        {
            FPathedEngine = string.Empty;
            FModule = TBaseCommon.ProductModule.None;
            FEngineHandle = IntPtr.Zero;
            // These three callbacks are handed to LoadEngine. Progress and completion are passed
            // on to OnDispatchProgress and OnDispatchComplete, so the owner assigns those before
            // the engine reports.
            OnEngineProgress = new EngineEventHandler(this.EngineProgressEventHandler );
            OnEngineComplete = new EngineEventHandler(this.EngineCompleteEventHandler);
            OnLostCommunication = new EngineEventHandler(this.EngineLostHeartbeatHandler);
        }

        protected abstract TBasePRIVILIA CreatePRIVILIA();

        protected TBasePRIVILIA PRIVILIAHost
        {
            get
            {
                // The host is created once, on first use. A null from CreatePRIVILIA is not cached; it
                // throws here, and the next access tries again.
                if (FQSOIHost == null)
                    FQSOIHost = CreatePRIVILIA();
                if(FQSOIHost == null)
                    throw new Exception(rcCommonBusiness.PRIVILIAHostInitFail);

                return FQSOIHost;
            }
        }

        protected virtual void ProgressEventHandler(string aStatus)
        {
            OnProgress(aStatus);
        }

        protected virtual void CompleteEventHandler(string aStatus)
        {
            OnComplete(aStatus);
        }


        protected virtual void EngineProgressEventHandler(string aStatus)
        {
            OnDispatchProgress(aStatus);
        }

        protected virtual void EngineCompleteEventHandler(string aStatus)
        {
            OnDispatchComplete(aStatus);
        }

        protected virtual void EngineLostHeartbeatHandler(string aStatus)
        {
        }

        protected virtual void PRIVILIAUnloadEngine()
        {
            PRIVILIAHost.UnloadEngine(FEngineHandle);
            FEngineHandle = IntPtr.Zero;
        }
        public virtual void DetachEngine()
        {
            PRIVILIAHost.DetachEngine(FEngineHandle);
        }

        /// <summary>
        /// send command to engine
        /// </summary>
        /// <param name="aCommand">command to be executed</param>
        public virtual int Execute(string aCommand)
        {
            // test if engine DLL loaded, no then load DLL
            if (FEngineHandle == IntPtr.Zero)
            {
                // Loading is tried on every call while the handle is still zero, so a failed load
                // is retried by the next command.
                FEngineHandle = PRIVILIAHost.LoadEngine(FModule, FPathedEngine,
                    OnEngineProgress, OnEngineComplete, OnLostCommunication);
            }

            // test if engine load ok then execute it
            if (FEngineHandle != IntPtr.Zero)
            {
                return PRIVILIAHost.Execute(FEngineHandle, aCommand);
            }
            return -1;      // pass back error return if engine not loaded
        }

        public virtual int ExecuteNonDispatch(string aCommand)
        {
            // test if engine DLL loaded, no then load DLL
            if (FEngineHandle == IntPtr.Zero)
            {
                FEngineHandle = PRIVILIAHost.LoadEngine(FModule, FPathedEngine,
                    OnEngineProgress, OnEngineComplete, OnLostCommunication);
            }

            // test if engine load ok then execute it
            if (FEngineHandle != IntPtr.Zero)
            {
                return PRIVILIAHost.ExecuteNonDispatch(FEngineHandle, aCommand);
            }
            // The not-loaded result here is a different value from the -1 that Execute returns, so
            // callers check for this one.
            return -1879048193;      // pass back error return if engine not loaded
        }
    }
}
