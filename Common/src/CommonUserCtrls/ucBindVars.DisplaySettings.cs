/*
 * Adds two members to the partial ucBindVars control: a mode enum that chooses between a single
 * SQL text and all SQL texts, and a shared NullColor.
 */
using DevExpress.Utils;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Win;
using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common.Business;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraGrid.Views.Grid;
using QExplain4;

namespace ZenmeMex.Common.CommonUserCtrls
{
    public partial class ucBindVars : BaseXtraUserControl
    {
        public enum TShowSQLTextMode
        {
            SingSQLText = 0,
            AllSQLText = 1
        }
        /// <summary>
        /// NullColor is static and not readonly, so one assignment changes it for every ucBindVars
        /// instance at once.
        /// </summary>
        public static Color NullColor = Color.DarkGray;
    }
}
