/*
 * A one-way WPF binding converter that turns a TraceSource into the single line of text shown for
 * it. It switches on the source type and builds the text from the source's own fields.
 * TConnectionManager is used only to turn the connection profile into a server name.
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
    /// <summary>
    /// Data files show their path; trace tables show "server-database.schema.table". A null value
    /// or any other source type gives an empty string.
    /// </summary>
    public class TraceSourceToStrConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var v = value as TraceSource;
            if (v != null)
            {
                switch (v.SourceType)
                {
                    case TraceSourceType.FilePath:
                        return v.SourcePath;
                    case TraceSourceType.TraceTable:
                        // With server name S, database Db, schema dbo and table T, the result is
                        // "S-Db.dbo.T". No part is checked, so a null part becomes an empty string
                        // in the concatenation.
                        return TConnectionManager.ReverseConnectionServerNameString(v.ConnectionProfile) + "-" + v.DatabaseName + "." + v.SchemaName + "." + v.TraceTableName;       
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
