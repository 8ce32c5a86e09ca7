/*
 * Wraps XtraMessageBox.Show so every box shown through it carries the same caption. It has one
 * static method per icon kind: Warning, Error, Information, Question, and Others for no icon. Each
 * method passes the caller's text and buttons straight through and returns the DialogResult of the
 * pressed button.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    public static class SQLSvrShowMessage
    {
        /// <summary>
        /// Caption shared by all five methods; it is a static field that is not readonly, so
        /// changing it alters every later box.
        /// </summary>
        private static string C_Product_Name = "Quest SQL Optimizer for SQL Server";
        public static DialogResult Warning(String Msg, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(Msg, C_Product_Name, buttons, System.Windows.Forms.MessageBoxIcon.Warning);
        }
        public static DialogResult Error(String Msg, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(Msg, C_Product_Name, buttons, System.Windows.Forms.MessageBoxIcon.Error);
        }
        public static DialogResult Information(String Msg, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(Msg, C_Product_Name, buttons, System.Windows.Forms.MessageBoxIcon.Information);
        }
        public static DialogResult Question(String Msg, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(Msg, C_Product_Name, buttons, System.Windows.Forms.MessageBoxIcon.Question);
        }
        /// <summary>
        /// Passes MessageBoxIcon.None, so this box shows no icon.
        /// </summary>
        public static DialogResult Others(String Msg, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(Msg, C_Product_Name, buttons, System.Windows.Forms.MessageBoxIcon.None);
        }
    }
}
