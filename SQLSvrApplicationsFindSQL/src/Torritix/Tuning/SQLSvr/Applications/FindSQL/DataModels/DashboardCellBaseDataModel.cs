/*
 * Adds hover and highlight state to clickable dashboard cells, and each subclass names its kind of
 * cell through CellType. The setters raise change notification under the constant property names
 * only when the value differs.
 */
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public abstract class DashboardCellBaseDataModel : ClickItemDataModel
    {
        private const string C_Prop_IsMouseOver = "IsMouseOver";
        private const string C_Prop_HighlightedObject = "HighlightedObject";

        private bool FIsMouseOver;
        public bool IsMouseOver
        {
            get { return FIsMouseOver; }
            set
            {
                if (FIsMouseOver != value)
                {
                    FIsMouseOver = value;
                    RaisePropertyChanged(C_Prop_IsMouseOver);
                }
            }
        }

        private object FHighlightedObject;
        public object HighlightedObject
        {
            get
            {
                return FHighlightedObject;
            }
            set
            {
                // On object values != compares references, so assigning an equal but distinct
                // object still raises a notification.
                if (FHighlightedObject != value)
                {
                    FHighlightedObject = value;
                    RaisePropertyChanged(C_Prop_HighlightedObject);
                }
            }
        }
        public abstract DashboardCellType CellType
        {
            get;
        }
    }
}
