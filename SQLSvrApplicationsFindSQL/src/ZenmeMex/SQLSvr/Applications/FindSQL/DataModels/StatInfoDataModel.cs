/*
 * Wraps a StatInfo so its fields can be bound and edited, with every property reading and writing
 * the wrapped object directly. Some setters name their notification through a lambda and others
 * through string constants, but each raises the name of the property it sets. The model is cloned
 * through the StatInfo's own Clone. Its text form is a column display name looked up from
 * StatName.
 */
using System;
using System.Waf.Applications;
using System.Linq.Expressions;

using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    /// <summary>
    /// The model class to store the stat information
    /// </summary>
    public class StatInfoDataModel : DataModel, ICloneable
    {
        #region Variables

        /// <summary>
        /// Every pass-through property dereferences this, so it must hold an instance; the default
        /// constructor supplies a fresh one.
        /// </summary>
        private StatInfo FStat;
        #endregion Variables


        public StatInfo Stat
        {
            get
            {
                return FStat;
            }
            set
            {
                if (FStat != value)
                {
                    FStat = value;
                    // Replacing Stat announces only Stat, even though StatName, Value and the rest
                    // now read from the new object.
                    this.RaisePropertyChanged(() => this.Stat);
                }
            }
        }

        public string StatName
        {
            get { return Stat.StatName; }
            set
            {
                if (Stat.StatName != value)
                {
                    Stat.StatName = value;
                    this.RaisePropertyChanged(() => this.StatName);
                }
            }
        }

        public StatisticType StatType
        {
            get { return Stat.StatType; }
            set
            {
                if (Stat.StatType != value)
                {
                    Stat.StatType = value;
                    this.RaisePropertyChanged(C_Prop_StatType);
                }
            }
        }

        public string DisplayShortName
        {
            get { return Stat.DisplayShortName; }
            set
            {
                if (Stat.DisplayShortName != value)
                {
                    Stat.DisplayShortName = value;
                    this.RaisePropertyChanged(C_Prop_DisplayShortName);
                }
            }
        }

        public string DisplayName
        {
            get { return Stat.DisplayName; }
            set
            {
                if (Stat.DisplayName != value)
                {
                    Stat.DisplayName = value;
                    this.RaisePropertyChanged(() => this.DisplayName);
                }
            }
        }

        public double Value
        {
            get { return Stat.Value; }
            set
            {
                if (Stat.Value != value)
                {
                    Stat.Value = value;
                    this.RaisePropertyChanged(() => this.Value);
                }
            }
        }

        public double Percentage
        {
            get { return Stat.Percentage; }
            set
            {
                if (Stat.Percentage != value)
                {
                    Stat.Percentage = value;
                    this.RaisePropertyChanged(() => this.Percentage);
                }
            }
        }

        #region Constants

        /// <summary>
        /// String keys for the two properties that notify by name rather than by lambda; each
        /// matches its property's name.
        /// </summary>
        private const string C_Prop_StatType = "StatType";
        private const string C_Prop_DisplayShortName = "DisplayShortName";
        #endregion Constants

        public StatInfoDataModel()
        {
            Stat = new StatInfo();
        }
        /// <summary>
        /// Stores the given object as is, including null; with null, the pass-through properties
        /// throw NullReferenceException on first access.
        /// </summary>
        public StatInfoDataModel(StatInfo aStat)
        {
            Stat = aStat;
        }
        public override string ToString()
        {
            // Builds the display text by passing StatName to the shared column-info instance,
            // rather than by returning the stat's own DisplayName.
            return PlanCacheSQLWorkLoadColumnInfo.DefaultInstance.GetColumnDisplayName(this.StatName);
        }



        #region ICloneable Members

        public object Clone()
        {
            // Wraps the result of Stat.Clone(); the as cast turns a result that is not a StatInfo
            // into null rather than throwing.
            return new StatInfoDataModel(Stat.Clone() as StatInfo);
        }

        #endregion
    }
}
