/*
 * Holds one database name and its row count, raising a change notification only when a value
 * actually changes. The plan-cache controller creates one per entry of the helper's row counts. It
 * sums RowCount by database filter, matching on the lower-cased DBName.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels
{
    #region Using Directives.

    using System.Waf.Applications;

    #endregion

    public class RowCountDataModel : DataModel
    {
        #region Property Names

        private const string C_Prop_DBName = "DBName";
        private const string C_Prop_RowCount = "RowCount";

        #endregion

        #region Fields.

        /// <summary>
        /// The controller calls ToLower on this name when summing, so the name must not be null
        /// there.
        /// </summary>
        private string FDBName;
        private int FRowCount;

        #endregion

        #region Public Properties.

        public string DBName
        {
            get { return FDBName; }
            set
            {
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

        #endregion
    }
}
