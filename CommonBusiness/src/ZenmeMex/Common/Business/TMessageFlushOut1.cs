namespace ZenmeMex.Common.Business
{
	/// <summary>
	/// Takes the same parameters as TMessageFlushOut1 but returns nothing, so the return text
	/// cannot be replaced through it.
	/// </summary>
	public delegate void TReceiveMessageFromEng(object aCommand,object aMessageSend,string aMessageReturn);

    /// <summary>Delegate will be used when need to pass return message to OOP, such as process_abort.</summary>
    /// <param name="aCommand">The command sent by OOP application.</param>
    /// <param name="aMessageSend">The message sent by OOP application.</param>
    /// <param name="aMessageReturn">The return message that expect to return to OOP application.</param>
    /// <returns>The process result.</returns>
    public delegate string TMessageFlushOut1(object aCommand, object aMessageSend, string aMessageReturn);

    /// <summary>Delegate to process complete.</summary>
    /// <param name="aCommand">The command sent by OOP application.</param>
    /// <param name="aMessage">The message sent by OOP application.</param>
    /// <returns>The return message that expect to return to OOP application.</returns>
    public delegate object TMessageFlushOut2(object aCommand, object aMessage);
}
