/*
 * Holds three values passed once to the constructor: a profile caption, a profile-selection string
 * and a DataTable. They can only be read back through getters, since nothing here changes them
 * after construction.
 */
using DevExpress.XtraEditors;
using Torritix.Tuning.Common;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Torritix.Tuning.SQLSvr.Common
{
    public class ShowConnManagerResult
    {
        private string FCurrentProfileCaption;
        private string FSelectProfileString;
        private DataTable FCurrentDataTable;

        public string CurrentProfileCaption
        {
            get
            {
                return this.FCurrentProfileCaption;
            }
        }

        public string SelectProfileString
        {
            get
            {
                return this.FSelectProfileString;
            }
        }

        public DataTable CurrentDataTable
        {
            get
            {
                return this.FCurrentDataTable;
            }
        }

        /// <summary>
        /// Stores the three arguments as given, with no null checks. The DataTable is a reference
        /// type, so later changes to that table show through CurrentDataTable.
        /// </summary>
        public ShowConnManagerResult(string aCurrentProfileCaption, string aSelectProfileString, DataTable aCurrentDataTable)
        {
            this.FCurrentProfileCaption = aCurrentProfileCaption;
            this.FSelectProfileString = aSelectProfileString;
            this.FCurrentDataTable = aCurrentDataTable;
        }
    }
}
