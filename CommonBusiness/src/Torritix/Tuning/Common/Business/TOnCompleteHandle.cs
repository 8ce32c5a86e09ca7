namespace Torritix.Tuning.Common.Business
{
    // The delegate is called when there is a Complete event between Inspector and QSOCollector
    public delegate void TOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
}
