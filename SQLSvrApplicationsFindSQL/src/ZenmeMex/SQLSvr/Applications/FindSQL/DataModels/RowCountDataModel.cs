/*
 * Pairs a database name with a row count as a bindable item; each setter raises its own change
 * notification only when the value actually differs.
 */
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class RowCountDataModel : DataModel
    {
        #region Constants

        private const string C_Prop_DBName = "DBName";
        private const string C_Prop_RowCount = "RowCount";
        #endregion Constants

        #region Variables

        private string FDBName;
        /// <summary>
        /// Starts at 0, so setting a count of 0 on a new instance raises no notification.
        /// </summary>
        private int FRowCount;
        #endregion Variables

        public string DBName
        {
            get
            {
                return FDBName;
            }
            set
            {
                // Strings compare by value here, so reassigning the same name, or null over null,
                // is ignored.
                if (FDBName != value)
                {
                    FDBName = value;
                    RaisePropertyChanged(C_Prop_DBName);
                }
            }
        }

        public int RowCount
        {
            get { return FRowCount; }
            set
            {
                if (FRowCount != value)
                {
                    FRowCount = value;
                    RaisePropertyChanged(C_Prop_RowCount);
                }
            }
        }
    }

}
