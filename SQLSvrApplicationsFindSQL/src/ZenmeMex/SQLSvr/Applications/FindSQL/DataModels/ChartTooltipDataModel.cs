/*
 * Presents one BaseSQL for a chart tooltip: the SQL property holds the statement, and most other
 * properties read straight through to it, so they have no storage of their own. Because of that,
 * assigning a different SQL raises change notifications for SQL, the two stat lists, DisplayID,
 * TopN, SQLName and TopNConsumedPercent together, so bindings refresh in one step. SQLName can be
 * overridden by a display name kept here. CurrentStat chooses which entry of TopNConsumedStatList
 * TopNConsumedPercent reports. SQL must be assigned before any pass-through property is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.Linq.Expressions;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class ChartTooltipDataModel : DataModel
    {
        #region Constants

        private const string C_Prop_SQL = "SQL";
        private const string C_Prop_DisplayID = "DisplayID";
        private const string C_Prop_SQLName = "SQLName";
        private const string C_Prop_TopN = "TopN";
        private const string C_Prop_SQLStatList = "SQLStatList";
        private const string C_Prop_TopNConsumedStatList = "TopNConsumedStatList";
        private const string C_Prop_TopNConsumedPercent = "TopNConsumedPercent";
        private const string C_Prop_TopNBaseSQLType = "TopNBaseSQLType";
        private const string C_Prop_CurrentStat = "CurrentStat";
        #endregion Constants

        #region Variables

        private BaseSQL FSQL;
        /// <summary>
        /// Overrides the SQL's own name while it is not null; setting it back to null restores the
        /// pass-through.
        /// </summary>
        private string FDisplaySQLName;
        private double FTopNConsumedPercent;
        private string FTopNBaseSQLType;
        private string FCurrentStat;
        #endregion Variables

        public BaseSQL SQL
        {
            get
            {
                return FSQL;
            }
            set
            {
                // Reference comparison: assigning the same BaseSQL instance again raises nothing.
                if (FSQL != value)
                {
                    FSQL = value;
                    RaisePropertyChanged(C_Prop_SQL);
                    // The derived properties are announced here because their getters read from
                    // SQL and they have no setters of their own to raise them.
                    RaisePropertyChanged(C_Prop_SQLStatList);
                    RaisePropertyChanged(C_Prop_TopNConsumedStatList);
                    RaisePropertyChanged(C_Prop_DisplayID);
                    RaisePropertyChanged(C_Prop_TopN);
                    RaisePropertyChanged(C_Prop_SQLName);
                    RaisePropertyChanged(C_Prop_TopNConsumedPercent);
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
                // Only null falls back to SQL.SQLName; an empty string is not null, so it still
                // overrides and shows as empty.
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
                    RaisePropertyChanged(C_Prop_SQLName);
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
                // Matches each entry's DisplayName against CurrentStat. While CurrentStat is null,
                // Equals(null) is false for every entry, so the result is 0. Example: with
                // CurrentStat "Reads" and an entry whose DisplayName is "Reads" and whose
                // Percentage is 42.5, this returns 42.5.
                StatInfo FSQLStatInfo = TopNConsumedStatList.FirstOrDefault(s => s.DisplayName.Equals(CurrentStat));
                if (FSQLStatInfo != null)
                {
                    return FSQLStatInfo.Percentage;
                }
                else
                {
                    // No matching entry, including an empty list, reports zero rather than
                    // failing.
                    return 0;
                }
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
                    RaisePropertyChanged(C_Prop_TopNBaseSQLType);
                }
            }
        }


        public string CurrentStat
        {
            get { return FCurrentStat; }
            set
            {
                if (FCurrentStat != value)
                {
                    FCurrentStat = value;
                    RaisePropertyChanged(C_Prop_CurrentStat);
                }
            }
        }
    }
}
