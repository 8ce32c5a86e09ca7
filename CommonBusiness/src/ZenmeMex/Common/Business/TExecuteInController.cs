namespace ZenmeMex.Common.Business
{
    /// <summary> Execute delegate in controller.
    /// This function will be called by the function of the below execute
    /// order. <code>TSQLTuningCOMServer::Execute</code>
    /// <code>Engine::Execute</code>
    /// <code>controller::eventOnTSQLTuningBaseManagerExecute</code>
    /// <code>TSQLTuningCOMServer::LoadExecuteUnload</code>
    /// <code>TSQLTuningBaseDispatcher::ExecuteOneCommand</code>
    /// <code>TSQLTuningCOMServer::Execute for BuildBatchContextToOne</code>
    /// <code>TSQLTuningBaseDispatcher::BuildContext</code></summary>
    /// <param name="aObject">Current command object.</param>
    /// <param name="bObject">Return XML object</param>
    /// <returns>Execution result.</returns>
    public delegate object TExecuteInController(object aObject,object bObject);
}
