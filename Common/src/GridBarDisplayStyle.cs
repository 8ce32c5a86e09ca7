/*
 * Ways a grid bar shows text and graphics; GradientWithLine implicitly takes the value 4.
 */
namespace ZenmeMex.Common
{
    public enum GridBarDisplayStyle
    {
        Graphic = 0,
        TextBeforeGraphic = 1,
        TextAfterGraphic = 2,
        TextInGraphic = 3,
        // Used by Optimize Indexes (017).
        GradientWithLine,
    }
}
