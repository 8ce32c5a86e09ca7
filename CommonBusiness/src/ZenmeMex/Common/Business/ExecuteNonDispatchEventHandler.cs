/*
 * Declares a callback that takes XML text and returns an integer result.
 */
namespace ZenmeMex.Common.Business
{
    public delegate int ExecuteNonDispatchEventHandler(string aXml);
}
