namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Handler raised when the current set changes.
    /// </summary>
    public delegate void CurrentSetChangeEventHandler(object sender, CurrentSetChangeEventArgs e);
}

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>The set that was current and the one that is now (written from its callers).</summary>
    public class CurrentSetChangeEventArgs : System.EventArgs
    {
        public readonly Set OldSet, NewSet;

        public CurrentSetChangeEventArgs(Set aOldSet, Set aNewSet)
        {
            OldSet = aOldSet;
            NewSet = aNewSet;
        }
    }
}
