/*
 * Delegate taking a command, its message and a returned object.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate void THandlePreXML(object aCommand, object aMessage, object aMsgRtn);
}
