namespace ZenmeMex.Common
{
    /// <summary>
    /// Names the direction or directions in which a rich edit control grows to fit its content.
    /// </summary>
    public enum RichEditAutoSizeMode
    {
        None,
        Horizontal,
        Vertical,
        // Analyze Impact's: grow in both directions with the lines / grow to the text.
        BothLines,
        Grow
    }
}
