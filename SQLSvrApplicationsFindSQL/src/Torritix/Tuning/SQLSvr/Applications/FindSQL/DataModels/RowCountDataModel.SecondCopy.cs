using System.Waf.Applications;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels {
    /// <summary>
    /// One database name and its row count, each raising its own change notice when the value
    /// differs.
    /// </summary>
    public class RowCountDataModel : DataModel {
        #region Const
        private const string C_Prop_DBName = "DBName";
        private const string C_Prop_RowCount = "RowCount";
        #endregion

        #region Private variables
        private string FDBName;
        /// <summary>
        /// Starts at 0 until set, and setting 0 on a new instance raises no notice.
        /// </summary>
        private int FRowCount;
        #endregion

        #region Public methods
        public string DBName {
            get { return FDBName; }
            set {
                if (FDBName != value) {
                    FDBName = value;
                    RaisePropertyChanged(C_Prop_DBName);
                }
            }
        }

        public int RowCount {
            get { return FRowCount; }
            set {
                if (FRowCount != value) {
                    FRowCount = value;
                    RaisePropertyChanged(C_Prop_RowCount);
                }
            }
        }
        #endregion
    }
}
