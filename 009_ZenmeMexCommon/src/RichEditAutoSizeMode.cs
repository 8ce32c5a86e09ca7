namespace ZenmeMex.Common
{
    /// <summary>
    /// Names the direction or directions in which a rich edit control grows to fit its content.
    /// </summary>
    public enum RichEditAutoSizeMode
    {
        None,
        Horizontal,
        Vertical
    }
}
