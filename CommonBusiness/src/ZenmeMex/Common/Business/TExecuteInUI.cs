namespace ZenmeMex.Common.Business
{
    /// <summary>Execute delegate in UI.
    /// This function will be called by the function of the below execute
    /// order. <code>TSQLTuningCOMServer::ExecuteOneCommand</code>
    /// <code>surface::Execute</code></summary>
    /// <param name="aObject">Copy data that sent by OOP.</param>
    /// <param name="bObject">The message queue that stored by the database application.</param>
    /// <returns></returns>
    public delegate object TExecuteInUI(object aObject, object bObject);
}
