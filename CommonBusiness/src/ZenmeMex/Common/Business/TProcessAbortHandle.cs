namespace ZenmeMex.Common.Business
{
    /// <summary>Prcoess abort handle, will be called by TSQLTuningCOMServer.OnRunningCommand.
    /// event generate by OOP when server is already doing abort.</summary>
    /// <param name="aDispatcherList">Dispatcher list.</param>
    public delegate void TProcessAbortHandle(object aDispatcherList);

    /// <summary>Process abort request.</summary>
    /// <param name="aCommand">The command sent by OOP application.</param>
    /// <param name="aMessage">The parameter to the command.</param>
    /// <param name="aDispatcherList">Dispatcher list.</param>
    public delegate void TProcessAbortRequest(object aCommand,object aMessage,object aDispatcherList);

    /// <summary>Process the request_pause.</summary>
    /// <param name="aCommand">The command sent by OOP application.</param>
    /// <param name="aMessage">The parameter to the command.</param>
    /// <param name="aDispatcherList">Dispatcher list.</param>
    public delegate void TProcessPauseRequest(object aCommand,object aMessage,object aDispatcherList);
}
