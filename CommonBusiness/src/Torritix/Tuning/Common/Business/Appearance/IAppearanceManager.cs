using System;

namespace Torritix.Tuning.Common.Business.Appearance
{
    /// <summary>
    /// Defines mechnsim for modification of the presentation of display objects.
    /// </summary>
    public interface IAppearanceManager
    {
        /// <summary>
        /// Gets or sets the font family of Controls.
        /// </summary>
        string FontFamily { get; set; }

        /// <summary>
        /// Gets or sets the font size of Controls. Uses Pixel as Unit.
        /// </summary>
        double FontSize { get; set; }

        /// <summary>
        /// Performs conversion of font size given in point to font size in pixel.
        /// </summary>
        /// <param name="aFontSizeInPoint">Font size in point.</param>
        /// <returns>Font size in pixel.</returns>
        double FontSizeConvertToPixel(double aFontSizeInPoint);

        /// <summary>
        /// Gets or sets convert func that converts font size given in point to font size in pixel.
        /// </summary>
        Func<double, double> FontSizeConverterFunc { get; set; }
    }
}
