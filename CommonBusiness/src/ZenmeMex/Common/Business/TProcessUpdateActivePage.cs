namespace ZenmeMex.Common.Business
{
    /// <summary>Process update active page, will be called by TSQLTuningBaseDispatcher.UpdateActivePage. 
    /// <code>Execute complete.xml</code> command.
    /// <p>Call Stack : TSQLTuningCOMServer.OnProgress -- TSQLTuningBaseDispatcher.UpdateActivePage.</p>
    /// <example> 
    ///     <code><p><operation><commandid value='COMPLETE'/><requestid value='484'/>
    ///     <status id='1'/><error><![CDATA[]]></error><texttranslate><![CDATA[]]></texttranslate></operation></p>
    /// </code></example>.
    /// 
    /// </summary>
    /// <param name="aXML">The Command to handle.</param>
    public delegate void TProcessUpdateActivePage(string aXML);
}
