namespace Torritix.Tuning.Common.Business
{
    // This delegate is called when there is a progress event.
    public delegate void TOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
}
