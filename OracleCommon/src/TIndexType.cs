namespace ZenmeMex.Oracle.Common
{
    /// <summary>Kinds of Oracle index the Analyze Impact pages name (written from their callers).</summary>
    public enum TIndexType { NonUnique, Unique, Bitmap }
}
