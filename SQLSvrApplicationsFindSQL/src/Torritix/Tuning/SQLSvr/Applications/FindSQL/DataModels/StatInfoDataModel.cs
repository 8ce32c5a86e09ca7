/*
 * Wraps a StatInfo for data binding and cloning: each property forwards to the wrapped stat and
 * raises a change notice only when the value differs, some naming the property by string constant
 * and some by lambda expression. The parameterless constructor creates a fresh StatInfo, and Clone
 * builds a new model around whatever StatInfo.Clone returns for the wrapped stat.
 */
using System;
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels
{
    public class StatInfoDataModel : DataModel, ICloneable
    {
        #region const
        private const string C_Prop_StatType = "StatType";
        private const string C_Prop_DisplayShortName = "DisplayShortName";
        #endregion

        #region variable

        private StatInfo FStat;
        #endregion

        public StatInfo Stat {
            get { return FStat; }
            set {
                if (FStat != value) {
                    FStat = value;
                    // Replacing the stat notifies only Stat; the other properties read through it
                    // and so return the new stat's values.
                    RaisePropertyChanged(() => Stat);
                }
            }
        }

        public string StatName {
            // This and the following properties dereference Stat, so they throw
            // NullReferenceException while Stat is null.
            get { return Stat.StatName; }
            set {
                if (Stat.StatName != value) {
                    Stat.StatName = value;
                    RaisePropertyChanged(() => StatName);
                }
            }
        }

        public StatisticType StatType {
            get { return Stat.StatType; }
            set {
                if (Stat.StatType != value) {
                    Stat.StatType = value;
                    RaisePropertyChanged(C_Prop_StatType);
                }
            }
        }

        public string DisplayShortName {
            get { return Stat.DisplayShortName; }
            set {
                if (Stat.DisplayShortName != value) {
                    Stat.DisplayShortName = value;
                    RaisePropertyChanged(C_Prop_DisplayShortName);
                }
            }
        }

        public string DisplayName {
            get { return Stat.DisplayName; }
            set {
                if (Stat.DisplayName != value) {
                    Stat.DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        public double Value {
            get { return Stat.Value; }
            set {
                // Plain != on doubles: assigning NaN always counts as a change, since NaN never
                // equals itself, so each such assignment raises a notice.
                if (Stat.Value != value) {
                    Stat.Value = value;
                    RaisePropertyChanged(() => Value);
                }
            }
        }

        public double Percentage {
            get { return Stat.Percentage; }
            set {
                if (Stat.Percentage != value) {
                    Stat.Percentage = value;
                    RaisePropertyChanged(() => Percentage);
                }
            }
        }

        public StatInfoDataModel() {
            Stat = new StatInfo();
        }
        public StatInfoDataModel(StatInfo aStat) {
            Stat = aStat;
        }

        public override string ToString() {
            return "Stat name is " + StatName;
        }

        public object Clone() {
            // The as cast yields null when StatInfo.Clone returns something other than a StatInfo,
            // and that null becomes the clone's stat.
            return new StatInfoDataModel(Stat.Clone() as StatInfo);
        }
    }
}
