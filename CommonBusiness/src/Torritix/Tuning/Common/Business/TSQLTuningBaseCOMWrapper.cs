/*
 * Base for wrappers that run engine commands through a host object the subclass creates. The host
 * is built lazily on first use, and Execute or ExecuteNonDispatch load the engine through it on
 * demand and keep the returned handle for later calls until PRIVILIAUnloadEngine clears it. The
 * constructor wires the engine progress and completion delegates to handlers that forward to
 * OnDispatchProgress and OnDispatchComplete, and those engine delegates are what LoadEngine
 * receives.
 */
using System;
using System.Collections.Generic;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Abstract class that defines COM Wrapper Object.
    /// All SQL Tuning Business Object COM Wapper must inherit from this class.
    /// </summary>
    public abstract class TSQLTuningBaseCOMWrapper
    {
        # region constructor, destructor and internal events handling

        protected string FPathedEngine;
        protected TBaseCommon.ProductModule FModule;
        /// <summary>
        /// Starts with an empty engine path, module None and a zero handle, so the first Execute
        /// call attempts a load.
        /// </summary>
        public TSQLTuningBaseCOMWrapper()
        {
            FPathedEngine = string.Empty;
            FModule = TBaseCommon.ProductModule.None;
            FEngineHandle = IntPtr.Zero;
            OnEngineProgress += new EngineEventHandler(this.EngineProgressEventHandler);
            OnEngineComplete += new EngineEventHandler(this.EngineCompleteEventHandler);
            OnLostCommunication += new EngineEventHandler(this.EngineLostHeartbeatHandler);
        }

        private TBasePRIVILIA FQSOIHost = null;
        protected TBasePRIVILIA PRIVILIAHost
        {
            get
            {
                // Created on first access and cached; if CreatePRIVILIA returns null this throws,
                // and the next access calls CreatePRIVILIA again.
                if (FQSOIHost == null)
                {
                    FQSOIHost = CreatePRIVILIA();
                }
                if (FQSOIHost == null)
                {
                    throw new Exception(rcCommonBusiness.PRIVILIAHostInitFail);
                }
                return FQSOIHost;
            }
        }

        protected abstract TBasePRIVILIA CreatePRIVILIA();
        private IntPtr FEngineHandle;

        public event COMEventHandler OnProgress;
        public event COMEventHandler OnComplete;

        protected virtual void ProgressEventHandler(string aStatus)
        {
            // raise the ecent to its client
            this.OnProgress(aStatus);
        }
        protected virtual void CompleteEventHandler(string aStatus)
        {
            // raise the ecent to its client
            this.OnComplete(aStatus);
        }

        #endregion

        #region Event Handling OnEngine???--------------

        /// <summary>
        /// Public delegate fields rather than events, so outside code can assign or invoke them
        /// directly; the engine handlers forward into the dispatch pair.
        /// </summary>
        public EngineEventHandler OnDispatchProgress;
        public EngineEventHandler OnDispatchComplete;

        public EngineEventHandler OnEngineProgress;
        public EngineEventHandler OnEngineComplete;
        public EngineEventHandler OnLostCommunication;

        protected virtual void EngineProgressEventHandler(string aStatus)
        {
            // raise the event to its client
            OnDispatchProgress(aStatus);
        }

        protected virtual void EngineCompleteEventHandler(string aStatus)
        {
            OnDispatchComplete(aStatus);
        }

        /// <summary>
        /// Does nothing in this class; it is virtual, so a subclass can override it.
        /// </summary>
        protected virtual void EngineLostHeartbeatHandler(string aStatus)
        {
        }

        #endregion

        #region Public Members
        /// <summary>	
        /// close all containing COM object
        /// </summary>
        public virtual void DetachEngine()
        {
            PRIVILIAHost.DetachEngine(FEngineHandle);
        }

        public virtual int Execute(string aCommand)
        {
            // IntPtr.Zero marks no loaded engine; the load receives the delegate values current at
            // that moment, so reassigning the fields later does not change what LoadEngine was
            // given.
            if (this.FEngineHandle == IntPtr.Zero)
            {
                FEngineHandle = PRIVILIAHost.LoadEngine(FModule, this.FPathedEngine, OnEngineProgress, OnEngineComplete, this.OnLostCommunication);
            }

            // If loading still yields a zero handle, the call returns -1 without executing.
            if (this.FEngineHandle != IntPtr.Zero)
            {
                int lResult = PRIVILIAHost.Execute(FEngineHandle, aCommand);
                return lResult;
            }
            return -1;
        }

        /// <summary>
        /// Execute List of A Communication string, non-multithreaded.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <returns></returns>
        public virtual int ExecuteNonDispatch(string aCommand)
        {
            if (this.FEngineHandle == IntPtr.Zero)
            {
                FEngineHandle = PRIVILIAHost.LoadEngine(FModule, this.FPathedEngine, OnEngineProgress, OnEngineComplete, this.OnLostCommunication);
            }

            if (this.FEngineHandle != IntPtr.Zero)
            {
                int lResult = PRIVILIAHost.ExecuteNonDispatch(FEngineHandle, aCommand);
                return lResult;
            }
            // Same load-on-demand path as Execute, but a failed load returns this fixed code
            // instead of -1.
            return -1879048193;
        }

        protected virtual void PRIVILIAUnloadEngine()
        {
            // Resetting the handle lets the next Execute or ExecuteNonDispatch load the engine
            // again.
            PRIVILIAHost.UnloadEngine(FEngineHandle);
            FEngineHandle = IntPtr.Zero;
        }

        #endregion


    }
}
