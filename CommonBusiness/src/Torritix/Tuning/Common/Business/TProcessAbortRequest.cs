namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Common process point
    /// </summary>
    public delegate void TProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList);
}
