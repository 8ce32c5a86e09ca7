/*
 * Backs a chart tooltip for one SQL entry, reading most of its values straight through from the
 * wrapped BaseSQL. Setting SQL re-announces every read-through property so bound views refresh
 * together. SQLName can be overridden by a display name. TopNConsumedPercent is looked up from the
 * top-N consumed stats by the name held in CurrentStat.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels
{
    #region Using Directives.

    using System.Collections.Generic;
    using System.Linq;
    using System.Waf.Applications;

    using Torritix.Tuning.SQLSvr.Domain.FindSQL;
    using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

    #endregion

    public class ChartTooltipDataModel : DataModel
    {
        #region Property Names

        private const string C_Prop_SQL = "SQL";
        private const string C_Prop_DisplayID = "DisplayID";
        private const string C_Prop_SQLName = "SQLName";
        private const string C_Prop_TopN = "TopN";
        private const string C_Prop_SQLStatList = "SQLStatList";
        private const string C_Prop_TopNConsumedStatList = "TopNConsumedStatList";
        private const string C_Prop_TopNConsumedPercent = "TopNConsumedPercent";
        private const string C_Prop_TopNBaseSQLType = "TopNBaseSQLType";
        private const string C_Prop_CurrentStat = "CurrentStat";

        #endregion

        #region Fields.

        /// <summary>
        /// The read-through getters dereference this field, so SQL must be set before they are
        /// read.
        /// </summary>
        private BaseSQL FSQL;
        /// <summary>
        /// Overrides the name from SQL when not null; null falls back to SQL.SQLName.
        /// </summary>
        private string FDisplaySQLName;
        private double FTopNConsumedPercent = 0;
        private string FTopNBaseSQLType;
        private string FCurrentStat;

        #endregion

        #region Public Properties.

        public BaseSQL SQL
        {
            get { return this.FSQL; }
            set
            {
                // Only a different value raises notifications. The derived names are included
                // because their values all come from SQL.
                if (this.FSQL != value)
                {
                    this.FSQL = value;
                    base.RaisePropertyChanged(C_Prop_SQL);
                    base.RaisePropertyChanged(C_Prop_SQLStatList);
                    base.RaisePropertyChanged(C_Prop_TopNConsumedStatList);
                    base.RaisePropertyChanged(C_Prop_DisplayID);
                    base.RaisePropertyChanged(C_Prop_TopN);
                    base.RaisePropertyChanged(C_Prop_SQLName);
                    base.RaisePropertyChanged(C_Prop_TopNConsumedPercent);
                }
            }
        }

        public string DisplayID
        {
            get
            {
                return SQL.DisplayID;
            }
        }

        public int Index
        {
            get
            {
                return SQL.Index;
            }
        }

        public string SQLName
        {
            get
            {
                // Setting SQLName to null returns to the SQL's own name.
                if (FDisplaySQLName == null)
                {
                    return SQL.SQLName;
                }
                else
                {
                    return FDisplaySQLName;
                }
            }
            set
            {
                if (FDisplaySQLName != value)
                {
                    FDisplaySQLName = value;
                    base.RaisePropertyChanged(C_Prop_SQLName);
                }
            }
        }

        public int TopN
        {
            get
            {
                return SQL.TopN;
            }
        }

        public List<StatInfo> SQLStatList
        {
            get
            {
                return SQL.DisplayStatList;
            }
        }

        public List<StatInfo> TopNConsumedStatList
        {
            get
            {
                return SQL.TopNConsumedStatList;
            }
        }

        public double TopNConsumedPercent
        {
            get
            {
                // String.Equals here is ordinal and case-sensitive. Example: with CurrentStat
                // "CPU" and a stat whose DisplayName is "CPU" and Percentage 42.5, the result is
                // 42.5. No match, or a null CurrentStat, gives 0.
                var stat = TopNConsumedStatList.FirstOrDefault(s => s.DisplayName.Equals(CurrentStat));
                if (stat != null)
                {
                    return stat.Percentage;
                }
                return 0;
            }
        }

        public string TopNBaseSQLType
        {
            get { return FTopNBaseSQLType; }
            set
            {
                if (FTopNBaseSQLType != value)
                {
                    FTopNBaseSQLType = value;
                    base.RaisePropertyChanged(C_Prop_TopNBaseSQLType);
                }
            }
        }

        public string CurrentStat
        {
            get { return FCurrentStat; }
            // The setter raises only CurrentStat; TopNConsumedPercent is re-announced only when
            // SQL changes.
            set
            {
                if (FCurrentStat != value)
                {
                    FCurrentStat = value;
                    base.RaisePropertyChanged(C_Prop_CurrentStat);
                }
            }
        }
        #endregion
    }
}
