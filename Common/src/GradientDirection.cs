/*
 * Gradient directions are numbered from 1, so the default value 0 names no member.
 */
namespace ZenmeMex.Common
{
    public enum GradientDirection
    {
        Horizontal = 1, //  横向渐变
        Vertical = 2,   //  纵向渐变
        CenterToLeftRight = 3
    }
}
