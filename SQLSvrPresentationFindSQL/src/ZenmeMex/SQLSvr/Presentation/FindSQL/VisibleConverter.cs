/*
 * Holds three converters: one inverting a Visibility, one comparing a bound enum with the
 * converter parameter in both directions, and one writing a value as text with null as empty.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL
{
    /// <summary>
    /// VisibleConverter
    /// </summary>
    public class VisibleConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if( value is Visibility )
            {
                // Visible gives Collapsed, Hidden and Collapsed give Visible, and any
                // non-Visibility value, null included, gives Collapsed.
                if (value.Equals(Visibility.Visible))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// EnumToBoolConverter
    /// </summary>
    public class EnumToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var strValue = parameter as string;

            if (strValue == null)
            {
                // A non-string parameter, such as an enum value, is compared directly with Equals
                // and must not be null.
                return parameter.Equals(value);
            }

            // A string parameter is parsed as a member name of the value's runtime enum type, so
            // value must be a non-null enum. Example: SourceType.PlanCache with parameter
            // "PlanCache" gives true.
            var enumValue = Enum.Parse(value.GetType(), strValue);

            return enumValue.Equals(value);
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True returns the parameter as the new source value; false gives Binding.DoNothing,
            // so unchecking never writes the source.
            return value.Equals(true) ? parameter : Binding.DoNothing;
        }
    }

    /// <summary>
    /// IntToStrConverter
    /// </summary>
    public class IntToStrConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                return string.Empty;
            }

            // Non-null values use their own ToString; culture is ignored.
            return value.ToString();
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
