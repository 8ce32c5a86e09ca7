/*
 * Holds one named choice of a PercentageViewType, with change-notifying Name and ViewType
 * properties filled from the constructor.
 */
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class PercentageViewDataModel : DataModel
    {
        #region Constants

        private const string C_Prop_Name = "Name";
        private const string C_Prop_ViewType = "ViewType";
        #endregion Constants

        /// <summary>
        /// Assigns through the properties, so their change checks run; a view type equal to the
        /// enum's default value raises nothing, since the field already holds it.
        /// </summary>
        public PercentageViewDataModel(string aName, Domain.FindSQL.PercentageViewType aViewType)
        {
            this.Name = aName;
            this.ViewType = aViewType;
        }

        #region Variables

        private string FName;
        private Domain.FindSQL.PercentageViewType FViewType;
        #endregion Variables

        public string Name
        {
            get
            {
                return FName;
            }
            set
            {
                if (FName != value)
                {
                    FName = value;
                    RaisePropertyChanged(C_Prop_Name);
                }
            }
        }

        public Domain.FindSQL.PercentageViewType ViewType
        {
            get { return FViewType; }
            set
            {
                if (FViewType != value)
                {
                    FViewType = value;
                    RaisePropertyChanged(C_Prop_ViewType);
                }
            }
        }

        /// <summary>
        /// Equality rests on ViewType alone, so two models with different names but the same view
        /// type compare equal. For example, models built as ("A", t) and ("B", t) are equal. A null
        /// or an object of another type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is PercentageViewDataModel)
            {
                PercentageViewDataModel tempModel = obj as PercentageViewDataModel;
                if (tempModel != null && tempModel.ViewType == this.ViewType)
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
    }
}
