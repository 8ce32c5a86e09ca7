namespace ZenmeMex.Common.Business
{
    // TSQLTuningCOMServer

    /// <summary>Get dispatcher queue. Called by TSQLTuningCOMServer.ExecuteOneCommand. </summary>
    /// <param name="aCommand">Current command from the message queue.</param>
    /// <param name="aContext">Context of the current command.</param>
    /// <returns>The queue that the command should be dispatched to.</returns>
    public delegate int TGetDispatcherQueue(object aCommand, object aContext);

    /// <summary>Get Engine Queue.</summary>
    /// <param name="aCommand">The command sent by OOP application.</param>
    /// <param name="aEngineList">Engine list. Used by check point 6.</param>
    /// <returns>Processed engine queue index.</returns>
    public delegate int TGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);

    /// <summary>Get Prepare CopyData XML. </summary>
    /// <param name="aCommand">Current command, derived from DispatcherCommand. </param>
    /// <param name="aMessage">Current message. </param>
    /// <param name="aPreCommand">Pre command.</param>
    /// <param name="aPreMessage">Pre message.</param>
    public delegate void TGetPreXML(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage);
    /// <summary>
    /// Builds the XML for a command and its message. aGetXMLType chooses the normal, abort or pause
    /// form.
    /// </summary>
    public delegate string TGetXML(object aCommand,object aMessage, TGetXMLType aGetXMLType);

    /// <summary>Get what kind of message must send to OOP. </summary>
    public enum TGetXMLType
    {
        /// <summary>
        /// The values start at 1, so default(TGetXMLType) is 0 and matches no member. Always set it
        /// explicitly.
        /// </summary>
        Normal = 1,
        Abort = 2,
        Pause = 3
    }

    public delegate void THandlePreXML(object aCommand, object aMessage, object aMsgRtn);
    /// <summary>
    /// Compares two commands together with their contexts, with the arguments given in pairs.
    /// </summary>
    public delegate bool TMatchCommandAndContext(object aCommand1, object aCommand2, object aContext1, object aContext2);
}
