/*
 * Keeps a font family and a font size and reports every real change through
 * INotifyPropertyChanged. Each setter compares with the stored value first, so assigning the same
 * value raises no event. An optional converter delegate maps a size given in points to another
 * unit. FontSizeConvertToPixel applies the converter to any size, and assigning a new converter
 * also converts the stored FontSize once.
 */
using System;
using System.ComponentModel;

namespace ZenmeMex.Common.Business.Appearance
{
    public class AppearanceManager : INotifyPropertyChanged, IAppearanceManager
    {
        private const string C_Prop_FontFamily = "FontFamily";
        private string FFontFamily;

        public string FontFamily
        {
            get { return FFontFamily; }
            set
            {
                if (FFontFamily != value)
                {
                    FFontFamily = value;
                    RaisePropertyChanged(C_Prop_FontFamily);
                }
            }
        }

        private const string C_Prop_FontSize = "FontSize";
        private double FFontSize;

        public double FontSize
        {
            get { return FFontSize; }
            set
            {
                if (FFontSize != value)
                {
                    FFontSize = value;
                    RaisePropertyChanged(C_Prop_FontSize);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check means that, with no subscribers, a change is stored silently.
        /// </summary>
        private void RaisePropertyChanged(string aPropName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(aPropName));
        }

        //fontSizeConverter is a Func that takes the font size in point and returns the font size in the unit it wants
        private Func<double, double> FFontSizeConverterFunc;

        public Func<double, double> FontSizeConverterFunc
        {
            get { return FFontSizeConverterFunc; }
            set
            {
                // Delegates compare by target and method, so assigning an equal delegate skips
                // both the notification and the conversion.
                if (FFontSizeConverterFunc != value)
                {
                    FFontSizeConverterFunc = value;
                    RaisePropertyChanged("FontSizeConverterFunc");
                    // The stored size goes through the new converter and is written back through
                    // the FontSize setter, which raises its own event if the value changes. For
                    // example, 9 with p => p * 96 / 72 becomes 12. Assigning null leaves FontSize
                    // as it is.
                    if (FFontSizeConverterFunc != null)
                        FontSize = FFontSizeConverterFunc(FFontSize);
                }
            }
        }

        /// <summary>
        /// With no converter the input comes back unchanged, so callers get a usable number either
        /// way.
        /// </summary>
        public double FontSizeConvertToPixel(double aFontSizeInPoint)
        {
            if (FontSizeConverterFunc != null)
                return FontSizeConverterFunc(aFontSizeInPoint);
            return aFontSizeInPoint;
        }

    }
}
