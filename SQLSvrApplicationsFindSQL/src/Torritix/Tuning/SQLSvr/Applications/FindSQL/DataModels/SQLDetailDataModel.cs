/*
 * Holds the state of one SQL detail view as three bindable values: the kind of detail, an SQL ID
 * and the current SQL object. Each setter stores the value and raises a change notice under its
 * own name only when the value differs, so repeated assignments of the same value stay silent.
 */
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels {
    public class SQLDetailDataModel : DataModel {
        #region Consts
        private const string C_Prop_SQLType = "SQLType";
        private const string C_Prop_SQLID = "SQLID";
        private const string C_Prop_CurrentSQL = "CurrentSQL"; 
        #endregion

        #region Variables
        private SQLDetailType FSQLType;
        private string FSQLID;
        private BaseSQL FCurrentSQL;
        #endregion

        #region Public methods
        public SQLDetailType SQLType {
            get { return FSQLType; }
            set {
                if (FSQLType!=value) {
                    FSQLType = value;
                    RaisePropertyChanged(C_Prop_SQLType);
                }
            }
        }

        public string SQLID {
            get { return FSQLID; }
            set {
                if (FSQLID != value) {
                    FSQLID = value;
                    RaisePropertyChanged(C_Prop_SQLID);
                }
            }
        }

        public BaseSQL CurrentSQL {
            get { return FCurrentSQL; }
            set {
                // Compared with != on BaseSQL, so a different object with the same content still
                // counts as a change unless that type overloads the operator.
                if (FCurrentSQL != value) {
                    FCurrentSQL = value;
                    RaisePropertyChanged(C_Prop_CurrentSQL);
                }
            }
        } 
        #endregion
    }
}
