namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    //This delegate is called when the user need command make preparation because controller's singleton
    /// </summary>
    public delegate void TGetPreXML(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage); //"command was changed if say aPreCommand is not null
}
