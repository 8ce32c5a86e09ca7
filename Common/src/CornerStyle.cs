/*
 * Corner shapes: Normal is 0 and Rounded is 1.
 */
namespace ZenmeMex.Common
{
    public enum CornerStyle
    {
        Normal = 0,
        Rounded =1
    }
}
