/*
 * Declares a callback that receives an engine event as XML text.
 */
namespace ZenmeMex.Common.Business
{
    public delegate void EngineEventHandler(string aXml);
}
