/*
 * Pairs a display name with a PercentageViewType and raises change notifications when either
 * changes. Equality looks only at the view type, so two models with different names but the same
 * type count as equal.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels
{
    #region Using Directives.

    using System.Waf.Applications;

    using Torritix.Tuning.SQLSvr.Domain.FindSQL;

    #endregion

    public class PercentageViewDataModel : DataModel
    {
        #region Property Names.

        private const string C_Prop_Name = "Name";
        private const string C_Prop_ViewType = "ViewType";

        #endregion

        #region Fields.

        private string FName;
        private PercentageViewType FViewType;

        #endregion

        #region Constructors.

        public PercentageViewDataModel(string aName, PercentageViewType aViewType)
        {
            // Assigns through the property setters, so construction also raises change
            // notifications.
            this.Name = aName;
            this.ViewType = aViewType;
        }

        #endregion

        #region Public Properties.

        public string Name
        {
            get { return FName; }
            set
            {
                if (FName != value)
                {
                    FName = value;
                    base.RaisePropertyChanged(C_Prop_Name);
                }
            }
        }

        public PercentageViewType ViewType
        {
            get { return FViewType; }
            set
            {
                if (FViewType != value)
                {
                    FViewType = value;
                    base.RaisePropertyChanged(C_Prop_ViewType);
                }
            }
        }

        #endregion

        #region Public Methods.

        /// <summary>
        /// Example: ("Total", X) equals ("Other", X) but not ("Total", Y). Any object that is not a
        /// PercentageViewDataModel, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is PercentageViewDataModel)
            {
                var _Target = obj as PercentageViewDataModel;

                if (_Target != null && _Target.ViewType == this.ViewType)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
