/*
 * Declares the contract for shared font settings: a font family, a size, and a replaceable
 * function that converts a point size to pixels.
 */
namespace ZenmeMex.Common.Business.Appearance
{
    public interface IAppearanceManager
    {
        #region -- Interface Properties --
        string FontFamily { get; set; }
        double FontSize { get; set; }
        System.Func<double, double> FontSizeConverterFunc { get; set; }
        #endregion -- end of Interface Properties --

        double FontSizeConvertToPixel(double aFontSizeInPoint);
    }
}
