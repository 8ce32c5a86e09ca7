    /*
     * Declares enums and delegate signatures for the namespace; it holds no logic, only the values
     * and callback shapes that other code passes around.
     */
    using Torritix.Tuning.SQLWorkload;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    namespace Torritix.Tuning.SQLSvr.SQLWorkload
    #pragma warning restore 1591
    {
        /// <summary>
        /// Members get implicit values from 0 in declaration order, so None is the default, and
        /// inserting or reordering members changes their integer values.
        /// </summary>
        public enum AffectedSQLStatus
        {
            None,
            OK,
            OKContaminated,
            NoIndex,
            NoIndexContaminated,
            CostChangeOnly,
            Invalid
        }
        public enum ConnProfileChanged
        {
            None,
            DB,
            User
        }
        /// <summary>
        /// With no None member, this enum's default value is TotalWorkerTime, which is 0.
        /// </summary>
        public enum DBStatistics
        {
            TotalWorkerTime,
            TotalLogicalReads,
            TotalElapsedTime,
            TotalPhysicalRead,
            TotalLogicalWriters
        }
        public delegate void delegate_PlnaCacheConnInfoChanged(ConnProfileChanged aInfo);
        public enum SGAValue
        {
            None,
            Database,
            User
        }
        public enum ScanType
        {
            None,
            Clipboard,
            File,
            DBObject
        }
        public delegate int delegateSelectSnapshot();
        public delegate string delegate_GetDBName();
        public delegate List<SnapshotStat> delegate_LoadStatistic(DBStatistics aStaticstic);
        public delegate void delegate_SaveMultiversionLayout();
        public delegate bool delegate_SupportPlanCache();
    }
