/*
 * Converts an error-type value into a short caption for display, one way only. The value's text
 * form is parsed as ErrorType, so either a member name or its numeric string matches. MissingData,
 * InvalidData and NotBeginRecord each get a fixed English caption. Null input, NoError and any
 * other member give an empty string. ConvertBack always throws NotSupportedException.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using ZenmeMex.Common.Presentation;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    public class RemarkTitileMessage : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            ErrorType ret = ErrorType.NoError;
            Enum.TryParse<ErrorType>(value.ToString(), out ret);
            switch (ret)
            {
                case ErrorType.MissingData:
                    return "Missing event columns";
                case ErrorType.InvalidData:
                    return "Unrecognized format";
                case ErrorType.NotBeginRecord:
                    return "Not an initial file";
                case ErrorType.NoError:
                default:
                    return string.Empty;

            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
