/*
 * Holds a font family and size as observable settings, raising PropertyChanged through one private
 * helper whenever a setter stores a different value. An optional converter function maps sizes:
 * assigning it rewrites the stored size through the FontSize setter, and FontSizeConvertToPixel
 * applies it to any value passed in without changing state.
 */
using System;
using System.ComponentModel;
//*-----------------------------------------------------------
//*   Class definition
//*-----------------------------------------------------------
namespace Torritix.Tuning.Common.Business.Appearance
{
    public class AppearanceManager : INotifyPropertyChanged, IAppearanceManager
    {
        /// <summary>
        /// Property names sent with change notifications; they match the public property names
        /// below.
        /// </summary>
        private const string C_Prop_FontFamily = "FontFamily";
        private const string C_Prop_FontSize = "FontSize";
        #region Fields
        private string FFontFamily = null;
        private double FFontSize = 0;
        #endregion
        #region Properties
        public string FontFamily
        {
            get { return this.FFontFamily; }
            set
            {
                // Assigning the value already held, including null over null, raises no
                // notification.
                if (this.FFontFamily != value)
                {
                    this.FFontFamily = value;
                    this.RaisePropertyChanged(C_Prop_FontFamily);
                }
            }
        }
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
        #endregion
        private void RaisePropertyChanged(string aPropName)
        {
            // Checked because the event is null while nobody has subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(aPropName));
            }
        }

        #region Converter For Pixel Replacement
        private Func<double, double> FFontSizeConverterFunc = null;
        public Func<double, double> FontSizeConverterFunc
        {
            get { return this.FFontSizeConverterFunc; }
            set
            {
                if (this.FFontSizeConverterFunc != value)
                {
                    this.FFontSizeConverterFunc = value;
                    this.RaisePropertyChanged("FontSizeConverterFunc");
                    // Clearing the converter leaves the stored size as it is.
                    if (this.FFontSizeConverterFunc != null)
                    {
                        // Goes through the FontSize setter so listeners hear of the new size; e.g.
                        // with a stored size 10 and a converter x => x * 2, FontSize becomes 20,
                        // and assigning another converter later converts that 20, not the original
                        // 10.
                        this.FontSize = this.FFontSizeConverterFunc.Invoke(this.FFontSize);
                    }
                }
            }
        }
        public double FontSizeConvertToPixel(double aFontSizeInPoint)
        {
            if (this.FontSizeConverterFunc != null)
            {
                return this.FontSizeConverterFunc.Invoke(aFontSizeInPoint);
            }
            return aFontSizeInPoint;
        }
        #endregion
    }
}
