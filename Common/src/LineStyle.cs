/*
 * Line styles Default, Vertical, Horizontal and Box, numbered 0 to 3.
 */
namespace ZenmeMex.Common
{
    public enum LineStyle
    {
        Default = 0,
        Vertical = 1,
        Horizontal = 2,
        Box = 3
    }
}
