namespace ZenmeMex.Common.Business
{
    /// <summary>Callback of Dispatcher check Oracel profile start. </summary>
    /// <param name="aList">The connection infromation of one Oracle db.</param>
    /// <returns>Whether start dispatcher check oracle profile or not.</returns>
    public delegate bool TDispatcherOraProfileCheckDelegate(string[] aList);
}
