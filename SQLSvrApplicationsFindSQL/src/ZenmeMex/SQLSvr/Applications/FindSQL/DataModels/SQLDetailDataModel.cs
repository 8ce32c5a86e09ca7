/*
 * Carries the selection for a SQL detail view: which kind of detail, the SQL's identifier and the
 * BaseSQL object itself. These are three independent change-notifying properties, and setting one
 * does not update the others.
 */
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class SQLDetailDataModel : DataModel
    {
        #region Constants

        private const string C_Prop_SQLType = "SQLType";
        private const string C_Prop_SQLID = "SQLID";
        private const string C_Prop_CurrentSQL = "CurrentSQL";
        #endregion

        #region Variables

        /// <summary>
        /// Starts at the enum's default value.
        /// </summary>
        private SQLDetailType FSQLType;
        private string FSQLID;
        /// <summary>
        /// Compared by reference in its setter, so assigning the same instance again raises nothing
        /// even if its contents changed.
        /// </summary>
        private BaseSQL FCurrentSQL;
        #endregion

        public SQLDetailType SQLType
        {
            get { return FSQLType; }
            set
            {
                if (FSQLType != value)
                {
                    FSQLType = value;
                    RaisePropertyChanged(C_Prop_SQLType);
                }
            }
        }


        public string SQLID
        {
            get { return FSQLID; }
            set
            {
                if (FSQLID != value)
                {
                    FSQLID = value;
                    RaisePropertyChanged(C_Prop_SQLID);
                }
            }
        }

        public BaseSQL CurrentSQL
        {
            get { return FCurrentSQL; }
            set
            {
                if (FCurrentSQL != value)
                {
                    FCurrentSQL = value;
                    RaisePropertyChanged(C_Prop_CurrentSQL);
                }
            }
        }
    }
}
