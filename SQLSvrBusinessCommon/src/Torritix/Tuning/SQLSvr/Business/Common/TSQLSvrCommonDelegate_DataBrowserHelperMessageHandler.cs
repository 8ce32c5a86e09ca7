namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Message handler of data browser helper
    /// </summary>
    /// <param name="aMessage">message</param>
    public delegate void DataBrowserHelperMessageHandler(string aMessage);
}
