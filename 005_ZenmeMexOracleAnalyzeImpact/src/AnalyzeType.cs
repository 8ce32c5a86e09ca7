namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Kinds of analysis; None is the default value.
    /// </summary>
    public enum AnalyzeType
    {
        None,

        Indexing,

        DatabaseVersion,

        ParametersChanges,
        
        Custom
    }
}
