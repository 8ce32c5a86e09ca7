/*
 * Wraps one engine behind the TQSOI host: the first Execute or ExecuteNonDispatch call loads the
 * engine, and the returned handle is passed to every later call. The constructor routes the
 * engine's progress and completion callbacks through virtual handlers into OnDispatchProgress and
 * OnDispatchComplete. Lost communication goes to a virtual handler that does nothing unless
 * overridden. FModule and FPathedEngine start as None and empty and are passed to LoadEngine on
 * the first call, so they must hold real values by then.
 */
using System;

namespace ZenmeMex.Common
{
    #region COM types

    /// <summary>Error type.</summary>
    public enum TErrType
    {
        EUnknown,
        EError,
        EException
    }
    #endregion COM types

    #region C# Interfaces
    
    #endregion C# Interfaces

    #region C# event arguments types

    #endregion C# event arguments types

    #region Event Handlers

    public delegate void EngineEventHandler(string aXml);

    public delegate int ExecuteNonDispatchEventHandler(string aXml);
    public delegate void COMEventHandler(string aStatus);

    #endregion Dispatcher & CorporateInterface delegates

    #region C# Classes

    /// <summary>
    /// Loads its engine lazily on the first Execute call through the shared PRIVILIA.Host, and keeps
    /// the handle for later calls.
    /// </summary>
    public class TSQLTuningBaseCOMWrapper
    {
        /// <summary>
        /// Every engine call goes through this host, and FEngineHandle has meaning only to it.
        /// </summary>
        protected TQSOI PRIVILIAHost;
        protected string FPathedEngine;
        protected TCommon.ProductModule FModule;

        /// <summary>
        /// Zero means no engine is loaded; the first Execute or ExecuteNonDispatch sets it, and
        /// PRIVILIAUnloadEngine resets it, so the next call after an unload loads a fresh engine.
        /// </summary>
        private IntPtr FEngineHandle;

        /// <summary>
        /// Targets of EngineProgressEventHandler and EngineCompleteEventHandler, which invoke them
        /// without a null check, so both must be assigned before the engine reports.
        /// </summary>
        public EngineEventHandler OnDispatchProgress;
        public EngineEventHandler OnDispatchComplete;
        public EngineEventHandler OnEngineProgress;
        public EngineEventHandler OnEngineComplete;
        public EngineEventHandler OnLostCommunication;

        public event COMEventHandler OnProgress;
        public event COMEventHandler OnComplete;

        public TSQLTuningBaseCOMWrapper()
        {
            FPathedEngine = string.Empty;
            FModule = TCommon.ProductModule.None;
            this.FEngineHandle = IntPtr.Zero;
            // Bound to virtual methods, so a subclass override still runs when the host invokes
            // these delegates.
            this.OnEngineProgress = EngineProgressEventHandler;
            this.OnEngineComplete = EngineCompleteEventHandler;
            this.OnLostCommunication = EngineLostHeartbeatHandler;
            this.PRIVILIAHost = PRIVILIA.Host;
        }

        protected virtual void ProgressEventHandler(string aStatus)
        {
            //---------------------------
            // 向上呼叫                   
            //---------------------------
            this.OnProgress(aStatus);
            //---------------------------
        }

        protected virtual void CompleteEventHandler(string aStatus)
        {
            //---------------------------
            // 向上呼叫                   
            //---------------------------
            this.OnComplete(aStatus);
            //---------------------------
        }

        #region Engine Event Handler

        protected virtual void EngineProgressEventHandler(string aStatus)
        {
            //---------------------------
            //  消化行為要特別指定         
            //---------------------------
            OnDispatchProgress(aStatus);
            //---------------------------
        }

        protected virtual void EngineCompleteEventHandler(string aStatus)
        {
            //---------------------------
            //  消化行為要特別指定         
            //---------------------------
            OnDispatchComplete(aStatus);
            //---------------------------
        }

        /// <summary>
        /// Empty by default; override it to react when the host reports lost communication with the
        /// engine.
        /// </summary>
        protected virtual void EngineLostHeartbeatHandler(string aStatus)
        {
        }

        #endregion Progress Event Handler

        #region Private and Protected methods

        protected virtual void PRIVILIAUnloadEngine()
        {
            // The host ignores a handle it no longer knows.
            PRIVILIAHost.UnloadEngine(this.FEngineHandle);
            this.FEngineHandle = IntPtr.Zero;
        }

        #endregion Private methods

        #region public methods

        public virtual void DetachEngine()
        {
            // FEngineHandle keeps its value after detaching; in direct mode the host only logs an
            // error.
            PRIVILIAHost.DetachEngine(this.FEngineHandle);
        }

        public virtual int Execute(string aCommand)
        {
            // Only the first call, or the first after an unload, loads the engine; a failed load
            // leaves the handle at zero, so the next call tries again.
            if (this.FEngineHandle == IntPtr.Zero)
            {
                this.FEngineHandle = PRIVILIAHost.LoadEngine(FModule, FPathedEngine, this.OnEngineProgress, this.OnEngineComplete, this.OnLostCommunication);
            }
            if (this.FEngineHandle != IntPtr.Zero)
            {
                // Returns the host's result: the request ID from sending the XML, or -1 if the
                // host no longer knows this handle.
                return PRIVILIAHost.Execute(this.FEngineHandle, aCommand);
            }
            else
            {
                // -1 reports to the caller that no engine could be loaded.
                return -1;
            }
        }

        public virtual int ExecuteNonDispatch(string aCommand)
        {
            if (this.FEngineHandle == IntPtr.Zero)
            {
                this.FEngineHandle = PRIVILIAHost.LoadEngine(FModule, FPathedEngine, this.OnEngineProgress, this.OnEngineComplete, this.OnLostCommunication);
            }
            if (this.FEngineHandle != IntPtr.Zero)
            {
                return PRIVILIAHost.ExecuteNonDispatch(this.FEngineHandle, aCommand);
            }
            else
            {
                // This failure value differs from the -1 that Execute returns.
                return -1879048193; //0x8FFFFFFF
            }
        }
        #endregion public methods
    }

    #endregion C# Classes
}
