/*
 * Two flush delegates: one returns a string, the other an object.
 */
namespace Torritix.Tuning.Common.Business
{
	public delegate string TMessageFlushOut1(object aCommand, object aMessageSend, string aMessageReturn);
	public delegate object TMessageFlushOut2(object aCommand, object aMessage);
}
