using System;
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common {
  public class TWinDispatcher : Dispatcher {
    /// <summary>
    /// (for Quest use)Constructor
    /// </summary>
    /// <param name="DatabaseType">database type</param>
    /// <param name="SQLTuningBaseCOMWrapper"></param>
    /// <param name="ReceiveMsgWithoutWait"></param>
    /// <param name="ReceiveMsgAndWait"></param>
    /// <param name="ProcessUpdateActiveTab"></param>
    /// <param name="OnCompleteHandle"></param>
    /// <param name="OnProgressHandle"></param>
    /// <param name="ObjectToXML"></param>
    /// <param name="UsageStatisticsCollection">for Quest use only</param>
    /// <param name="ObjectToPreXML"></param>
    /// <param name="ObjectToHandlePreXML"></param>
    /// <param name="CheckAbortRequest"></param>
    /// <param name="CheckPauseRequest"></param>
    /// <param name="DoAbortHanleRequest"></param>
    /// <param name="aNumberOfDispatcherQueue">for SQLO Studio</param>
    /// <param name="aNumberOfThreadCountInQueue">for SQLO Studio</param>
    public TWinDispatcher(TDatabaseType DatabaseType, TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper,
      TReceiveMessageFromEng ReceiveMsgWithoutWait, TReceiveMessageFromEng ReceiveMsgAndWait, TProcessUpdateActivePage ProcessUpdateActiveTab,
      TOnCompleteHandle OnCompleteHandle, TOnProgressHandle OnProgressHandle, TGetXML ObjectToXML, TUsageStatisticsCollection UsageStatisticsCollection,
      TGetPreXML ObjectToPreXML, THandlePreXML ObjectToHandlePreXML, TProcessAbortRequest CheckAbortRequest, TProcessPauseRequest CheckPauseRequest,
      TProcessAbortHandle DoAbortHanleRequest, TGetDispatcherQueue aGetDispatcherQueue, TGetEngineQueue aGetEngineQueue, TBuildBatchContextToOne aBuildBatchContextToOneContext,
      int aNumberOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        : base(DatabaseType, SQLTuningBaseCOMWrapper, ReceiveMsgWithoutWait, ReceiveMsgAndWait, ProcessUpdateActiveTab, OnCompleteHandle, OnProgressHandle, ObjectToXML, UsageStatisticsCollection,
        ObjectToPreXML, ObjectToHandlePreXML, CheckAbortRequest, CheckPauseRequest, DoAbortHanleRequest, aGetDispatcherQueue, aGetEngineQueue, aBuildBatchContextToOneContext,
        aNumberOfDispatcherQueue, aNumberOfThreadCountInQueue) {
      base.OnDispatcherQueuesChanged += new EventHandler(TWinDispatcher_OnDispatcherQueuesChanged);
    }

    public TWinDispatcher() {
      base.OnDispatcherQueuesChanged += new EventHandler(TWinDispatcher_OnDispatcherQueuesChanged);
    }

    private void TWinDispatcher_OnDispatcherQueuesChanged(object sender, EventArgs e) {
#if !PUBLIC
      if (TCommon.DatabaseType == TDatabaseType.SQL_Server) {
        WindowsTaskbarWrapper.Update(sender, CountDispatcherQueues());
      }
#endif
    }

    #region implements abstract method of Dispatcher
    protected override void ApplicationDoEvent() {
      System.Windows.Forms.Application.DoEvents();
    }

    protected override void BeginInvoke(Delegate method, params object[] args) {
      MainChildForm.Form.BeginInvoke(method, args);
    }

    protected override bool HandleErrorAndException(string aXml, TProcessUpdateActivePage aProcessUpdateActiveTab) {
      if (TWinErrHandler.HandleExceptionXML(aXml)) {
        return true;
      }
      TWinErrHandler.HandleErrorXML(aXml, aProcessUpdateActiveTab);
      return false;
    }

    protected override bool HandleExceptionXML(string aXML) {
      return TWinErrHandler.HandleExceptionXML(aXML);
    }
    #endregion
  }
}
