namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Handler raised when the current set changes.
    /// </summary>
    public delegate void CurrentSetChangeEventHandler(object sender, CurrentSetChangeEventArgs e);
}
